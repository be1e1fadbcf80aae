/*
 * Shows a support dialog whose text and enabled controls depend on the registration type read from
 * the registry, and routes its buttons and label links to handlers that open links, copy
 * diagnostics or show the registration form. The constructor reads the registration type once into
 * _registeredApp and sets visibility, enablement and label text from it. GetDiagnosticsInfo builds
 * its plain-text report on its own, so it needs no form instance. A successful registration
 * through the hint link sets IsUpgraded and closes the form.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WordCleaner
{
    public partial class ContactSupportForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Set once in the constructor; keeps its default value if the registry read throws.
        /// </summary>
        private RegisteredAppType _registeredApp;
        /// <summary>
        /// Public so the code that opened the dialog can see whether registration succeeded through
        /// the hint link.
        /// </summary>
        public bool IsUpgraded = false;

        public ContactSupportForm()
        {
            InitializeComponent();

            // A read failure is shown to the user rather than rethrown, so the dialog still opens.
            try
            {
                _registeredApp = RegistryHandler.GetRegisteredApp();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, TextUtilities.ErrorTitle);
            }

            // The registration hint is hidden only for BUSINESS; every other type, trial included,
            // sees it.
            if (_registeredApp == RegisteredAppType.BUSINESS)
                labelRegistrationHint.Visible = false;
            else
                labelRegistrationHint.Visible = true;

            // These defaults stay when no case below matches, and the trial wording is kept when
            // the type is TRIAL.
            var labelText = "TalveLor";
            var softwareVersionText = "Unregistered TalveLor (30 conversion limit)";

            // Any non-trial type gets the unlimited wording with the active count and may copy
            // diagnostics.
            if (_registeredApp != RegisteredAppType.TRIAL)
            {
                softwareVersionText = "TalveLor   •   Unlimited Conversions   " + "•   " + ProductInfoTalveLor.ActiveCount;
                buttonCopyDiagnosticsInfo.Enabled = true;
                // A non-trial type not listed in these cases keeps the default label text.
                switch (_registeredApp)
                {
                    case RegisteredAppType.LITE:
                        labelText = "WordCleaner";
                        break;
                    case RegisteredAppType.PERSONAL:
                        labelText = "TalveLor";
                        break;
                    case RegisteredAppType.BUSINESS:
                        labelText = "the TalveLor for WordPress";
                        break;
                }
            }
            else
            {
                buttonCopyDiagnosticsInfo.Enabled = false;
            }

            labelErrorReportingInfo.Text = softwareVersionText;
            // The text uses the label's markup, where <br/> breaks the line.
            labelVersionNumber.Text = "Email " + labelText + " Support<br/>• WordCleaner Version " + Application.ProductVersion;
        }

        #region Methods

        /// <summary>
        /// Builds one line per fact, each ended by Environment.NewLine; static so it can run
        /// without an open form.
        /// </summary>
        public static string GetDiagnosticsInfo()
        {
            var diagnosticsInfo = "";
            // Starts as TRIAL so that a failed read reports Trial and omits the active count,
            // after an error line giving the exception message.
            var registeredApp = RegisteredAppType.TRIAL;

            try
            {
                registeredApp = RegistryHandler.GetRegisteredApp();
            }
            catch (System.Exception ex)
            {
                diagnosticsInfo = diagnosticsInfo + "GetRegisteredApp() Error: " + ex.Message + Environment.NewLine;
            }

            // Add registered app and version number
            diagnosticsInfo = diagnosticsInfo + "Registered App: " + registeredApp +
                              Environment.NewLine + "Software Version: " + Application.ProductVersion + Environment.NewLine;

            if (registeredApp != RegisteredAppType.TRIAL)
                diagnosticsInfo = diagnosticsInfo + "Active Computers: " + ProductInfoTalveLor.ActiveCount + Environment.NewLine;

            diagnosticsInfo = diagnosticsInfo + "Operating System: " + RuntimeInformation.OSDescription + Environment.NewLine;
            // The service pack line is added only when the OS reports a non-empty one.
            if (!String.IsNullOrEmpty(Environment.OSVersion.ServicePack))
            {
                diagnosticsInfo = diagnosticsInfo + "Operating System Service Pack: " + Environment.OSVersion.ServicePack + Environment.NewLine;
            }
            diagnosticsInfo = diagnosticsInfo + ".NET Framework: " + Environment.Version.ToString() + Environment.NewLine;
            diagnosticsInfo = diagnosticsInfo + "User credentials: " + Environment.UserName + Environment.NewLine;

            return diagnosticsInfo;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// The button is disabled for trial, so this runs only for registered types.
        /// </summary>
        private void CopyDiagnosticsInfoToClipboard(object sender, EventArgs e)
        {
            Clipboard.SetText(GetDiagnosticsInfo());
        }

        private void OpenSupportFAQ(object sender, EventArgs e)
        {
            var brandInfo = ProductInfoTalveLor.BrandInfo.GetValue();
            Process.Start(brandInfo.SupportFAQ);
        }

        private void OpenWebsite(object sender, EventArgs e)
        {
            Process.Start("https://www.talvelor.example/converter");
        }

        /// <summary>
        /// Wired to the email button's Click; the overload taking MarkupLinkClickEventArgs handles
        /// the email label's link instead.
        /// </summary>
        private void SendEmail(object sender, EventArgs e)
        {
            var itemClicked = MessageBox.Show("This software is not connected to an email server. Please copy support email address manually into your mail client.", TextUtilities.WarningTitle, MessageBoxButtons.YesNo);
            if (itemClicked == DialogResult.Yes)
            {
                if (ProductInfoTalveLor.CompanyName == "GalbeTra")
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Calls the parameterless Form.Close; the argument lists differ, so this does not recurse.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            Close();
        }

        private void SendEmail(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            Process.Start("mailto:support@galbetra.example?subject=Request%20for%20Support");
        }

        /// <summary>
        /// Handles the website link in the label; the EventArgs overload serves the Register
        /// button.
        /// </summary>
        private void OpenWebsite(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            Process.Start("https://www.galbetra.example/converter");
        }

        private void OpenRegistrationForm(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            // Display Registration Form.
            var registrationForm = new RegistrationForm();
            registrationForm.Text = "Register";
            // Cancelling or closing the registration dialog leaves this form open and IsUpgraded
            // unchanged.
            if (registrationForm.ShowDialog() != DialogResult.OK)
                return;

            IsUpgraded = true; // User successfully registered the software
            labelRegistrationHint.Visible = false;

            this.Close();
        }

        #endregion Events
    }
}
