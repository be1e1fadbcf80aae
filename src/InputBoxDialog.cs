using System.Drawing;
using System.Windows.Forms;

namespace WordCleaner
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public class InputBoxDialog : Form
    {
        private Label promptLabel;
        private TextBox inputTextBox;
        private Button okButton;
        private Button cancelButton;

        public InputBoxDialog(string caption, string prompt, string text)
        {
            this.promptLabel = new Label();
            this.inputTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.promptLabel.Location = new Point(12, 12);
            this.promptLabel.Size = new Size(348, 20);
            this.promptLabel.Text = prompt;
            this.inputTextBox.Location = new Point(12, 36);
            this.inputTextBox.Size = new Size(348, 20);
            this.inputTextBox.Text = text;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(204, 68);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(285, 68);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(372, 103);
            this.Controls.AddRange(new Control[] { this.promptLabel, this.inputTextBox, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
        }

        public string InputText
        {
            get { return this.inputTextBox.Text; }
        }
    }
}
