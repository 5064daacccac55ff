using HidSharp;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using THCUtils;

namespace DataReader {

	/// <summary>
	/// Base for every meter reader: owns the serial port or HID stream and one background listener
	/// thread, and hands each received frame to UpdateValue for the chip-specific decode.
	/// </summary>
	public abstract class DMMBase : IDisposable {
		#region --- Declarations ---
		protected SerialPort _port;
		protected HidDevice _usb;
		protected HidStream _usbStream;
		protected Thread _listenThread;
		/// <summary>
		/// Set by the listener while it runs; _ClosePort waits on it before releasing the port, so
		/// only the listener thread should clear it.
		/// </summary>
		protected volatile bool _inLoop;
		/// <summary>
		/// Cleared first on close; the listeners exit after their current read and the events stop
		/// firing once it is false.
		/// </summary>
		protected volatile bool _isRunning;
		#endregion
        #region --- Public Properties ---
        /// <summary>Specify COMPort to use (Serial Port Only)</summary>
        public string ComPort { get; set; }
		/// <summary>Specify Baud Rate (Serial Port Only)</summary>
		public int Baud { get; set; }
		/// <summary>Specify USB Vendor ID (USB Only)</summary>
		public int? VID { get; set; }
		/// <summary>Specify USB Product ID (USB Only)</summary>
		public int? PID { get; set; }

		public bool IsUSB {
			get {
				// USB is chosen only when both IDs are set; a meter with just one of them falls
				// back to the serial settings.
				return (VID != null && PID != null);
			}
		}

		/// <summary>Set True to hide the DataReader</summary>
		public bool Hidden { get; set; } = false;
		/// <summary>The Model Name</summary>
		public string Model { get; set; }
		/// <summary>The Value</summary>
		public double Value { get; internal set; }
		/// <summary>The Raw Value</summary>
		public double RawValue { get; internal set; }
		/// <summary>Value Multiplier</summary>
		public double Multiplier { get; internal set; }
		/// <summary>The Name (Mode)</summary>
		public string Name { get; internal set; }
		/// <summary>Key used to identify reading</summary>
		public string Key { get; set; }
		/// <summary>Most recent string data received</summary>
		public string Buffer { get; protected set; }
		/// <summary>Value Hold</summary>
		public bool IsHold { get; protected set; }
		/// <summary>Battery Warning</summary>
		public bool IsBatteryWarn { get; protected set; }
		/// <summary>Relative Mode</summary>
		public bool IsRelativeMode { get; protected set; }
		/// <summary>Multimeter Mode Enum</summary>
		public ModeEnum Mode { get; internal set; }
		/// <summary>Frequency Mode</summary>
		public FreqModeEnum FreqMode { get; internal set; }
		/// <summary>Voltage Type</summary>
		public VoltageTypeEnum VoltageType { get; internal set; }
		/// <summary>Selected Range</summary>
		public RangeModeEnum RangeMode { get; internal set; }
		/// <summary>Signal Level</summary>
		public LevelEnum Level { get; internal set; }
		/// <summary>Peak Reading</summary>
		public PeakEnum Peak { get; internal set; }
		/// <summary>Temperature Mode</summary>
		public TempModeEnum TempMode { get; internal set; }

		/// <summary>
		/// <para>Update the meter Value. String arg contains most recent data</para>
		/// </summary>
		internal abstract void UpdateValue(string Buffer);

		#endregion
		#region --- Events ---
		/// <summary>Arg1 is the error</summary>
		public event ErrorEvent OnErrorEvent;
		/// <summary>Return the most recent data received from the meter</summary>
		public event DataReceived OnDataReceived;
		/// <summary>Meter has updated its parameters</summary>
		public event UpdateReceived OnUpdateReceived;

		#endregion
		#region --- Constructors ---
		protected DMMBase(string ComPort, int Baud) {
			this.ComPort = ComPort;
			this.Baud = Baud;
		}

		protected DMMBase(int VID, int PID, int UsbIndex) {
			this.VID = VID;
			this.PID = PID;
			_usbIndex = UsbIndex;
		}

