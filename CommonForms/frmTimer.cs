using System;
using System.Diagnostics;
using System.Windows.Forms;
using Meters;

namespace CommonForms
{
    /// <summary>
    /// Shows the time the meters have been online: it runs while MeterManager is enabled and stands
    /// still while it is not.
    /// </summary>
    public partial class frmTimer : Form
    {
        private readonly Stopwatch _elapsed = new Stopwatch();

        public frmTimer()
        {
            InitializeComponent();
            MeterManager.OnRunningChanged += MeterManager_OnRunningChanged;
            MeterManager_OnRunningChanged(null, EventArgs.Empty);
        }

        private void MeterManager_OnRunningChanged(object sender, EventArgs e)
        {
            if (MeterManager.Enabled)
                _elapsed.Start();
            else
                _elapsed.Stop();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            TimeSpan t = _elapsed.Elapsed;
            lblTime.Text = string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
        }

        /// <summary>Starts the count again from zero, running on if the meters are online.</summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            _elapsed.Reset();
            MeterManager_OnRunningChanged(sender, e);
            timer1_Tick(sender, e);
        }

        private void frmTimer_FormClosed(object sender, FormClosedEventArgs e)
        {
            MeterManager.OnRunningChanged -= MeterManager_OnRunningChanged;
        }
    }
}
