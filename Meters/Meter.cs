/*
 * Wraps one DMMBase driver, made by SupportedModel from either a serial port and baud or a USB
 * VID, PID and index, and turns its readings into running statistics. Start attaches the update,
 * error and data handlers and opens the driver, and Stop undoes this; both return early if the
 * meter is already in that state. Each update folds a normal-level reading into Value, Delta, Min,
 * Max, a running Average and a fixed-size window that Smoothed averages. The handler then keeps
 * the driver's mode and level state for the Mode, Level and OptionString getters. A mode change
 * clears the statistics, and SampleDelay throttles OnUpdateEvent.
 */
using DataReader;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Linq;

namespace Meters
{
    [Serializable]
    public class Meter : IDisposable
    {
        /// <summary>
        /// MeterManager uses this as the dictionary key. The constructors do not pass it to the
        /// driver; UpdateKey and SetNewMeter do.
        /// </summary>
        private string _uniqueKey = THCUtils.Common.GenerateKey(10);
        public string Key { get { return _uniqueKey; } }
        private int _smoothSamples = 1;
        /// <summary>
        /// Holds the most recent readings, at most _smoothSamples of them, for Smoothed. It is
        /// replaced by an empty list whenever SmoothSamples is set or ResetValues runs.
        /// </summary>
        private ArrayList _samples = new ArrayList();
        /// <summary>
        /// Counts the readings already folded into Average, so the mean can be updated without
        /// keeping every reading.
        /// </summary>
        private int _sampleCount = 0;
        /// <summary>
        /// Starting at MinValue makes the first update always pass the SampleDelay check and raise
        /// OnUpdateEvent.
        /// </summary>
        private DateTime _lastSample = DateTime.MinValue;


        public event UpdateEvent OnUpdateEvent;
        public event ErrorEvent OnErrorEvent;
        public event EventHandler OnStartEvent;
        public event EventHandler OnStopEvent;
        public event ModeChangeEvent OnModeChangeEvent;
        public event EventHandler OnDataEvent;

        private string _name = "";

        private DMMBase _meter = null;

        /// <summary>
        /// Copied from the driver at the end of each update and compared with the next reading's
        /// mode to detect a mode change.
        /// </summary>
        private ModeEnum _lastMode;
        private FreqModeEnum _lastFreqMode;
        private LevelEnum _lastLevel;
        private PeakEnum _lastPeak;
        private RangeModeEnum _lastRangeMode;
        private VoltageTypeEnum _lastVoltageType;
        private TempModeEnum _lastTemperatureType;

        // Serial/USB
        public string ComPort { get; set; }
        public int Baud { get; set; }

        public bool UseUSB
        {
            get
            {
                // Only a positive VID selects USB; PID is not checked, and a VID of zero or less
                // means serial.
                return VID > 0;
            }
        }

        public int VID { get; set; }
        public int PID { get; set; }

