namespace Gauges {
  partial class frmGraph {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.CheckBox chkLiveFeed;
    private System.Windows.Forms.TrackBar tbProgress;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.Button btnOptions;
    private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
    
    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraph));
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnReset = new System.Windows.Forms.Button();
      this.btnOptions = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.chkLiveFeed = new System.Windows.Forms.CheckBox();
      this.tbProgress = new System.Windows.Forms.TrackBar();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnReset);
      this.panel1.Controls.Add(this.btnOptions);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 369);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(548, 24);
      this.panel1.TabIndex = 0;
      // 
      // btnReset
      // 
      this.btnReset.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
      this.btnReset.Location = new System.Drawing.Point(498, 0);
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new System.Drawing.Size(25, 24);
      this.btnReset.TabIndex = 7;
      this.toolTip1.SetToolTip(this.btnReset, "Reset Gauge");
      this.btnReset.UseVisualStyleBackColor = true;
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // btnOptions
      // 
      this.btnOptions.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOptions.Image")));
      this.btnOptions.Location = new System.Drawing.Point(523, 0);
      this.btnOptions.Name = "btnOptions";
      this.btnOptions.Size = new System.Drawing.Size(25, 24);
      this.btnOptions.TabIndex = 6;
      this.btnOptions.UseVisualStyleBackColor = true;
      this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.chkLiveFeed);
      this.panel2.Controls.Add(this.tbProgress);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(489, 24);
      this.panel2.TabIndex = 5;
      // 
      // chkLiveFeed
      // 
      this.chkLiveFeed.AutoSize = true;
      this.chkLiveFeed.Checked = true;
      this.chkLiveFeed.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkLiveFeed.Location = new System.Drawing.Point(406, 4);
      this.chkLiveFeed.Name = "chkLiveFeed";
      this.chkLiveFeed.Size = new System.Drawing.Size(73, 17);
      this.chkLiveFeed.TabIndex = 1;
      this.chkLiveFeed.Text = "Live Feed";
      this.chkLiveFeed.UseVisualStyleBackColor = true;
      this.chkLiveFeed.CheckedChanged += new System.EventHandler(this.chkLiveFeed_CheckedChanged);
      // 
      // tbProgress
      // 
      this.tbProgress.Location = new System.Drawing.Point(0, 0);
      this.tbProgress.Maximum = 100;
      this.tbProgress.Name = "tbProgress";
      this.tbProgress.Size = new System.Drawing.Size(400, 45);
      this.tbProgress.TabIndex = 0;
      this.tbProgress.TickStyle = System.Windows.Forms.TickStyle.None;
      this.tbProgress.Value = 1;
      this.tbProgress.Scroll += new System.EventHandler(this.tbProgress_Scroll);
      // 
      // chart1
      // 
      chartArea1.Name = "ChartArea1";
      this.chart1.ChartAreas.Add(chartArea1);
      this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chart1.Location = new System.Drawing.Point(0, 0);
      this.chart1.Name = "chart1";
      series1.ChartArea = "ChartArea1";
      series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
      series1.MarkerColor = System.Drawing.Color.Black;
      series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
      series1.Name = "Series1";
      this.chart1.Series.Add(series1);
      this.chart1.Size = new System.Drawing.Size(548, 369);
      this.chart1.TabIndex = 1;
      this.chart1.Text = "chart1";
      // 
      // frmGraph
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(548, 393);
      this.Controls.Add(this.chart1);
      this.Controls.Add(this.panel1);
      this.MinimumSize = new System.Drawing.Size(556, 423);
      this.Name = "frmGraph";
      this.Text = "Chart";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGraph_FormClosing);
      this.Load += new System.EventHandler(this.frmGraph_Load);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
