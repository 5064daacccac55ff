using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Gauges
{
	/// <summary>
	/// The "File Writer": writes each value with its time to Settings.SavePath, a line per value with
	/// AppendValues, otherwise only the latest value. OverwriteStart empties the file when it starts.
	/// </summary>
	public partial class frmFileGauge : Gauge
	{
		#region Properties
		public override GaugeTypeEnum Type
		{
			get { return GaugeTypeEnum.FILE; }
		}
		#endregion

		private readonly object _fileLock = new object();

		#region Constructor
		public frmFileGauge()
		{
			InitializeComponent();
		}
		#endregion

		#region Exposed Methods
		/// <summary>A file writer keeps no min or max, so these do nothing.</summary>
		public override void ResetMin() { }
		public override void ResetMax() { }
		#endregion

		#region Gauge Member Overides
		protected override void GaugeValue(string DisplayValue)
		{
			if (!Value.HasValue || string.IsNullOrEmpty(Settings.SavePath)) return;
			string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}{3}", DateTime.Now, Value.Value, DisplayValue, Environment.NewLine);
			try
			{
				lock (_fileLock)
				{
					if (Settings.AppendValues)
						File.AppendAllText(Settings.SavePath, line);
					else
						File.WriteAllText(Settings.SavePath, line);
				}
			}
			catch (Exception ex)
			{
				Utils.Global.Instance.AddLog(string.Format("Error: File Writer {0}: {1}", Settings.SavePath, ex.Message));
				return;
			}
			ShowLast(DisplayValue);
		}

		protected override void GaugeText(string Text)
		{
			this.Text = string.Format("File Writer: {0}", Text);
		}

		protected override void ReloadSettings()
		{
			lblPath.Text = Settings.SavePath;
			if (Settings.OverwriteStart && !string.IsNullOrEmpty(Settings.SavePath))
				Reset();
		}

		/// <summary>Empties the file.</summary>
		protected override void Reset()
		{
			if (string.IsNullOrEmpty(Settings.SavePath)) return;
			try
			{
				lock (_fileLock)
					File.WriteAllText(Settings.SavePath, string.Empty);
			}
			catch (Exception ex)
			{
				Utils.Global.Instance.AddLog(string.Format("Error: File Writer {0}: {1}", Settings.SavePath, ex.Message));
				return;
			}
			ShowLast(string.Empty);
		}
		#endregion

		private void ShowLast(string DisplayValue)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(() => ShowLast(DisplayValue)));
				return;
			}
			lblLast.Text = DisplayValue;
		}
	}
}
