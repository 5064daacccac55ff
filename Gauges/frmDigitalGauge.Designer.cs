namespace Gauges
{
	partial class frmDigitalGauge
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnOptions = new System.Windows.Forms.Button();
			this.lblText = new System.Windows.Forms.Label();
			this.lblMinMax = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnReset);
			this.panel1.Controls.Add(this.btnOptions);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Size = new System.Drawing.Size(300, 24);
			this.panel1.TabIndex = 0;
			this.panel1.Name = "panel1";
			// 
			// btnReset
			// 
			this.btnReset.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnReset.Location = new System.Drawing.Point(170, 0);
			this.btnReset.Size = new System.Drawing.Size(65, 24);
			this.btnReset.TabIndex = 1;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Name = "btnReset";
			this.btnReset.Click += new System.EventHandler(this.Gauge_ResetClick);
			// 
			// btnOptions
			// 
			this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOptions.Location = new System.Drawing.Point(235, 0);
			this.btnOptions.Size = new System.Drawing.Size(65, 24);
			this.btnOptions.TabIndex = 0;
			this.btnOptions.Text = "Options";
			this.btnOptions.UseVisualStyleBackColor = true;
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Click += new System.EventHandler(this.Gauge_OptionsClick);
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblText.Size = new System.Drawing.Size(360, 20);
			this.lblText.TabIndex = 2;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblText.Name = "lblText";
			// 
			// lblMinMax
			// 
			this.lblMinMax.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblMinMax.Size = new System.Drawing.Size(360, 20);
			this.lblMinMax.TabIndex = 3;
			this.lblMinMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMinMax.Name = "lblMinMax";
			// 
			// lblValue
			// 
			this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold);
			this.lblValue.TabIndex = 1;
			this.lblValue.Text = "-";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblValue.Name = "lblValue";
			// 
			// frmDigitalGauge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 150);
			this.Text = "Digital Gauge";
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblMinMax);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.panel1);
			this.Name = "frmDigitalGauge";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Gauge_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnOptions;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblMinMax;
		private System.Windows.Forms.Label lblValue;
	}
}
