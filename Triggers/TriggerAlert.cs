namespace Triggers
{
    /// <summary>
    /// What to do when a trigger trips: write a log line, speak a text, or play a media file.
    /// </summary>
    public class TriggerAlert
    {
        public enum ModeEnum
        {
            Log,
            TTS,
            MediaPlayer
        }

        public ModeEnum Mode { get; set; }

        /// <summary>The text spoken by a TTS alert.</summary>
        public string Text { get; set; }

        /// <summary>The sound file played by a MediaPlayer alert.</summary>
        public string MediaFile { get; set; }

        public override string ToString()
        {
            switch (Mode)
            {
                case ModeEnum.TTS: return string.Format("Speak: {0}", Text);
                case ModeEnum.MediaPlayer: return string.Format("Play: {0}", MediaFile);
                default: return "Log";
            }
        }
    }
}
