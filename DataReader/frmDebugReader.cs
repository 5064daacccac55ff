using System;
using System.Windows.Forms;

namespace DataReader {
	/// <summary>
	/// Window of the debug reader: a frame typed here is decoded as if the meter had sent it, and
	/// the reader's update event is raised so the meter behind it updates.
	/// </summary>
	internal partial class frmDebugReader : Form {
		public DebugReader DebugMeter { get; set; }

		public frmDebugReader() {
			InitializeComponent();
		}

		/// <summary>
		/// Decodes the typed frame with the newline a serial read leaves on it; a frame that does not
		/// decode is reported through the reader's error event.
		/// </summary>
		private void btnSend_Click(object sender, EventArgs e) {
			try {
				DebugMeter.UpdateValue(txtFrame.Text + '\n');
				DebugMeter.CallUpdateReceivedEvent();
				lblResult.Text = string.Format("{0} {1}", DebugMeter.Value, DebugMeter.Mode);
			}
			catch (Exception ex) {
				lblResult.Text = ex.Message;
				DebugMeter.CallOnError(DebugMeter, ex);
			}
		}

		public void Unload() {
			Close();
		}
	}
}
