/*
 * Decodes the 14-byte frames of a meter that can be read over a serial port or through a USB HID
 * adapter, and fills the shared reading fields of DMMBase from them. On the USB path, _OpenPort
 * first sends a feature report that sets the adapter's baud rate. _usb_DataReceived then strips
 * each input report down to its payload bytes and slides them through a 14-byte window until
 * isValid sees a complete frame, which goes to the base handler. UpdateValue parses that frame as
 * a string: the digits give the number, the status bytes give flags, and the function and range
 * bytes pick the mode and a power-of-ten multiplier. The window list is shared by the USB handler
 * and UpdateValue, which clears it after each decoded frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HidSharp;
using Utils;

namespace DataReader
{
    class ES51922 : DMMBase
    {
        /// <summary>
        /// SupportedModel.SupportedModels merges this entry into the full model list, and both
        /// GetMeter overloads pick this class when its Model string contains the requested name.
        /// </summary>
        internal static readonly SupportedModel[] SupportedModels = { 
			new SupportedModel{
				IsSerialPort = true,
				IsUSB = true,
				Model = "Uni-T UT61E",
				DefaultSerialSpeed = 19200,
				Series = "ES51922",
				USBVID = 0x1a86,
				USBPID = 0xe008
			}
		};

        /// <summary>
        /// Sliding window of the most recent USB payload bytes. It never holds more than 14, and it
        /// is emptied whenever a frame is decoded.
        /// </summary>
        List<byte> buffer;

        byte[] bytebuffer = new byte[14];
        /// <summary>
        /// Becomes true once the first complete frame has come in over USB; nothing in this class
        /// resets it.
        /// </summary>
        bool HasBuffer = false;

        /// <summary>
        /// Serial-port constructor; the port and baud rate go to DMMBase. bufferDecoding is set to
        /// Encoding.Default, the same encoding UpdateValue uses to turn the frame string back into
        /// bytes.
        /// </summary>
        public ES51922(string ComPort, int Baud)
            : base(ComPort, Baud)
        {
            buffer = new List<byte>();
            this.bufferDecoding = Encoding.Default;
        }

        /// <summary>
        /// USB constructor; the vendor id, product id and index are passed to DMMBase, and the rest
        /// of the setup matches the serial constructor.
        /// </summary>
        public ES51922(int VID, int PID, int idx)
            : base(VID, PID, idx)
        {
            buffer = new List<byte>();
            this.bufferDecoding = Encoding.Default;
        }

        protected override void _OpenPort()
        {
            base._OpenPort();
            // _usb stays null when the meter was opened on a serial port, so the baud setup is
            // skipped.
            if (_usb == null) return;
            if (IsUSB)
            {
                UInt32 baud = 19200;
                // The report is sized to the device's largest output report, which must be at
                // least 6 bytes or these writes throw. Byte 0 is 0x00, bytes 1 to 4 carry the baud
                // rate least significant byte first, and byte 5 is 0x03. For 19200, which is
                // 0x4B00, bytes 1 to 4 are 0x00, 0x4B, 0x00, 0x00.
                var cmd_set_baudrate = new byte[_usb.MaxOutputReportLength];
                cmd_set_baudrate[0] = 0x00;
                cmd_set_baudrate[1] = (byte)(baud >> 0);
                cmd_set_baudrate[2] = (byte)(baud >> 8);
                cmd_set_baudrate[3] = (byte)(baud >> 16);
                cmd_set_baudrate[4] = (byte)(baud >> 24);
                cmd_set_baudrate[5] = 0x03;
                // Any exception from SetFeature is swallowed, so opening continues even if the
                // adapter rejects the report.
                try
                {
                    if (_usbStream.CanWrite) _usbStream.SetFeature(cmd_set_baudrate);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Parses one frame given as a string: byte 0 is the range digit, bytes 1 to 5 the digits,
        /// byte 6 the function and bytes 7 to 11 the status flags. Empty or short input throws
        /// ApplicationException, and so does an unknown function or range byte. Fields assigned
        /// before such a throw keep their new values, and the USB window is not cleared.
        /// </summary>
        internal override void UpdateValue(string buf)
        {
            if (String.IsNullOrEmpty(buf))
                throw new ApplicationException("No Data Received");

            byte[] bytes = Encoding.Default.GetBytes(buf);
            if (bytes.Length < 14)
                throw new ApplicationException(String.Format("Insufficient Data: '{0}'", buf));

            // The sb names serve only the debug line and the bit tests below; sb1 to sb6 are bytes
            // 6 to 11, not 1 to 6.
            Byte sb0 = bytes[0];
            Byte sb1 = bytes[6];
            Byte sb2 = bytes[7];
            Byte sb3 = bytes[8];
            Byte sb4 = bytes[9];
            Byte sb5 = bytes[10];
            Byte sb6 = bytes[11];

            this.IsBatteryWarn = (bytes[7] & 0x02) > 0;
            this.IsRelativeMode = (bytes[8] & 0x02) > 0;
            this.IsHold = (bytes[11] & 0x02) > 0;
            // The digits are parsed as a whole count before any scaling, so "01234" gives 1234.
            // Double.Parse throws FormatException if those five characters are not numeric.
            this.Value = Double.Parse(buf.Substring(1, 5));
            if (THCUtils.Common.GetBit(sb2, 2))
                this.Value *= -1;
            // RawValue keeps the signed count before any temperature conversion or multiplier.
            this.RawValue = this.Value;
            // If neither the DC bit nor the AC bit is set, VoltageType keeps its previous value.
            if ((bytes[10] & 0x08) != 0)
                this.VoltageType = VoltageTypeEnum.DC;
            else if ((bytes[10] & 0x04) != 0)
                this.VoltageType = VoltageTypeEnum.AC;

            this.RangeMode = (bytes[10] & 0x02) != 0 ? RangeModeEnum.Auto : RangeModeEnum.Manual;

            // Overload wins over underload when both bits are set.
            if ((bytes[7] & 0x01) != 0)
                Level = LevelEnum.OL;
            else if ((bytes[9] & 0x08) != 0)
                Level = LevelEnum.UL;
            else
                Level = LevelEnum.Normal;

            // Max wins over Min; with neither bit set, Peak keeps its previous value.
            if ((bytes[9] & 0x04) != 0)
                Peak = PeakEnum.Max;
            else if ((bytes[9] & 0x02) != 0)
                Peak = PeakEnum.Min;
            Debug.WriteLine("{0}:{1}:{2}:{3}:{4}:{5}:{6}", sb0, sb1, sb2, sb3, sb4, sb5, sb6);
            // Duty is chosen when the tested bit of byte 7 is set, otherwise Frequency.
            this.FreqMode = THCUtils.Common.GetBit(sb2, 3) ? FreqModeEnum.Duty : FreqModeEnum.Frequency;
            #region Mode and Multiplier
            // mul starts at 1, so functions that never set it, 0x39 and temperature, leave Value
            // unscaled.
            Double mul = 1.0;
            // The function byte picks the mode, and for most functions the range digit in byte 0
            // then picks the multiplier. Example: function 0x3b, range '1' and digits "12345" give
            // 12345 × 0.001 = 12.345.
            switch (bytes[6])
            {
                case 0x31:
                    Mode = ModeEnum.Diode;
                    mul = 0.0001;
                    break;
                case 0x32:
                    Mode = ModeEnum.Frequency;
                    // Range digit '2' is not listed here and throws, like any other unlisted
                    // digit.
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.01;
                            break;
                        case '1':
                            mul = 0.1;
                            break;
                        case '3':
                            mul = 1;
                            break;
                        case '4':
                            mul = 10;
                            break;
                        case '5':
                            mul = 100;
                            break;
                        case '6':
                            mul = 1000;
                            break;
                        case '7':
                            mul = 10000;
                            break;
                        default:
                            throw new ApplicationException("Invalid Frequency Multiplier");
                    }
                    break;
                case 0x33:
                    Mode = ModeEnum.Resistance;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.01;
                            break;
                        case '1':
                            mul = 0.1;
                            break;
                        case '2':
                            mul = 1;
                            break;
                        case '3':
                            mul = 10;
                            break;
                        case '4':
                            mul = 100;
                            break;
                        case '5':
                            mul = 1000;
                            break;
                        case '6':
                            mul = 10000;
                            break;
                        default:
                            throw new ApplicationException("Invalid Resistance Multiplier");
                    }
                    break;
                case 0x35:
                    Mode = ModeEnum.Continuity;
                    mul = 0.01;
                    break;
                case 0x36:
                    Mode = ModeEnum.Capacitance;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.000000000001;
                            break;
                        case '1':
                            mul = 0.00000000001;
                            break;
                        case '2':
                            mul = 0.0000000001;
                            break;
                        case '3':
                            mul = 0.000000001;
                            break;
                        case '4':
                            mul = 0.00000001;
                            break;
                        case '5':
                            mul = 0.0000001;
                            break;
                        case '6':
                            mul = 0.000001;
                            break;
                        case '7':
                            mul = 0.00001;
                            break;
                        default:
                            throw new ApplicationException("Invalid Capacitance Multiplier");
                    }
                    break;
                case 0x3b:
                    Mode = ModeEnum.Voltage;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.0001;
                            break;
                        case '1':
                            mul = 0.001;
                            break;
                        case '2':
                            mul = 0.01;
                            break;
                        case '3':
                            mul = 0.1;
                            break;
                        case '4':
                            mul = 0.00001;
                            break;
                        default:
                            throw new ApplicationException("Invalid Voltage Multiplier");
                    }
                    break;
                // Functions 0x30, 0x3d and 0x3f all report current and differ only in scale; each
                // one accepts only range digits '0' and '1'.
                case 0x30:
                    Mode = ModeEnum.Current;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.001;
                            break;
                        case '1':
                            mul = 0.01;
                            break;
                        default:
                            throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                case 0x3d:
                    Mode = ModeEnum.Current;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.00000001;
                            break;
                        case '1':
                            mul = 0.0000001;
                            break;
                        default:
                            throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                case 0x3f:
                    Mode = ModeEnum.Current;
                    switch ((char)bytes[0])
                    {
                        case '0':
                            mul = 0.000001;
                            break;
                        case '1':
                            mul = 0.00001;
                            break;
                        default:
                            throw new ApplicationException("Invalid Current Multiplier");
                    }
                    break;
                // 0x39 is accepted without touching Mode or the multiplier, so the previous mode
                // stays.
                case 0x39:
                    break;
                case 0x34:
                    Mode = ModeEnum.Temperature;
                    // Reads the same bit as FreqMode.
                    this.TempMode = THCUtils.Common.GetBit(sb2, 3) ? TempModeEnum.Celcius : TempModeEnum.Fahrenheit;
                    // The conversion runs on the signed count. mul stays 1 for this function, so
                    // the converted value is final.
                    if (TempMode == TempModeEnum.Fahrenheit)
                        this.Value = THCUtils.Common.ConvertCelsiusToFahrenheit(this.Value);
                    break;
                default:
                    throw new ApplicationException("Invalid Multimeter Mode");
            }
            // is it frequency
            if (THCUtils.Common.GetBit(sb5, 0))
                Mode = ModeEnum.Frequency;

            // The frequency override above changes only Mode; mul still comes from the function
            // byte's table.
            this.Value *= mul;
            this.Multiplier = mul;
            // Clears the USB window. This point is reached only when the whole frame decoded
            // without throwing.
            buffer.Clear();
            #endregion
        }


        /// <summary>
        /// Takes one HID input report, which must hold at least 9 bytes. Byte 0 is skipped; of the
        /// next 8, the low three bits of the first give the payload count (0 to 7) and the rest are
        /// payload. Example: if the byte after the first is 0xF3, the count is 3, so seg[1] to
        /// seg[3] are used.
        /// </summary>
        protected override void _usb_DataReceived(byte[] data)
        {
            byte[] seg = new byte[8];
            Array.Copy(data, 1, seg, 0, 8);
            int len = seg[0] & 0x7;
            // Each payload byte has its top bit cleared, so 0xB1 becomes 0x31.
            for (int i = 0; i < len; i++)
                seg[i + 1] &= 0x7f;

            // The last 14 payload bytes are kept, and they are decoded once they form a frame,
            // however the reports split it.
            for (int i = 1; i <= len; i++)
            {
                buffer.Add(seg[i]);
                // Dropping the oldest byte keeps exactly the last 14, so a frame is still found
                // when stray bytes come before it.
                if (buffer.Count > 14) buffer.RemoveAt(0);
                // The window is tested after every byte. A frame that completes partway through a
                // report is passed on at once, and the remaining payload bytes start a new window.
                if (isValid(buffer.ToArray()))
                {
                    HasBuffer = true;
                    base._usb_DataReceived(buffer.ToArray());
                    buffer.Clear();
                }
            }
        }

        /// <summary>
        /// A frame is accepted when it has at least 14 bytes, its first byte has both 0x10 and 0x20
        /// set, and bytes 12 and 13 are CR and LF. Example: a first byte of '3' (0x33) passes,
        /// while 0x05 fails.
        /// </summary>
        private bool isValid(byte[] data)
        {
            if (data == null || data.Length < 14)
                return false;
            if ((data[0] & 0x30) == 0x30 && data[12] == 0x0d && data[13] == 0x0a)
                return true;
            return false;
        }
    }
}