        // remainder
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // Keeps the driver's name in step. While a constructor sets Name the driver does
                // not exist yet, so each constructor calls SetName again after GetMeter.
                if (_meter != null) _meter.SetName(value);
            }
        }
        public string Model { get; private set; }
        public string MeterModel
        {
            get
            {
                // Dereferences the driver directly, so this throws once Dispose has set it to
                // null.
                return _meter.ToString();
            }
        }

        public int SampleDelay { get; set; }

        public bool IsVirtual
        {
            get
            {
                return (_meter is Virtual);
            }
        }

        public delegate void ErrorEvent(object sender, Exception exception);
        public delegate void ModeChangeEvent(object sender);
        public delegate void UpdateEvent(object sender);

        public Meter(string Model, string ComPort, int Baud, string Name)
        {
            IgnoreOverload = true;
            IgnoreUnderload = true;
            this.SmoothSamples = 1;
            this.Model = Model;
            this.ComPort = ComPort;
            this.Baud = Baud;
            this.Name = Name;
            _meter = SupportedModel.GetMeter(Model, ComPort, Baud);
            _meter.SetName(Name);
        }

        /// <summary>
        /// ComPort is set to "USB" so displays and saved settings show the connection type.
        /// MeterManager.Load passes as UsbIndex the number of meters already loaded with the same
        /// VID and PID.
        /// </summary>
        public Meter(string Model, int VID, int PID, string Name, int UsbIndex)
        {
            IgnoreOverload = true;
            IgnoreUnderload = true;
            this.SmoothSamples = 1;
            this.Model = Model;
            this.Name = Name;
            this.VID = VID;
            this.PID = PID;
            this.ComPort = "USB";
            _meter = SupportedModel.GetMeter(Model, VID, PID, UsbIndex);
            _meter.SetName(Name);
        }

        ~Meter()
        {
            if (_meter != null)
            {
                _meter.Dispose();
            }
            _meter = null;
        }

        private void SetConnection(string ComPort, int Baud)
        {

        }

        private void SetConnection(string VID, string PID)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// The null check makes a second call harmless. It does not call Stop, so
        /// MeterManager.Clear stops a running meter before disposing it.
        /// </summary>
        public void Dispose()
        {
            if (_meter != null)
            {
                _meter.Dispose();
            }
            _meter = null;
        }

        #endregion

        public bool IsRunning { get; private set; }

        public ModeEnum Mode
        {
            get
            {
                return _lastMode;
            }
        }

        public VoltageTypeEnum VoltageType
        {
            get
            {
                return _lastVoltageType;
            }
        }

        public FreqModeEnum FreqMode
        {
            get
            {
                return _lastFreqMode;
            }
        }

        public LevelEnum Level
        {
            get
            {
                return _lastLevel;
            }
        }

        public string Buffer
        {
            get
            {
                return (_meter == null) ? string.Empty : _meter.Buffer;
            }
        }

        #region Data Collection and Logging

        public double Value { get; private set; }

        public double? Min { get; private set; }
        public double? Max { get; private set; }

        public double Average { get; private set; }

        public double Delta { get; private set; }

        /// <summary>
        /// With SmoothSamples 3 and readings 1, 2, 3, 4, the window holds 2, 3, 4 and Smoothed is
        /// 3. An empty window gives 0.
        /// </summary>
        public double Smoothed
        {
            get
            {
                if (_samples.Count == 0) return 0;
                return _samples.Cast<double>().Sum() / _samples.Count;
            }
        }

        public int SmoothSamples
        {
            get
            {
                return _smoothSamples;
            }
            set
            {
                // Setting the size, even to the same value, discards the window, so Smoothed
                // restarts from the next reading.
                if (value < 1) throw new System.IO.InvalidDataException("Value can not be less than 1");
                _smoothSamples = value;
                _samples = new ArrayList();
            }
        }

        public bool IgnoreUnderload { get; set; }
        public bool IgnoreOverload { get; set; }


        #endregion
        /// <summary>
        /// Used to get the current source type of the meter, eg Voltage or Temperature
        /// </summary>
        public string OptionString
        {
            get
            {
                switch (Mode)
                {
                    case ModeEnum.Voltage:
                    case ModeEnum.Current:
                        {
                            return this._lastVoltageType.ToString();
                        }
                    case ModeEnum.Temperature:
                        {
                            return this._lastTemperatureType.ToString();
                        }
                    default:
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The IsRunning guard stops a second call from attaching the handlers twice, which would
        /// process each reading twice. The handlers are attached before Open, so readings that
        /// arrive as soon as the driver opens reach them.
        /// </summary>
        public void Start()
        {
            if (IsRunning) return;
            _meter.OnUpdateReceived += _meter_OnUpdateReceived;
            _meter.OnErrorEvent += _meter_OnErrorEvent;
            _meter.OnDataReceived += _meter_OnDataReceived;
            _meter.Open();
            IsRunning = true;
            if (OnStartEvent != null) OnStartEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Detaches the same three handlers that Start attached, then closes the driver, so a later
        /// Start can attach them again without duplicates.
        /// </summary>
        public void Stop()
        {
            if (!IsRunning) return;
            _meter.OnErrorEvent -= _meter_OnErrorEvent;
            _meter.OnUpdateReceived -= _meter_OnUpdateReceived;
            _meter.OnDataReceived -= _meter_OnDataReceived;
            _meter.Close();
            IsRunning = false;
            if (OnStopEvent != null) OnStopEvent(this, EventArgs.Empty);
        }

        public void ResetMin()
        {
            Min = null;
        }

        public void ResetMax()
        {
            Max = null;
        }

        /// <summary>
        /// Resetting _sampleCount makes the next normal reading become the Average directly.
        /// </summary>
        public void ResetAverage()
        {
            Average = 0;
            _sampleCount = 0;
        }

        /// <summary>
        /// Clears the smoothing window along with the other statistics. The update handler calls
        /// this on a mode change.
        /// </summary>
        public void ResetValues()
        {
            Min = null;
            Max = null;
            Average = 0;
            Value = 0;
            Delta = 0;
            _sampleCount = 0;
            _samples = new ArrayList();
        }

        private void _meter_OnErrorEvent(object sender, Exception error)
        {
            Utils.Global.Instance.AddLog(string.Format("Error: {0}:{1}:{2}", Name, error.Message, error.StackTrace));
            if (OnErrorEvent != null) OnErrorEvent(sender, error);
        }

        private void _meter_OnUpdateReceived(object sender)
        {
            // The driver is expected to pass itself as sender; any other sender type makes this
            // cast throw.
            DMMBase meter = (DMMBase)sender;

            // NA is the state before the first reading, so the first reading never counts as a
            // mode change.
            if (_lastMode != ModeEnum.NA)
            {
                // The statistics are cleared before the new reading is folded in, so Min, Max and
                // Average cover only the new mode.
                if (meter.Mode != _lastMode)
                {
                    ResetValues();
                    if (OnModeChangeEvent != null) OnModeChangeEvent(this);
                }
            }

            // Overload, underload and any other non-Normal level leave the statistics alone, but
            // the stored mode and level below are still updated.
            if (meter.Level == LevelEnum.Normal)
            {
                // In hold, Value and Delta stay as they were, but the held Value is still folded
                // into Min, Max, Average and the window. Delta is the old value minus the new one:
                // 5 followed by 3 gives 2.
                if (!meter.IsHold)
                {
                    Delta = Value - meter.Value;
                    Value = meter.Value;
                }

                if (Max == null || Value > Max) Max = Value;
                if (Min == null || Value < Min) Min = Value;

                // After readings 2 and 4, Average is 3 and the count is 2. A reading of 6 then
                // gives (2*3+6)/3 = 4.
                if (_sampleCount == 0)
                    Average = Value;
                else
                    Average = (_sampleCount * Average + Value) / (_sampleCount + 1);

                _sampleCount++;

                // Dropping the oldest entry keeps the window at SmoothSamples entries.
                if (_samples.Count >= _smoothSamples)
                    _samples.RemoveAt(0);
                _samples.Add(Value);
            }

            // save last data
            _lastFreqMode = meter.FreqMode;
            _lastLevel = meter.Level;
            _lastMode = meter.Mode;
            _lastPeak = meter.Peak;
            _lastRangeMode = meter.RangeMode;
            _lastVoltageType = meter.VoltageType;
            _lastTemperatureType = meter.TempMode;

            // With SampleDelay 2, readings within two seconds of the last raised event still
            // update the statistics but raise no event. With 0, every reading raises one.
            if ((DateTime.Now - _lastSample).TotalSeconds >= SampleDelay)
            {
                if (OnUpdateEvent != null) OnUpdateEvent(this);
                _lastSample = DateTime.Now;
            }
        }

        private void _meter_OnDataReceived(object sender)
        {
            if (OnDataEvent != null) OnDataEvent(this, EventArgs.Empty);
        }

        public string Test()
        {
            if (_meter.Test()) return GetFormattedValue(_meter.Value);
            return string.Empty;
        }

        /// <summary>
        /// The overload or underload text, and the unit symbol, come from the driver's current
        /// level and mode, not from the value passed in. The value is scaled by the helper's
        /// multiplier, and the reciprocal of the multiplier picks the prefix. The result shows four
        /// decimals with thousands separators.
        /// </summary>
        public string GetFormattedValue(double value)
        {
            if (_meter.Level == LevelEnum.OL) return "Overload";
            if (_meter.Level == LevelEnum.UL) return "Underload";

            double multiplier = Utils.Helper.GetMultiplier(value);
            double mValue = value * multiplier;
            string mUnit = Utils.Helper.GetMultiplierUnit(1 / multiplier);
            string ModeSymbol = Utils.Helper.GetModeSymbol(_meter.Mode.ToString(), _meter.FreqMode.ToString());

            return string.Format("{0:#,##0.0000} {1}{2}", mValue, mUnit, ModeSymbol);
        }

        /// <summary>
        /// A blank key is ignored, so the generated one stays. MeterManager.Load calls this before
        /// Add so that the registry uses the saved key.
        /// </summary>
        public void UpdateKey(string Key)
        {
            if (string.IsNullOrWhiteSpace(Key)) return;
            _uniqueKey = Key;
            _meter.Key = Key;
        }


        #region Overrides for UI and logging

        /// <summary>
        /// Port and baud are shown only when the model info reports a serial port. An unknown model
        /// shows just the name and model.
        /// </summary>
        public override string ToString()
        {
            SupportedModel m = SupportedModel.GetModelInfo(Model);

            if (m != null && m.IsSerialPort)
                return string.Format("{0} - {1} on {2} @ {3}", Name, Model, ComPort, Baud);
            else
                return string.Format("{0} - {1}", Name, Model);
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// None returns the raw Value and Sampled returns Smoothed. Min and Max are null until the
        /// first normal reading, and any other enum value returns null.
        /// </summary>
        public double? GetValue(Utils.Enums.ValueTypeEnum valueType)
        {
            switch (valueType)
            {
                case Utils.Enums.ValueTypeEnum.None:
                    return Value;
                case Utils.Enums.ValueTypeEnum.Average:
                    return Average;
                case Utils.Enums.ValueTypeEnum.Sampled:
                    return Smoothed;
                case Utils.Enums.ValueTypeEnum.Min:
                    return Min;
                case Utils.Enums.ValueTypeEnum.Max:
                    return Max;
                case Utils.Enums.ValueTypeEnum.Delta:
                    return Delta;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Replaces the driver for a new model, restarting it if it was running; USB meters always
        /// reopen at index 0. The old driver is disposed, and the new one takes the meter's Key.
        /// </summary>
        public void SetNewMeter(string Model)
        {
            this.Model = Model;
            bool WasRunning = IsRunning;
            if (IsRunning) Stop();
            if (_meter != null) _meter.Dispose();
            if (VID > 0)
            {
                _meter = SupportedModel.GetMeter(Model, VID, PID, 0);
            }
            else
            {
                _meter = SupportedModel.GetMeter(Model, ComPort, Baud);
            }
            _meter.SetName(Name);
            _meter.Key = _uniqueKey;

            if (WasRunning) Start();
        }
    }
}
