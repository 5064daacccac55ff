namespace TriggersUI
{
    partial class TriggerAlertPanel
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
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTrigger = new System.Windows.Forms.Label();
            this.lblAlert = new System.Windows.Forms.Label();
            this.flashTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Image = global::TriggersUI.Properties.Resources.File_Delete;
            this.btnClose.Location = new System.Drawing.Point(166, 3);
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTrigger
            // 
            this.lblTrigger.AutoSize = true;
            this.lblTrigger.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTrigger.Location = new System.Drawing.Point(6, 6);
            this.lblTrigger.Size = new System.Drawing.Size(60, 16);
            this.lblTrigger.TabIndex = 1;
            this.lblTrigger.Name = "lblTrigger";
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.Location = new System.Drawing.Point(6, 30);
            this.lblAlert.Size = new System.Drawing.Size(60, 13);
            this.lblAlert.TabIndex = 2;
            this.lblAlert.Name = "lblAlert";
            // 
            // flashTimer
            // 
            this.flashTimer.Interval = 250;
            this.flashTimer.Tick += new System.EventHandler(this.flashTimer_Tick);
            // 
            // TriggerAlertPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Size = new System.Drawing.Size(200, 60);
            this.Controls.Add(this.lblAlert);
            this.Controls.Add(this.lblTrigger);
            this.Controls.Add(this.btnClose);
            this.Name = "TriggerAlertPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTrigger;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.Timer flashTimer;
    }
}
