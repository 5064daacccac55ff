/*
 * Decodes one text frame from the meter into the base class readings. The first byte selects the
 * range, characters 1 to 4 hold the digits, byte 5 selects the function, and bytes 6 and 8 carry
 * flag bits. The function and range pair picks a scale factor that turns the digit count into the
 * reading.
 */
using System;
using System.Linq;
using System.Text;
using THCUtils;

namespace DataReader {
	internal class ES51960 : DMMBase {
		#region -- (De)Constructors --

		public ES51960(string ComPort, int Baud)
			: base(ComPort, Baud) {
		}
		#endregion

		#region -- Abstract Implementation --

		/// <summary>
		/// Parse the data from the meter into the base parameters
		/// </summary>
		internal override void UpdateValue(string buf) {
			// Frames shorter than nine characters leave every property unchanged, since indexes up
			// to 8 are read below.
			if (string.IsNullOrEmpty(buf) || buf.Length < 9)
				return;
			byte[] a = Encoding.Default.GetBytes(buf);
			byte b0 = a[0];
			byte e = a[5];
			byte b6 = a[6], b7 = a[7], b8 = a[8];

			IsBatteryWarn = THCUtils.Common.GetBit(b6, 2);
			// The four digits are parsed as an unsigned count and negated when bit 3 of byte 6 is
			// set; for example "0500" with that bit set gives -500.
			Value = double.Parse(buf.Substring(1, 4));
			if (THCUtils.Common.GetBit(b6, 3))
				Value *= -1.0;
			// RawValue keeps the signed count before scaling, while Value is multiplied at the
			// end.
			RawValue = Value;
			VoltageType = THCUtils.Common.GetBit(b8, 3) ? VoltageTypeEnum.DC : VoltageTypeEnum.AC;
			RangeMode = THCUtils.Common.GetBit(b8, 2) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
			Level = (THCUtils.Common.GetBit(b6, 0) || THCUtils.Common.GetBit(b6, 1)) ? LevelEnum.OL : LevelEnum.Normal;
			FreqMode = FreqModeEnum.Frequency;

			double multiplier = 1.0;
			// An unknown function or range byte throws; the DMMBase listeners catch this and
			// report it through the error event, and the flags set above stay updated.
			switch (e) {
				case (byte)';':
					Mode = ModeEnum.Diode;
					multiplier = 0.0001;
					break;
				case (byte)':':
					Mode = ModeEnum.Frequency;
					// The range byte picks the decade; for example range '3' with digits 1234
					// gives 1234 × 1000 = 1234000.
					switch (b0) {
						case (byte)'0': multiplier = 1.0; break;
						case (byte)'1': multiplier = 10.0; break;
						case (byte)'2': multiplier = 100.0; break;
						case (byte)'3': multiplier = 1000.0; break;
						case (byte)'4': multiplier = 10000.0; break;
						case (byte)'5': multiplier = 100000.0; break;
						default: throw new ApplicationException("Invalid Frequency Multiplier");
					}
					break;
				case (byte)'7':
					Mode = ModeEnum.Resistance;
					switch (b0) {
						case (byte)'0': multiplier = 0.1; break;
						case (byte)'1': multiplier = 1.0; break;
						case (byte)'2': multiplier = 10.0; break;
						case (byte)'3': multiplier = 100.0; break;
						case (byte)'4': multiplier = 1000.0; break;
						case (byte)'5': multiplier = 10000.0; break;
						default: throw new ApplicationException("Invalid Resistance Multiplier");
					}
					break;
				case (byte)'6':
					Mode = ModeEnum.Continuity;
					multiplier = 0.1;
					break;
				case (byte)'<':
					Mode = ModeEnum.Voltage;
					switch (b0) {
						case (byte)'0': multiplier = 0.0001; break;
						case (byte)'1': multiplier = 0.001; break;
						case (byte)'2': multiplier = 0.01; break;
						case (byte)'3': multiplier = 0.1; break;
						case (byte)'4': multiplier = 1.0; break;
						default: throw new ApplicationException("Invalid Voltage Multiplier");
					}
					break;
				case (byte)'>':
					Mode = ModeEnum.Current;
					switch (b0) {
						case (byte)'0': multiplier = 0.0000001; break;
						case (byte)'1': multiplier = 0.000001; break;
						default: throw new ApplicationException("Invalid Current Multiplier");
					}
					break;
				case (byte)'=':
					Mode = ModeEnum.Current;
					switch (b0) {
						case (byte)'0': multiplier = 0.00001; break;
						case (byte)'1': multiplier = 0.0001; break;
						default: throw new ApplicationException("Invalid Current Multiplier");
					}
					break;
				case (byte)'?':
					Mode = ModeEnum.Current;
					multiplier = 0.001;
					break;
				default:
					throw new ApplicationException("Invalid Multimeter Mode");
			}

			// For example, function '<' with range '2' and digits 1234 gives 1234 × 0.01 = 12.34,
			// and Multiplier records 0.01 so that callers can recover the scale.
			Value *= multiplier;
			Multiplier = multiplier;
		}
		#endregion

		internal static readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				Model = "Amprobe 34XR-A",
				DefaultSerialSpeed = 2400,
				Series = "ES51960"
			}
		};
    }
}
