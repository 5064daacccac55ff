using System;
using System.Windows.Forms;
using Meters;
using Utils;

namespace Gauges
{
	/// <summary>
	/// Base of every gauge window: binds the meters named in Settings, reads their value on each
	/// update (combining two meters when asked) and hands it on to GaugeValue for display.
	/// </summary>
	public abstract class Gauge : Form
	{
		#region Properties
		public GaugeSettings Settings { get; set; } = new GaugeSettings();

		public abstract GaugeTypeEnum Type { get; }

		/// <summary>The latest value read; null before the first update or when the meter has none.</summary>
		public double? Value { get; protected set; }
		#endregion

		protected Meter _meter1;
		protected Meter _meter2;

		#region Abstract Members
		protected abstract void GaugeValue(string DisplayValue);
		protected abstract void GaugeText(string Text);
		protected abstract void ReloadSettings();
		protected abstract void Reset();
		public abstract void ResetMin();
		public abstract void ResetMax();
		#endregion

		#region Public Methods
		/// <summary>
		/// Binds the meters named by Settings again, then applies the settings.
		/// </summary>
		public void Reload()
		{
			Unbind();
			_meter1 = MeterManager.Get(Settings.Meter1Key);
			_meter2 = Settings.CombineMeters ? MeterManager.Get(Settings.Meter2Key) : null;
			if (_meter1 != null)
				_meter1.OnUpdateEvent += Meter_OnUpdateEvent;
			Text = GaugeTitle();
			ReloadSettings();
			GaugeText(GaugeTitle());
		}

		/// <summary>
		/// Shows the options dialog on Settings and reloads when it is accepted.
		/// </summary>
		public void ShowOptions()
		{
			using (var frm = new frmGaugeOptions())
			{
				frm.Settings = Settings;
				if (frm.ShowDialog() == DialogResult.OK)
					Reload();
			}
		}
		#endregion

		#region Protected Methods
		protected void Gauge_FormClosing(object sender, FormClosingEventArgs e)
		{
			Unbind();
		}

		/// <summary>The Options button of a gauge window.</summary>
		protected void Gauge_OptionsClick(object sender, EventArgs e)
		{
			ShowOptions();
		}

		/// <summary>The Reset button of a gauge window.</summary>
		protected void Gauge_ResetClick(object sender, EventArgs e)
		{
			Reset();
		}

		/// <summary>
		/// A value as the gauge shows it: meter 1's format, or for combined meters the value scaled
		/// to a unit prefix and followed by Settings.Symbol.
		/// </summary>
		protected string FormatValue(double value)
		{
			Meter meter1 = _meter1;
			if (_meter2 == null && meter1 != null) return meter1.GetFormattedValue(value);
			double multiplier = Helper.GetMultiplier(value);
			return string.Format("{0:#,##0.0000} {1}{2}", value * multiplier, Helper.GetMultiplierUnit(1 / multiplier), Settings.Symbol);
		}
		#endregion

		#region Private Methods
		private void Unbind()
		{
			if (_meter1 != null)
				_meter1.OnUpdateEvent -= Meter_OnUpdateEvent;
			_meter1 = null;
			_meter2 = null;
		}

		private string GaugeTitle()
		{
			if (_meter1 == null) return "No Meter";
			if (_meter2 == null) return _meter1.Name;
			return string.Format("{0} {1} {2}", _meter1.Name, Enums.GetEnumDescription(Settings.CombineFunction), _meter2.Name);
		}

		private void Meter_OnUpdateEvent(object sender)
		{
			Meter meter1 = _meter1;
			if (meter1 == null) return;
			double? value = meter1.GetValue(Settings.Meter1ValueType);
			Meter meter2 = _meter2;
			if (meter2 != null)
				value = Combine(value, meter2.GetValue(Settings.Meter2ValueType), Settings.CombineFunction);
			Value = value;
			GaugeValue(value.HasValue ? FormatValue(value.Value) : string.Empty);
		}

		private static double? Combine(double? value1, double? value2, FunctionEnum function)
		{
			if (!value1.HasValue || !value2.HasValue) return null;
			switch (function)
			{
				case FunctionEnum.ADD: return value1 + value2;
				case FunctionEnum.SUBTRACT: return value1 - value2;
				case FunctionEnum.MULTIPLY: return value1 * value2;
				case FunctionEnum.DIVIDE: return value1 / value2;
			}
			return null;
		}
		#endregion
	}
}
