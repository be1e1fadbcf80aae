// Stand-in for DevComponents DotNetBar event types (namespace DevComponents.DotNetBar.Events).
using System;

namespace DevComponents.DotNetBar.Events
{
    /// <summary>Arguments of an event the handler may cancel.</summary>
    public class CancelableEventSourceArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void CancelableEventSourceHandler(object sender, CancelableEventSourceArgs e);
}
