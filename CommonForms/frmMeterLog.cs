using System;
using System.Windows.Forms;
using Meters;
using Utils;

namespace CommonForms
{
    /// <summary>
    /// Logs every update of every meter in MeterManager, those added later too, newest first.
    /// </summary>
    public partial class frmMeterLog : Form
    {
        /// <summary>
        /// The form listens to the meters for its whole lifetime; the handlers are removed only
        /// when it really closes.
        /// </summary>
        public frmMeterLog()
        {
            InitializeComponent();
            foreach (Meter m in MeterManager.List())
                m.OnUpdateEvent += Meter_OnUpdateEvent;
            MeterManager.OnMeterAddedEvent += MeterManager_OnMeterAddedEvent;
            MeterManager.OnMeterDeletedEvent += MeterManager_OnMeterDeletedEvent;
        }

        private void MeterManager_OnMeterAddedEvent(object sender, Meter m)
        {
            m.OnUpdateEvent += Meter_OnUpdateEvent;
        }

        private void MeterManager_OnMeterDeletedEvent(object sender, Meter m)
        {
            m.OnUpdateEvent -= Meter_OnUpdateEvent;
        }

        private void Meter_OnUpdateEvent(object sender)
        {
            Meter m = (Meter)sender;
            AddLog(string.Format("{0:yyyy-MM-dd HH:mm:ss} : {1} : {2}", DateTime.Now, m.Name, m.GetFormattedValue(m.Value)));
        }

        /// <summary>
        /// This can be called from any thread; off the UI thread it re-invokes itself on it,
        /// through the main window while this one has no handle yet. New lines go to the top.
        /// </summary>
        private void AddLog(string line)
        {
            Control ui = IsHandleCreated || Global.Instance.MDIParent == null ? this : Global.Instance.MDIParent;
            if (ui.InvokeRequired)
            {
                ui.Invoke(new MethodInvoker(() => AddLog(line)));
                return;
            }
            lstLog.Items.Insert(0, line);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
        }

        /// <summary>
        /// While the application is not shutting down, a user close only hides the form, so it
        /// keeps its lines and keeps logging. Any other close lets go of the meters.
        /// </summary>
        private void frmMeterLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Global.Instance.Closing && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            foreach (Meter m in MeterManager.List())
                m.OnUpdateEvent -= Meter_OnUpdateEvent;
            MeterManager.OnMeterAddedEvent -= MeterManager_OnMeterAddedEvent;
            MeterManager.OnMeterDeletedEvent -= MeterManager_OnMeterDeletedEvent;
        }
    }
}
