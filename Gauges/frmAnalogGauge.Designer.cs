namespace Gauges
{
	partial class frmAnalogGauge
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
			this.picDial = new System.Windows.Forms.PictureBox();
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
			// picDial
			// 
			this.picDial.BackColor = System.Drawing.Color.White;
			this.picDial.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picDial.TabIndex = 1;
			this.picDial.TabStop = false;
			this.picDial.Name = "picDial";
			this.picDial.Paint += new System.Windows.Forms.PaintEventHandler(this.picDial_Paint);
			this.picDial.Resize += new System.EventHandler(this.picDial_Resize);
			// 
			// frmAnalogGauge
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 324);
			this.Text = "Analog Gauge";
			this.Controls.Add(this.picDial);
			this.Controls.Add(this.panel1);
			this.Name = "frmAnalogGauge";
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
		private System.Windows.Forms.PictureBox picDial;
	}
}
