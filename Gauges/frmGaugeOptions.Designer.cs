namespace Gauges
{
	partial class frmGaugeOptions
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
			this.lblMeter1 = new System.Windows.Forms.Label();
			this.cboMeter1 = new System.Windows.Forms.ComboBox();
			this.cboValueType1 = new System.Windows.Forms.ComboBox();
			this.chkCombine = new System.Windows.Forms.CheckBox();
			this.cboFunction = new System.Windows.Forms.ComboBox();
			this.lblMeter2 = new System.Windows.Forms.Label();
			this.cboMeter2 = new System.Windows.Forms.ComboBox();
			this.cboValueType2 = new System.Windows.Forms.ComboBox();
			this.lblSymbol = new System.Windows.Forms.Label();
			this.txtSymbol = new System.Windows.Forms.TextBox();
			this.chkAutoRange = new System.Windows.Forms.CheckBox();
			this.lblMin = new System.Windows.Forms.Label();
			this.txtMin = new CommonControls.ValueTextBox();
			this.lblMax = new System.Windows.Forms.Label();
			this.txtMax = new CommonControls.ValueTextBox();
			this.lblMajorTick = new System.Windows.Forms.Label();
			this.numMajorTick = new System.Windows.Forms.NumericUpDown();
			this.lblMinorTick = new System.Windows.Forms.Label();
			this.numMinorTick = new System.Windows.Forms.NumericUpDown();
			this.chkShowMin = new System.Windows.Forms.CheckBox();
			this.chkShowMax = new System.Windows.Forms.CheckBox();
			this.lblGraphType = new System.Windows.Forms.Label();
			this.cboGraphType = new System.Windows.Forms.ComboBox();
			this.btnBackground = new System.Windows.Forms.Button();
			this.btnAltBackground = new System.Windows.Forms.Button();
			this.btnIndicator = new System.Windows.Forms.Button();
			this.lblSavePath = new System.Windows.Forms.Label();
			this.txtSavePath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.chkOverwriteStart = new System.Windows.Forms.CheckBox();
			this.chkAppendValues = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// lblMeter1
			// 
			this.lblMeter1.AutoSize = true;
			this.lblMeter1.Location = new System.Drawing.Point(12, 15);
			this.lblMeter1.Size = new System.Drawing.Size(50, 13);
			this.lblMeter1.TabIndex = 1;
			this.lblMeter1.Text = "Meter 1";
			this.lblMeter1.Name = "lblMeter1";
			// 
			// cboMeter1
			// 
			this.cboMeter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMeter1.FormattingEnabled = true;
			this.cboMeter1.Location = new System.Drawing.Point(100, 12);
			this.cboMeter1.Size = new System.Drawing.Size(200, 21);
			this.cboMeter1.TabIndex = 2;
			this.cboMeter1.Name = "cboMeter1";
			// 
			// cboValueType1
			// 
			this.cboValueType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboValueType1.FormattingEnabled = true;
			this.cboValueType1.Location = new System.Drawing.Point(310, 12);
			this.cboValueType1.Size = new System.Drawing.Size(110, 21);
			this.cboValueType1.TabIndex = 3;
			this.cboValueType1.Name = "cboValueType1";
			this.cboValueType1.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
			// 
			// chkCombine
			// 
			this.chkCombine.AutoSize = true;
			this.chkCombine.Location = new System.Drawing.Point(12, 41);
			this.chkCombine.Size = new System.Drawing.Size(70, 17);
			this.chkCombine.TabIndex = 4;
			this.chkCombine.Text = "Combine";
			this.chkCombine.UseVisualStyleBackColor = true;
			this.chkCombine.Name = "chkCombine";
			// 
			// cboFunction
			// 
			this.cboFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFunction.FormattingEnabled = true;
			this.cboFunction.Location = new System.Drawing.Point(100, 39);
			this.cboFunction.Size = new System.Drawing.Size(200, 21);
			this.cboFunction.TabIndex = 5;
			this.cboFunction.Name = "cboFunction";
			this.cboFunction.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
			// 
			// lblMeter2
			// 
			this.lblMeter2.AutoSize = true;
			this.lblMeter2.Location = new System.Drawing.Point(12, 69);
			this.lblMeter2.Size = new System.Drawing.Size(50, 13);
			this.lblMeter2.TabIndex = 6;
			this.lblMeter2.Text = "Meter 2";
			this.lblMeter2.Name = "lblMeter2";
			// 
			// cboMeter2
			// 
			this.cboMeter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMeter2.FormattingEnabled = true;
			this.cboMeter2.Location = new System.Drawing.Point(100, 66);
			this.cboMeter2.Size = new System.Drawing.Size(200, 21);
			this.cboMeter2.TabIndex = 7;
			this.cboMeter2.Name = "cboMeter2";
			// 
			// cboValueType2
			// 
			this.cboValueType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboValueType2.FormattingEnabled = true;
			this.cboValueType2.Location = new System.Drawing.Point(310, 66);
			this.cboValueType2.Size = new System.Drawing.Size(110, 21);
			this.cboValueType2.TabIndex = 8;
			this.cboValueType2.Name = "cboValueType2";
			this.cboValueType2.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
			// 
			// lblSymbol
			// 
			this.lblSymbol.AutoSize = true;
			this.lblSymbol.Location = new System.Drawing.Point(12, 96);
			this.lblSymbol.Size = new System.Drawing.Size(50, 13);
			this.lblSymbol.TabIndex = 9;
			this.lblSymbol.Text = "Symbol";
			this.lblSymbol.Name = "lblSymbol";
			// 
			// txtSymbol
			// 
			this.txtSymbol.Location = new System.Drawing.Point(100, 93);
			this.txtSymbol.Size = new System.Drawing.Size(80, 20);
			this.txtSymbol.TabIndex = 10;
			this.txtSymbol.Name = "txtSymbol";
			// 
			// chkAutoRange
			// 
			this.chkAutoRange.AutoSize = true;
			this.chkAutoRange.Location = new System.Drawing.Point(12, 122);
			this.chkAutoRange.Size = new System.Drawing.Size(80, 17);
			this.chkAutoRange.TabIndex = 11;
			this.chkAutoRange.Text = "Auto Range";
			this.chkAutoRange.UseVisualStyleBackColor = true;
			this.chkAutoRange.Name = "chkAutoRange";
			// 
			// lblMin
			// 
			this.lblMin.AutoSize = true;
			this.lblMin.Location = new System.Drawing.Point(100, 123);
			this.lblMin.Size = new System.Drawing.Size(50, 13);
			this.lblMin.TabIndex = 12;
			this.lblMin.Text = "Min";
			this.lblMin.Name = "lblMin";
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(130, 120);
			this.txtMin.Size = new System.Drawing.Size(80, 20);
			this.txtMin.TabIndex = 13;
			this.txtMin.Name = "txtMin";
			// 
			// lblMax
			// 
			this.lblMax.AutoSize = true;
			this.lblMax.Location = new System.Drawing.Point(220, 123);
			this.lblMax.Size = new System.Drawing.Size(50, 13);
			this.lblMax.TabIndex = 14;
			this.lblMax.Text = "Max";
			this.lblMax.Name = "lblMax";
			// 
			// txtMax
			// 
			this.txtMax.Location = new System.Drawing.Point(250, 120);
			this.txtMax.Size = new System.Drawing.Size(80, 20);
			this.txtMax.TabIndex = 15;
			this.txtMax.Name = "txtMax";
			// 
			// lblMajorTick
			// 
			this.lblMajorTick.AutoSize = true;
			this.lblMajorTick.Location = new System.Drawing.Point(12, 150);
			this.lblMajorTick.Size = new System.Drawing.Size(50, 13);
			this.lblMajorTick.TabIndex = 16;
			this.lblMajorTick.Text = "Major Ticks";
			this.lblMajorTick.Name = "lblMajorTick";
			// 
			// numMajorTick
			// 
			this.numMajorTick.Location = new System.Drawing.Point(100, 147);
			this.numMajorTick.Size = new System.Drawing.Size(60, 20);
			this.numMajorTick.TabIndex = 17;
			this.numMajorTick.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numMajorTick.Name = "numMajorTick";
			// 
			// lblMinorTick
			// 
			this.lblMinorTick.AutoSize = true;
			this.lblMinorTick.Location = new System.Drawing.Point(180, 150);
			this.lblMinorTick.Size = new System.Drawing.Size(50, 13);
			this.lblMinorTick.TabIndex = 18;
			this.lblMinorTick.Text = "Minor Ticks";
			this.lblMinorTick.Name = "lblMinorTick";
			// 
			// numMinorTick
			// 
			this.numMinorTick.Location = new System.Drawing.Point(250, 147);
			this.numMinorTick.Size = new System.Drawing.Size(60, 20);
			this.numMinorTick.TabIndex = 19;
			this.numMinorTick.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numMinorTick.Name = "numMinorTick";
			// 
			// chkShowMin
			// 
			this.chkShowMin.AutoSize = true;
			this.chkShowMin.Location = new System.Drawing.Point(12, 176);
			this.chkShowMin.Size = new System.Drawing.Size(75, 17);
			this.chkShowMin.TabIndex = 20;
			this.chkShowMin.Text = "Show Min";
			this.chkShowMin.UseVisualStyleBackColor = true;
			this.chkShowMin.Name = "chkShowMin";
			// 
			// chkShowMax
			// 
			this.chkShowMax.AutoSize = true;
			this.chkShowMax.Location = new System.Drawing.Point(100, 176);
			this.chkShowMax.Size = new System.Drawing.Size(75, 17);
			this.chkShowMax.TabIndex = 21;
			this.chkShowMax.Text = "Show Max";
			this.chkShowMax.UseVisualStyleBackColor = true;
			this.chkShowMax.Name = "chkShowMax";
			// 
			// lblGraphType
			// 
			this.lblGraphType.AutoSize = true;
			this.lblGraphType.Location = new System.Drawing.Point(12, 204);
			this.lblGraphType.Size = new System.Drawing.Size(50, 13);
			this.lblGraphType.TabIndex = 22;
			this.lblGraphType.Text = "Graph Type";
			this.lblGraphType.Name = "lblGraphType";
			// 
			// cboGraphType
			// 
			this.cboGraphType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGraphType.FormattingEnabled = true;
			this.cboGraphType.Location = new System.Drawing.Point(100, 201);
			this.cboGraphType.Size = new System.Drawing.Size(120, 21);
			this.cboGraphType.TabIndex = 23;
			this.cboGraphType.Name = "cboGraphType";
			this.cboGraphType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
			// 
			// btnBackground
			// 
			this.btnBackground.Location = new System.Drawing.Point(12, 228);
			this.btnBackground.Size = new System.Drawing.Size(100, 23);
			this.btnBackground.TabIndex = 24;
			this.btnBackground.Text = "Background";
			this.btnBackground.UseVisualStyleBackColor = true;
			this.btnBackground.Name = "btnBackground";
			this.btnBackground.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnAltBackground
			// 
			this.btnAltBackground.Location = new System.Drawing.Point(120, 228);
			this.btnAltBackground.Size = new System.Drawing.Size(100, 23);
			this.btnAltBackground.TabIndex = 25;
			this.btnAltBackground.Text = "Alt Background";
			this.btnAltBackground.UseVisualStyleBackColor = true;
			this.btnAltBackground.Name = "btnAltBackground";
			this.btnAltBackground.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnIndicator
			// 
			this.btnIndicator.Location = new System.Drawing.Point(228, 228);
			this.btnIndicator.Size = new System.Drawing.Size(100, 23);
			this.btnIndicator.TabIndex = 26;
			this.btnIndicator.Text = "Indicator";
			this.btnIndicator.UseVisualStyleBackColor = true;
			this.btnIndicator.Name = "btnIndicator";
			this.btnIndicator.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblSavePath
			// 
			this.lblSavePath.AutoSize = true;
			this.lblSavePath.Location = new System.Drawing.Point(12, 261);
			this.lblSavePath.Size = new System.Drawing.Size(50, 13);
			this.lblSavePath.TabIndex = 27;
			this.lblSavePath.Text = "Save Path";
			this.lblSavePath.Name = "lblSavePath";
			// 
			// txtSavePath
			// 
			this.txtSavePath.Location = new System.Drawing.Point(100, 258);
			this.txtSavePath.Size = new System.Drawing.Size(290, 20);
			this.txtSavePath.TabIndex = 28;
			this.txtSavePath.Name = "txtSavePath";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(396, 256);
			this.btnBrowse.Size = new System.Drawing.Size(24, 23);
			this.btnBrowse.TabIndex = 29;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// chkOverwriteStart
			// 
			this.chkOverwriteStart.AutoSize = true;
			this.chkOverwriteStart.Location = new System.Drawing.Point(12, 287);
			this.chkOverwriteStart.Size = new System.Drawing.Size(120, 17);
			this.chkOverwriteStart.TabIndex = 30;
			this.chkOverwriteStart.Text = "Overwrite At Start";
			this.chkOverwriteStart.UseVisualStyleBackColor = true;
			this.chkOverwriteStart.Name = "chkOverwriteStart";
			// 
			// chkAppendValues
			// 
			this.chkAppendValues.AutoSize = true;
			this.chkAppendValues.Location = new System.Drawing.Point(150, 287);
			this.chkAppendValues.Size = new System.Drawing.Size(110, 17);
			this.chkAppendValues.TabIndex = 31;
			this.chkAppendValues.Text = "Append Values";
			this.chkAppendValues.UseVisualStyleBackColor = true;
			this.chkAppendValues.Name = "chkAppendValues";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(264, 318);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 32;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(345, 318);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 33;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// colorDialog1
			// 
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = ".txt";
			this.saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.saveFileDialog1.OverwritePrompt = false;
			// 
			// frmGaugeOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(432, 353);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gauge Options";
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkAppendValues);
			this.Controls.Add(this.chkOverwriteStart);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtSavePath);
			this.Controls.Add(this.lblSavePath);
			this.Controls.Add(this.btnIndicator);
			this.Controls.Add(this.btnAltBackground);
			this.Controls.Add(this.btnBackground);
			this.Controls.Add(this.cboGraphType);
			this.Controls.Add(this.lblGraphType);
			this.Controls.Add(this.chkShowMax);
			this.Controls.Add(this.chkShowMin);
			this.Controls.Add(this.numMinorTick);
			this.Controls.Add(this.lblMinorTick);
			this.Controls.Add(this.numMajorTick);
			this.Controls.Add(this.lblMajorTick);
			this.Controls.Add(this.txtMax);
			this.Controls.Add(this.lblMax);
			this.Controls.Add(this.txtMin);
			this.Controls.Add(this.lblMin);
			this.Controls.Add(this.chkAutoRange);
			this.Controls.Add(this.txtSymbol);
			this.Controls.Add(this.lblSymbol);
			this.Controls.Add(this.cboValueType2);
			this.Controls.Add(this.cboMeter2);
			this.Controls.Add(this.lblMeter2);
			this.Controls.Add(this.cboFunction);
			this.Controls.Add(this.chkCombine);
			this.Controls.Add(this.cboValueType1);
			this.Controls.Add(this.cboMeter1);
			this.Controls.Add(this.lblMeter1);
			this.Name = "frmGaugeOptions";
			this.Load += new System.EventHandler(this.frmGaugeOptions_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblMeter1;
		private System.Windows.Forms.ComboBox cboMeter1;
		private System.Windows.Forms.ComboBox cboValueType1;
		private System.Windows.Forms.CheckBox chkCombine;
		private System.Windows.Forms.ComboBox cboFunction;
		private System.Windows.Forms.Label lblMeter2;
		private System.Windows.Forms.ComboBox cboMeter2;
		private System.Windows.Forms.ComboBox cboValueType2;
		private System.Windows.Forms.Label lblSymbol;
		private System.Windows.Forms.TextBox txtSymbol;
		private System.Windows.Forms.CheckBox chkAutoRange;
		private System.Windows.Forms.Label lblMin;
		private CommonControls.ValueTextBox txtMin;
		private System.Windows.Forms.Label lblMax;
		private CommonControls.ValueTextBox txtMax;
		private System.Windows.Forms.Label lblMajorTick;
		private System.Windows.Forms.NumericUpDown numMajorTick;
		private System.Windows.Forms.Label lblMinorTick;
		private System.Windows.Forms.NumericUpDown numMinorTick;
		private System.Windows.Forms.CheckBox chkShowMin;
		private System.Windows.Forms.CheckBox chkShowMax;
		private System.Windows.Forms.Label lblGraphType;
		private System.Windows.Forms.ComboBox cboGraphType;
		private System.Windows.Forms.Button btnBackground;
		private System.Windows.Forms.Button btnAltBackground;
		private System.Windows.Forms.Button btnIndicator;
		private System.Windows.Forms.Label lblSavePath;
		private System.Windows.Forms.TextBox txtSavePath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.CheckBox chkOverwriteStart;
		private System.Windows.Forms.CheckBox chkAppendValues;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	}
}
