namespace DataReader {
	/// <summary>
	/// Decoder for ES51968 frames, read as the 19230-baud frame layout of ES51986.
	/// </summary>
	internal class ES51968 : ES51986 {
		public ES51968(string ComPort, int Baud) : base(ComPort, Baud) { }

		internal static new readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				Model = "Cyrustek ES51968",
				DefaultSerialSpeed = 19230,
				Series = "ES51968"
			}
		};
	}
}
