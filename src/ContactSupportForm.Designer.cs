namespace WordCleaner
{
    partial class ContactSupportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactSupportForm));
            this.labelEmail = new DevComponents.DotNetBar.LabelX();
            this.buttonEmail = new DevComponents.DotNetBar.ButtonX();
            this.buttonSupportFAQ = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonRegister = new DevComponents.DotNetBar.ButtonX();
            this.labelWebforums = new DevComponents.DotNetBar.LabelX();
            this.labelErrorReportingInfo = new DevComponents.DotNetBar.LabelX();
            this.labelVersionNumber = new DevComponents.DotNetBar.LabelX();
            this.buttonCopyDiagnosticsInfo = new DevComponents.DotNetBar.ButtonX();
            this.labelRegistrationHint = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelEmail
            // 
            // 
            // 
            // 
            this.labelEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmail.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEmail.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(41), EmbeddedTables.GetInt32(42));
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(43), EmbeddedTables.GetInt32(44));
            this.labelEmail.TabIndex = 0;
            this.labelEmail.Text = resources.GetString("labelEmail.Text");
            this.labelEmail.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelEmail.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.SendEmail);
            // 
            // buttonEmail
            // 
            this.buttonEmail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEmail.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonEmail.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(41), EmbeddedTables.GetInt32(45));
            this.buttonEmail.Name = "buttonEmail";
            this.buttonEmail.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(46), EmbeddedTables.GetInt32(47));
            this.buttonEmail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonEmail.TabIndex = 2;
            this.buttonEmail.Text = "Email";
            this.buttonEmail.Click += new System.EventHandler(this.SendEmail);
            // 
            // buttonSupportFAQ
            // 
            this.buttonSupportFAQ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSupportFAQ.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonSupportFAQ.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(48), EmbeddedTables.GetInt32(45));
            this.buttonSupportFAQ.Name = "buttonSupportFAQ";
            this.buttonSupportFAQ.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(49), EmbeddedTables.GetInt32(47));
            this.buttonSupportFAQ.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonSupportFAQ.TabIndex = 3;
            this.buttonSupportFAQ.Text = "Support FAQ";
            this.buttonSupportFAQ.Click += new System.EventHandler(this.OpenSupportFAQ);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancel.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(50), EmbeddedTables.GetInt32(45));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(47));
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.Click += new System.EventHandler(this.Close);
            // 
            // buttonRegister
            // 
            this.buttonRegister.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRegister.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonRegister.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(51), EmbeddedTables.GetInt32(45));
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(52), EmbeddedTables.GetInt32(47));
            this.buttonRegister.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonRegister.TabIndex = EmbeddedTables.GetInt32(53);
            this.buttonRegister.Text = "Register";
            this.buttonRegister.Click += new System.EventHandler(this.OpenWebsite);
            // 
            // labelWebforums
            // 
            // 
            // 
            // 
            this.labelWebforums.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWebforums.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWebforums.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(17), EmbeddedTables.GetInt32(54));
            this.labelWebforums.Name = "labelWebforums";
            this.labelWebforums.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(55), EmbeddedTables.GetInt32(41));
            this.labelWebforums.TabIndex = EmbeddedTables.GetInt32(23);
            this.labelWebforums.Text = "Contact us anytime via email, visit our <a>website</a>";
            this.labelWebforums.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelWebforums.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.OpenWebsite);
            // 
            // labelErrorReportingInfo
            // 
            // 
            // 
            // 
            this.labelErrorReportingInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelErrorReportingInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelErrorReportingInfo.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(41), EmbeddedTables.GetInt32(56));
            this.labelErrorReportingInfo.Name = "labelErrorReportingInfo";
            this.labelErrorReportingInfo.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(57), EmbeddedTables.GetInt32(23));
            this.labelErrorReportingInfo.TabIndex = EmbeddedTables.GetInt32(29);
            this.labelErrorReportingInfo.Text = "Additional customer support information, plus error reporting info";
            this.labelErrorReportingInfo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelVersionNumber
            // 
            // 
            // 
            // 
            this.labelVersionNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelVersionNumber.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersionNumber.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(41), 6);
            this.labelVersionNumber.Name = "labelVersionNumber";
            this.labelVersionNumber.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(57), EmbeddedTables.GetInt32(23));
            this.labelVersionNumber.TabIndex = EmbeddedTables.GetInt32(58);
            this.labelVersionNumber.Text = "Software Info";
            this.labelVersionNumber.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // buttonCopyDiagnosticsInfo
            // 
            this.buttonCopyDiagnosticsInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCopyDiagnosticsInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCopyDiagnosticsInfo.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(59), EmbeddedTables.GetInt32(45));
            this.buttonCopyDiagnosticsInfo.Name = "buttonCopyDiagnosticsInfo";
            this.buttonCopyDiagnosticsInfo.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(32), EmbeddedTables.GetInt32(47));
            this.buttonCopyDiagnosticsInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonCopyDiagnosticsInfo.TabIndex = EmbeddedTables.GetInt32(33);
            this.buttonCopyDiagnosticsInfo.Text = "Copy Diagnostics Info to Clipboard";
            this.buttonCopyDiagnosticsInfo.Click += new System.EventHandler(this.CopyDiagnosticsInfoToClipboard);
            // 
            // labelRegistrationHint
            // 
            // 
            // 
            // 
            this.labelRegistrationHint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelRegistrationHint.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRegistrationHint.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(60), EmbeddedTables.GetInt32(54));
            this.labelRegistrationHint.Name = "labelRegistrationHint";
            this.labelRegistrationHint.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(61), EmbeddedTables.GetInt32(41));
            this.labelRegistrationHint.TabIndex = EmbeddedTables.GetInt32(62);
            this.labelRegistrationHint.Text = "Your software is registered, but it\'s still not showing as <a>registered</a>? Try restar" +
    "ting the software a few times to clear the registry file, or contact us if proble" +
    "m persists.";
            this.labelRegistrationHint.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelRegistrationHint.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.OpenRegistrationForm);
            // 
            // ContactSupportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(EmbeddedTables.GetInt32(132), EmbeddedTables.GetInt32(125));
            this.Controls.Add(this.labelRegistrationHint);
            this.Controls.Add(this.buttonCopyDiagnosticsInfo);
            this.Controls.Add(this.labelVersionNumber);
            this.Controls.Add(this.labelErrorReportingInfo);
            this.Controls.Add(this.labelWebforums);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSupportFAQ);
            this.Controls.Add(this.buttonEmail);
            this.Controls.Add(this.labelEmail);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactSupportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contact Support";
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelEmail;
        private DevComponents.DotNetBar.ButtonX buttonEmail;
        private DevComponents.DotNetBar.ButtonX buttonSupportFAQ;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonRegister;
        private DevComponents.DotNetBar.LabelX labelWebforums;
        private DevComponents.DotNetBar.LabelX labelErrorReportingInfo;
        private DevComponents.DotNetBar.LabelX labelVersionNumber;
        private DevComponents.DotNetBar.ButtonX buttonCopyDiagnosticsInfo;
        private DevComponents.DotNetBar.LabelX labelRegistrationHint;
    }
}
