namespace DataReader
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using CommonControls;
    using Utils;

    /// <summary>
    /// Companion window that drives a Virtual meter. A close by the user only minimizes the window,
    /// so the meter keeps producing values and the window can be shown again.
    /// </summary>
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
        /// Slider position from 0 to 100. trackValue_ValueChanged maps it onto the Min to Max
        /// range.
        /// </summary>
        public int TrackValue { get { return trackValue.Value; } set { trackValue.Value = value; } }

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
        private System.Windows.Forms.Label ultraLabel2;
        private System.Windows.Forms.Label ultraLabel1;
        private CheckBox chkRandomize;
        private ValueTextBox txtMax;
        private ValueTextBox txtMin;
        private GroupBox ultraGroupBox1;
        private GroupBox ultraGroupBox2;
        private Label lblValue;
        private Label ultraLabel3;
        private TrackBar trackValue;
        private Label ultraLabel4;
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
            this.ultraLabel1 = new System.Windows.Forms.Label();
            this.ultraLabel2 = new System.Windows.Forms.Label();
            this.ultraGroupBox2 = new System.Windows.Forms.GroupBox();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.ultraLabel4 = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.ultraLabel3 = new System.Windows.Forms.Label();
            this.trackValue = new System.Windows.Forms.TrackBar();
            this.lblOption = new System.Windows.Forms.Label();
            this.cboOption = new System.Windows.Forms.ComboBox();
            this.txtMax = new CommonControls.ValueTextBox();
            this.txtMin = new CommonControls.ValueTextBox();
            this.ultraGroupBox2.SuspendLayout();
            this.ultraGroupBox1.SuspendLayout();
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
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(239, 30);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(55, 14);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "Min Value";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(239, 56);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(58, 14);
            this.ultraLabel2.TabIndex = 4;
            this.ultraLabel2.Text = "Max Value";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.cboOption);
            this.ultraGroupBox2.Controls.Add(this.lblOption);
            this.ultraGroupBox2.Controls.Add(this.cboMode);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox2.Controls.Add(this.txtMax);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Controls.Add(this.txtMin);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(485, 81);
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "Values";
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
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(12, 30);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(33, 14);
            this.ultraLabel4.TabIndex = 0;
            this.ultraLabel4.Text = "Mode";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblValue);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.trackValue);
            this.ultraGroupBox1.Controls.Add(this.chkRandomize);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 81);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(485, 82);
            this.ultraGroupBox1.TabIndex = 2;
            this.ultraGroupBox1.Text = "Generator";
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
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(246, 22);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(36, 14);
            this.ultraLabel3.TabIndex = 2;
            this.ultraLabel3.Text = "Value:";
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
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraGroupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmVirtual";
            this.Text = "Virtual Meter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVirtual_FormClosing);
            this.Load += new System.EventHandler(this.frmVirtual_Load);
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Method

        public frmVirtual()
        {
            InitializeComponent();
        }

        /// <summary>
        /// VirtualMeter must be assigned before the form loads, because the handler is attached and
        /// the mode list is built from it here.
        /// </summary>
        private void frmVirtual_Load(object sender, EventArgs e)
        {
            VirtualMeter.OnUpdateReceived += new UpdateReceived(VirtualMeter_OnUpdateReceived);
            var Modes = Enum.GetValues(typeof(ModeEnum)).OfType<ModeEnum>().ToList();
            // The first declared ModeEnum value is left out, so it can never be picked.
            Modes.RemoveAt(0);
            cboMode.DataSource = Modes;
            // Selecting index 0 runs cboMode_ValueChanged, which gives the meter a mode and the
            // option list a matching source from the start.
            cboMode.SelectedIndex = 0;
        }

        /// <summary>
        /// This can be raised off the UI thread, so the label is written through SetValue.
        /// DisplayMult scales the value for display, and its reciprocal picks the unit prefix.
        /// </summary>
        void VirtualMeter_OnUpdateReceived(object sender)
        {
            double DisplayMult = Helper.GetMultiplier(VirtualMeter.Value);
            double DisplayValue = VirtualMeter.Value * DisplayMult;
            string DisplayUnit = Helper.GetMultiplierUnit(1 / DisplayMult);
            string sValue = string.Format("{0:#,##0.00##} {1}{2}", DisplayValue, DisplayUnit, Helper.GetModeSymbol(VirtualMeter.Mode.ToString(), ""));
            SetValue(sValue);
        }

        private void SetValue(string value)
        {
            // Re-enters on the UI thread. Invoke blocks the caller until the label is updated.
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
            // Application shutdown and Unload pass through. Only a user close is turned into a
            // minimize; other close reasons are not cancelled.
            if (Global.Instance.Closing || this.ForceClose) return;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void txtMax_OnValueChanged(object sender)
        {
            // An empty box falls back to a maximum of 1. The slider value is then reapplied so the
            // new range takes effect at once.
            VirtualMeter.Max = txtMax.Value.HasValue ? txtMax.Value.Value : 1;
            trackValue_ValueChanged(sender, EventArgs.Empty);
        }

        private void txtMin_OnValueChanged(object sender)
        {
            // An empty box falls back to a minimum of 0.
            VirtualMeter.Min = txtMin.Value.HasValue ? txtMin.Value.Value : 0;
            trackValue_ValueChanged(sender, EventArgs.Empty);
        }

        private void cboMode_ValueChanged(object sender, EventArgs e)
        {
            // Replacing cboOption's DataSource raises its SelectedIndexChanged, which writes the
            // first option into FreqMode or VoltageType for the new mode.
            VirtualMeter.Mode = (ModeEnum)cboMode.SelectedItem;
            switch (VirtualMeter.Mode)
            {
                case ModeEnum.Frequency:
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
            // While random is on, the slider is ignored. Turning it off reapplies the current
            // slider position.
            VirtualMeter.IsRandom = chkRandomize.Checked;
            trackValue_ValueChanged(sender, e);
        }

        private void trackValue_ValueChanged(object sender, EventArgs e)
        {
            if (chkRandomize.Checked) return;
            // Linear map of the slider onto Min to Max. For example, Min 0, Max 10 and slider 25
            // give 0.25 * 10 = 2.5.
            double _v = trackValue.Value / 100D;
            double avg = VirtualMeter.Max - VirtualMeter.Min;
            this.VirtualMeter.Value = VirtualMeter.Min + (_v * avg);
        }

        private void cboOption_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                // Shows the enum description instead of its name. If the lookup throws, the
                // default text stays.
                e.Value = Enums.GetEnumDescription((Enum)e.ListItem);
            }
            catch (Exception)
            {
            }
        }

        private void cboOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only Frequency, Voltage and Current use an option, so the cast runs only when the
            // list holds the matching enum.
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
            // Lets frmVirtual_FormClosing allow a real close instead of minimizing.
            this.ForceClose = true;
            this.Close();
        }

        #endregion

    }
}
