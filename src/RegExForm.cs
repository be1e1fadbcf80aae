using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WordCleaner
{
    /// <summary>
    /// Tries a regular expression and its replacement on a sample text; OK puts the pattern on the clipboard.
    /// </summary>
    public class RegExForm : Form
    {
        private Label sourceLabel;
        private TextBox sourceTextBox;
        private Label findLabel;
        private TextBox findTextBox;
        private Label replaceLabel;
        private TextBox replaceTextBox;
        private Label resultLabel;
        private TextBox resultTextBox;
        private Button testButton;
        private Button okButton;
        private Button cancelButton;

        public RegExForm()
        {
            this.sourceLabel = new Label();
            this.sourceTextBox = new TextBox();
            this.findLabel = new Label();
            this.findTextBox = new TextBox();
            this.replaceLabel = new Label();
            this.replaceTextBox = new TextBox();
            this.resultLabel = new Label();
            this.resultTextBox = new TextBox();
            this.testButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.sourceLabel.Location = new Point(12, 9);
            this.sourceLabel.Size = new Size(560, 18);
            this.sourceLabel.Text = "Text:";
            this.sourceTextBox.Location = new Point(12, 28);
            this.sourceTextBox.Size = new Size(560, 120);
            this.sourceTextBox.Multiline = true;
            this.sourceTextBox.ScrollBars = ScrollBars.Both;
            this.findLabel.Location = new Point(12, 156);
            this.findLabel.Size = new Size(560, 18);
            this.findLabel.Text = "Regular expression:";
            this.findTextBox.Location = new Point(12, 175);
            this.findTextBox.Size = new Size(560, 20);
            this.replaceLabel.Location = new Point(12, 203);
            this.replaceLabel.Size = new Size(560, 18);
            this.replaceLabel.Text = "Replace with:";
            this.replaceTextBox.Location = new Point(12, 222);
            this.replaceTextBox.Size = new Size(560, 20);
            this.resultLabel.Location = new Point(12, 250);
            this.resultLabel.Size = new Size(560, 18);
            this.resultLabel.Text = "Result:";
            this.resultTextBox.Location = new Point(12, 269);
            this.resultTextBox.Size = new Size(560, 120);
            this.resultTextBox.Multiline = true;
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.ScrollBars = ScrollBars.Both;
            this.testButton.Location = new Point(335, 400);
            this.testButton.Size = new Size(75, 23);
            this.testButton.Text = "Test";
            this.testButton.Click += new EventHandler(this.RunRegex);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(416, 400);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(497, 400);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(584, 435);
            this.Controls.AddRange(new Control[] { this.sourceLabel, this.sourceTextBox, this.findLabel, this.findTextBox, this.replaceLabel, this.replaceTextBox, this.resultLabel, this.resultTextBox, this.testButton, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Regular expression";
        }

        /// <summary>
        /// Shows the text, the pattern and the replacement with the result; on OK the pattern goes to the clipboard.
        /// </summary>
        public void ShowRegExpModalForm(string sourceInput, string findRegExp, string replaceRegExp)
        {
            this.sourceTextBox.Text = sourceInput;
            this.findTextBox.Text = findRegExp;
            this.replaceTextBox.Text = replaceRegExp;
            this.RunRegex(this, EventArgs.Empty);
            if (this.ShowDialog() == DialogResult.OK && this.findTextBox.Text.Length > 0)
            {
                Clipboard.SetText(this.findTextBox.Text);
            }
        }

        private void RunRegex(object sender, EventArgs e)
        {
            try
            {
                this.resultTextBox.Text = Regex.Replace(this.sourceTextBox.Text, this.findTextBox.Text, this.replaceTextBox.Text);
            }
            catch (ArgumentException ex)
            {
                this.resultTextBox.Text = ex.Message;
            }
        }
    }
}
