using System;
using System.Windows.Forms;
using Triggers;

namespace TriggersUI
{
    /// <summary>
    /// Adds or edits one trigger alert: a log line, a text to speak or a media file to play. In ADD
    /// mode OK makes a new alert; in EDIT mode it changes the one given.
    /// </summary>
    public partial class frmEditAlert : Form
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
                Text = _mode == ModeEnum.ADD ? "Add Alert" : "Edit Alert";
            }
        }

        /// <summary>Set before showing in EDIT mode; holds the new alert after OK in ADD mode.</summary>
        public TriggerAlert TriggerAlert { get; set; }

        public frmEditAlert()
        {
            InitializeComponent();
        }

        private void frmEditAlert_Load(object sender, EventArgs e)
        {
            cboMode.DataSource = Enum.GetValues(typeof(TriggerAlert.ModeEnum));
            if (Mode == ModeEnum.EDIT)
            {
                cboMode.SelectedItem = TriggerAlert.Mode;
                txtText.Text = TriggerAlert.Text;
                txtMediaFile.Text = TriggerAlert.MediaFile;
            }
            cboMode_SelectedIndexChanged(sender, e);
        }

        /// <summary>Only the field that the chosen alert uses can be edited.</summary>
        private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mode = cboMode.SelectedItem as TriggerAlert.ModeEnum?;
            txtText.Enabled = mode == TriggerAlert.ModeEnum.TTS;
            txtMediaFile.Enabled = btnBrowse.Enabled = mode == TriggerAlert.ModeEnum.MediaPlayer;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtMediaFile.Text = openFileDialog1.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var mode = (TriggerAlert.ModeEnum)cboMode.SelectedItem;
            if ((mode == TriggerAlert.ModeEnum.TTS && string.IsNullOrWhiteSpace(txtText.Text))
                || (mode == TriggerAlert.ModeEnum.MediaPlayer && string.IsNullOrWhiteSpace(txtMediaFile.Text)))
            {
                MessageBox.Show(mode == TriggerAlert.ModeEnum.TTS ? "Enter the text to speak." : "Choose the media file to play.", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Mode == ModeEnum.ADD)
                TriggerAlert = new TriggerAlert();
            TriggerAlert.Mode = mode;
            TriggerAlert.Text = txtText.Text;
            TriggerAlert.MediaFile = txtMediaFile.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