		protected DMMBase() {
		}
		#endregion

		#region --- Destructor ---
		/// <summary>
		/// The finalizer closes the port so a reader dropped without Dispose does not keep its
		/// listener thread alive.
		/// </summary>
		~DMMBase() {
			Close();
		}
		#endregion
		#region --- Public Functions ---
        /// <summary>Set the Name of the Device.</summary>
        public virtual void SetName(string Name) {
            this.Name = Name;
        }

        /// <summary>Test if a connection can be made</summary>
        public virtual bool Test() {
            // Succeeds only if a frame arrives within about 4 seconds, polled every 100 ms; an
            // open port with a silent meter still returns false.
            try {
                _OpenPort();
                var ts = DateTime.Now;
                do {
                    Thread.Sleep(100);
                    if (!string.IsNullOrEmpty(this.Buffer)) {
                        _ClosePort();
                        return true;
                    }
                } while ((DateTime.Now - ts).TotalSeconds < 4);
            }
            catch { }
            _ClosePort();
            return false;
        }

		public virtual void Open() {
			// USB needs only VID and PID; serial needs both a port name and a positive baud rate,
			// otherwise the error event fires before the throw.
			if (IsUSB || (!string.IsNullOrEmpty(this.ComPort) && this.Baud > 0)) {
				_OpenPort();
			}
			else {
				var E = new ApplicationException("Com Port or Baud Rate not set");
				this.CallOnError(this, E);
				throw E;
			}
		}

		public virtual void Close() {
			_ClosePort();
		}
		/// <summary>Clears / Resets the Meter Value</summary>
		public virtual void Clear() {
			this.Value = 0;
			IsHold = false;
			Buffer = string.Empty;
		}

		/// <summary>Release any unmanaged resources</summary>
		public virtual void Dispose() {
			this._ClosePort();
			this._Cleanup();
		}

		/// <summary>Call the Update Received Event</summary>
		internal void CallUpdateReceivedEvent() {
			// Copying the delegate first keeps a handler removed on another thread from causing a
			// null call between the check and the call.
			var function = this.OnUpdateReceived;
			if (function != null && _isRunning)
				function(this);
		}

		/// <summary>Call the Data Received Event</summary>
		internal void CallOnDataReceived(DMMBase meter) {
			var function = this.OnDataReceived;
			// The meter argument is ignored; handlers always receive this instance.
			if (function != null && _isRunning)
				function(this);
		}

		/// <summary>Call the OnError Event</summary>
		/// <param name="ex">The Exception that occurred</param>
		internal void CallOnError(DMMBase meter, Exception ex) {
			var function = this.OnErrorEvent;
			if (function != null)
				function(this, ex);
		}
		#endregion
		#region --- Protected/Private Functions ---
		protected int _usbIndex = 0;
		/// <summary>
		/// Latin-1 maps each byte to one char and back, so raw HID report bytes survive the trip
		/// through the string Buffer.
		/// </summary>
		internal Encoding bufferDecoding = Encoding.GetEncoding("iso-8859-1");

		protected virtual void _OpenPort() {
			// Reopening closes any earlier port first, so a second listener thread is never
			// started on the same reader.
			if (_port != null || _usb != null) _ClosePort();
			try {
				InitPort();
				if (_port != null)
					_port.Open();
				if (_usb != null) {
					if (!_usb.TryOpen(out _usbStream)) {
						throw new ApplicationException(string.Format("Unable to Open USB Port for {0}", this.Name));
					}
				}
			}
			catch (Exception E) {
				this.CallOnError(this, E);
				return;
			}
			_isRunning = true;
			_listenThread = IsUSB
				? new Thread(this._USBListener)
				: new Thread(this._SerialListener);
			_listenThread.IsBackground = true;
			_listenThread.Start();
		}

