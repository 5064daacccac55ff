/*
 * Window for driving a Virtual meter by hand. Its controls write the mode, an option (frequency
 * mode or voltage type), Min, Max, the random flag and a slider-derived value into VirtualMeter.
 * The meter's update event comes back to show the formatted value in lblValue. VirtualMeter must
 * be assigned before the form loads, because Load subscribes to its event and every handler reads
 * it. A user close only minimizes the window, while Unload or a global shutdown really closes it.
 */
namespace DataReader
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using CommonControls;
    using Utils;

    internal class frmVirtual : Form
    {
        public Virtual VirtualMeter
        {
            get
            {
                return this._virtual;
            }

            set
            {
                _virtual = value;
            }
        }


        /// <summary>
        /// Slider position from 0 to 100, the percentage of the way from Min to Max.
        /// </summary>
        public int TrackValue { get { return trackValue.Value; } set { trackValue.Value = value; } }

        /// <summary>
        /// When true, the closing handler lets the form close instead of minimizing it.
        /// </summary>
        private bool ForceClose
        {
            get
            {
                return this._forceclose;
            }

            set
            {
                this._forceclose = value;
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private CheckBox chkRandomize;
        private ValueTextBox txtMax;
        private ValueTextBox txtMin;
        private GroupBox grpGenerator;
        private GroupBox grpValues;
        private Label lblValue;
        private Label lblValueCaption;
        private TrackBar trackValue;
        private Label lblMode;
        private ComboBox cboMode;
        private ComboBox cboOption;
        private Label lblOption;
        private Virtual _virtual;
        private bool _forceclose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkRandomize = new System.Windows.Forms.CheckBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.grpValues = new System.Windows.Forms.GroupBox();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.grpGenerator = new System.Windows.Forms.GroupBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblValueCaption = new System.Windows.Forms.Label();
            this.trackValue = new System.Windows.Forms.TrackBar();
            this.lblOption = new System.Windows.Forms.Label();
            this.cboOption = new System.Windows.Forms.ComboBox();
            this.txtMax = new CommonControls.ValueTextBox();
            this.txtMin = new CommonControls.ValueTextBox();
            this.grpValues.SuspendLayout();
            this.grpGenerator.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkRandomize
            // 
            this.chkRandomize.AutoSize = true;
            this.chkRandomize.Location = new System.Drawing.Point(12, 19);
            this.chkRandomize.Name = "chkRandomize";
            this.chkRandomize.Size = new System.Drawing.Size(96, 17);
            this.chkRandomize.TabIndex = 0;
            this.chkRandomize.Text = "Random Value";
            this.chkRandomize.CheckedChanged += new System.EventHandler(this.chkRandomize_CheckedChanged);
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(239, 30);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(55, 14);
            this.lblMin.TabIndex = 2;
            this.lblMin.Text = "Min Value";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(239, 56);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(58, 14);
            this.lblMax.TabIndex = 4;
            this.lblMax.Text = "Max Value";
            // 
            // grpValues
            // 
            this.grpValues.Controls.Add(this.cboOption);
            this.grpValues.Controls.Add(this.lblOption);
            this.grpValues.Controls.Add(this.cboMode);
            this.grpValues.Controls.Add(this.lblMode);
            this.grpValues.Controls.Add(this.txtMax);
            this.grpValues.Controls.Add(this.lblMin);
            this.grpValues.Controls.Add(this.lblMax);
            this.grpValues.Controls.Add(this.txtMin);
            this.grpValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpValues.Location = new System.Drawing.Point(0, 0);
            this.grpValues.Name = "grpValues";
            this.grpValues.Size = new System.Drawing.Size(485, 81);
            this.grpValues.TabIndex = 1;
            this.grpValues.Text = "Values";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Location = new System.Drawing.Point(51, 27);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(159, 21);
            this.cboMode.TabIndex = 1;
            this.cboMode.SelectedIndexChanged += new System.EventHandler(this.cboMode_ValueChanged);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(12, 30);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(33, 14);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Mode";
            // 
            // grpGenerator
            // 
            this.grpGenerator.Controls.Add(this.lblValue);
            this.grpGenerator.Controls.Add(this.lblValueCaption);
            this.grpGenerator.Controls.Add(this.trackValue);
            this.grpGenerator.Controls.Add(this.chkRandomize);
            this.grpGenerator.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpGenerator.Location = new System.Drawing.Point(0, 81);
            this.grpGenerator.Name = "grpGenerator";
            this.grpGenerator.Size = new System.Drawing.Size(485, 82);
            this.grpGenerator.TabIndex = 2;
            this.grpGenerator.Text = "Generator";
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(285, 22);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(12, 14);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "X";
            // 
            // lblValueCaption
            // 
            this.lblValueCaption.AutoSize = true;
            this.lblValueCaption.Location = new System.Drawing.Point(246, 22);
            this.lblValueCaption.Name = "lblValueCaption";
            this.lblValueCaption.Size = new System.Drawing.Size(36, 14);
            this.lblValueCaption.TabIndex = 2;
            this.lblValueCaption.Text = "Value:";
            // 
            // trackValue
            // 
            this.trackValue.Location = new System.Drawing.Point(12, 42);
            this.trackValue.Maximum = 100;
            this.trackValue.Name = "trackValue";
            this.trackValue.Size = new System.Drawing.Size(461, 29);
            this.trackValue.TabIndex = 1;
            this.trackValue.ValueChanged += new System.EventHandler(this.trackValue_ValueChanged);
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.Location = new System.Drawing.Point(12, 56);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(38, 13);
            this.lblOption.TabIndex = 6;
            this.lblOption.Text = "Option";
            // 
            // cboOption
            // 
            this.cboOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOption.FormattingEnabled = true;
            this.cboOption.Location = new System.Drawing.Point(51, 53);
            this.cboOption.Name = "cboOption";
            this.cboOption.Size = new System.Drawing.Size(121, 21);
            this.cboOption.TabIndex = 7;
            this.cboOption.SelectedIndexChanged += new System.EventHandler(this.cboOption_SelectedIndexChanged);
            this.cboOption.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboOption_Format);
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(300, 51);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(125, 20);
            this.txtMax.TabIndex = 5;
            this.txtMax.Value = null;
            this.txtMax.OnValueChanged += new CommonControls.ValueTextBox.ValueChanged(this.txtMax_OnValueChanged);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(300, 25);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(125, 20);
            this.txtMin.TabIndex = 3;
            this.txtMin.Value = null;
            this.txtMin.OnValueChanged += new CommonControls.ValueTextBox.ValueChanged(this.txtMin_OnValueChanged);
            // 
            // frmVirtual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 162);
            this.Controls.Add(this.grpGenerator);
            this.Controls.Add(this.grpValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmVirtual";
            this.Text = "Virtual Meter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVirtual_FormClosing);
            this.Load += new System.EventHandler(this.frmVirtual_Load);
            this.grpValues.ResumeLayout(false);
            this.grpValues.PerformLayout();
            this.grpGenerator.ResumeLayout(false);
            this.grpGenerator.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Method

        public frmVirtual()
        {
            InitializeComponent();
        }

        private void frmVirtual_Load(object sender, EventArgs e)
        {
            VirtualMeter.OnUpdateReceived += new UpdateReceived(VirtualMeter_OnUpdateReceived);
            var Modes = Enum.GetValues(typeof(ModeEnum)).OfType<ModeEnum>().ToList();
            // The first ModeEnum value is left out of the mode list.
            Modes.RemoveAt(0);
            cboMode.DataSource = Modes;
            // Selecting the first mode runs cboMode_ValueChanged, which writes that mode into the
            // meter and fills the option list.
            cboMode.SelectedIndex = 0;
        }

        void VirtualMeter_OnUpdateReceived(object sender)
        {
            // DisplayMult scales the reading for display, and its reciprocal picks the unit
            // prefix. The format "#,##0.00##" shows two to four decimals, so 1234.5 is shown as
            // "1,234.50".
            double DisplayMult = Helper.GetMultiplier(VirtualMeter.Value);
            double DisplayValue = VirtualMeter.Value * DisplayMult;
            string DisplayUnit = Helper.GetMultiplierUnit(1 / DisplayMult);
            string sValue = string.Format("{0:#,##0.00##} {1}{2}", DisplayValue, DisplayUnit, Helper.GetModeSymbol(VirtualMeter.Mode.ToString(), ""));
            SetValue(sValue);
        }

        private void SetValue(string value)
        {
            // The update event may arrive on another thread, so Invoke reruns SetValue on the UI
            // thread and waits for it.
            if (lblValue.InvokeRequired)
            {
                lblValue.Invoke(new Action<string>(SetValue), value);
            }
            else
                lblValue.Text = value;
        }

        #endregion

        #region EventHandler

        private void frmVirtual_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A global shutdown or Unload lets every close through.
            if (Global.Instance.Closing || this.ForceClose) return;
            // Only a user close is cancelled and turned into minimizing; closes for any other
            // reason go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void txtMax_OnValueChanged(object sender)
        {
            // An empty box counts as 1, and the slider is reapplied so the value follows the new
            // range.
            VirtualMeter.Max = txtMax.Value.HasValue ? txtMax.Value.Value : 1;
            trackValue_ValueChanged(sender, EventArgs.Empty);
        }

        private void txtMin_OnValueChanged(object sender)
        {
            // An empty box counts as 0, and the value is then recalculated from the slider, as for
            // Max.
            VirtualMeter.Min = txtMin.Value.HasValue ? txtMin.Value.Value : 0;
            trackValue_ValueChanged(sender, EventArgs.Empty);
        }

        private void cboMode_ValueChanged(object sender, EventArgs e)
        {
            VirtualMeter.Mode = (ModeEnum)cboMode.SelectedItem;
            switch (VirtualMeter.Mode)
            {
                case ModeEnum.Frequency:
                    // Each mode gets its own option list: frequency modes for Frequency, voltage
                    // types for Voltage and Current, and none for the rest.
                    cboOption.DataSource = Enum.GetValues(typeof(FreqModeEnum));
                    cboOption.Enabled = true;
                    break;
                case ModeEnum.Voltage:
                case ModeEnum.Current:
                    cboOption.DataSource = Enum.GetValues(typeof(VoltageTypeEnum));
                    cboOption.Enabled = true;
                    break;
                case ModeEnum.Resistance:
                case ModeEnum.Diode:
                default:
                    cboOption.DataSource = null;
                    cboOption.Enabled = false;
                    break;
            }
        }

        private void chkRandomize_CheckedChanged(object sender, EventArgs e)
        {
            VirtualMeter.IsRandom = chkRandomize.Checked;
            // The slider handler returns at once while random is on, so only turning random off
            // reapplies the slider value.
            trackValue_ValueChanged(sender, e);
        }

        private void trackValue_ValueChanged(object sender, EventArgs e)
        {
            if (chkRandomize.Checked) return;
            // The mapping is linear: slider 25 with Min 0 and Max 10 gives 0 + 0.25 × 10 = 2.5.
            double fraction = trackValue.Value / 100D;
            double span = VirtualMeter.Max - VirtualMeter.Min;
            this.VirtualMeter.Value = VirtualMeter.Min + (fraction * span);
        }

        private void cboOption_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                // Shows each enum value's description; if that throws, the default text stays.
                e.Value = Enums.GetEnumDescription((Enum)e.ListItem);
            }
            catch (Exception)
            {
            }
        }

        private void cboOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modes without an option list ignore the selection.
            switch (VirtualMeter.Mode)
            {
                case ModeEnum.Frequency:
                    VirtualMeter.FreqMode = (FreqModeEnum)cboOption.SelectedItem;
                    break;
                case ModeEnum.Voltage:
                case ModeEnum.Current:
                    VirtualMeter.VoltageType = (VoltageTypeEnum)cboOption.SelectedItem;
                    break;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Every assignment fires the control's own handler, which writes back into the meter. The
        /// mode must be selected before the option, because the option list depends on it; a new
        /// option list writes its first option into the meter, so the options are read first.
        /// </summary>
        public void UpdateControls()
        {
            var freqMode = VirtualMeter.FreqMode;
            var voltageType = VirtualMeter.VoltageType;
            chkRandomize.Checked = VirtualMeter.IsRandom;
            txtMax.Value = VirtualMeter.Max;
            txtMin.Value = VirtualMeter.Min;
            cboMode.SelectedItem = VirtualMeter.Mode;

            switch (VirtualMeter.Mode)
            {
                case ModeEnum.Frequency:
                    cboOption.SelectedItem = freqMode;
                    break;
                case ModeEnum.Voltage:
                case ModeEnum.Current:
                    cboOption.SelectedItem = voltageType;
                    break;
            }
        }

        public void Unload()
        {
            // ForceClose is set first so that the closing handler lets this close through.
            this.ForceClose = true;
            this.Close();
        }

        #endregion

    }
}
