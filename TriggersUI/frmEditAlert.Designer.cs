namespace TriggersUI
{
    partial class frmEditAlert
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
            this.lblMode = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblMediaFile = new System.Windows.Forms.Label();
            this.txtMediaFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(12, 15);
            this.lblMode.Size = new System.Drawing.Size(50, 13);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Alert";
            this.lblMode.Name = "lblMode";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Location = new System.Drawing.Point(90, 12);
            this.cboMode.Size = new System.Drawing.Size(120, 21);
            this.cboMode.TabIndex = 1;
            this.cboMode.Name = "cboMode";
            this.cboMode.SelectedIndexChanged += new System.EventHandler(this.cboMode_SelectedIndexChanged);
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(12, 42);
            this.lblText.Size = new System.Drawing.Size(50, 13);
            this.lblText.TabIndex = 2;
            this.lblText.Text = "Text To Speak";
            this.lblText.Name = "lblText";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(90, 39);
            this.txtText.Size = new System.Drawing.Size(250, 20);
            this.txtText.TabIndex = 3;
            this.txtText.Name = "txtText";
            // 
            // lblMediaFile
            // 
            this.lblMediaFile.AutoSize = true;
            this.lblMediaFile.Location = new System.Drawing.Point(12, 69);
            this.lblMediaFile.Size = new System.Drawing.Size(50, 13);
            this.lblMediaFile.TabIndex = 4;
            this.lblMediaFile.Text = "Media File";
            this.lblMediaFile.Name = "lblMediaFile";
            // 
            // txtMediaFile
            // 
            this.txtMediaFile.Location = new System.Drawing.Point(90, 66);
            this.txtMediaFile.Size = new System.Drawing.Size(220, 20);
            this.txtMediaFile.TabIndex = 5;
            this.txtMediaFile.Name = "txtMediaFile";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(316, 65);
            this.btnBrowse.Size = new System.Drawing.Size(24, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(184, 99);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 99);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Sound files (*.wav)|*.wav|All files (*.*)|*.*";
            // 
            // frmEditAlert
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Alert";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtMediaFile);
            this.Controls.Add(this.lblMediaFile);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.cboMode);
            this.Controls.Add(this.lblMode);
            this.Name = "frmEditAlert";
            this.Load += new System.EventHandler(this.frmEditAlert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblMediaFile;
        private System.Windows.Forms.TextBox txtMediaFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
