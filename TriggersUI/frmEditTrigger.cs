/*
 * Dialog for creating or editing one Trigger: its name, enabled flag, conditions and alerts. Mode
 * should be set before the form is shown; in ADD mode Load replaces Trigger with a new one, and in
 * EDIT mode the Trigger supplied by the caller fills the controls. Conditions and alerts are
 * edited through nested frmEditCondition and frmEditAlert dialogs and changed directly on Trigger,
 * after which the list boxes are re-bound. Accept validates the name and requires at least one
 * condition and one alert before copying the name and enabled state and returning OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Triggers;
using Meters;

namespace TriggersUI
{
    public partial class frmEditTrigger : Form
    {
        private ModeEnum _mode;
        public Triggers.Trigger Trigger { get; set; }

        /// <summary>
        /// The setter also retitles the form. If it is never set, it keeps the enum default ADD.
        /// </summary>
        public ModeEnum Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                if (_mode == ModeEnum.ADD)
                {
                    this.Text = "Add Trigger";
                }
                else if (_mode == ModeEnum.EDIT)
                {
                    this.Text = "Edit Trigger";
                }
            }
        }

        public enum ModeEnum
        {
            ADD,
            EDIT
        }

        public frmEditTrigger()
        {
            InitializeComponent();
        }

        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            frmEditCondition frm = new frmEditCondition();
            frm.Mode = frmEditCondition.ModeEnum.ADD;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Trigger.AddCondition(frm.TriggerCondition);
                BindConditions();
            }
        }

        /// <summary>
        /// The no-meters message is only a warning; loading carries on.
        /// </summary>
        private void frmEditTrigger_Load(object sender, EventArgs e)
        {
            if (MeterManager.List().Count() == 0)
            {
                MessageBox.Show("There are no Meters defined. Please add a meter first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // ADD discards any Trigger set by the caller; EDIT needs a non-null Trigger, or the
            // lines below throw.
            if (Mode == ModeEnum.ADD)
            {
                // Create new Trigger
                Trigger = new Triggers.Trigger();
            }
            else
            {
                BindConditions();
                BindAlerts();
                txtName.Text = Trigger.Name;
                chkEnabled.Checked = Trigger.Enabled;
            }
        }

        /// <summary>
        /// Rebinds the list to Trigger.Conditions after each change so it shows the current set.
        /// </summary>
        private void BindConditions()
        {
            lstConditions.DataSource = Trigger.Conditions;
        }

        private void BindAlerts()
        {
            lstAlerts.DataSource = Trigger.Alerts;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Esc ends the dialog the same way.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // AutoValidate is disabled on this form, so txtName_Validating runs only through this
            // call, which returns false when that handler cancels.
            if (!ValidateChildren())
            {
                return;
            }
            if (Trigger.Conditions.Count() == 0)
            {
                MessageBox.Show("You have not specified any conditions.", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (Trigger.Alerts.Count() == 0)
            {
                MessageBox.Show("You have not specified any alerts.", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Save Data
            Trigger.Name = txtName.Text;
            Trigger.Enabled = chkEnabled.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAddAlert_Click(object sender, EventArgs e)
        {
            frmEditAlert frm = new frmEditAlert();
            frm.Mode = frmEditAlert.ModeEnum.ADD;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The new alert is added only when the nested dialog returns OK.
                Trigger.AddAlert(frm.TriggerAlert);
                BindAlerts();
            }
        }

        private void btnDelAlert_Click(object sender, EventArgs e)
        {
            if (lstAlerts.SelectedItem == null)
            {
                return;
            }

            // SelectedItem is the TriggerAlert object itself, because the list is bound to
            // Trigger.Alerts.
            Trigger.DeleteAlert(lstAlerts.SelectedItem as TriggerAlert);
            BindAlerts();
        }

        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            // Whitespace-only names count as empty. Setting Cancel makes ValidateChildren fail,
            // and passing an empty string clears the error icon.
            if (String.IsNullOrWhiteSpace(txtName.Text))
            {
                errorProvider1.SetError(txtName, "Specify a Name");
                e.Cancel = true;
            }
            else
                errorProvider1.SetError(txtName, string.Empty);
        }

        private void btnDelCondition_Click(object sender, EventArgs e)
        {
            if (lstConditions.SelectedItem == null)
            {
                return;
            }

            Trigger.DeleteCondition((TriggerCondition)lstConditions.SelectedItem);
            BindConditions();
        }

        private void btnEditCondition_Click(object sender, EventArgs e)
        {
            if (lstConditions.SelectedItem == null)
            {
                return;
            }

            frmEditCondition frm = new frmEditCondition();
            frm.Mode = frmEditCondition.ModeEnum.EDIT;
            // Hands the selected object itself to the dialog; on OK the list is re-bound to show
            // its current state.
            frm.TriggerCondition = (TriggerCondition)lstConditions.SelectedItem;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BindConditions();
            }
        }

        private void lstConditions_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the edit handler, including its guard for an empty selection.
            btnEditCondition_Click(sender, e);
        }

        private void btnEditAlert_Click(object sender, EventArgs e)
        {
            if (lstAlerts.SelectedItem == null)
            {
                return;
            }

            frmEditAlert frm = new frmEditAlert();
            frm.Mode = frmEditAlert.ModeEnum.EDIT;
            frm.TriggerAlert = (TriggerAlert)lstAlerts.SelectedItem;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BindAlerts();
            }
        }

        private void lstAlerts_DoubleClick(object sender, EventArgs e)
        {
            btnEditAlert_Click(sender, e);
        }
    }
}
