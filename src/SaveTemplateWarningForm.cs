using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
	// Asks before a template file is overwritten; the caller saves only on Yes.
	internal class SaveTemplateWarningForm : Office2007Form
	{
		private Label messageLabel;
		private Button yesButton;
		private Button noButton;

		public SaveTemplateWarningForm()
		{
			this.messageLabel = new Label();
			this.yesButton = new Button();
			this.noButton = new Button();
			this.messageLabel.Text = "The template file will be overwritten with the current template code. Save it now?";
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Size = new System.Drawing.Size(360, 48);
			this.yesButton.Text = "Yes";
			this.yesButton.DialogResult = DialogResult.Yes;
			this.yesButton.Location = new System.Drawing.Point(216, 70);
			this.noButton.Text = "No";
			this.noButton.DialogResult = DialogResult.No;
			this.noButton.Location = new System.Drawing.Point(297, 70);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.yesButton);
			this.Controls.Add(this.noButton);
			this.AcceptButton = this.yesButton;
			this.CancelButton = this.noButton;
			this.ClientSize = new System.Drawing.Size(384, 105);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Save template";
		}
	}
}
