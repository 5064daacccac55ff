/*
 * Turns one 15-character frame from an MS8250C-style meter into a reading. Its bytes are read back
 * with the same bufferDecoding that _usb_DataReceived uses to build the string. The digits at
 * positions 2-5 become a signed count. Byte 10 picks the function, and byte 0 picks the scale
 * within it. Bytes 11-13 set the sign, range, AC/DC, overload, battery and temperature-unit
 * fields. Unknown function codes or range digits throw, and the listener reports the exception as
 * an error.
 */
using System;
using System.Text;
using THCUtils;

namespace DataReader
{
    /// <summary>
    /// Decoder for 15-byte ES51964 frames: byte 0 holds the range, 2-5 the digits, 10 the function,
    /// and 11-14 the status bits.
    /// </summary>
    internal class ES51964 : DMMBase {
        #region -- (De)Constructors --

        public ES51964(string ComPort, int Baud)
            : base(ComPort, Baud) {
            // This chip's bytes are read back with the system default code page instead of
            // Latin-1.
            this.bufferDecoding = Encoding.Default;
        }
        #endregion

        #region -- Abstract Implementation --
        internal override void UpdateValue(string Buffer) {
            // Frames shorter than 15 characters are dropped quietly, and the last reading stays in
            // place.
            if (string.IsNullOrEmpty(Buffer) || Buffer.Length < 15)
                return;
            byte[] a = this.bufferDecoding.GetBytes(Buffer);

            byte b0 = a[0];
            byte e = a[10];
            byte b11 = a[11], b12 = a[12], b13 = a[13], b14 = a[14];

            // Byte 1 is skipped; the four digits start at byte 2.
            string str = Buffer.Substring(2, 4);
            // A non-numeric digit field throws a FormatException here, before any field for this
            // frame has changed.
            this.Value = double.Parse(str);
            this.RangeMode = THCUtils.Common.GetBit(b12, 1) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
            this.VoltageType = THCUtils.Common.GetBit(b12, 3) ? VoltageTypeEnum.DC : VoltageTypeEnum.AC;
            this.Level = THCUtils.Common.GetBit(b13, 3) ? LevelEnum.OL : LevelEnum.Normal;
            this.IsBatteryWarn = THCUtils.Common.GetBit(b11, 2);
            // The sign is applied after the status fields are set, but before RawValue is
            // captured, so RawValue carries the sign.
            if (THCUtils.Common.GetBit(b12, 0))
                this.Value *= -1.0;
            // RawValue holds the signed count before scaling, as in the other chips.
            this.RawValue = this.Value;

            double mult = 1.0;
            // Unknown codes throw only after Value, RawValue, RangeMode, VoltageType, Level and
            // IsBatteryWarn have already been updated from this frame.
            switch (e) {
                case (byte)';':
                    this.Mode = ModeEnum.Voltage;
                    switch (b0) {
                        case (byte)'0': mult = 0.001; break;
                        case (byte)'1': mult = 0.01; break;
                        case (byte)'2': mult = 0.1; break;
                        case (byte)'3': mult = 1.0; break;
                        // Range '4' is the smallest voltage scale, below range '0'. For example,
                        // digits "1234" give 0.1234 under '4' and 1.234 under '0'.
                        case (byte)'4': mult = 0.0001; break;
                        default: throw new ApplicationException("Invalid Voltage Multiplier");
                    }
                    break;
                // The three current functions ('=', '?' and '0') each accept only range digits 0
                // and 1, and each step is ten times the one before.
                case (byte)'=':
                    this.Mode = ModeEnum.Current;
                    switch (b0) {
                        // For example, code '=', range '0' and digits "0500" give 500 × 1e-9 =
                        // 5e-7.
                        case (byte)'0': mult = 0.000000001; break;
                        case (byte)'1': mult = 0.00000001; break;
                        default: throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                case (byte)'?':
                    this.Mode = ModeEnum.Current;
                    switch (b0) {
                        case (byte)'0': mult = 0.0000001; break;
                        case (byte)'1': mult = 0.000001; break;
                        default: throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                case (byte)'0':
                    this.Mode = ModeEnum.Current;
                    switch (b0) {
                        case (byte)'0': mult = 0.0001; break;
                        case (byte)'1': mult = 0.001; break;
                        default: throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                // The '9' branch does not set Mode, so it keeps its previous value. An unknown range
                // digit here does not throw; the multiplier stays at 1.
                case (byte)'9':
                    switch (b0) {
                        case (byte)'0': mult = 0.001; break;
                        case (byte)'1': mult = 0.01; break;
                        case (byte)'2': mult = 0.1; break;
                        case (byte)'3': mult = 1.0; break;
                    }
                    break;
                case (byte)'3':
                    this.Mode = ModeEnum.Resistance;
                    switch (b0) {
                        case (byte)'0': mult = 0.1; break;
                        case (byte)'1': mult = 1.0; break;
                        case (byte)'2': mult = 10.0; break;
                        case (byte)'3': mult = 100.0; break;
                        case (byte)'4': mult = 1000.0; break;
                        case (byte)'5': mult = 10000.0; break;
                        default: throw new ApplicationException("Invalid Resistance Multiplier");
                    }
                    break;
                case (byte)'5':
                    this.Mode = ModeEnum.Continuity;
                    mult = 0.1;
                    break;
                case (byte)'1':
                    this.Mode = ModeEnum.Diode;
                    mult = 0.0001;
                    break;
                // FreqMode is set only in this branch, so for other functions it keeps the value
                // from the last frequency frame.
                case (byte)'2':
                    this.Mode = ModeEnum.Frequency;
                    this.FreqMode = FreqModeEnum.Frequency;
                    switch (b0) {
                        case (byte)'0': mult = 0.01; break;
                        case (byte)'1': mult = 0.1; break;
                        case (byte)'2': mult = 1.0; break;
                        // Range digits 3-6 scale down again after 2, so the same digits can give
                        // the same Value under two range codes.
                        case (byte)'3': mult = 0.1; break;
                        case (byte)'4': mult = 0.01; break;
                        case (byte)'5': mult = 0.001; break;
                        case (byte)'6': mult = 0.0001; break;
                        default: throw new ApplicationException("Invalid Frequency Multiplier");
                    }
                    break;
                case (byte)'6':
                    this.Mode = ModeEnum.Capacitance;
                    switch (b0) {
                        case (byte)'0': mult = 0.000000000001; break;
                        case (byte)'1': mult = 0.00000000001; break;
                        case (byte)'2': mult = 0.0000000001; break;
                        case (byte)'3': mult = 0.000000001; break;
                        case (byte)'4': mult = 0.00000001; break;
                        case (byte)'5': mult = 0.0000001; break;
                        case (byte)'6': mult = 0.000001; break;
                        case (byte)'7': mult = 0.00001; break;
                        default: throw new ApplicationException("Invalid Capacitance Multiplier");
                    }
                    break;
                case (byte)'4':
                    this.Mode = ModeEnum.Temperature;
                    // Bit 3 of byte 11 picks Celsius. The multiplier stays 1, so Value is the
                    // signed digit count.
                    this.TempMode = THCUtils.Common.GetBit(b11, 3) ? TempModeEnum.Celcius : TempModeEnum.Fahrenheit;
                    break;
                // '>' keeps multiplier 1; any unlisted function code is refused, as in the other
                // chips.
                case (byte)'>':
                    break;
                default:
                    throw new ApplicationException("Invalid Multimeter Mode");
            }
            // For example, code '3', range '2' and digits "0470" give 470 × 10 = 4700 for
            // resistance.
            this.Value *= mult;
            this.Multiplier = mult;
        }
        #endregion

        /// <summary>
        /// Describes the meter this decoder serves. It is also used internally by DebugReader to
        /// decode typed frames.
        /// </summary>
        internal static readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
                Model = "Mastech MS8250C II",
				DefaultSerialSpeed = 19200,
				Series = "ES51964"
			}
		};
    }
}
