/*
 * Shows trigger alerts in a form that stays open for the application's lifetime. On load it hooks
 * the TriggerManager trip and reset events, which may arrive on another thread, so each handler is
 * marshalled back to the UI thread with Invoke before it touches controls. A trip walks the
 * trigger's alerts: Log-mode alerts are written to the global log, while TTS and MediaPlayer
 * alerts get a TriggerAlertPanel, reusing the panel already bound to the same TriggerAlert. A
 * reset, or the user closing a panel, removes that alert's panel. A user closing the form only
 * minimizes it, and the next trip restores it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Triggers;
using System.Xml.Serialization;
using System.Reflection;
using Utils;

namespace TriggersUI
{
    public partial class frmAlerts : Form
    {
        public bool Unloading { get; set; }

        public frmAlerts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the first child whose TriggerAlert equals ta, or null. Cast assumes every child
        /// of alertPanel is a TriggerAlertPanel; any other control added there would make it throw
        /// InvalidCastException.
        /// </summary>
        private TriggerAlertPanel FindExistingPanel(TriggerAlert ta)
        {
            return alertPanel.Controls.Cast<TriggerAlertPanel>().FirstOrDefault(alert => alert.TriggerAlert == ta);
        }

        private void AddControlToPanel(TriggerAlertPanel c)
        {
            // Re-enters itself on the UI thread; Invoke blocks the calling thread until the add
            // has finished.
            if (alertPanel.InvokeRequired)
            {
                alertPanel.Invoke(new Action<TriggerAlertPanel>(AddControlToPanel), new object[] {c});
                return;
            }

            alertPanel.Controls.Add(c);
        }

        private void RemoveControlFromPanel(TriggerAlert ta)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate() { RemoveControlFromPanel(ta); }));
                return;
            }

            // Look if we already have this alert panel
            var pnl = FindExistingPanel(ta);
            // Nothing to remove when the alert never got a panel, for example a Log-mode alert or
            // a second reset of the same trigger.
            if (pnl == null)
            {
                return;
            }

            // Abort runs while the panel is still attached; the panel is then detached and
            // disposed explicitly, because Controls.Remove does not dispose it.
            pnl.Abort();
            alertPanel.Controls.Remove(pnl);
            pnl.Dispose();
        }

        private void OnTriggerTrip(object sender, Trigger trigger)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate() { OnTriggerTrip(sender, trigger); }));
                return;
            }

            // Trigger tripped, display the alert(s) on the panel
            foreach (TriggerAlert ta in trigger.Alerts)
            {
                // Stays null for Log mode and for any mode not listed, so only TTS and MediaPlayer
                // alerts reach the panel code below.
                TriggerAlertPanel pnl = null;
                switch (ta.Mode)
                {
                    case TriggerAlert.ModeEnum.Log:
                        Global.Instance.AddLog(string.Format("{0} Trigger Tripped", trigger.Name));
                        break;
                    
                    case TriggerAlert.ModeEnum.TTS:
                    case TriggerAlert.ModeEnum.MediaPlayer:
                        // Look if we already have this alert panel
                        pnl = FindExistingPanel(ta);

                        // If we dont, create a new one
                        if (pnl == null)
                        {
                            pnl = new TriggerAlertPanel();
                            // Subscribed once, when the panel is created; pnl_Close unsubscribes
                            // before the panel is disposed.
                            pnl.Close += pnl_Close;
                        }

                        pnl.SetDetails(ta, trigger);
                        break;
                }

                if (pnl != null)
                {
                    pnl.Dock = DockStyle.Fill;
                    AddControlToPanel(pnl);
                    pnl.Flash(3);
                }
            }

            // Make sure the form is visible
            if (!this.Visible)
                this.Visible = true;

            // Attempt to re-display the form if needed
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        // Alert panel closed by user
        void pnl_Close(object sender, EventArgs e)
        {
            // Ignores senders that are not alert panels.
            var pnl = sender as TriggerAlertPanel;
            if (pnl == null)
            {
                return;
            }

            // Unsubscribing first keeps the panel's event from holding a reference to this form
            // after disposal.
            pnl.Close -= pnl_Close;

            // Remove all controls matching that alert
            RemoveControlFromPanel(pnl.TriggerAlert);
        }

        private void OnTriggerReset(object sender, Trigger trigger)
        {
            // Remove all controls matching that alert
            foreach (TriggerAlert ta in trigger.Alerts)
            {
                // RemoveControlFromPanel marshals to the UI thread itself, so this handler needs
                // no Invoke check.
                RemoveControlFromPanel(ta);
            }

        }

        private void frmAlerts_Load(object sender, EventArgs e)
        {
            // Any non-blocking feedback of the triggers will be displayed via this 
            // panel so we wont miss anything
            TriggerManager.OnTriggerTrip += OnTriggerTrip;
            // The events are static, so they keep a reference to this form while it is subscribed.
            TriggerManager.OnTriggerReset += OnTriggerReset;
            MdiParent = Global.Instance.MDIParent;
        }

        private void frmAlerts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During application shutdown the close goes ahead normally.
            if (Global.Instance.Closing)
            {
                return;
            }

            // Only a user close becomes a minimize; other close reasons pass through unchanged.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                WindowState = FormWindowState.Minimized;
                e.Cancel = true;
            }
        }

        private void alertPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
