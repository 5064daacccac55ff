namespace App
{
    partial class frmMain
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMeters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMeterSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStartStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResetMeters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGauges = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDigital = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileWriter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTriggers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddTrigger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTrigger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlerts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMeterLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAppLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.titleTimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuMeters,
            this.mnuGauges,
            this.mnuTriggers,
            this.mnuWindow});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.mnuWindow;
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuFileSeparator,
            this.mnuExit});
            this.mnuFile.Size = new System.Drawing.Size(60, 20);
            this.mnuFile.Text = "&File";
            this.mnuFile.Name = "mnuFile";
            // 
            // mnuNew
            // 
            this.mnuNew.Size = new System.Drawing.Size(180, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Size = new System.Drawing.Size(180, 22);
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Size = new System.Drawing.Size(180, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Size = new System.Drawing.Size(180, 22);
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuFileSeparator
            // 
            this.mnuFileSeparator.Size = new System.Drawing.Size(177, 6);
            this.mnuFileSeparator.Name = "mnuFileSeparator";
            // 
            // mnuExit
            // 
            this.mnuExit.Size = new System.Drawing.Size(180, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuMeters
            // 
            this.mnuMeters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMeterSetup,
            this.mnuStartStop,
            this.mnuResetMeters});
            this.mnuMeters.Size = new System.Drawing.Size(60, 20);
            this.mnuMeters.Text = "&Meters";
            this.mnuMeters.Name = "mnuMeters";
            // 
            // mnuMeterSetup
            // 
            this.mnuMeterSetup.Size = new System.Drawing.Size(180, 22);
            this.mnuMeterSetup.Text = "&Setup...";
            this.mnuMeterSetup.Name = "mnuMeterSetup";
            this.mnuMeterSetup.Click += new System.EventHandler(this.mnuMeterSetup_Click);
            // 
            // mnuStartStop
            // 
            this.mnuStartStop.Size = new System.Drawing.Size(180, 22);
            this.mnuStartStop.Text = "Start/Stop &All";
            this.mnuStartStop.Name = "mnuStartStop";
            this.mnuStartStop.Click += new System.EventHandler(this.mnuStartStop_Click);
            // 
            // mnuResetMeters
            // 
            this.mnuResetMeters.Size = new System.Drawing.Size(180, 22);
            this.mnuResetMeters.Text = "&Reset Meters";
            this.mnuResetMeters.Name = "mnuResetMeters";
            this.mnuResetMeters.Click += new System.EventHandler(this.mnuResetMeters_Click);
            // 
            // mnuGauges
            // 
            this.mnuGauges.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAnalog,
            this.mnuDigital,
            this.mnuGraph,
            this.mnuFileWriter});
            this.mnuGauges.Size = new System.Drawing.Size(60, 20);
            this.mnuGauges.Text = "&Gauges";
            this.mnuGauges.Name = "mnuGauges";
            // 
            // mnuAnalog
            // 
            this.mnuAnalog.Size = new System.Drawing.Size(180, 22);
            this.mnuAnalog.Text = "&Analog";
            this.mnuAnalog.Name = "mnuAnalog";
            this.mnuAnalog.Click += new System.EventHandler(this.mnuAnalog_Click);
            // 
            // mnuDigital
            // 
            this.mnuDigital.Size = new System.Drawing.Size(180, 22);
            this.mnuDigital.Text = "&Digital";
            this.mnuDigital.Name = "mnuDigital";
            this.mnuDigital.Click += new System.EventHandler(this.mnuDigital_Click);
            // 
            // mnuGraph
            // 
            this.mnuGraph.Size = new System.Drawing.Size(180, 22);
            this.mnuGraph.Text = "&Graph";
            this.mnuGraph.Name = "mnuGraph";
            this.mnuGraph.Click += new System.EventHandler(this.mnuGraph_Click);
            // 
            // mnuFileWriter
            // 
            this.mnuFileWriter.Size = new System.Drawing.Size(180, 22);
            this.mnuFileWriter.Text = "&File Writer";
            this.mnuFileWriter.Name = "mnuFileWriter";
            this.mnuFileWriter.Click += new System.EventHandler(this.mnuFileWriter_Click);
            // 
            // mnuTriggers
            // 
            this.mnuTriggers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddTrigger,
            this.mnuEditTrigger,
            this.mnuAlerts});
            this.mnuTriggers.Size = new System.Drawing.Size(60, 20);
            this.mnuTriggers.Text = "&Triggers";
            this.mnuTriggers.Name = "mnuTriggers";
            this.mnuTriggers.DropDownOpening += new System.EventHandler(this.mnuTriggers_DropDownOpening);
            // 
            // mnuAddTrigger
            // 
            this.mnuAddTrigger.Size = new System.Drawing.Size(180, 22);
            this.mnuAddTrigger.Text = "&Add Trigger...";
            this.mnuAddTrigger.Name = "mnuAddTrigger";
            this.mnuAddTrigger.Click += new System.EventHandler(this.mnuAddTrigger_Click);
            // 
            // mnuEditTrigger
            // 
            this.mnuEditTrigger.Size = new System.Drawing.Size(180, 22);
            this.mnuEditTrigger.Text = "&Edit Trigger";
            this.mnuEditTrigger.Name = "mnuEditTrigger";
            // 
            // mnuAlerts
            // 
            this.mnuAlerts.Size = new System.Drawing.Size(180, 22);
            this.mnuAlerts.Text = "A&lerts";
            this.mnuAlerts.Name = "mnuAlerts";
            this.mnuAlerts.Click += new System.EventHandler(this.mnuAlerts_Click);
            // 
            // mnuWindow
            // 
            this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMeterLog,
            this.mnuAppLog,
            this.mnuTimer});
            this.mnuWindow.Size = new System.Drawing.Size(60, 20);
            this.mnuWindow.Text = "&Window";
            this.mnuWindow.Name = "mnuWindow";
            // 
            // mnuMeterLog
            // 
            this.mnuMeterLog.Size = new System.Drawing.Size(180, 22);
            this.mnuMeterLog.Text = "&Meter Log";
            this.mnuMeterLog.Name = "mnuMeterLog";
            this.mnuMeterLog.Click += new System.EventHandler(this.mnuMeterLog_Click);
            // 
            // mnuAppLog
            // 
            this.mnuAppLog.Size = new System.Drawing.Size(180, 22);
            this.mnuAppLog.Text = "&Application Log";
            this.mnuAppLog.Name = "mnuAppLog";
            this.mnuAppLog.Click += new System.EventHandler(this.mnuAppLog_Click);
            // 
            // mnuTimer
            // 
            this.mnuTimer.Size = new System.Drawing.Size(180, 22);
            this.mnuTimer.Text = "&Timer";
            this.mnuTimer.Name = "mnuTimer";
            this.mnuTimer.Click += new System.EventHandler(this.mnuTimer_Click);
            // 
            // titleTimer
            // 
            this.titleTimer.Enabled = true;
            this.titleTimer.Interval = 500;
            this.titleTimer.Tick += new System.EventHandler(this.titleTimer_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Setup files (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = ".xml";
            this.saveFileDialog1.Filter = "Setup files (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Text = "Multimeter Logger";
            this.Controls.Add(this.menuStrip1);
            this.Name = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuMeters;
        private System.Windows.Forms.ToolStripMenuItem mnuMeterSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuStartStop;
        private System.Windows.Forms.ToolStripMenuItem mnuResetMeters;
        private System.Windows.Forms.ToolStripMenuItem mnuGauges;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalog;
        private System.Windows.Forms.ToolStripMenuItem mnuDigital;
        private System.Windows.Forms.ToolStripMenuItem mnuGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuFileWriter;
        private System.Windows.Forms.ToolStripMenuItem mnuTriggers;
        private System.Windows.Forms.ToolStripMenuItem mnuAddTrigger;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTrigger;
        private System.Windows.Forms.ToolStripMenuItem mnuAlerts;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuMeterLog;
        private System.Windows.Forms.ToolStripMenuItem mnuAppLog;
        private System.Windows.Forms.ToolStripMenuItem mnuTimer;
        private System.Windows.Forms.Timer titleTimer;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
