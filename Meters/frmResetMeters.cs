/*
 * Shows every meter from MeterManager in a read-only grid with its min, max and average, and lets
 * the user reset those statistics for the selected rows. Loading subscribes to meter add and
 * delete events, which rebuild the grid through BindData, and starts a one-second timer whose
 * ticks rewrite the statistic cells of the existing rows. Each row keeps its Meter object in the
 * hidden Meter column, and the reset and refresh handlers read it back from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Meters
{
    public partial class frmResetMeters : Form
    {
        bool _updating = false;
        public frmResetMeters()
        {
            InitializeComponent();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmResetMeters_Load(object sender, EventArgs e)
        {
            // Subscribing before the first bind means a meter added or deleted afterwards rebuilds
            // the whole grid.
            MeterManager.OnMeterAddedEvent += new MeterManager.MeterAddedEvent(MeterManager_OnMeterAddedEvent);
            MeterManager.OnMeterDeletedEvent += new MeterManager.MeterDeletedEvent(MeterManager_OnMeterDeletedEvent);
            BindData();
            timer1.Enabled = true;


        }
        #region change events
        void MeterManager_OnMeterDeletedEvent(object sender, Meter m)
        {
            BindData();
        }

        void MeterManager_OnMeterAddedEvent(object sender, Meter m)
        {
            BindData();
        }
        #endregion
        /// <summary>
        /// Rebuilds all rows from scratch. An empty Min or Max shows a blank cell, while the
        /// average is always formatted. The last cell stores the Meter itself so handlers can reach
        /// it from a row.
        /// </summary>
        private void BindData()
        {
            grdMeters.Rows.Clear();
            Meter[] ms = MeterManager.List();
            foreach (Meter m in ms)
            {
                grdMeters.Rows.Add(new object[] {
                    m.Name,
                    m.Min.HasValue?m.GetFormattedValue(m.Min.Value):"",
                    m.Max.HasValue?m.GetFormattedValue(m.Max.Value):"",
                    m.GetFormattedValue(m.Average),
                    m});
            }
        }

        private void btnResetMin_Click(object sender, EventArgs e)
        {
            Meter m;
            foreach (DataGridViewRow row in grdMeters.SelectedRows)
            {
                // The cast depends on BindData having put a Meter in the hidden column of every
                // row.
                m = (Meter)row.Cells["Meter"].Value;
                m.ResetMin();
                // The cell is blanked at once, and the next tick redraws it from the meter, so a
                // new minimum recorded since the reset reappears.
                row.Cells["Min"].Value = "";
            }
        }

        private void btnResetMax_Click(object sender, EventArgs e)
        {
            Meter m;
            foreach (DataGridViewRow row in grdMeters.SelectedRows)
            {
                m = (Meter)row.Cells["Meter"].Value;
                m.ResetMax();
                row.Cells["Max"].Value = "";
            }
        }

        private void btnResetAvg_Click(object sender, EventArgs e)
        {
            Meter m;
            foreach (DataGridViewRow row in grdMeters.SelectedRows)
            {
                m = (Meter)row.Cells["Meter"].Value;
                m.ResetAverage();
                row.Cells["Avg"].Value = "";
            }

        }

        private void btnResetAll_Click(object sender, EventArgs e)
        {
            Meter m;
            foreach (DataGridViewRow row in grdMeters.SelectedRows)
            {
                m = (Meter)row.Cells["Meter"].Value;
                // All three statistics of the meter are cleared before its three cells are
                // blanked.
                m.ResetMin();
                m.ResetMax();
                m.ResetAverage();

                row.Cells["Min"].Value = "";
                row.Cells["Max"].Value = "";
                row.Cells["Avg"].Value = "";

            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is paused while the grid is rewritten, so the next tick comes one interval
            // after the update finishes.
            timer1.Enabled = false;
            UpdateValues();
            timer1.Enabled = true;
        }

        private void UpdateValues()
        {
            _updating = true;
            foreach (DataGridViewRow row in grdMeters.Rows)
            {
                // Every row is refreshed, not only the selected ones.
                Meter m = (Meter)row.Cells["Meter"].Value;
                row.Cells["Avg"].Value = m.GetFormattedValue(m.Average);
                row.Cells["Min"].Value = m.Min.HasValue ? m.GetFormattedValue(m.Min.Value) : "";
                row.Cells["Max"].Value = m.Max.HasValue ? m.GetFormattedValue(m.Max.Value) : "";
            }
            _updating = false;
        }

        private void frmResetMeters_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops ticks from refreshing the grid while the form closes, and meter changes from
            // rebinding it once it is gone.
            timer1.Enabled = false;
            MeterManager.OnMeterAddedEvent -= MeterManager_OnMeterAddedEvent;
            MeterManager.OnMeterDeletedEvent -= MeterManager_OnMeterDeletedEvent;
        }
    }
}
