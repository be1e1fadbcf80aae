using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using WordCleaner.Properties;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace WordCleaner.Tests
{
  // The settings dialog as the main window's settings command opens it, each setting group as the program then uses it.
  public class SettingsTests : IDisposable
  {
    private readonly Dictionary<string, object> savedValues;
    private readonly bool[] savedSettings;
    private readonly StringCollection savedList = Settings.Default.InputFileList;
    private readonly string folder = Path.Combine (Path.GetTempPath (), "wc-settings-" + Guid.NewGuid ().ToString ("N"));
    private readonly string templates;

    public SettingsTests ()
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey (@"Software\DocConverterPro"))
        savedValues = key.GetValueNames ().ToDictionary (name => name, name => key.GetValue (name));
      Settings settings = Settings.Default;
      savedSettings = new[] { settings.DisplayErrors, settings.SingleThreadedConversion, settings.RememberFileList, settings.IsShellExMenuEnabled };
      templates = Path.Combine (folder, "templates");
      Directory.CreateDirectory (templates);
      new TextCleaner ().WriteDefaultTemplate (Path.Combine (templates, "Alpha" + FileWorkspace.FileExtension));
      new TextCleaner ().WriteDefaultTemplate (Path.Combine (templates, "Beta" + FileWorkspace.FileExtension));
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, templates + Path.DirectorySeparatorChar);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Alpha");
      ApplicationRegistry.Initialize ();
    }

    public void Dispose ()
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey (@"Software\DocConverterPro"))
      {
        foreach (string name in key.GetValueNames ().Except (savedValues.Keys))
          key.DeleteValue (name);
        foreach (KeyValuePair<string, object> saved in savedValues)
          key.SetValue (saved.Key, saved.Value);
      }
      Settings settings = Settings.Default;
      settings.DisplayErrors = savedSettings[0];
      settings.SingleThreadedConversion = savedSettings[1];
      settings.RememberFileList = savedSettings[2];
      settings.IsShellExMenuEnabled = savedSettings[3];
      settings.InputFileList = savedList;
      settings.Save ();
      Directory.Delete (folder, true);
    }

    [Fact]
    public void GeneralOptionsAreStoredByOkKeptByCancelAndUsedByTheMainWindow ()
    {
      using (MainEasyForm form = MainWindow ())
      {
        OpenSettings (form, dialog =>
        {
          Box (dialog, "chkShowConversionLog").Checked = true;
          Box (dialog, "chkRememberFileList").Checked = true;
          Box (dialog, "chkDisplayErrors").Checked = false;
          Box (dialog, "chkSingleThreadedConversion").Checked = true;
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        Assert.True (TemplateTests.Get<bool> (form, "showLogWindow"));
        Assert.True (Settings.Default.RememberFileList);
        Assert.False (Settings.Default.DisplayErrors);
        Assert.True (Settings.Default.SingleThreadedConversion);

        // shown again on reopening; changed and cancelled, nothing changes
        bool[][] shown = new bool[2][];
        for (int turn = 0; turn < 2; turn++)
          OpenSettings (form, dialog =>
          {
            string[] boxes = { "chkShowConversionLog", "chkRememberFileList", "chkDisplayErrors", "chkSingleThreadedConversion" };
            shown[turn] = boxes.Select (name => Box (dialog, name).Checked).ToArray ();
            Array.ForEach (boxes, name => Box (dialog, name).Checked = !Box (dialog, name).Checked);
            TemplateTests.Get<ButtonX> (dialog, "btnCancel").PerformClick ();
          });
        Assert.Equal (new[] { true, true, false, true }, shown[0]);
        Assert.Equal (shown[0], shown[1]);
        Assert.True (ApplicationRegistry.GetFlag (AppRegistry.ShowLogDuringConversion));
        Assert.True (Settings.Default.SingleThreadedConversion);

        // one file at a time: the conversion log, now shown, lists the files one by one
        string[] inputs = { Path.Combine (folder, "a.htm"), Path.Combine (folder, "b.htm") };
        Array.ForEach (inputs, input => File.WriteAllText (input, "<html><body><p>Text</p></body></html>"));
        form.ProcessFileList (inputs);
        Dialogs (() => form.ConvertFiles (false), dialog => dialog.Close ());
        ConversionLogForm log = TemplateTests.Get<ConversionLogForm> (form, "conversionLog");
        Assert.True (log.Visible);
        Assert.Contains ("2" + StringResolver3.GetResourceString (2341) + "2", log.txtLog.Text);
        Assert.DoesNotContain (StringResolver3.GetResourceString (3171), log.txtLog.Text);
        log.Dispose ();
      }
    }

    [Fact]
    public void FolderFileTypesAreTheFilesAddFolderTakes ()
    {
      string input = Path.Combine (folder, "input");
      Directory.CreateDirectory (Path.Combine (input, "sub"));
      foreach (string name in new[] { "a.htm", "b.txt", "c.rtf", Path.Combine ("sub", "d.html") })
        File.WriteAllText (Path.Combine (input, name), "<html><body>x</body></html>");
      using (MainEasyForm form = MainWindow ())
      {
        bool[] keepStructure = null;
        OpenSettings (form, dialog =>
        {
          foreach (string name in new[] { "chkDoc", "chkDocx", "chkRtf", "chkOdt", "chkTxt", "chkPdf", "chkXml", "chkAllFiles" })
            Box (dialog, name).Checked = false;
          Box (dialog, "chkHtml").Checked = true;
          Box (dialog, "chkIncludeSubfolders").Checked = true;
          Box (dialog, "chkKeepFolderStructure").Checked = true;
          // no sub-folders: the folder structure is unticked and cannot be ticked
          Box (dialog, "chkIncludeSubfolders").Checked = false;
          keepStructure = new[] { Box (dialog, "chkKeepFolderStructure").Checked, Box (dialog, "chkKeepFolderStructure").Enabled };
          Box (dialog, "chkIncludeSubfolders").Checked = true;
          Box (dialog, "chkKeepFolderStructure").Checked = true;
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        Assert.Equal (new[] { false, false }, keepStructure);

        // "Add folder" on the folder chosen last time
        ApplicationRegistry.SetValue (AppRegistry.LastFolder, input);
        Dialogs (() => TemplateTests.Call (form, "BrowseFolder"), dialog => dialog.Controls.OfType<Button> ().First (button => button.Text == "OK").PerformClick ());
        string[] added = form._settings.Rules.Cast<string> ().Select (path => path.Substring (input.Length + 1)).OrderBy (path => path).ToArray ();
        Assert.Equal (new[] { "a.htm", Path.Combine ("sub", "d.html") }, added);
        Assert.Equal (input, TemplateTests.Get<string> (form, "baseFolder"));
      }
    }

    [Fact]
    public void EditorChoiceIsWhatTheRowEditActionOpens ()
    {
      string input = Path.Combine (folder, "page.htm");
      string marker = Path.Combine (folder, "edited.txt");
      File.WriteAllText (input, "<html><body>x</body></html>");
      using (MainEasyForm form = MainWindow ())
      {
        form.ProcessFileList (new[] { input });
        TemplateTests.Get<DevComponents.DotNetBar.SuperGrid.SuperGridControl> (form, "fileGrid").PrimaryGrid.SetSelectedRows (0, 1, true);
        string output = (string) form._settings.Exclusions[0];
        // the output is a shell script, so that /bin/sh as the external editor shows which file it was given
        File.WriteAllText (output, "echo \"$0\" > '" + marker + "'\n");

        // a missing program falls back to the default editor
        List<string> messages = OpenSettings (form, dialog =>
        {
          Box (dialog, "chkUseBuiltInEditor").Checked = false;
          TemplateTests.Get<TextBox> (dialog, "txtEditorPath").Text = Path.Combine (folder, "missing-editor");
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        Assert.Equal (new[] { StringResolver3.GetResourceString (20055) }, messages);
        Assert.Equal (StringResolver3.GetResourceString (20035), ApplicationRegistry.GetValue (AppRegistry.ExternalEditor));

        OpenSettings (form, dialog =>
        {
          TemplateTests.Get<TextBox> (dialog, "txtEditorPath").Text = "/bin/sh";
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        form.EditFileInEditor ();
        for (int wait = 0; wait < 100 && !File.Exists (marker); wait++)
          Thread.Sleep (100);
        Assert.Equal (output, File.ReadAllText (marker).Trim ());

        // the built-in editor
        OpenSettings (form, dialog =>
        {
          Box (dialog, "chkUseBuiltInEditor").Checked = true;
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        List<Form> editors = new List<Form> ();
        Dialogs (form.EditFileInEditor, dialog =>
        {
          editors.Add (dialog);
          dialog.Close ();
        });
        Assert.IsType<EditorForm> (Assert.Single (editors));
      }
    }

    [Fact]
    public void TemplateCombosListTheTemplatesAndKeepTheChoice ()
    {
      ApplicationRegistry.SetValue (AppRegistry.FirstDefaultTemplate, "Alpha");
      ApplicationRegistry.SetValue (AppRegistry.ThirdDefaultTemplate, "");
      using (MainEasyForm form = MainWindow ())
      {
        string[] items = null;
        OpenSettings (form, dialog =>
        {
          ComboBoxEx combo = TemplateTests.Get<ComboBoxEx> (dialog, "cbSecondTemplate");
          items = combo.Items.Cast<object> ().Select (item => item.ToString ()).ToArray ();
          combo.SelectedIndex = Array.IndexOf (items, "Beta");
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        Assert.Equal ("(none)", items[0]);
        Assert.Equal (new[] { "Alpha", "Beta" }, items.Skip (1).OrderBy (item => item));
        Assert.Equal ("Beta", ApplicationRegistry.GetValue (AppRegistry.SecondDefaultTemplate));
        Assert.Equal ("Alpha", ApplicationRegistry.GetValue (AppRegistry.FirstDefaultTemplate));

        string[] shown = null;
        OpenSettings (form, dialog =>
        {
          shown = new[] { "cbFirstTemplate", "cbSecondTemplate", "cbThirdTemplate" }.Select (name => TemplateTests.Get<ComboBoxEx> (dialog, name).Text).ToArray ();
          TemplateTests.Get<ButtonX> (dialog, "btnCancel").PerformClick ();
        });
        Assert.Equal (new[] { "Alpha", "Beta", "" }, shown);
      }
    }

    [Fact]
    public void TemplatesFolderSwitchReloadsTheListAndAMissingFolderIsRefused ()
    {
      string other = Path.Combine (folder, "other");
      Directory.CreateDirectory (other);
      new TextCleaner ().WriteDefaultTemplate (Path.Combine (other, "Gamma" + FileWorkspace.FileExtension));
      using (MainEasyForm form = MainWindow ())
      {
        List<string> messages = OpenSettings (form, dialog =>
        {
          TemplateTests.Get<TextBox> (dialog, "txtTemplatesFolder").Text = Path.Combine (folder, "missing");
          TemplateTests.Call (dialog, "txtTemplatesFolder_Validating", dialog, new CancelEventArgs ());
          TemplateTests.Get<TextBox> (dialog, "txtTemplatesFolder").Text = other;
          TemplateTests.Call (dialog, "txtTemplatesFolder_Validating", dialog, new CancelEventArgs ());
          TemplateTests.Get<ButtonX> (dialog, "btnOK").PerformClick ();
        });
        Assert.Equal (new[] { StringResolver3.GetResourceString (16508), StringResolver3.GetResourceString (6103) }, messages);
        Assert.Equal (other + Path.DirectorySeparatorChar, ApplicationRegistry.GetValue (AppRegistry.TemplatesFolder));
        ComboBoxEx list = TemplateTests.Get<ComboBoxEx> (form, "converterBox");
        Assert.Equal (new[] { "HTML templates", "Gamma" }, list.Items.Cast<object> ().Select (item => item.ToString ()).ToArray ());
        list.DroppedDown = false;

        // a folder chosen and then cancelled is not kept
        messages = OpenSettings (form, dialog =>
        {
          TemplateTests.Get<TextBox> (dialog, "txtTemplatesFolder").Text = templates;
          TemplateTests.Call (dialog, "txtTemplatesFolder_Validating", dialog, new CancelEventArgs ());
          TemplateTests.Get<ButtonX> (dialog, "btnCancel").PerformClick ();
        });
        Assert.Empty (messages);
        Assert.Equal (other + Path.DirectorySeparatorChar, ApplicationRegistry.GetValue (AppRegistry.TemplatesFolder));
        Assert.Equal (2, list.Items.Count);

        // an emptied folder box does not hold up Cancel
        bool cancelReached = false;
        messages = OpenSettings (form, dialog =>
        {
          TextBox box = TemplateTests.Get<TextBox> (dialog, "txtTemplatesFolder");
          ButtonX cancel = TemplateTests.Get<ButtonX> (dialog, "btnCancel");
          box.Focus ();
          box.Text = "";
          cancelReached = cancel.Focus ();
          cancel.PerformClick ();
        });
        Assert.Empty (messages);
        Assert.True (cancelReached);
      }
    }

    [Fact]
    public void ExplorerMenuToggleRunsTheRegistrationTool ()
    {
      // Mono starts the registration tool (the stand-in beside the program) from the working directory
      string directory = Environment.CurrentDirectory;
      string handler = Environment.Is64BitOperatingSystem ? "WordCleanerShellEx64" : "WordCleanerShellEx";
      Settings.Default.IsShellExMenuEnabled = false;
      try
      {
        Environment.CurrentDirectory = Path.GetDirectoryName (typeof (SettingsForm).Assembly.Location);
        bool[] state = new bool[2];
        for (int turn = 0; turn < 2; turn++)
        {
          List<string> messages = Dialogs (() => new SettingsForm ().ShowSettings (new CleanupOptions ()), dialog =>
          {
            TemplateTests.Call (dialog, "btnRegistry_Click", dialog, EventArgs.Empty);
            state[turn] = TemplateTests.Get<ButtonX> (dialog, "btnExplorerMenu").Checked;
            TemplateTests.Get<ButtonX> (dialog, "btnCancel").PerformClick ();
          });
          if (!SettingsForm.IsAdministrator ())
          {
            Assert.Equal (new[] { StringResolver3.GetResourceString (20298) }, messages);
            Assert.False (Settings.Default.IsShellExMenuEnabled);
            return;
          }
          for (int wait = 0; wait < 100 && Registered (handler) != state[turn]; wait++)
            Thread.Sleep (100);
          Assert.Equal (state[turn], Registered (handler));
        }
        Assert.Equal (new[] { true, false }, state);
        Assert.False (Settings.Default.IsShellExMenuEnabled);
      }
      finally
      {
        Environment.CurrentDirectory = directory;
      }
    }

    // Whether the registration tool's handler entry is there (listed afresh: Mono's registry keeps the keys it opened)
    private static bool Registered (string handler)
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey (@"Software\Classes\*\shellex\ContextMenuHandlers"))
        return key != null && key.GetSubKeyNames ().Contains (handler, StringComparer.OrdinalIgnoreCase);
    }

    private static MainEasyForm MainWindow ()
    {
      MainEasyForm form = new MainEasyForm ();
      form.Show ();
      Application.DoEvents ();
      return form;
    }

    // The main window's settings command, drive answering the settings dialog.
    private static List<string> OpenSettings (MainEasyForm form, Action<SettingsForm> drive)
    {
      return Dialogs (() => TemplateTests.Call (form, "ShowSettingsDialog", form, EventArgs.Empty), dialog => drive ((SettingsForm) dialog));
    }

    // Runs show; each modal dialog that comes up meanwhile is handed to answer, each message box is closed. Gives the messages.
    private static List<string> Dialogs (Action show, Action<Form> answer)
    {
      List<Form> answered = new List<Form> ();
      List<string> messages = TemplateTests.Run (show, answer: dialog => { answered.Add (dialog); answer (dialog); });
      answered.OfType<SettingsForm> ().ToList ().ForEach (dialog => dialog.Dispose ());
      return messages;
    }

    private static CheckBox Box (SettingsForm dialog, string name)
    {
      return TemplateTests.Get<CheckBox> (dialog, name);
    }
  }
}
