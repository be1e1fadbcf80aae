using ScintillaNET;

namespace WordCleaner
{
    /// <summary>
    /// The text of the conversion log, with one style for each kind of message.
    /// </summary>
    public class TxtLog : Scintilla
    {
        /// <summary>
        /// Styles of the log lines; plain lines use style 0.
        /// </summary>
        public enum MessageTypeStyle
        {
            Alert = 1,
            Error = 2
        }
    }
}
