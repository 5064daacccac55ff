using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DataReader;

namespace Meters
{
    /// <summary>
    /// Lists the meters and adds, edits, deletes and tests them. A serial meter takes a port and a
    /// baud rate (the model's DefaultSerialSpeed at first); a USB meter takes the model's VID and
    /// PID and the next free index among meters with the same IDs.
    /// </summary>
    public partial class frmMeterSetup : Form
    {
        public frmMeterSetup()
        {
            InitializeComponent();
        }

        private void frmMeterSetup_Load(object sender, EventArgs e)
        {
            cboModel.DataSource = SupportedModel.SupportedModels;
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            BindMeters();
        }

        private Meter SelectedMeter
        {
            get { return lstMeters.SelectedItem as Meter; }
        }

        private SupportedModel SelectedModel
        {
            get { return cboModel.SelectedItem as SupportedModel; }
        }

        private void BindMeters()
        {
            lstMeters.DataSource = MeterManager.List();
            lstMeters.SelectedIndex = -1;
        }

        private void lstMeters_SelectedIndexChanged(object sender, EventArgs e)
        {
            Meter m = SelectedMeter;
            if (m == null) return;
            txtName.Text = m.Name;
            cboModel.SelectedItem = SupportedModel.SupportedModels.FirstOrDefault(s => s.Model == m.Model);
            chkUSB.Checked = m.UseUSB;
            cboPort.Text = m.ComPort;
            numBaud.Value = Math.Max(0, m.Baud);
            numSampleDelay.Value = m.SampleDelay;
            numSmoothSamples.Value = m.SmoothSamples;
        }

        /// <summary>
        /// A new model brings its default baud rate, and USB only where the model has it.
        /// </summary>
        private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            SupportedModel model = SelectedModel;
            if (model == null) return;
            numBaud.Value = model.DefaultSerialSpeed;
            chkUSB.Enabled = model.IsUSB && model.IsSerialPort;
            chkUSB.Checked = model.IsUSB && !model.IsSerialPort;
            chkUSB_CheckedChanged(sender, e);
        }

        private void chkUSB_CheckedChanged(object sender, EventArgs e)
        {
            SupportedModel model = SelectedModel;
            bool serial = model != null && model.IsSerialPort && !chkUSB.Checked;
            cboPort.Enabled = numBaud.Enabled = serial;
        }

        private bool UseUSB
        {
            get { return chkUSB.Checked && SelectedModel != null && SelectedModel.IsUSB; }
        }

        /// <summary>
        /// An empty name, no model, or a serial meter with no port is refused with a message.
        /// </summary>
        private bool ValidateFields()
        {
            if (string.IsNullOrWhiteSpace(txtName.Text) || SelectedModel == null)
            {
                MessageBox.Show("Enter a name and choose a model.", "Meter Setup", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (SelectedModel.IsSerialPort && !UseUSB && string.IsNullOrWhiteSpace(cboPort.Text))
            {
                MessageBox.Show("Enter the port of a serial meter.", "Meter Setup", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            lstMeters.SelectedIndex = -1;
            txtName.Text = string.Empty;
            numSampleDelay.Value = 0;
            numSmoothSamples.Value = 1;
            lblTest.Text = string.Empty;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!ValidateFields()) return;
            SupportedModel model = SelectedModel;
            Meter m;
            if (UseUSB)
                m = new Meter(model.Model, model.USBVID, model.USBPID, txtName.Text, MeterManager.ExistingMeterCount(model.USBVID, model.USBPID));
            else
                m = new Meter(model.Model, cboPort.Text, (int)numBaud.Value, txtName.Text);
            // The reader takes the meter's Key, as loading gives it, so its window settings are
            // saved under it.
            m.UpdateKey(m.Key);
            m.SampleDelay = (int)numSampleDelay.Value;
            m.SmoothSamples = (int)numSmoothSamples.Value;
            MeterManager.Add(m);
            BindMeters();
        }

        /// <summary>
        /// Writes the fields into the selected meter; a new model, port or baud rate builds its
        /// reader again through SetNewMeter.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Meter m = SelectedMeter;
            if (m == null || !ValidateFields()) return;
            m.Name = txtName.Text;
            string model = SelectedModel.Model;
            if (model != m.Model || (!m.UseUSB && (cboPort.Text != m.ComPort || (int)numBaud.Value != m.Baud)))
            {
                if (!m.UseUSB)
                {
                    m.ComPort = cboPort.Text;
                    m.Baud = (int)numBaud.Value;
                }
                m.SetNewMeter(model);
            }
            m.SampleDelay = (int)numSampleDelay.Value;
            m.SmoothSamples = (int)numSmoothSamples.Value;
            MeterManager.Update(m);
            BindMeters();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Meter m = SelectedMeter;
            if (m == null) return;
            MeterManager.Delete(m.Key);
            BindMeters();
        }

        /// <summary>Tries the settings in the fields once and shows the reading, or that none came.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            SupportedModel model = SelectedModel;
            if (model == null) return;
            lblTest.Text = "Testing...";
            lblTest.Refresh();
            string reading;
            try
            {
                reading = UseUSB
                    ? MeterManager.Test(model.Model, model.USBVID, model.USBPID, MeterManager.ExistingMeterCount(model.USBVID, model.USBPID))
                    : MeterManager.Test(model.Model, cboPort.Text, (int)numBaud.Value);
            }
            catch (Exception ex)
            {
                reading = string.Empty;
                Utils.Global.Instance.AddLog(string.Format("Error: Test {0}: {1}", model.Model, ex.Message));
            }
            lblTest.Text = string.IsNullOrEmpty(reading) ? "No reading received" : reading;
        }
    }
}
