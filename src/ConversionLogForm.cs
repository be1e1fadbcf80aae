using System.Drawing;
using System.Windows.Forms;

namespace WordCleaner
{
    /// <summary>
    /// Window with the log of the conversions; closing it only hides it.
    /// </summary>
    public class ConversionLogForm : Form
    {
        public TxtLog txtLog;

        public ConversionLogForm()
        {
            this.txtLog = new TxtLog();
            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.IsReadOnly = true;
            this.txtLog.WordWrap = true;
            this.ClientSize = new Size(640, 360);
            this.Controls.Add(this.txtLog);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conversion log";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
