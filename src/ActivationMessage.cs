/*
 * Shows a fixed, topmost dialog whose label text is built from resource strings and the
 * executable's folder; the OK button closes it, and links in the label open their targets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;

namespace WordCleaner
{
	public class ActivationMessage : Office2007Form
	{
		private ButtonX btnAction;
		private LabelX lblLimitation;
		private System.ComponentModel.Container components;

		public ActivationMessage()
		{
			InitializeComponent();
			// The executable's directory goes in twice, between three resource fragments, in this
			// order.
			this.lblLimitation.Text = StringResolver3.GetResourceString(8004) +
				Path.GetDirectoryName(Application.ExecutablePath) +
				StringResolver3.GetResourceString(4329) +
				Path.GetDirectoryName(Application.ExecutablePath) +
				StringResolver3.GetResourceString(4340);
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.btnAction = new ButtonX();
			this.lblLimitation = new LabelX();
			this.SuspendLayout();
			this.btnAction.AccessibleRole = AccessibleRole.PushButton;
			this.btnAction.Anchor = AnchorStyles.Bottom;
			this.btnAction.DialogResult = DialogResult.OK;
			this.btnAction.Location = new Point(125, 185);
			this.btnAction.Name = "btnAction";
			this.btnAction.Size = new Size(75, 23);
			this.btnAction.TabIndex = 1;
			this.btnAction.Text = "&OK";
			this.btnAction.Click += new EventHandler(this.btnAction_Click);
			this.lblLimitation.BackColor = Color.Transparent;
			this.lblLimitation.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblLimitation.Dock = DockStyle.Top;
			this.lblLimitation.Location = new Point(0, 0);
			this.lblLimitation.Name = "lblLimitation";
			this.lblLimitation.PaddingBottom = 5;
			this.lblLimitation.PaddingLeft = 5;
			this.lblLimitation.PaddingRight = 5;
			this.lblLimitation.PaddingTop = 5;
			this.lblLimitation.Size = new Size(330, 298);
			this.lblLimitation.TabIndex = 3;
			this.lblLimitation.TextAlignment = StringAlignment.Center;
			this.lblLimitation.MarkupLinkClick += new MarkupLinkClickEventHandler(this.MarkupLink_Click);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(330, 298);
			this.Controls.Add(this.lblLimitation);
			this.Controls.Add(this.btnAction);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationMessage";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Untitled";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		private void btnAction_Click(object sender, EventArgs e)
		{
			this.Close();
		}
        private void MarkupLink_Click(object sender, MarkupLinkClickEventArgs e)
		{
			// Passes the link's HRef straight to Process.Start, which opens it with the shell's
			// default handler.
			System.Diagnostics.Process.Start(e.HRef);
		}
	}
}
