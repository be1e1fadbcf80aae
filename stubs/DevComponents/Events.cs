// Stand-in for DevComponents DotNetBar event types (namespace DevComponents.DotNetBar.Events).
using System;

namespace DevComponents.DotNetBar.Events
{
    /// <summary>Arguments of an event the handler may cancel, with the object it comes from.</summary>
    public class CancelableEventSourceArgs : EventArgs
    {
        public CancelableEventSourceArgs(object source)
        {
            this.Source = source;
        }

        public object Source { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void CancelableEventSourceHandler(object sender, CancelableEventSourceArgs e);
}
