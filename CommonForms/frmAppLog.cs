/*
 * Shows the application's log lines newest first, fed by Global.Instance.OnLogEvent from
 * construction onward, whether or not the window is visible. Selecting a line copies it to the
 * clipboard, Clear empties the list, and Save writes the lines to a file chosen by the user. While
 * the application is running, closing the window by the user only hides it; the subscription ends
 * on any other close.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Utils;

namespace CommonForms
{
    public partial class frmAppLog : Form
    {
        public frmAppLog()
        {
            InitializeComponent();
            // Subscribing here rather than in Load means lines arrive before the window is ever
            // shown.
            Global.Instance.OnLogEvent += new Global.LogEvent(Instance_OnLogEvent);
        }

        private void frmAppLog_Load(object sender, EventArgs e)
        {

        }
        private void Instance_OnLogEvent(object sender, string Message)
        {
            AddLog(Message);
        }

        private void lstLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstLog.SelectedItem == null) return;
            // Every selection change puts that line's text on the clipboard.
            Clipboard.SetText(lstLog.SelectedItem.ToString());
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
        }

        private void frmAppLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close while the application is running is cancelled and the form is hidden,
            // so the form, its lines and its subscription survive for the next show.
            if (!Global.Instance.Closing)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                    return;
                }
            }
            // A new delegate with the same target and method removes the one added in the
            // constructor.
            Global.Instance.OnLogEvent -= new Global.LogEvent(Instance_OnLogEvent);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = true;
            dlg.CheckPathExists = true;
            dlg.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";
            dlg.DefaultExt = ".log";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filePath = dlg.FileName;
                StringBuilder sb = new StringBuilder();
                // Lines are written in list order, newest first, because AddLog inserts at the
                // top.
                foreach (string item in lstLog.Items)
                    sb.AppendLine(item);
                try
                {
                    System.IO.File.WriteAllText(filePath, sb.ToString());
                }
                catch (Exception)
                {
                    MessageBox.Show("Error Writing to " + filePath, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            dlg.Dispose();
        }

        #region Public Functions
        /// <summary>
        /// This can be called from any thread. Off the UI thread it re-invokes itself synchronously
        /// on the UI thread, through the main window while this one has no handle yet. New lines go
        /// to the top, stamped with local time.
        /// </summary>
        public void AddLog(string Data)
        {
            // When there is no window to marshal through, the call runs on the current thread.
            Control ui = IsHandleCreated || Global.Instance.MDIParent == null ? this : Global.Instance.MDIParent;
            if (ui.InvokeRequired)
            {
                ui.Invoke(new MethodInvoker(
                    delegate
                    {
                        AddLog(Data);
                    }));
            }
            else
                lstLog.Items.Insert(0, string.Format("{0:yyyy-MM-dd HH:mm:ss} : {1}", DateTime.Now, Data));
        }
        #endregion
    }
}
