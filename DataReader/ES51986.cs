using System;
using System.Text;
using THCUtils;

namespace DataReader {
	/// <summary>
	/// Decoder for 11-byte ES51986 frames: byte 0 holds the range, 1-4 the digits, 5 the function,
	/// 6 the status bits, 7 and 8 the option bits, then CR LF.
	/// </summary>
	internal class ES51986 : DMMBase {
		public ES51986(string ComPort, int Baud) : base(ComPort, Baud) { }

		/// <summary>
		/// Decode the string from the serial port
		/// </summary>
		internal override void UpdateValue(string buf) {
			// Shorter frames are ignored without error, leaving the previous reading in place.
			if (string.IsNullOrEmpty(buf) || buf.Length < 9)
				return;
			byte[] a = Encoding.Default.GetBytes(buf);
			byte b0 = a[0];
			byte e = a[5];
			byte status = a[6], option1 = a[7], option2 = a[8];
			bool judge = status.GetBit(3);

			IsBatteryWarn = status.GetBit(1);
			Value = double.Parse(buf.Substring(1, 4));
			if (status.GetBit(2))
				Value *= -1.0;
			RawValue = Value;
			Level = status.GetBit(0) ? LevelEnum.OL : LevelEnum.Normal;
			IsHold = option1.GetBit(3);
			if (option1.GetBit(2))
				Peak = PeakEnum.Max;
			else if (option1.GetBit(1))
				Peak = PeakEnum.Min;
			if (option2.GetBit(3))
				VoltageType = VoltageTypeEnum.DC;
			else if (option2.GetBit(2))
				VoltageType = VoltageTypeEnum.AC;
			RangeMode = option2.GetBit(1) ? RangeModeEnum.Auto : RangeModeEnum.Manual;
			FreqMode = FreqModeEnum.Frequency;

			double multiplier;
			switch (e) {
				case (byte)';':
					Mode = ModeEnum.Voltage;
					multiplier = Scale(b0, "Voltage", 1e-3, 1e-2, 1e-1, 1, 1e-4);
					break;
				case (byte)'=':
					Mode = ModeEnum.Current;
					multiplier = Scale(b0, "Current", 1e-7, 1e-6);
					break;
				case (byte)'?':
					Mode = ModeEnum.Current;
					multiplier = Scale(b0, "Current", 1e-5, 1e-4);
					break;
				case (byte)'0':
				case (byte)'9':
					Mode = ModeEnum.Current;
					multiplier = Scale(b0, "Current", 1e-3, 1e-2);
					break;
				case (byte)'3':
					Mode = ModeEnum.Resistance;
					multiplier = Scale(b0, "Resistance", 1e-1, 1, 1e1, 1e2, 1e3, 1e4);
					break;
				case (byte)'5':
					Mode = ModeEnum.Continuity;
					multiplier = 0.1;
					break;
				case (byte)'1':
					Mode = ModeEnum.Diode;
					multiplier = 0.001;
					break;
				case (byte)'2':
					// The judge bit picks RPM over frequency; RPM scales are ten times the
					// frequency ones for the same range digit.
					Mode = judge ? ModeEnum.RPM : ModeEnum.Frequency;
					multiplier = Scale(b0, "Frequency", 1, 1e1, 1e2, 1e3, 1e4) * (judge ? 10 : 1);
					break;
				case (byte)'6':
					Mode = ModeEnum.Capacitance;
					multiplier = Scale(b0, "Capacitance", 1e-12, 1e-11, 1e-10, 1e-9, 1e-8, 1e-7, 1e-6);
					break;
				// Temperature keeps multiplier 1, so Value is the raw digit count.
				case (byte)'4':
					Mode = ModeEnum.Temperature;
					multiplier = 1.0;
					break;
				default:
					throw new ApplicationException("Invalid Multimeter Mode");
			}

			Value *= multiplier;
			Multiplier = multiplier;
		}

		/// <summary>
		/// The scale for range digit '0' onwards; a digit past the list throws.
		/// </summary>
		private static double Scale(byte range, string name, params double[] scales) {
			int idx = range - '0';
			if (idx < 0 || idx >= scales.Length)
				throw new ApplicationException(string.Format("Invalid {0} Multiplier", name));
			return scales[idx];
		}

		internal static readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				Model = "UNI-T UT60G",
				DefaultSerialSpeed = 19230,
				Series = "ES51986"
			},
			new SupportedModel {
				IsSerialPort = true,
				Model = "Tenma 72-7750",
				DefaultSerialSpeed = 19230,
				Series = "ES51986"
			}
		};
	}
}