		protected virtual void _ClosePort() {
			// Clearing _isRunning first lets the listener leave its loop; the wait below gives it
			// up to 3 seconds to do so.
			_isRunning = false;
			var ts = DateTime.Now;
			do {
				Thread.Sleep(10);
				Thread.Yield();
			} while (_inLoop && (DateTime.Now - ts).TotalSeconds < 3) ;
			try {
                if (_usb != null) {
					_usb = null;
				}
				if (_port != null) {
					if (_port.IsOpen)
						_port.Close();
					// The pause after Close gives the driver time to release the port before it
					// can be opened again.
					Thread.Sleep(100);
					_port = null;
				}
			}
			catch { }
			try {
				// Abort is used only when the listener is still inside its loop after the 3-second
				// wait.
				if (_listenThread != null && _inLoop) {
					_listenThread.Abort();
					// An aborted USB listener never reaches its own close of the stream.
					if (_usbStream != null) _usbStream.Close();
					_usbStream = null;
				}
			}
			catch { }
			_listenThread = null;
			_inLoop = false;
		}

		protected virtual void InitPort() {
			if (IsUSB) {
				HidDeviceLoader loader = new HidDeviceLoader();
				var devs = loader.GetDevices(VID, PID).ToList();
				// _usbIndex picks among several devices with the same VID and PID; if there are
				// too few, _usb stays null and no listener starts.
				if (devs.Count > _usbIndex)
					_usb = devs[_usbIndex];
			}
			else {
				// These serial settings (7 data bits, odd parity, DTR on, newline framing) are
				// shared by every serial meter; DTR is raised when the port opens, and 28591 is
				// the Latin-1 code page.
				_port = new SerialPort(this.ComPort, this.Baud) {
					Parity = Parity.Odd,
					StopBits = StopBits.One,
					DataBits = 7,
					DtrEnable = true,
					NewLine = "\n",
					ReadTimeout = 2000,
					Encoding = Encoding.GetEncoding(28591)
				};
			}
		}

		protected virtual void _Cleanup() { }

		protected virtual void _USBListener() {
			if (_usb == null) return;
			_inLoop = true;
			do {
				// A fresh buffer per report, because the buffer is handed on to the decode path.
				byte[] data = new byte[_usb.MaxInputReportLength];
				int read;
				try {
					read = _usbStream.Read(data, 0, data.Length);
				}
				catch (TimeoutException) {
					// A read timeout only means no report yet; the loop retries while _isRunning
					// holds.
					continue;
				}
				catch (IOException) {
					// An IO error, such as an unplugged device, ends the listener for good.
					break;
				}
				if (read > 0) {
					_usb_DataReceived(data);
				}
				Thread.Sleep(0);
			} while (_isRunning);
			_inLoop = false;
            // The stream is closed here on the listener thread, or by _ClosePort when it aborts
            // the listener.
            if (_usbStream != null)
                _usbStream.Close();
			_usbStream = null;
		}

		protected virtual void _SerialListener() {
			_inLoop = true;
			do {
				if (_port == null || !_port.IsOpen)
					return;
				try {
					if (_port != null && _port.IsOpen) {
						string str = _port.ReadLine();
						// ReadLine strips the newline, so it is added back so every Buffer ends in
						// '\n' whether it came from serial or USB.
						this.Buffer = str + '\n';
						this.CallOnDataReceived(this);
						this.UpdateValue(Buffer);
						this.CallUpdateReceivedEvent();
					}
				}
				catch (Exception E) {
					// Errors from reading or decoding one line are reported and the loop goes on;
					// a timeout after 2 seconds with no line also ends up here.
					this.CallOnError(this, E);
				}
			} while (_isRunning);
			_inLoop = false;
		}

		protected virtual byte[] Decode(byte[] data) { return data; }

		protected virtual void _usb_DataReceived(byte[] data) {
			try {
				bool hasData = false;
				// All-zero reports carry no frame and are dropped without raising any event.
				foreach (var b in data) {
					if (b != 0x00) hasData = true;
				}
				if (!hasData) return;
				this.Buffer = bufferDecoding.GetString(Decode(data)) + '\n';
				this.CallOnDataReceived(this);
				this.UpdateValue(this.Buffer);
				this.CallUpdateReceivedEvent();
			}
			catch (Exception E) {
				this.CallOnError(this, E);
			}
		}
		#endregion
	}
}
