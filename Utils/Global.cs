using System.Windows.Forms;

namespace Utils
{
    /// <summary>
    /// Application-wide state shared by every part: the MDI main window, the shutdown flag and the
    /// application log.
    /// </summary>
    public class Global
    {
        public delegate void LogEvent(object sender, string Message);

        private static readonly Global _instance = new Global();

        public static Global Instance { get { return _instance; } }

        /// <summary>Raised for each line passed to AddLog.</summary>
        public event LogEvent OnLogEvent;

        /// <summary>The main window; null until it is set, in which case windows open top-level.</summary>
        public Form MDIParent { get; set; }

        /// <summary>Set while the application shuts down, so windows that hide on close really close.</summary>
        public bool Closing { get; set; }

        private Global() { }

        public void AddLog(string Message)
        {
            var function = OnLogEvent;
            if (function != null) function(this, Message);
        }
    }
}
