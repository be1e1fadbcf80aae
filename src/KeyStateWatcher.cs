using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WordCleaner
{
    /// <summary>
    /// Tells whether a key was pressed since the watcher was made: keys reach it through the application's
    /// message filter, and on Windows also through the key state.
    /// </summary>
    public class KeyStateWatcher
    {
        private static readonly KeyFilter filter = new KeyFilter();

        private readonly DateTime created = DateTime.Now;

        private readonly Thread owner = Thread.CurrentThread;

        public bool KeyDown;

        public KeyStateWatcher()
        {
            filter.Install();
        }

        /// <summary>
        /// Sets KeyDown when the key was pressed after the watcher was made.
        /// </summary>
        public void Update(Keys key)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                if ((GetAsyncKeyState((int)key) & 0x8000) != 0)
                {
                    this.KeyDown = true;
                }
            }
            else if (Thread.CurrentThread == this.owner)
            {
                // no user32 (Mono on Linux, macOS): the message filter alone, so the watcher's own thread pumps the keys to it
                Application.DoEvents();
            }
            if (filter.LastKey == (int)key && filter.LastKeyTime >= this.created)
            {
                this.KeyDown = true;
            }
        }

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int key);

        private class KeyFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x100;

            private bool installed;

            public int LastKey;

            public DateTime LastKeyTime;

            public void Install()
            {
                if (!this.installed)
                {
                    Application.AddMessageFilter(this);
                    this.installed = true;
                }
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN)
                {
                    this.LastKey = (int)m.WParam;
                    this.LastKeyTime = DateTime.Now;
                }
                return false;
            }
        }
    }
}
