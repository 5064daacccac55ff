/*
 * Decodes the 14-byte frames of meters in the FS9922 series, read over a serial port or a HID
 * adapter. On the HID path, _OpenPort sends a feature report carrying the line speed.
 * _usb_DataReceived then unpacks each report's payload into a 14-byte sliding window and hands the
 * window to the base handler whenever it looks like a complete frame. UpdateValue parses the four
 * digits as text, then applies the decimal point, sign, status flags, prefix and mode from fixed
 * byte positions.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;

using HidSharp;
using THCUtils;

namespace DataReader
{
    /// <summary>
    /// SupportedModels lists the meters decoded here, all serial at 2400 baud by default; only the
    /// UT61D entry also gives a HID VID and PID.
    /// </summary>
    class FS9922DMM4 : DMMBase
    {
        /// <summary>
        /// Sliding window of received HID payload bytes, created only by the HID constructor.
        /// </summary>
        List<Byte> buffer;
        Byte[] bytebuffer = new byte[14];
        /// <summary>
        /// Set to true once the first complete HID frame has been passed on.
        /// </summary>
        Boolean HasBuffer = false;
        internal static readonly SupportedModel[] SupportedModels =
        {
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT61A",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT61B",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT61C",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT61D",DefaultSerialSpeed=2400, Series="FS9922DMM4", IsUSB=true, USBVID=0x1A86, USBPID=0xE008},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT60A",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT60D",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="DigiTek DT-9602R+",DefaultSerialSpeed=2400, Series="FS9922DMM4"},
            new SupportedModel{ IsSerialPort=true, Model="Pro'sKit MT-1820 (Serial)",DefaultSerialSpeed=2400, Series="FS9922DMM40"},
        };

        public FS9922DMM4(string ComPort, int Baud) : base(ComPort, Baud) { }
        public FS9922DMM4(int VID, int PID, int idx) : base(VID, PID, idx) 
        { 
            buffer = new List<byte>(); 
        }
        ~FS9922DMM4()
        {
            this.Close();
        }

        protected override void InitPort()
        {
            if (IsUSB)
            {
                var loader = new HidDeviceLoader();
                _usb = loader.GetDevices(VID, PID).FirstOrDefault();
            }
            else
            {
                _port = new SerialPort(ComPort, Baud)
                {
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                    DataBits = 8,
                    DtrEnable = true,
                    NewLine = "\n",
                    ReadTimeout = 2000,
                    Encoding = bufferDecoding
                };
            }
        }

        internal override void UpdateValue(string buf)
        {
            if (string.IsNullOrEmpty(buf)) throw new ApplicationException("No Data Received");
            if (buf.Length < 14) throw new ApplicationException(string.Format("Insufficient Data: '{0}'", Converter.ToHex(buf)));

            double val = 0;
            // Byte positions: 0 is the sign, 1 to 4 are digit characters, 6 is the decimal point,
            // 7 is status, 8 is flags, 9 holds mode and prefix bits, and 10 holds the measurement
            // kind.
            Byte[] bytearray = bufferDecoding.GetBytes(buf);

            Byte sign = bytearray[0];
            Byte a_range = bytearray[6];
            Byte status = bytearray[7];
            Byte flags = bytearray[8];
            Byte mode = bytearray[9];
            Byte range = bytearray[10];

            // Characters 1 to 4 must parse as an integer, for example "1234". Anything else marks
            // Level as OL and leaves val at 0.
            string strdata = buf.Substring(1, 4);
            Int32 data;
            if (Int32.TryParse(strdata, out data))
            {
                Level = LevelEnum.Normal;
                val = data;
            }
            else
                Level = LevelEnum.OL;

            // Byte 6 places the decimal point: 1234 becomes 1.234 with 0x31, 12.34 with 0x32 and
            // 123.4 with 0x34. 0x30 and any unlisted value leave it whole.
            switch (a_range)
            {
                case 0x30:
                    break;
                case 0x31:
                    val /= 1000;
                    break;
                case 0x32:
                    val /= 100;
                    break;
                case 0x34:
                    val /= 10;
                    break;
            }

            // The sign byte is compared as a character, and anything other than '-' counts as
            // positive.
            if (sign == '-') val *= -1;
            this.IsHold = status.GetBit(1);
            this.IsRelativeMode = status.GetBit(2);
            VoltageType = status.GetBit(3) ? VoltageTypeEnum.AC : VoltageTypeEnum.DC;
            this.RangeMode = status.GetBit(5) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
            this.IsBatteryWarn = flags.GetBit(2);

            //Adjust Range
            if (flags.GetBit(1)) val *= 1E-09;
            else if (mode.GetBit(7)) val *= 1E-06;
            else if (mode.GetBit(6)) val *= 0.001;
            else if (mode.GetBit(5)) val *= 1E+03;
            else if (mode.GetBit(4)) val *= 1E+06;

            //Mode
            if (mode.GetBit(2)) Mode = ModeEnum.Diode;
            else if (mode.GetBit(3)) Mode = ModeEnum.Continuity;
            else if (mode.GetBit(1))
            {
                Mode = ModeEnum.Frequency;
                FreqMode = FreqModeEnum.Duty;
            }
            else if (range.GetBit(7)) Mode = ModeEnum.Voltage;
            else if (range.GetBit(6)) Mode = ModeEnum.Current;
            else if (range.GetBit(5)) Mode = ModeEnum.Resistance;
            else if (range.GetBit(4)) Mode = ModeEnum.hFE;
            else if (range.GetBit(3)) { Mode = ModeEnum.Frequency; FreqMode = FreqModeEnum.Frequency; }
            else if (range.GetBit(2)) Mode = ModeEnum.Capacitance;
            else if (range.GetBit(1))
            {
                Mode = ModeEnum.Temperature;
                TempMode = TempModeEnum.Celcius;
            }
            else if (range.GetBit(0))
            {
                // Bit 1 is always clear whenever this branch runs, so TempMode ends up as
                // Fahrenheit.
                Mode = ModeEnum.Temperature;
                if (range.GetBit(1)) TempMode = TempModeEnum.Celcius;
                else if (range.GetBit(0)) TempMode = TempModeEnum.Fahrenheit;
            }

            Value = val;
        }

        #region USB

        protected override void _OpenPort()
        {
            // The base opens the device first; only after that does the HID adapter get its line
            // settings.
            base._OpenPort();
            // With no device found there is no HID device to set up.
            if (_usb == null) return;
            if (this.IsUSB)
            {
                // Report ID 0 comes first, then the speed as four little-endian bytes. 19200 is
                // 0x4B00, so bytes 1 to 4 are 0x00, 0x4B, 0x00, 0x00. The report must therefore be
                // at least 6 bytes long.
                UInt32 baud = 19200;
                // This local buffer hides the field of the same name.
                var buffer = new byte[_usb.MaxOutputReportLength];
                buffer[0] = 0x0;
                buffer[1] = (byte)(baud >> 0);
                buffer[2] = (byte)(baud >> 8);
                buffer[3] = (byte)(baud >> 16);
                buffer[4] = (byte)(baud >> 24);
                buffer[5] = 3;

                // Any exception from sending the report is swallowed, so opening still succeeds
                // when the report cannot be sent.
                try
                {
                    if (_usbStream.CanWrite)
                        _usbStream.SetFeature(buffer);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Each HID report holds a report ID, then a byte whose low 3 bits give the payload length
        /// (0 to 7), then the payload, kept with all eight bits. The last 14 bytes received are
        /// kept, and they are decoded once they form a frame, however the reports split it.
        /// </summary>
        protected override void _usb_DataReceived(byte[] data)
        {
            // Skips data[0] and copies the next 8 bytes, so data must hold at least 9 bytes or
            // Array.Copy throws.
            var buf = new byte[8];
            Array.Copy(data, 1, buf, 0, 8);
            int len = buf[0] & 0x07;

            // Payload bytes start at buf[1], and a length of 0 adds nothing.
            for (int i = 1; i <= len; i++)
            {
                buffer.Add(buf[i]);
                // Keeps only the newest 14 bytes by dropping the oldest.
                if (buffer.Count > 14) buffer.RemoveAt(0);
                // The window is checked after every byte, so a frame is found wherever it begins.
                if (isValid(buffer.ToArray()))
                {
                    HasBuffer = true;
                    // The base handler receives its own copy of the window. Clearing afterwards
                    // makes the next frame start from an empty window.
                    base._usb_DataReceived(buffer.ToArray());
                    buffer.Clear();
                }
            }
        }

        private bool isValid(byte[] data)
        {
            // Needs at least 14 bytes, the sign ('+' or '-') in the first byte, and CR LF at bytes
            // 12 and 13.
            if (data == null || data.Length < 14) return false;
            else if ((data[0] == '+' || data[0] == '-') && data[12] == '\r' && data[13] == '\n') return true;
            return false;
        }

        #endregion
    }
}
