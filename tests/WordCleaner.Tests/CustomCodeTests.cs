using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WordCleaner.Tests
{
  // The C# code of a template's custom-code section, compiled and run on the converted page; the code editor's
  // test compile; the regex tester.
  public class CustomCodeTests
  {
    const string UpperCaseHeadings = "public string Process(string text)\r\n{\r\n"
      + "    return Regex.Replace(text, \"<h1>(.*?)</h1>\", m => \"<h1>\" + m.Groups[1].Value.ToUpper() + \"</h1>\");\r\n}";

    const string MissingSemicolon = "public string Process(string text)\r\n{\r\n    return text\r\n}";

    // Converts a small page with a template holding the code, as the main window runs a file.
    static ThreadedConversion Convert (string code, RegisteredAppType edition, out string html)
    {
      string folder = Path.Combine (Path.GetTempPath (), "wc-custom-code-tests");
      if (Directory.Exists (folder))
        Directory.Delete (folder, true);
      Directory.CreateDirectory (folder);
      File.WriteAllText (Path.Combine (folder, "page.htm"), "<html><head><title>Page</title></head><body><h1>First chapter</h1><p>Text</p></body></html>");
      string template = Path.Combine (folder, "code.dcpt");
      File.WriteAllText (template, "// SETTINGS START\r\n//option \"OUTPUT_TYPE\" \"HTML5\"\r\n// SETTINGS END\r\n// CUSTOM CODE START\r\n" + code + "\r\n// CUSTOM CODE END\r\n");
      string output = Path.Combine (folder, "page.html");

      CleanerOptions options = new CleanerOptions ();
      CleanupOptions cleanup = new CleanupOptions ();
      cleanup.RegisteredApp = edition;
      TextCleaner cleaner = new TextCleaner (ref options, ref cleanup);
      cleaner.ReadTemplate (template);
      ThreadedConversion job = new ThreadedConversion (Path.Combine (folder, "page.htm"), output, 0, template, false, false, options, cleanup, cleaner);
      job.RunThreadedConversion (null);
      html = File.Exists (output) ? File.ReadAllText (output) : null;
      return job;
    }

    [Fact]
    public void TemplateCodeRunsOnTheConvertedPageExceptInThePersonalEdition ()
    {
      string html;
      Assert.False (Convert (UpperCaseHeadings, RegisteredAppType.TRIAL, out html).IsError);
      Assert.Contains ("<h1>FIRST CHAPTER</h1>", html);

      Convert (UpperCaseHeadings, RegisteredAppType.PERSONAL, out html);
      Assert.Contains ("<h1>First chapter</h1>", html);
    }

    [Fact]
    public void CodeWithASyntaxErrorGivesTheCompilerMessageInTheTestCompileAndTheConversion ()
    {
      string html;
      ThreadedConversion job = Convert (MissingSemicolon, RegisteredAppType.TRIAL, out html);
      Assert.True (job.IsError);
      Assert.StartsWith ("1 error(s) in the code:\r\nLine 4: ", job.Error);

      CodeEditorForm editor = new CodeEditorForm ();
      DialogResult result = DialogResult.None;
      var messages = TemplateTests.Run (() => result = editor.ShowCodeEditorForm (MissingSemicolon), answer: dialog =>
      {
        ((Button) TemplateTests.Get (dialog, "btnTest")).PerformClick ();
        ((Button) TemplateTests.Get (dialog, "btnOK")).PerformClick ();
      });
      Assert.Equal (DialogResult.OK, result);
      Assert.Equal (MissingSemicolon, editor.GetCode ());
      Assert.Single (messages);
      Assert.StartsWith (job.Error.Substring (0, job.Error.IndexOf ("\r\n\r\n")), messages[0]);
      editor.Dispose ();
    }

    [Fact]
    public void RegexTesterShowsTheReplacementOfThePatternTyped ()
    {
      RegExForm tester = new RegExForm ();
      string shown = null;
      TemplateTests.Run (() => tester.ShowRegExpModalForm ("Sales rose in May.", "", "$1 in June"), answer: dialog =>
      {
        ((TextBox) TemplateTests.Get (dialog, "findTextBox")).Text = @"(\w+) in May";
        ((Button) TemplateTests.Get (dialog, "testButton")).PerformClick ();
        shown = ((TextBox) TemplateTests.Get (dialog, "resultTextBox")).Text;
        dialog.DialogResult = DialogResult.Cancel;
      });

      Assert.Equal ("Sales rose in June.", shown);
      tester.Dispose ();
    }

    // The reflection binder picks the field, the property and the method whose declared types fit the value, the
    // return and index types and the arguments (a null fits a reference or nullable type).
    [Fact]
    public void ReflectionBinderPicksTheMemberWhoseTypesFit ()
    {
      ReflectionBinder binder = new ReflectionBinder ();
      BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
      Assert.Equal ("Item2", binder.BindToField (flags, typeof ((int, string)).GetFields (), "text", null).Name);
      Assert.Equal ("Item2", binder.BindToField (flags, typeof ((int, string)).GetFields (), null, null).Name);
      Assert.Equal (typeof (List<string>).GetProperty ("Item"), typeof (List<string>).GetProperty ("Item", flags, binder, typeof (string), new[] { typeof (int) }, null));
      Assert.Equal ("a", typeof (string).InvokeMember ("Concat", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, binder, null, new object[] { "a", null }));
    }
  }
}
