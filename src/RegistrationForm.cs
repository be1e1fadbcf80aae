using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WCWebService;

namespace WordCleaner
{
    /// <summary>
    /// Registration dialog: the licence key is checked by the licence server.
    /// </summary>
    public class RegistrationForm : Office2007Form
    {
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label keyLabel;
        private TextBox keyTextBox;
        private Button registerButton;
        private Button cancelButton;

        public RegistrationForm()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.keyLabel = new Label();
            this.keyTextBox = new TextBox();
            this.registerButton = new Button();
            this.cancelButton = new Button();
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Size = new Size(80, 20);
            this.nameLabel.Text = "Name:";
            this.nameTextBox.Location = new Point(100, 12);
            this.nameTextBox.Size = new Size(260, 20);
            this.keyLabel.Location = new Point(12, 45);
            this.keyLabel.Size = new Size(80, 20);
            this.keyLabel.Text = "Licence key:";
            this.keyTextBox.Location = new Point(100, 42);
            this.keyTextBox.Size = new Size(260, 20);
            this.registerButton.Location = new Point(204, 78);
            this.registerButton.Size = new Size(75, 23);
            this.registerButton.Text = "Register";
            this.registerButton.Click += new EventHandler(this.RegisterKey);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(285, 78);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.registerButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(372, 113);
            this.Controls.AddRange(new Control[] { this.nameLabel, this.nameTextBox, this.keyLabel, this.keyTextBox, this.registerButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Registration";
        }

        /// <summary>
        /// The edition the program runs as: no key has been accepted by the licence server, so the unregistered (trial) edition.
        /// </summary>
        public static RegisteredAppType AppType
        {
            get { return RegisteredAppType.TRIAL; }
        }

        private void RegisterKey(object sender, EventArgs e)
        {
            string message = "";
            if (new DCPWebServiceWrapper().ActivateLicense(this.nameTextBox.Text.Trim(), this.keyTextBox.Text.Trim(), ref message))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBoxEx.Show(message, this.Text);
        }
    }
}
