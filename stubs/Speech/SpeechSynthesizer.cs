// Stand-in for System.Speech.Synthesis.SpeechSynthesizer, which Mono does not have. It holds the
// members that the alert panel calls and hands the text to the espeak-ng program (Debian package
// espeak-ng), which speaks it on the default sound device.
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        private Process _speaking;

        /// <summary>Starts speaking the text and returns at once; any speech still going is stopped.</summary>
        public void SpeakAsync(string textToSpeak)
        {
            SpeakAsyncCancelAll();
            var info = new ProcessStartInfo("espeak-ng")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            _speaking = Process.Start(info);
            // The text goes on standard input, so no quoting of it is needed.
            _speaking.StandardInput.WriteLine(textToSpeak);
            _speaking.StandardInput.Close();
        }

        /// <summary>Stops the speech that SpeakAsync started.</summary>
        public void SpeakAsyncCancelAll()
        {
            Process speaking = _speaking;
            _speaking = null;
            if (speaking == null) return;
            try
            {
                if (!speaking.HasExited) speaking.Kill();
            }
            catch (InvalidOperationException) { }
            speaking.Dispose();
        }

        public void Dispose()
        {
            SpeakAsyncCancelAll();
        }
    }
}
