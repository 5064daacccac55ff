/*
 * Turns one text frame from a UT70B-style meter into a reading, in the same way as the ES51960
 * decoder. The frame must be at least 9 characters. The four digit characters become a signed
 * count. Byte 5 picks the function, and byte 0 picks the decimal scale within that function. The
 * status bits in bytes 6 and 8 set the sign, battery, overload, AC/DC and auto-range fields.
 * Frames arrive through the DMMBase listeners, which report any exception thrown here through the
 * error event and keep listening.
 */
using System;
using System.Linq;
using System.Text;
using THCUtils;

namespace DataReader {
	/// <summary>
	/// Decoder for ES51962 frames: same layout as ES51960, but with different function codes and
	/// status-bit positions.
	/// </summary>
	internal class ES51962 : DMMBase {
		public ES51962(string ComPort, int Baud) : base(ComPort, Baud) { }

		/// <summary>
		/// Decode the string from the serial port
		/// </summary>
		internal override void UpdateValue(string buf) {
			// A null, empty or short frame returns with every field unchanged, so the previous
			// reading stays visible.
			if (string.IsNullOrEmpty(buf) || buf.Length < 9)
				return;
			// Status bytes come from this byte array, while the digits are parsed from the string
			// itself.
			byte[] a = Encoding.Default.GetBytes(buf);
			byte b0 = a[0];
			byte e = a[5];
			byte b6 = a[6], b7 = a[7], b8 = a[8];

			IsBatteryWarn = THCUtils.Common.GetBit(b6, 1);
			// Characters 1-4 must parse as a number; anything else throws a FormatException, which
			// the listener reports as an error.
			Value = double.Parse(buf.Substring(1, 4));
			if (THCUtils.Common.GetBit(b6, 2))
				Value *= -1.0;
			// For example, digits "1234" with the sign bit set and range '2' under voltage give
			// RawValue -1234 and Value -12.34.
			RawValue = Value;
			VoltageType = THCUtils.Common.GetBit(b8, 3) ? VoltageTypeEnum.DC : VoltageTypeEnum.AC;
			RangeMode = THCUtils.Common.GetBit(b8, 1) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
			// Only bit 0 marks overload here; ES51960 also checks bit 1.
			Level = THCUtils.Common.GetBit(b6, 0) ? LevelEnum.OL : LevelEnum.Normal;
			// FreqMode is reset to Frequency on every frame, even when the RPM branch is taken.
			FreqMode = FreqModeEnum.Frequency;

			double multiplier = 1.0;
			switch (e) {
				case (byte)'1':
					Mode = ModeEnum.Diode;
					multiplier = 0.0001;
					break;
				case (byte)'2':
					Mode = ModeEnum.Frequency;
					// Bit 3 of byte 6 picks RPM over frequency; RPM scales are ten times the
					// frequency ones for the same range digit.
					if (!THCUtils.Common.GetBit(b6, 3)) {
						Mode = ModeEnum.Frequency;
						switch (b0) {
							case (byte)'0': multiplier = 1.0; break;
							case (byte)'1': multiplier = 10.0; break;
							case (byte)'2': multiplier = 100.0; break;
							case (byte)'3': multiplier = 1000.0; break;
							case (byte)'4': multiplier = 10000.0; break;
							case (byte)'5': multiplier = 100000.0; break;
							default: throw new ApplicationException("Invalid Frequency Multiplier");
						}
					}
					else {
						Mode = ModeEnum.RPM;
						switch (b0) {
							case (byte)'0': multiplier = 10.0; break;
							case (byte)'1': multiplier = 100.0; break;
							case (byte)'2': multiplier = 1000.0; break;
							case (byte)'3': multiplier = 10000.0; break;
							case (byte)'4': multiplier = 100000.0; break;
							case (byte)'5': multiplier = 1000000.0; break;
							default: throw new ApplicationException("Invalid RPM Multiplier");
						}
					}
					break;
				case (byte)'6':
					Mode = ModeEnum.Capacitance;
					switch (b0) {
						// Range digits 0-7 span picofarads to tens of microfarads in steps of ten,
						// e.g. range '3' and digits 4700 give 4.7e-6.
						case (byte)'0': multiplier = 0.000000000001; break;
						case (byte)'1': multiplier = 0.00000000001; break;
						case (byte)'2': multiplier = 0.0000000001; break;
						case (byte)'3': multiplier = 0.000000001; break;
						case (byte)'4': multiplier = 0.00000001; break;
						case (byte)'5': multiplier = 0.0000001; break;
						case (byte)'6': multiplier = 0.000001; break;
						case (byte)'7': multiplier = 0.00001; break;
						default: throw new ApplicationException("Invalid Capacitance Multiplier");
					}
					break;
				case (byte)'3':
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
				case (byte)'5':
					Mode = ModeEnum.Continuity;
					multiplier = 0.1;
					break;
				case (byte)';':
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
				case (byte)'=':
					Mode = ModeEnum.Current;
					switch (b0) {
						case (byte)'0': multiplier = 0.0000001; break;
						case (byte)'1': multiplier = 0.000001; break;
						default: throw new ApplicationException("Invalid Current Multiplier");
					}
					break;
				case (byte)'9':
					Mode = ModeEnum.Current;
					switch (b0) {
						case (byte)'0': multiplier = 0.00001; break;
						case (byte)'1': multiplier = 0.0001; break;
						default: throw new ApplicationException("Invalid Current Multiplier");
					}
					break;
				// This code sets a multiplier but not Mode, so Mode keeps whatever the previous
				// frame set.
				case (byte)'?':
					multiplier = 0.001;
					break;
				// Temperature keeps multiplier 1, so Value is the raw digit count.
				case (byte)'4':
					Mode = ModeEnum.Temperature;
					TempMode = THCUtils.Common.GetBit(b6, 3) ? TempModeEnum.Celcius : TempModeEnum.Fahrenheit;
					break;
				// By this point Value, RawValue and the status fields already hold this frame's
				// unscaled data, because the throw comes after they are set.
				default:
					throw new ApplicationException("Invalid Multimeter Mode");
			}

			// Scaling is done once, after the switch, so every branch only has to choose the
			// multiplier.
			Value *= multiplier;
			Multiplier = multiplier;
		}

		/// <summary>
		/// Describes the meter this decoder serves and its default serial speed.
		/// </summary>
		internal static readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				Model = "Uni-T UT70B",
				DefaultSerialSpeed = 2400,
				Series = "ES51962"
			}
		};
	}
}
