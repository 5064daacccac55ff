namespace DataReader {
	/// <summary>
	/// Decoder for ES51978 frames, which share the ES51962 layout, status bits and function codes;
	/// the chip sends at 2400 baud.
	/// </summary>
	internal class ES51978 : ES51962 {
		public ES51978(string ComPort, int Baud) : base(ComPort, Baud) { }

		internal static new readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				Model = "ISO-TECH IDM103N",
				DefaultSerialSpeed = 2400,
				Series = "ES51978"
			}
		};
	}
}
