namespace Meters
{
    partial class frmMeterSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstMeters = new System.Windows.Forms.ListBox();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.chkUSB = new System.Windows.Forms.CheckBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.numBaud = new System.Windows.Forms.NumericUpDown();
            this.lblSampleDelay = new System.Windows.Forms.Label();
            this.numSampleDelay = new System.Windows.Forms.NumericUpDown();
            this.lblSmoothSamples = new System.Windows.Forms.Label();
            this.numSmoothSamples = new System.Windows.Forms.NumericUpDown();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblTest = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstMeters
            // 
            this.lstMeters.FormattingEnabled = true;
            this.lstMeters.IntegralHeight = false;
            this.lstMeters.Location = new System.Drawing.Point(12, 12);
            this.lstMeters.Size = new System.Drawing.Size(260, 262);
            this.lstMeters.TabIndex = 1;
            this.lstMeters.Name = "lstMeters";
            this.lstMeters.SelectedIndexChanged += new System.EventHandler(this.lstMeters_SelectedIndexChanged);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.lblName);
            this.grpSettings.Controls.Add(this.txtName);
            this.grpSettings.Controls.Add(this.lblModel);
            this.grpSettings.Controls.Add(this.cboModel);
            this.grpSettings.Controls.Add(this.lblPort);
            this.grpSettings.Controls.Add(this.cboPort);
            this.grpSettings.Controls.Add(this.chkUSB);
            this.grpSettings.Controls.Add(this.lblBaud);
            this.grpSettings.Controls.Add(this.numBaud);
            this.grpSettings.Controls.Add(this.lblSampleDelay);
            this.grpSettings.Controls.Add(this.numSampleDelay);
            this.grpSettings.Controls.Add(this.lblSmoothSamples);
            this.grpSettings.Controls.Add(this.numSmoothSamples);
            this.grpSettings.Location = new System.Drawing.Point(282, 6);
            this.grpSettings.Size = new System.Drawing.Size(300, 210);
            this.grpSettings.TabIndex = 2;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Meter";
            this.grpSettings.Name = "grpSettings";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 25);
            this.lblName.Size = new System.Drawing.Size(50, 13);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name";
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 22);
            this.txtName.Size = new System.Drawing.Size(190, 20);
            this.txtName.TabIndex = 4;
            this.txtName.Name = "txtName";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(10, 52);
            this.lblModel.Size = new System.Drawing.Size(50, 13);
            this.lblModel.TabIndex = 5;
            this.lblModel.Text = "Model";
            this.lblModel.Name = "lblModel";
            // 
            // cboModel
            // 
            this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModel.FormattingEnabled = true;
            this.cboModel.Location = new System.Drawing.Point(100, 49);
            this.cboModel.Size = new System.Drawing.Size(190, 21);
            this.cboModel.TabIndex = 6;
            this.cboModel.Name = "cboModel";
            this.cboModel.SelectedIndexChanged += new System.EventHandler(this.cboModel_SelectedIndexChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(10, 79);
            this.lblPort.Size = new System.Drawing.Size(50, 13);
            this.lblPort.TabIndex = 7;
            this.lblPort.Text = "Port";
            this.lblPort.Name = "lblPort";
            // 
            // cboPort
            // 
            this.cboPort.FormattingEnabled = true;
            this.cboPort.Location = new System.Drawing.Point(100, 76);
            this.cboPort.Size = new System.Drawing.Size(120, 21);
            this.cboPort.TabIndex = 8;
            this.cboPort.Name = "cboPort";
            // 
            // chkUSB
            // 
            this.chkUSB.AutoSize = true;
            this.chkUSB.Location = new System.Drawing.Point(230, 78);
            this.chkUSB.Size = new System.Drawing.Size(48, 17);
            this.chkUSB.TabIndex = 9;
            this.chkUSB.Text = "USB";
            this.chkUSB.UseVisualStyleBackColor = true;
            this.chkUSB.Name = "chkUSB";
            this.chkUSB.CheckedChanged += new System.EventHandler(this.chkUSB_CheckedChanged);
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(10, 106);
            this.lblBaud.Size = new System.Drawing.Size(50, 13);
            this.lblBaud.TabIndex = 10;
            this.lblBaud.Text = "Baud Rate";
            this.lblBaud.Name = "lblBaud";
            // 
            // numBaud
            // 
            this.numBaud.Location = new System.Drawing.Point(100, 103);
            this.numBaud.Size = new System.Drawing.Size(90, 20);
            this.numBaud.TabIndex = 11;
            this.numBaud.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numBaud.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numBaud.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numBaud.Name = "numBaud";
            // 
            // lblSampleDelay
            // 
            this.lblSampleDelay.AutoSize = true;
            this.lblSampleDelay.Location = new System.Drawing.Point(10, 133);
            this.lblSampleDelay.Size = new System.Drawing.Size(50, 13);
            this.lblSampleDelay.TabIndex = 12;
            this.lblSampleDelay.Text = "Sample Delay (s)";
            this.lblSampleDelay.Name = "lblSampleDelay";
            // 
            // numSampleDelay
            // 
            this.numSampleDelay.Location = new System.Drawing.Point(100, 130);
            this.numSampleDelay.Size = new System.Drawing.Size(90, 20);
            this.numSampleDelay.TabIndex = 13;
            this.numSampleDelay.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numSampleDelay.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSampleDelay.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numSampleDelay.Name = "numSampleDelay";
            // 
            // lblSmoothSamples
            // 
            this.lblSmoothSamples.AutoSize = true;
            this.lblSmoothSamples.Location = new System.Drawing.Point(10, 160);
            this.lblSmoothSamples.Size = new System.Drawing.Size(50, 13);
            this.lblSmoothSamples.TabIndex = 14;
            this.lblSmoothSamples.Text = "Smooth Samples";
            this.lblSmoothSamples.Name = "lblSmoothSamples";
            // 
            // numSmoothSamples
            // 
            this.numSmoothSamples.Location = new System.Drawing.Point(100, 157);
            this.numSmoothSamples.Size = new System.Drawing.Size(90, 20);
            this.numSmoothSamples.TabIndex = 15;
            this.numSmoothSamples.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numSmoothSamples.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSmoothSamples.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSmoothSamples.Name = "numSmoothSamples";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(282, 222);
            this.btnNew.Size = new System.Drawing.Size(70, 23);
            this.btnNew.TabIndex = 16;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(358, 222);
            this.btnAdd.Size = new System.Drawing.Size(70, 23);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(434, 222);
            this.btnSave.Size = new System.Drawing.Size(70, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(510, 222);
            this.btnDelete.Size = new System.Drawing.Size(72, 23);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(282, 251);
            this.btnTest.Size = new System.Drawing.Size(70, 23);
            this.btnTest.TabIndex = 20;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Name = "btnTest";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblTest
            // 
            this.lblTest.AutoEllipsis = true;
            this.lblTest.Location = new System.Drawing.Point(358, 256);
            this.lblTest.Size = new System.Drawing.Size(224, 13);
            this.lblTest.TabIndex = 21;
            this.lblTest.Name = "lblTest";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(507, 285);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 22;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // frmMeterSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(594, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Meter Setup";
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.lstMeters);
            this.Name = "frmMeterSetup";
            this.Load += new System.EventHandler(this.frmMeterSetup_Load);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lstMeters;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cboModel;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cboPort;
        private System.Windows.Forms.CheckBox chkUSB;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.NumericUpDown numBaud;
        private System.Windows.Forms.Label lblSampleDelay;
        private System.Windows.Forms.NumericUpDown numSampleDelay;
        private System.Windows.Forms.Label lblSmoothSamples;
        private System.Windows.Forms.NumericUpDown numSmoothSamples;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Button btnClose;
    }
}
