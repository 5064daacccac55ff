/*
 * Reads a USB meter whose reports are first unscrambled by Decode and then parsed by UpdateValue.
 * When the vendor id is 0x1244, Decode subtracts a fixed key from the report and reorders its
 * bytes into a 14-byte frame. UpdateValue reads four digit codes from bytes 9 to 12, applies the
 * sign, decimal-point and prefix bits, and picks the mode, AC/DC, relative and hold states from
 * flag bits. getValue turns one digit code into a digit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using THCUtils;
using HidSharp;
using System.Diagnostics;

namespace DataReader
{
    class Victor : DMMBase
    {
        internal static readonly SupportedModel[] SupportedModels = { 
			new SupportedModel{
				IsUSB = true,
				Model = "Pro'sKit MT-1820 (USB)",
				Series = "Victor",
				USBVID = 4676,
				USBPID = 53815
			}
		};

        public Victor(int VID, int PID, int idx) : base(VID, PID, idx) { }

        /// <summary>
        /// The finalizer calls Close when the object is collected.
        /// </summary>
        ~Victor()
        {
            Close();
        }

        /// <summary>
        /// Parses a 14-character frame. Bytes 0 to 8 are flag bytes, and bytes 12, 11, 10 and 9
        /// hold the digit codes from most to least significant. Mode and VoltageType keep their
        /// previous values when none of their bits is set.
        /// </summary>
        internal override void UpdateValue(string Buffer)
        {
            if (String.IsNullOrEmpty(Buffer))
                throw new ApplicationException("No Data Received");
            // The length is checked on the string, before bufferDecoding turns it into bytes.
            if (Buffer.Length < 14)
                throw new ApplicationException(String.Format("Insufficient Data: '{0}'", Converter.ToHex(Buffer)));

            Double multi = 1;
            byte[] rawdata = bufferDecoding.GetBytes(Buffer);
            byte sb0 = rawdata[0];
            byte sb1 = rawdata[1];
            byte sb2 = rawdata[2];      //   Bit 0 = Negative
            byte sb3 = rawdata[3];
            byte sb4 = rawdata[4];
            byte sb5 = rawdata[5];
            byte sb6 = rawdata[6];
            byte sb7 = rawdata[7];
            byte sb8 = rawdata[8];
            Debug.WriteLine(String.Format("SB0: {0} SB1: {1} SB2: {2} SB3: {3} SB4: {4} SB5: {5} SB6: {6} SB7: {7} SB8: {8}", Converter.IntToBinary(sb0), Converter.IntToBinary(sb1), Converter.IntToBinary(sb2), Converter.IntToBinary(sb3), Converter.IntToBinary(sb4), Converter.IntToBinary(sb5), Converter.IntToBinary(sb6), Converter.IntToBinary(sb7), Converter.IntToBinary(sb8)));
            // The four digits' segment patterns, the leading digit first.
            Byte digit1 = rawdata[12];
            Byte digit2 = rawdata[11];
            Byte digit3 = rawdata[10];
            Byte digit4 = rawdata[9];
            // Level is reset on each frame, so only a leading code of 252 in byte 12 marks
            // overload.
            Level = LevelEnum.Normal;
            if (digit1 == 252)
                Level = LevelEnum.OL;
            // Decode Data
            Value = Double.Parse(String.Format("{0}{1}{2}{3}", getValue(digit1), getValue(digit2), getValue(digit3), getValue(digit4)));
            if (Common.GetBit(sb2, 0))  // Sign Bit
                Value *= -1;     // Negative        
            // The decimal-point bits are checked from highest to lowest and the first set one
            // wins; with none set, the count is used as is. Example: codes 0x8C, 0x4C, 0xCC, 0x2C
            // give "1234", which becomes 12.34 when sb7 bit 6 is set.
            if (Common.GetBit(sb7, 7))
                Value /= 1000;
            else if (Common.GetBit(sb7, 6))
                Value /= 100;
            else if (Common.GetBit(sb7, 5))
                Value /= 10;
            // Prefix bits are also first-match, sb5 bit 6 before sb4 bits 0 to 3; with none set,
            // multi stays 1. Continuing the example, sb4 bit 1 turns 12.34 into 0.01234.
            if (Common.GetBit(sb5, 6)) multi = 0.000000001;
            else if (Common.GetBit(sb4, 0)) multi = 0.000001;
            else if (Common.GetBit(sb4, 1)) multi = 0.001;
            else if (Common.GetBit(sb4, 2)) multi = 1000;
            else if (Common.GetBit(sb4, 3)) multi = 1000000;
            // The mode chain that follows takes the first set bit, testing diode and continuity
            // before the sb3 function bits.
            Value *= multi;
            // Select Mode
            if (Common.GetBit(sb4, 5)) Mode = ModeEnum.Diode;
            else if (Common.GetBit(sb4, 4)) Mode = ModeEnum.Continuity;
            else if (Common.GetBit(sb3, 0)) Mode = ModeEnum.Voltage;
            else if (Common.GetBit(sb3, 1)) Mode = ModeEnum.Current;
            else if (Common.GetBit(sb3, 2)) Mode = ModeEnum.Resistance;
            else if (Common.GetBit(sb3, 4))
            {
                Mode = ModeEnum.Frequency;
                FreqMode = FreqModeEnum.Frequency;
            }
            else if (Common.GetBit(sb3, 5)) Mode = ModeEnum.Capacitance;
            else if (Common.GetBit(sb3, 6))
            {
                Mode = ModeEnum.Temperature;
                TempMode = TempModeEnum.Celcius;
            }
            else if (Common.GetBit(sb3, 7))
            {
                Mode = ModeEnum.Temperature;
                TempMode = TempModeEnum.Fahrenheit;
            }

            // DC is tested before AC; relative and hold are read fresh from sb6 on every frame.
            if (Common.GetBit(sb6, 3)) this.VoltageType = VoltageTypeEnum.DC; else if (Common.GetBit(sb6, 4)) this.VoltageType = VoltageTypeEnum.AC;
            this.IsRelativeMode = Common.GetBit(sb6, 5);
            this.IsHold = Common.GetBit(sb6, 6);
        }

        /// <summary>
        /// The report must hold at least 15 bytes. The first byte is dropped, and each of the next
        /// 14 has the matching key character subtracted, wrapping modulo 256 (0x10 minus 0x20 gives
        /// 0xF0). The fixed table then moves each byte to its frame position, for example byte 0 to
        /// position 6. Other vendor ids get the report back unchanged.
        /// </summary>
        protected override byte[] Decode(byte[] data)
        {
            if (VID == 0x1244)
            {
                List<byte> buf = new List<byte>(data);
                buf.RemoveAt(0);
                var hash = "jodenxunickxia";
                for (int i = 0; i < hash.Length; i++)
                    buf[i] = (byte)(buf[i] - hash[i]);
                byte[] buffer = new byte[14];
                buffer[6] = buf[0];
                buffer[13] = buf[1];
                buffer[5] = buf[2];
                buffer[11] = buf[3];
                buffer[2] = buf[4];
                buffer[7] = buf[5];
                buffer[9] = buf[6];
                buffer[8] = buf[7];
                buffer[3] = buf[8];
                buffer[10] = buf[9];
                buffer[12] = buf[10];
                buffer[0] = buf[11];
                buffer[4] = buf[12];
                buffer[1] = buf[13];
                return buffer;
            }
            return data;
        }

        /// <summary>
        /// Maps one digit code to its digit as a string. Any unlisted code, such as 252, is logged
        /// and reads as "0", so the four-digit string is always numeric.
        /// </summary>
        private string getValue(Byte b)
        {
            int val = 0;
            switch (b)
            {
                case 0x0C:
                    val = 0;
                    break;
                case 0x8C:
                    val = 1;
                    break;
                case 0x4C:
                    val = 2;
                    break;
                case 0xCC:
                    val = 3;
                    break;
                case 0x2C:
                    val = 4;
                    break;
                case 0xAC:
                    val = 5;
                    break;
                case 0x6C:
                    val = 6;
                    break;
                case 0xEC:
                    val = 7;
                    break;
                case 0x1C:
                    val = 8;
                    break;
                case 0x9C:
                    val = 9;
                    break;
                default:
                    Debug.WriteLine(String.Format("Overload {0}", b));
                    break;
            }
            return val.ToString();
        }
    }
}
