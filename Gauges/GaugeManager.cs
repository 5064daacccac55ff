namespace Gauges
{
	/// <summary>
	/// Responsible for initializing gauges
	/// </summary>
	public static class GaugeManager
	{
		/// <summary>
		/// Returns a gauge of a certain type, when given its GaugeTypeEnum value
		/// </summary>
		public static Gauge GetGauge(GaugeTypeEnum type)
		{
			// Callers must handle null, which comes back for SCALE and for any value outside
			// GaugeTypeEnum.
			switch(type)
			{
				case GaugeTypeEnum.SCALE:
					return null;

				// Each call builds a new form, so every display gets its own window and state.
				case GaugeTypeEnum.ANALOG:
					return new frmAnalogGauge();
					
				case GaugeTypeEnum.DIGITAL:
					return new frmDigitalGauge();
					
				case GaugeTypeEnum.GRAPH:
					return new frmGraph();

				case GaugeTypeEnum.FILE:
					return new frmFileGauge();

				default:
					return null;
			}
		}
	}
}
