using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WCWebService;
using WordCleaner.Properties;
using Xunit;

namespace WordCleaner.Tests
{
  public class DialogTests
  {
    [Fact]
    public void ErrorReportSendWritesTheErrorAndTheAttachments ()
    {
      string folder = Path.Combine (Path.GetTempPath (), "wc-report-" + Guid.NewGuid ().ToString ("N"));
      string input = Path.Combine (folder, "input.docx");
      string template = Path.Combine (folder, "missing.dcpt");
      Directory.CreateDirectory (folder);
      File.WriteAllBytes (input, new byte[] { 80, 75, 3, 4 });
      string savedEmail = Settings.Default.ErrorReportingEmail;
      string reports = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "DocConverterPro", "ErrorReports");
      string[] before = Directory.Exists (reports) ? Directory.GetDirectories (reports) : new string[0];
      try
      {
        // as the conversion's error path opens it; the template file is gone, so only the input is attached
        List<string> messages = RunModal (() => MainEasyForm.ShowErrorDialog ("Conversion failed", "System.IO.IOException: disk full", input, template), dialog =>
        {
          TemplateTests.Get<TextBox> (dialog, "textBoxEmail").Text = "user@example.com";
          TemplateTests.Get<Button> (dialog, "buttonSend").PerformClick ();
        });
        string report = Directory.GetDirectories (reports).Except (before).Single ();
        Assert.Contains ("Conversion failed", File.ReadAllText (Path.Combine (report, "report.txt")));
        Assert.Equal (new byte[] { 80, 75, 3, 4 }, File.ReadAllBytes (Path.Combine (report, "input.docx")));
        Assert.False (File.Exists (Path.Combine (report, "missing.dcpt")));
        Assert.Equal ("user@example.com", Settings.Default.ErrorReportingEmail);
        Assert.Single (messages);
        before = before.Concat (new[] { report }).ToArray ();

        // the same form as the support request: no files to attach, the saved e-mail filled in
        RunModal (() => new ReportErrorForm ().ShowAsSupportDialog (), dialog => TemplateTests.Get<Button> (dialog, "buttonSend").PerformClick ());
        report = Directory.GetDirectories (reports).Except (before).Single ();
        Assert.Equal (new[] { "report.txt" }, Directory.GetFiles (report).Select (Path.GetFileName).ToArray ());
        Assert.Contains ("Email: user@example.com", File.ReadAllText (Path.Combine (report, "report.txt")));
      }
      finally
      {
        Settings.Default.ErrorReportingEmail = savedEmail;
        Settings.Default.Save ();
        Directory.Delete (folder, true);
        foreach (string report in Directory.Exists (reports) ? Directory.GetDirectories (reports).Except (before) : new string[0])
        {
          Directory.Delete (report, true);
        }
      }
      Assert.Empty (Application.OpenForms.OfType<ReportErrorForm> ());
    }

    [Fact]
    public void SupportAndAboutShowTheUnregisteredEdition ()
    {
      using (ContactSupportForm support = new ContactSupportForm ())
      {
        Assert.Equal ("Unregistered TalveLor (30 conversion limit)", TemplateTests.Get<LabelX> (support, "labelErrorReportingInfo").Text);
        Assert.False (TemplateTests.Get<Button> (support, "buttonCopyDiagnosticsInfo").Enabled);
      }
      string diagnostics = ContactSupportForm.GetDiagnosticsInfo ();
      Assert.StartsWith ("Registered App: TRIAL" + Environment.NewLine + "Software Version: ", diagnostics);
      Assert.DoesNotContain ("Active Computers", diagnostics);
      using (AboutDialog about = new AboutDialog ())
      {
        Assert.Equal ("About WordCleaner - Trial", about.Text);
      }
    }

    [Fact]
    public void RegistrationRefusesTheKeyAndTheTrialLimitsStay ()
    {
      ApplicationRegistry.Initialize ();
      using (MainEasyForm form = new MainEasyForm ())
      {
        List<string> messages = RunModal (() => form.ShowRegistration2 (form, EventArgs.Empty), dialog =>
        {
          TemplateTests.Get<TextBox> (dialog, "nameTextBox").Text = "Test User";
          TemplateTests.Get<TextBox> (dialog, "keyTextBox").Text = "ABCD-EFGH-IJKL-MNOP";
          TemplateTests.Get<Button> (dialog, "registerButton").PerformClick ();
          dialog.Close ();
        });
        Assert.Single (messages);
        Assert.Equal (RegisteredAppType.TRIAL, RegistrationForm.AppType);
        Assert.Equal (RegisteredAppType.TRIAL, form._settings.RegisteredApp);
      }
    }

    [Fact]
    public void UpdateCheckOffersNoUpdateAndShowsTheServerMessage ()
    {
      ApplicationRegistry.Initialize ();
      MethodInfo check = typeof (MainEasyForm).GetMethod ("CheckForNewVersion", BindingFlags.NonPublic | BindingFlags.Instance);
      MethodInfo completed = typeof (MainEasyForm).GetMethod ("OnUpdateCheckCompleted", BindingFlags.NonPublic | BindingFlags.Instance);
      using (MainEasyForm form = new MainEasyForm ())
      {
        check.Invoke (form, null);
        Assert.Equal ("", TemplateTests.Get<string> (form, "updateMessage"));
        try
        {
          DCPWebServiceWrapper.ServerMessage = "Version 2 is out.";
          check.Invoke (form, null);
          List<string> messages = RunModal (() => completed.Invoke (form, new object[] { null, null }), dialog => { });
          Assert.Equal ("Version 2 is out.", TemplateTests.Get<string> (form, "updateMessage"));
          Assert.Equal (new[] { "Information" }, messages);
        }
        finally
        {
          DCPWebServiceWrapper.ServerMessage = "";
        }
      }
    }

    // Runs show, which opens a modal dialog: the first dialog is handed to drive, each message box is closed and its
    // caption returned.
    private static List<string> RunModal (Action show, Action<Form> drive)
    {
      List<string> captions = new List<string> ();
      List<Form> seen = new List<Form> ();
      Exception failure = null;
      using (Timer timer = new Timer ())
      {
        timer.Interval = 100;
        timer.Tick += (sender, e) =>
        {
          foreach (Form open in Application.OpenForms.Cast<Form> ().Where (f => f.Visible && !seen.Contains (f)).ToArray ())
          {
            seen.Add (open);
            if (open.GetType ().FullName.Contains ("MessageBox"))
            {
              captions.Add (open.Text);
              open.Close ();
            }
            else if (!(open is MainEasyForm) && seen.Count (f => !f.GetType ().FullName.Contains ("MessageBox")) == 1)
            {
              open.BeginInvoke ((Action) (() =>
              {
                try { drive (open); }
                catch (Exception ex) { failure = ex; open.Close (); }
              }));
            }
          }
        };
        timer.Start ();
        show ();
      }
      // Mono's finalizer of an undisposed form fails once the domain unloads
      seen.Where (f => !(f is MainEasyForm)).ToList ().ForEach (f => f.Dispose ());
      if (failure != null)
      {
        throw new Exception ("The dialog failed", failure);
      }
      return captions;
    }
  }
}
