/*
 * Runs the setup-file lifecycle and the menu of the MDI main window. New, Open and Save build or
 * read one XML document whose root holds a Meters node from MeterManager and a Windows node from
 * FormManager. _fileName and MeterManager.Changed feed the title, which a 500 ms timer keeps
 * refreshing. Other menu items open gauges, trigger editors, reset and log windows as MDI children
 * or modal dialogs. Closing sets Global.Instance.Closing, shuts the meters down, then closes every
 * window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Gauges;
using Meters;
using Triggers;
using TriggersUI;
using Utils;
using WindowManager;

namespace App
{
    /// <summary>
    /// The MDI main window: it hosts every other window and opens and saves the setup file, one XML
    /// document that holds the meters and the window layout.
    /// </summary>
    public partial class frmMain : Form
    {
        private const string AppTitle = "Multimeter Logger";

        /// <summary>The setup file; null until the setup is opened or saved.</summary>
        private string _fileName;
        /// <summary>
        /// Created once in Load and kept for the life of the form, so the Alerts menu shows this
        /// same window again instead of building a new one.
        /// </summary>
        private frmAlerts _alerts;

        public frmMain()
        {
            InitializeComponent();
            Global.Instance.MDIParent = this;
            // The handler for this static event may run on another thread;
            // MeterManager_OnRunningChanged marshals itself to the UI thread.
            MeterManager.OnRunningChanged += MeterManager_OnRunningChanged;
            FormManager.Init();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            _alerts = new frmAlerts();
            // MdiParent is set before Show so the alerts window opens inside the main window.
            _alerts.MdiParent = this;
            _alerts.Show();
            UpdateTitle();
        }

        #region Setup File
        /// <summary>Writes the meters and the window layout to the setup file.</summary>
        internal void SaveSetup(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Setup");
            doc.AppendChild(root);
            // The nodes returned by MeterManager.Save and FormManager.Save belong to other
            // documents, and XmlDocument refuses to append a foreign node, so each is
            // deep-imported first.
            root.AppendChild(doc.ImportNode(MeterManager.Save(), true));
            root.AppendChild(doc.ImportNode(FormManager.Save(), true));
            doc.Save(fileName);
            // _fileName and Changed are updated only after doc.Save returns; if writing throws,
            // the title still shows the old name and the unsaved mark.
            _fileName = fileName;
            MeterManager.Changed = false;
            UpdateTitle();
        }

        /// <summary>
        /// Refuses a file without the Meters and Windows elements; otherwise closes the windows, then
        /// loads the meters and the window layout of the setup file; a meter that cannot be built is
        /// left out and logged.
        /// </summary>
        internal void OpenSetup(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            // Both paths are relative to the root, so <Setup><Meters/><Windows/></Setup> passes,
            // while a file missing either child throws before anything is closed and the current
            // setup stays open.
            XmlNode meters = doc.DocumentElement.SelectSingleNode("Meters");
            XmlNode windows = doc.DocumentElement.SelectSingleNode("Windows");
            if (meters == null || windows == null)
                throw new ApplicationException(string.Format("{0} is not a setup file.", Path.GetFileName(fileName)));
            FormManager.CloseAll();
            // A false result means some meters were skipped; the open still goes on to load the
            // window layout.
            if (!MeterManager.Load(meters))
                Global.Instance.AddLog(string.Format("Error: some meters in {0} could not be loaded", fileName));
            FormManager.Load(windows);
            _fileName = fileName;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            string name = _fileName == null ? "Untitled" : Path.GetFileName(_fileName);
            // For example, a file "bench.xml" with Changed true gives "Multimeter Logger -
            // bench.xml *", and a null _fileName gives "Multimeter Logger - Untitled".
            string title = string.Format("{0} - {1}{2}", AppTitle, name, MeterManager.Changed ? " *" : string.Empty);
            // Comparing first avoids resetting the caption on every timer tick when nothing
            // changed.
            if (Text != title) Text = title;
        }

        /// <summary>
        /// Changed can be set elsewhere with no event reaching this form, so the title is polled
        /// and reflects a change within half a second.
        /// </summary>
        private void titleTimer_Tick(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            FormManager.CloseAll();
            MeterManager.Clear();
            MeterManager.Changed = false;
            // Forgetting the file name makes the next Save go through Save As.
            _fileName = null;
            UpdateTitle();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                // Errors from XmlDocument.Load and the "not a setup file" check are shown here; an
                // error raised after FormManager.CloseAll leaves the old windows closed.
                OpenSetup(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Open Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // A null name means nothing has been opened or saved since start-up or New.
            if (_fileName == null)
                mnuSaveAs_Click(sender, e);
            else
                SaveShowingErrors(_fileName);
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            // A cancelled dialog saves nothing; DefaultExt adds ".xml" when the typed name has no
            // extension.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            SaveShowingErrors(saveFileDialog1.FileName);
        }

        /// <summary>Save and Save As: a write error is shown in a message box.</summary>
        private void SaveShowingErrors(string fileName)
        {
            try
            {
                SaveSetup(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Save Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the meters shut down and the windows close, so any code they run during
            // that sees Closing as true.
            Global.Instance.Closing = true;
            MeterManager.Shutdown();
            FormManager.CloseAll();
        }
        #endregion

        #region Meters
        private void mnuMeterSetup_Click(object sender, EventArgs e)
        {
            // Modal; the using block disposes the dialog once it closes.
            using (var frm = new frmMeterSetup())
                frm.ShowDialog(this);
        }

        /// <summary>A meter that cannot start stops the rest from starting; the error is shown.</summary>
        private void mnuStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                MeterManager.Enabled = !MeterManager.Enabled;
            }
            catch (Exception ex)
            {
                // The toggle may have failed partway, so the check mark is taken from the real
                // Enabled state rather than the click.
                mnuStartStop.Checked = MeterManager.Enabled;
                MessageBox.Show(ex.Message, "Start/Stop All", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MeterManager_OnRunningChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Reposts this handler with the same arguments to the UI thread without waiting,
                // then returns.
                BeginInvoke(new EventHandler(MeterManager_OnRunningChanged), sender, e);
                return;
            }
            mnuStartStop.Checked = MeterManager.Enabled;
        }

        private void mnuResetMeters_Click(object sender, EventArgs e)
        {
            // Modeless MDI child; each click opens a new one.
            var frm = new frmResetMeters();
            frm.MdiParent = this;
            frm.Show();
        }
        #endregion

        #region Gauges
        /// <summary>Opens a new gauge inside the main window, then its options.</summary>
        private void ShowGauge(GaugeTypeEnum type)
        {
            Gauge gauge = GaugeManager.GetGauge(type);
            gauge.MdiParent = this;
            gauge.Show();
            // ShowOptions comes after Show, so the gauge is already in the MDI area when its
            // options appear.
            gauge.ShowOptions();
        }

        private void mnuAnalog_Click(object sender, EventArgs e)
        {
            ShowGauge(GaugeTypeEnum.ANALOG);
        }

        private void mnuDigital_Click(object sender, EventArgs e)
        {
            ShowGauge(GaugeTypeEnum.DIGITAL);
        }

        private void mnuGraph_Click(object sender, EventArgs e)
        {
            ShowGauge(GaugeTypeEnum.GRAPH);
        }

        private void mnuFileWriter_Click(object sender, EventArgs e)
        {
            ShowGauge(GaugeTypeEnum.FILE);
        }
        #endregion

        #region Triggers
        private void mnuAddTrigger_Click(object sender, EventArgs e)
        {
            using (var frm = new frmEditTrigger())
            {
                frm.Mode = frmEditTrigger.ModeEnum.ADD;
                // The trigger is added only on OK; Cancel discards it.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    TriggerManager.Add(frm.Trigger);
            }
        }

        /// <summary>Edit Trigger gets one item a trigger, built each time the Triggers menu opens.</summary>
        private void mnuTriggers_DropDownOpening(object sender, EventArgs e)
        {
            // Cleared first so the list is rebuilt each time, e.g. three triggers opened twice
            // still give three items.
            mnuEditTrigger.DropDownItems.Clear();
            foreach (Trigger trigger in TriggerManager.List())
            {
                // The Tag carries the trigger object, so two triggers with the same Name still
                // open their own objects.
                var item = new ToolStripMenuItem(trigger.Name) { Tag = trigger };
                item.Click += mnuTriggerItem_Click;
                mnuEditTrigger.DropDownItems.Add(item);
            }
        }

        private void mnuTriggerItem_Click(object sender, EventArgs e)
        {
            using (var frm = new frmEditTrigger())
            {
                frm.Mode = frmEditTrigger.ModeEnum.EDIT;
                // The dialog gets the trigger object itself from the clicked item's Tag.
                frm.Trigger = (Trigger)((ToolStripMenuItem)sender).Tag;
                frm.ShowDialog(this);
            }
        }

        private void mnuAlerts_Click(object sender, EventArgs e)
        {
            _alerts.Show();
            // Restores the window if it was minimized; BringToFront then raises it above the other
            // MDI children.
            _alerts.WindowState = FormWindowState.Normal;
            _alerts.BringToFront();
        }
        #endregion

        #region Window
        private void mnuMeterLog_Click(object sender, EventArgs e)
        {
            // FormManager decides which log window to show or create.
            FormManager.ShowMeterLog();
        }

        private void mnuAppLog_Click(object sender, EventArgs e)
        {
            FormManager.ShowAppLog();
        }

        private void mnuTimer_Click(object sender, EventArgs e)
        {
            FormManager.ShowTimer();
        }
        #endregion
    }
}
