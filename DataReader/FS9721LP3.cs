/*
 * Decodes the 14-byte frames sent by meters in the FS9721LP3 series into a reading, a mode and
 * status flags on the DMMBase object. InitPort prepares either a HID device or an 8N1 serial port
 * with DTR raised. On the serial path, _SerialListener first skips to a frame boundary and then
 * reads whole frames. For each frame it stores Buffer, raises the data event, decodes the frame
 * with UpdateValue and raises the update event. UpdateValue needs the high nibble of each byte to
 * be that byte's 1-based position in the frame, and it takes the four digits, decimal point, sign,
 * prefix and mode from single bits.
 */
namespace DataReader
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;

    using HidSharp;
    using THCUtils;

    /// <summary>
    /// SupportedModels lists the meters decoded here, all serial at 2400 baud by default.
    /// </summary>
    class FS9721LP3 : DMMBase
    {
        List<byte> buffer;
        internal static readonly SupportedModel[] SupportedModels =
        {
            new SupportedModel{ IsSerialPort=true, Model="Digitek DT-4000ZC",DefaultSerialSpeed=2400, Series="FS9721LP3"},
            new SupportedModel{ IsSerialPort=true, Model="Tekpower TP4000ZC",DefaultSerialSpeed=2400, Series="FS9721LP3"},
            new SupportedModel{ IsSerialPort=true, Model="Uni-T UT-60E",DefaultSerialSpeed=2400, Series="FS9721LP3"}
        };

        public FS9721LP3(string ComPort, int Baud) : base(ComPort, Baud) { }
        /// <summary>
        /// Only this HID constructor creates buffer and sets bufferDecoding; the serial constructor
        /// leaves both to the base class.
        /// </summary>
        public FS9721LP3(int VID, int PID, int idx) : base(VID, PID, idx) 
        { 
            buffer = new List<byte>(); 
            // UpdateValue turns Buffer back into bytes with this same encoding, so the frame bytes
            // must survive the round trip through a string.
            bufferDecoding = Encoding.Default;
        }
        ~FS9721LP3()
        {
            this.Close();
        }

        protected override void InitPort()
        {
            // FirstOrDefault leaves _usb null when no device with this VID and PID is attached.
            if (IsUSB)
            {
                var loader = new HidDeviceLoader();
                _usb = loader.GetDevices(VID, PID).FirstOrDefault();
            }
            else
            {
                // With ReadTimeout at 2000 ms, a silent meter makes ReadByte throw. The listener
                // catches that and reports it while Sync stays false, so synchronizing is tried
                // again on the next pass.
                _port = new SerialPort(ComPort, Baud)
                {
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                    DataBits = 8,
                    DtrEnable = true,
                    NewLine = "\n",
                    ReadTimeout = 2000
                };
            }
        }

        protected override void _SerialListener()
        {
            // _inLoop stays true until the loop returns after _isRunning turns false.
            _inLoop = true;
            Boolean Sync = false;
            byte[] bytes = new byte[14];
            while (_port != null && _port.IsOpen)
            {
                try
                {
                    // Synchronizing happens when the listener starts and again after a frame that
                    // does not start at position 1. The high nibble of the byte just read is its
                    // position, so the rest of that frame is skipped. For example, position 5
                    // skips bytes 6 to 14, which is 9 reads, and the next Read starts at byte 1.
                    if (!Sync)
                    {
                        byte b = (byte)_port.ReadByte();
                        b = (byte)(b >> 4);
                        for (int x = b; x < 14; x++)
                        {
                            _port.ReadByte();
                        }
                        Sync = true;
                    }

                    if (_port != null && _port.IsOpen)
                    {
                        // Until a whole frame is buffered, nothing is read and the loop goes round
                        // again.
                        if (_port.BytesToRead >= 14)
                        {
                            int res = _port.Read(bytes, 0, 14);
                            if (res == 14)
                            {
                                // A byte lost or added on the line shifts every later frame.
                                Sync = (bytes[0] >> 4) == 1;
                                // Buffer is set and OnDataReceived raised before decoding, so a
                                // frame that UpdateValue rejects still reaches that event. Its
                                // exception then skips CallUpdateReceivedEvent and goes to
                                // CallOnError.
                                Buffer = bufferDecoding.GetString(bytes);
                                CallOnDataReceived(this);
                                UpdateValue(Buffer);
                                CallUpdateReceivedEvent();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.CallOnError(this, ex);
                }

                // Stopping is checked once per pass, after any read or error, so the loop can end
                // while the port is still open.
                if (!_isRunning)
                {
                    _inLoop = false;
                    return;
                }
            }
        }

        internal override void UpdateValue(string buf)
        {
            // Rejects empty input and input shorter than 14 characters; short input is shown in
            // hex in the message.
            if (string.IsNullOrEmpty(buf)) throw new ApplicationException("No Data Received");
            if (buf.Length < 14) throw new ApplicationException(string.Format("Insufficient Data: '{0}'", Converter.ToHex(buf)));
            double val = 0;
            byte[] bytes = bufferDecoding.GetBytes(buf);
            // The first byte must carry position 1; otherwise every fixed bit offset below would
            // read the wrong byte.
            int i = (bytes[0] >> 4);
            if (i != 1)
            {
                throw new ApplicationException("Input not synchronized");
            }
            // Level is reset on every call, so OL holds only for a frame that shows it.
            Level = LevelEnum.Normal;
            // Digits are read most significant first, each one adding a decimal place, so digits
            // 1, 2, 3, 4 give 1234. A blank digit (index 11) adds nothing, and the OL pattern
            // stops the reading.
            for (int x = 0; x < 4; x++)
            {
                var digit = GetDigit(bytes, x);
                if (digit < 0)
                {
                    throw new ArgumentOutOfRangeException("buf", "Invalid digit value ");
                }

                if (digit < 10)
                {
                    val *= 10;
                    val += digit;
                }
                else if (digit == 10)
                {
                    // OL!
                    Level = LevelEnum.OL;
                    break;
                }
            }
            // Bit 3 of bytes 3, 5 and 7 marks the decimal point before digit 2, 3 or 4, and
            // GetDigit masks that bit out. With 1234 and byte 3 set, the value becomes 1.234.
            if (bytes[3].GetBit(3))
            {
                val = val / 1000;
            }
            else if (bytes[5].GetBit(3))
                val = val / 100;
            else if (bytes[7].GetBit(3))
                val = val / 10;

            // Bit 3 of byte 1 sits in the first byte of digit 1 and gives the minus sign.
            if (bytes[1].GetBit(3))
            {
                val *= -1;
            }
            // Only the first set prefix bit applies, checked in the order n, µ, m, k, M. For
            // example, 1.234 with byte 9 bit 3 becomes 1.234E-06.
            if (bytes[9].GetBit(2))
                val *= 1E-09;
            else if (bytes[9].GetBit(3))
                val *= 1E-06;
            else if (bytes[10].GetBit(3))
                val *= 0.001;
            else if (bytes[9].GetBit(1))
                val *= 1000;
            else if (bytes[10].GetBit(1))
                val *= 1E+06;

            this.IsHold = bytes[11].GetBit(0);
            this.IsRelativeMode = bytes[11].GetBit(1);
            this.VoltageType = bytes[0].GetBit(3) ? VoltageTypeEnum.AC : VoltageTypeEnum.DC;
            this.RangeMode = bytes[0].GetBit(1) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
            this.IsBatteryWarn = bytes[12].GetBit(0);

            //Mode
            if (bytes[9].GetBit(0))
                Mode = ModeEnum.Diode;

            else if (bytes[10].GetBit(0))
                Mode = ModeEnum.Continuity;

            else if (bytes[10].GetBit(2))
            {
                Mode = ModeEnum.Frequency;
                FreqMode = FreqModeEnum.Duty;
            }
            else if (bytes[12].GetBit(1))
            {
                Mode = ModeEnum.Frequency;
                FreqMode = FreqModeEnum.Frequency;
            }
            else if (bytes[12].GetBit(2))
                Mode = ModeEnum.Voltage;

            else if (bytes[12].GetBit(3))
                Mode = ModeEnum.Current;

            else if (bytes[11].GetBit(2))
                Mode = ModeEnum.Resistance;

            else if (bytes[11].GetBit(3))
                Mode = ModeEnum.Capacitance;

            else
            {
                Mode = ModeEnum.Temperature;
                TempMode = TempModeEnum.Celcius;
            }

            // An OL reading reports 0, and Level tells callers that the reading is out of range.
            if (Level == LevelEnum.OL) { val = 0; }

            Value = val;
        }

        /// <summary>
        /// A pattern's index in this table is its digit value: 0 to 9, then 10 for OL and 11 for
        /// blank. Any other pattern is not found.
        /// </summary>
        static readonly byte[] DigitsIndex = {
                                        0x7d, // 0
                                        0x05, // 1
                                        0x5b, // 2
                                        0x1f, // 3
                                        0x27, // 4
                                        0x3e, // 5
                                        0x7e, // 6
                                        0x15, // 7
                                        0x7f, // 8
                                        0x3f, // 9
                                        0x68, // OL
                                        0x00, // Blank
                                    };

        /// <summary>
        /// Digit idx spans bytes 1+2*idx and 2+2*idx. Bits 0 to 2 of the first byte become bits 4
        /// to 6, and the second byte's low nibble gives bits 0 to 3. The 0x7f mask drops the
        /// position nibble and the first byte's bit 3, which holds the sign or the decimal point.
        /// The method returns -1 for a pattern not in the table.
        /// </summary>
        int GetDigit(byte[] bytes, int idx)
        {
            byte sevseg = (byte)((((bytes[1 + 2 * idx] << 4) | (bytes[2 + 2 * idx] & 0x0f)) & 0x7f));
            return Array.IndexOf(DigitsIndex, sevseg);
        }

    }
}
