namespace TriggersUI
{
    partial class frmEditCondition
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
            this.lblMeter = new System.Windows.Forms.Label();
            this.cboMeter = new System.Windows.Forms.ComboBox();
            this.lblValueType = new System.Windows.Forms.Label();
            this.cboValueType = new System.Windows.Forms.ComboBox();
            this.lblComparison = new System.Windows.Forms.Label();
            this.cboComparison = new System.Windows.Forms.ComboBox();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.txtThreshold = new CommonControls.ValueTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMeter
            // 
            this.lblMeter.AutoSize = true;
            this.lblMeter.Location = new System.Drawing.Point(12, 15);
            this.lblMeter.Size = new System.Drawing.Size(50, 13);
            this.lblMeter.TabIndex = 0;
            this.lblMeter.Text = "Meter";
            this.lblMeter.Name = "lblMeter";
            // 
            // cboMeter
            // 
            this.cboMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeter.FormattingEnabled = true;
            this.cboMeter.Location = new System.Drawing.Point(90, 12);
            this.cboMeter.Size = new System.Drawing.Size(200, 21);
            this.cboMeter.TabIndex = 1;
            this.cboMeter.Name = "cboMeter";
            // 
            // lblValueType
            // 
            this.lblValueType.AutoSize = true;
            this.lblValueType.Location = new System.Drawing.Point(12, 42);
            this.lblValueType.Size = new System.Drawing.Size(50, 13);
            this.lblValueType.TabIndex = 2;
            this.lblValueType.Text = "Value";
            this.lblValueType.Name = "lblValueType";
            // 
            // cboValueType
            // 
            this.cboValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValueType.FormattingEnabled = true;
            this.cboValueType.Location = new System.Drawing.Point(90, 39);
            this.cboValueType.Size = new System.Drawing.Size(120, 21);
            this.cboValueType.TabIndex = 3;
            this.cboValueType.Name = "cboValueType";
            this.cboValueType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
            // 
            // lblComparison
            // 
            this.lblComparison.AutoSize = true;
            this.lblComparison.Location = new System.Drawing.Point(12, 69);
            this.lblComparison.Size = new System.Drawing.Size(50, 13);
            this.lblComparison.TabIndex = 4;
            this.lblComparison.Text = "Comparison";
            this.lblComparison.Name = "lblComparison";
            // 
            // cboComparison
            // 
            this.cboComparison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComparison.FormattingEnabled = true;
            this.cboComparison.Location = new System.Drawing.Point(90, 66);
            this.cboComparison.Size = new System.Drawing.Size(60, 21);
            this.cboComparison.TabIndex = 5;
            this.cboComparison.Name = "cboComparison";
            this.cboComparison.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboEnum_Format);
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(12, 96);
            this.lblThreshold.Size = new System.Drawing.Size(50, 13);
            this.lblThreshold.TabIndex = 6;
            this.lblThreshold.Text = "Threshold";
            this.lblThreshold.Name = "lblThreshold";
            // 
            // txtThreshold
            // 
            this.txtThreshold.Location = new System.Drawing.Point(90, 93);
            this.txtThreshold.Size = new System.Drawing.Size(120, 20);
            this.txtThreshold.TabIndex = 7;
            this.txtThreshold.Name = "txtThreshold";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(134, 126);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(215, 126);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmEditCondition
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 161);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Condition";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtThreshold);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.cboComparison);
            this.Controls.Add(this.lblComparison);
            this.Controls.Add(this.cboValueType);
            this.Controls.Add(this.lblValueType);
            this.Controls.Add(this.cboMeter);
            this.Controls.Add(this.lblMeter);
            this.Name = "frmEditCondition";
            this.Load += new System.EventHandler(this.frmEditCondition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMeter;
        private System.Windows.Forms.ComboBox cboMeter;
        private System.Windows.Forms.Label lblValueType;
        private System.Windows.Forms.ComboBox cboValueType;
        private System.Windows.Forms.Label lblComparison;
        private System.Windows.Forms.ComboBox cboComparison;
        private System.Windows.Forms.Label lblThreshold;
        private CommonControls.ValueTextBox txtThreshold;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
