using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Xunit;

// The windows and the registry are shared by the whole process: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace WordCleaner.Tests
{
  public class StartTests
  {
    [Fact]
    public void MainWindowListsTheTemplatesOfTheTemplatesFolder ()
    {
      string folder = Path.Combine (Path.GetTempPath (), "wc-templates-" + Guid.NewGuid ().ToString ("N"));
      string savedFolder = ApplicationRegistry.GetValue (AppRegistry.TemplatesFolder);
      string savedTemplate = ApplicationRegistry.GetValue (AppRegistry.LastTemplate);
      Directory.CreateDirectory (folder);
      try
      {
        ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, folder + Path.DirectorySeparatorChar);
        ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Beta");
        string alpha = Path.Combine (folder, "Alpha" + FileWorkspace.FileExtension);
        new TextCleaner ().WriteDefaultTemplate (alpha);
        // a missing output folder is reported while the window is made, before it has its handle
        File.WriteAllText (alpha, File.ReadAllText (alpha).Replace ("// SETTINGS END", "//option \"OUTPUT_FOLDER\" \"" + folder + "-missing\"\r\n// SETTINGS END"));
        new TextCleaner ().WriteDefaultTemplate (Path.Combine (folder, "Beta" + FileWorkspace.FileExtension));

        // as Main does
        ApplicationRegistry.Initialize ();
        using (MainEasyForm form = new MainEasyForm ())
        {
          form.Show ();
          Application.DoEvents ();

          ComboBoxEx templates = TemplateTests.Get<ComboBoxEx> (form, "converterBox");
          string[] names = templates.Items.Cast<object> ().Select (item => item.ToString ()).ToArray ();

          Assert.Equal (new[] { "HTML templates", "Alpha", "Beta" }, names);
          Assert.Equal ("Beta", templates.Text);
          Application.DoEvents ();
          Assert.Contains ("Alpha.dcpt: the output folder \"" + folder + "-missing\" does not exist.", TemplateTests.Get<ConversionLogForm> (form, "conversionLog").txtLog.Text);
          form.Close ();
        }
      }
      finally
      {
        ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, savedFolder);
        ApplicationRegistry.SetValue (AppRegistry.LastTemplate, savedTemplate);
        Directory.Delete (folder, true);
      }
    }
  }
}
