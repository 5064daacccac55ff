using System;
using System.Windows.Forms;
using Meters;
using Triggers;
using Utils;

namespace TriggersUI
{
    /// <summary>
    /// Adds or edits one trigger condition: the meter, the value read from it, the comparison and
    /// the threshold. In ADD mode OK makes a new condition; in EDIT mode it changes the one given.
    /// </summary>
    public partial class frmEditCondition : Form
    {
        public enum ModeEnum
        {
            ADD,
            EDIT
        }

        private ModeEnum _mode;

        public ModeEnum Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                Text = _mode == ModeEnum.ADD ? "Add Condition" : "Edit Condition";
            }
        }

        /// <summary>Set before showing in EDIT mode; holds the new condition after OK in ADD mode.</summary>
        public TriggerCondition TriggerCondition { get; set; }

        public frmEditCondition()
        {
            InitializeComponent();
        }

        private void frmEditCondition_Load(object sender, EventArgs e)
        {
            cboMeter.DataSource = MeterManager.List();
            cboValueType.DataSource = Enum.GetValues(typeof(Enums.ValueTypeEnum));
            cboComparison.DataSource = Enum.GetValues(typeof(TriggerCondition.ComparisonEnum));
            cboMeter.SelectedIndex = -1;
            if (Mode == ModeEnum.EDIT)
            {
                Meter m = MeterManager.Get(TriggerCondition.MeterKey);
                if (m != null) cboMeter.SelectedItem = m;
                cboValueType.SelectedItem = TriggerCondition.ValueType;
                cboComparison.SelectedItem = TriggerCondition.Comparison;
                txtThreshold.Value = TriggerCondition.Threshold;
            }
        }

        private void cboEnum_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = Enums.GetEnumDescription((Enum)e.ListItem);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Meter m = cboMeter.SelectedItem as Meter;
            if (m == null || !txtThreshold.Value.HasValue)
            {
                MessageBox.Show("Choose a meter and enter a threshold.", "Condition", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Mode == ModeEnum.ADD)
                TriggerCondition = new TriggerCondition();
            TriggerCondition.MeterKey = m.Key;
            TriggerCondition.ValueType = (Enums.ValueTypeEnum)cboValueType.SelectedItem;
            TriggerCondition.Comparison = (TriggerCondition.ComparisonEnum)cboComparison.SelectedItem;
            TriggerCondition.Threshold = txtThreshold.Value.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
