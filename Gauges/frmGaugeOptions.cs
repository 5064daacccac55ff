/*
 * Shows a gauge's settings in the dialog's controls, lets the user edit them there, and writes
 * them back only when OK is pressed. Settings must be assigned before the form loads, because Load
 * reads from it and OK writes into that same object. The three colours live in nullable fields
 * rather than in the buttons, so a colour never chosen stays null. Cancelling leaves Settings
 * untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Meters;
using Utils;

namespace Gauges
{
	/// <summary>
	/// Edits a gauge's settings: the meters and the values read from them, how two meters combine,
	/// the range and ticks, the colours, the graph type and the file writer's path and options.
	/// The settings change only when OK is accepted.
	/// </summary>
	public partial class frmGaugeOptions : Form
	{
		/// <summary>
		/// Read on Load and written in place by OK, so the caller sees the edits through its own
		/// reference.
		/// </summary>
		public GaugeSettings Settings { get; set; }

		/// <summary>
		/// Null means no colour was chosen; the buttons can't show null, so the real value is kept
		/// here.
		/// </summary>
		private Color? _background;
		private Color? _altBackground;
		private Color? _indicator;

		public frmGaugeOptions()
		{
			InitializeComponent();
		}

		private void frmGaugeOptions_Load(object sender, EventArgs e)
		{
			// Each combo gets its own list, so choosing in one never moves the other.
			cboMeter1.DataSource = MeterManager.List();
			cboMeter2.DataSource = MeterManager.List();
			cboValueType1.DataSource = Enum.GetValues(typeof(Enums.ValueTypeEnum));
			cboValueType2.DataSource = Enum.GetValues(typeof(Enums.ValueTypeEnum));
			cboFunction.DataSource = Enum.GetValues(typeof(FunctionEnum));
			cboGraphType.DataSource = Enum.GetValues(typeof(GraphTypeEnum));

			// A key with no matching meter leaves the combo empty rather than on an arbitrary
			// first meter.
			SelectMeter(cboMeter1, Settings.Meter1Key);
			SelectMeter(cboMeter2, Settings.Meter2Key);
			cboValueType1.SelectedItem = Settings.Meter1ValueType;
			cboValueType2.SelectedItem = Settings.Meter2ValueType;
			chkCombine.Checked = Settings.CombineMeters;
			cboFunction.SelectedItem = Settings.CombineFunction;
			txtSymbol.Text = Settings.Symbol;
			chkAutoRange.Checked = Settings.AutoRange;
			txtMin.Value = Settings.MinValue;
			txtMax.Value = Settings.MaxValue;
			// Stored ticks are clamped to 0–100 here, so 150 shows as 100 and is saved as 100 if
			// OK is pressed.
			numMajorTick.Value = Math.Max(0, Math.Min(100, Settings.MajorTick));
			numMinorTick.Value = Math.Max(0, Math.Min(100, Settings.MinorTick));
			chkShowMin.Checked = Settings.ShowMin;
			chkShowMax.Checked = Settings.ShowMax;
			cboGraphType.SelectedItem = Settings.GraphType;
			_background = Settings.BackgroundColor;
			_altBackground = Settings.AltBackgroundColor;
			_indicator = Settings.IndicatorColor;
			ShowColors();
			txtSavePath.Text = Settings.SavePath;
			chkOverwriteStart.Checked = Settings.OverwriteStart;
			chkAppendValues.Checked = Settings.AppendValues;
		}

		private static void SelectMeter(ComboBox combo, string key)
		{
			Meter m = MeterManager.Get(key);
			if (m == null)
				combo.SelectedIndex = -1;
			else
				combo.SelectedItem = m;
		}

		private void ShowColors()
		{
			// A null colour is shown as the Control colour, but the field stays null until a
			// colour is picked.
			btnBackground.BackColor = _background ?? SystemColors.Control;
			btnAltBackground.BackColor = _altBackground ?? SystemColors.Control;
			btnIndicator.BackColor = _indicator ?? SystemColors.Control;
		}

		/// <summary>
		/// Only the shown text becomes the enum's description; SelectedItem stays the enum value,
		/// which lets OK cast it straight back.
		/// </summary>
		private void cboEnum_Format(object sender, ListControlConvertEventArgs e)
		{
			e.Value = Enums.GetEnumDescription((Enum)e.ListItem);
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			// The dialog starts on the button's current colour, which is Control for an unset one.
			colorDialog1.Color = ((Button)sender).BackColor;
			if (colorDialog1.ShowDialog() != DialogResult.OK) return;
			// Any button other than the two backgrounds is treated as the indicator.
			if (sender == btnBackground) _background = colorDialog1.Color;
			else if (sender == btnAltBackground) _altBackground = colorDialog1.Color;
			else _indicator = colorDialog1.Color;
			ShowColors();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			saveFileDialog1.FileName = txtSavePath.Text;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				txtSavePath.Text = saveFileDialog1.FileName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Meter meter1 = cboMeter1.SelectedItem as Meter;
			// Checked before any write, so returning here keeps the form open with Settings
			// unchanged.
			if (meter1 == null)
			{
				MessageBox.Show("Choose a meter for the gauge.", "Gauge Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Meter meter2 = cboMeter2.SelectedItem as Meter;
			Settings.Meter1Key = meter1.Key;
			// An empty second combo stores a null key.
			Settings.Meter2Key = meter2 == null ? null : meter2.Key;
			Settings.Meter1ValueType = (Enums.ValueTypeEnum)cboValueType1.SelectedItem;
			Settings.Meter2ValueType = (Enums.ValueTypeEnum)cboValueType2.SelectedItem;
			Settings.CombineMeters = chkCombine.Checked;
			Settings.CombineFunction = (FunctionEnum)cboFunction.SelectedItem;
			Settings.Symbol = txtSymbol.Text;
			Settings.AutoRange = chkAutoRange.Checked;
			Settings.MinValue = txtMin.Value;
			Settings.MaxValue = txtMax.Value;
			Settings.MajorTick = (int)numMajorTick.Value;
			Settings.MinorTick = (int)numMinorTick.Value;
			Settings.ShowMin = chkShowMin.Checked;
			Settings.ShowMax = chkShowMax.Checked;
			Settings.GraphType = (GraphTypeEnum)cboGraphType.SelectedItem;
			Settings.BackgroundColor = _background;
			Settings.AltBackgroundColor = _altBackground;
			Settings.IndicatorColor = _indicator;
			Settings.SavePath = txtSavePath.Text;
			Settings.OverwriteStart = chkOverwriteStart.Checked;
			Settings.AppendValues = chkAppendValues.Checked;
			// Set before Close so the caller's ShowDialog returns OK.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
