using System;
using System.Windows.Forms;

namespace Gauges
{
	/// <summary>
	/// Shows the formatted value in large digits, the gauge text above it and, when asked, the
	/// lowest and highest values below it.
	/// </summary>
	public partial class frmDigitalGauge : Gauge
	{
		#region Properties
		public override GaugeTypeEnum Type
		{
			get { return GaugeTypeEnum.DIGITAL; }
		}
		#endregion

		private double? _min;
		private double? _max;

		#region Constructor
		public frmDigitalGauge()
		{
			InitializeComponent();
		}
		#endregion

		#region Exposed Methods
		public override void ResetMin()
		{
			_min = null;
			ShowMinMax();
		}

		public override void ResetMax()
		{
			_max = null;
			ShowMinMax();
		}
		#endregion

		#region Gauge Member Overides
		protected override void GaugeValue(string DisplayValue)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => GaugeValue(DisplayValue)));
				return;
			}
			lblValue.Text = DisplayValue;
			if (Value.HasValue)
			{
				if (_min == null || Value < _min) _min = Value;
				if (_max == null || Value > _max) _max = Value;
			}
			ShowMinMax();
		}

		protected override void GaugeText(string Text)
		{
			lblText.Text = Text;
		}

		protected override void ReloadSettings()
		{
			lblValue.ForeColor = Settings.IndicatorColor ?? System.Drawing.SystemColors.ControlText;
			lblValue.BackColor = Settings.BackgroundColor ?? System.Drawing.SystemColors.Control;
			Reset();
		}

		protected override void Reset()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(Reset));
				return;
			}
			Value = null;
			_min = null;
			_max = null;
			lblValue.Text = "-";
			ShowMinMax();
		}
		#endregion

		/// <summary>
		/// Writes the lowest and highest values into the line below the digits, each only when its
		/// Show setting is on.
		/// </summary>
		private void ShowMinMax()
		{
			string min = Settings.ShowMin ? string.Format("Min: {0}", _min.HasValue ? FormatValue(_min.Value) : "-") : string.Empty;
			string max = Settings.ShowMax ? string.Format("Max: {0}", _max.HasValue ? FormatValue(_max.Value) : "-") : string.Empty;
			lblMinMax.Text = (min + "   " + max).Trim();
		}
	}
}
