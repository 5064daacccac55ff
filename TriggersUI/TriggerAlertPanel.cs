using System;
using System.Drawing;
using System.Media;
using System.Speech.Synthesis;
using System.Windows.Forms;
using Triggers;
using Utils;

namespace TriggersUI
{
    /// <summary>
    /// Shows one tripped alert: the trigger's name and the alert, which it starts (speaking the text
    /// or playing the media file). It can flash, be stopped, and raises Close when the user closes it.
    /// </summary>
    public partial class TriggerAlertPanel : UserControl
    {
        public event EventHandler Close;

        public TriggerAlert TriggerAlert { get; private set; }

        private SpeechSynthesizer _speech;
        private SoundPlayer _player;
        private int _flashesLeft;
        private Color _normalColor;

        public TriggerAlertPanel()
        {
            InitializeComponent();
            _normalColor = BackColor;
        }

        /// <summary>Shows the trigger and the alert, and starts the alert.</summary>
        public void SetDetails(TriggerAlert alert, Trigger trigger)
        {
            Abort();
            TriggerAlert = alert;
            lblTrigger.Text = trigger.Name;
            lblAlert.Text = alert.ToString();
            try
            {
                switch (alert.Mode)
                {
                    case TriggerAlert.ModeEnum.TTS:
                        _speech = new SpeechSynthesizer();
                        _speech.SpeakAsync(alert.Text);
                        break;
                    case TriggerAlert.ModeEnum.MediaPlayer:
                        _player = new SoundPlayer(alert.MediaFile);
                        // Play loads the file on another thread, out of this catch's reach.
                        _player.Load();
                        _player.Play();
                        break;
                }
            }
            catch (Exception ex)
            {
                Global.Instance.AddLog(string.Format("Error: Alert {0}: {1}", trigger.Name, ex.Message));
            }
        }

        /// <summary>Flashes the panel's colour the given number of times.</summary>
        public void Flash(int times)
        {
            _flashesLeft = times * 2;
            flashTimer.Start();
        }

        /// <summary>Stops the speech or the sound.</summary>
        public void Abort()
        {
            if (_speech != null)
            {
                _speech.Dispose();
                _speech = null;
            }
            if (_player != null)
            {
                _player.Stop();
                _player.Dispose();
                _player = null;
            }
        }

        private void flashTimer_Tick(object sender, EventArgs e)
        {
            if (_flashesLeft <= 0)
            {
                flashTimer.Stop();
                BackColor = _normalColor;
                return;
            }
            _flashesLeft--;
            BackColor = BackColor == _normalColor ? Color.Orange : _normalColor;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            var handler = Close;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
