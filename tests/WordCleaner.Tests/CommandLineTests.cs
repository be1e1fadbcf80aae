using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WordCleaner.Tests
{
  // The command line as Main hands it to the main window: ProcessCommandLine, then Application.Run, whose Load
  // runs the console conversion and closes the window. The console output is read from Console.Out.
  public class CommandLineTests : IDisposable
  {
    readonly string folder = Path.Combine (Path.GetTempPath (), "wc-cmdline-" + Guid.NewGuid ().ToString ("N"));
    readonly string savedTemplates = ApplicationRegistry.GetValue (AppRegistry.TemplatesFolder);
    readonly string savedTemplate = ApplicationRegistry.GetValue (AppRegistry.LastTemplate);
    readonly TextWriter savedOut = Console.Out;
    readonly StringWriter output = new StringWriter ();
    readonly string first, second;

    public CommandLineTests ()
    {
      string templates = Path.Combine (folder, "templates") + Path.DirectorySeparatorChar;
      Directory.CreateDirectory (templates);
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, templates);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Plain");
      new TextCleaner ().WriteDefaultTemplate (templates + "Plain" + FileWorkspace.FileExtension);
      ApplicationRegistry.Initialize ();
      first = Input ("first.htm", WordHtml ("First report"));
      second = Input ("second.htm", WordHtml ("Second report"));
      Console.SetOut (output);
    }

    public void Dispose ()
    {
      Console.SetOut (savedOut);
      foreach (string name in new[] { "consoleMode", "abortRequested", "isLicensed" })
        typeof (MainEasyForm).GetField (name, TemplateTests.Any).SetValue (null, false);
      Environment.ExitCode = 0;
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, savedTemplates);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, savedTemplate);
      Directory.Delete (folder, true);
    }

    string Input (string name, string text)
    {
      string path = Path.Combine (folder, name);
      File.WriteAllText (path, text);
      return path;
    }

    static string WordHtml (string text)
    {
      return "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:w=\"urn:schemas-microsoft-com:office:word\">"
        + "<head><meta name=Generator content=\"Microsoft Word 15\"></head><body><div class=WordSection1>"
        + "<p class=MsoNormal><span style='mso-bidi-font-size:11.0pt'>" + text + "<o:p></o:p></span></p></div></body></html>";
    }

    // Main with these arguments: parse, and when that succeeds run the window (its Load does the console run)
    static bool Run (MainEasyForm form, params string[] args)
    {
      if (!form.ProcessCommandLine (new[] { "WordCleaner.exe" }.Concat (args).ToArray ()))
        return false;
      form.Show ();
      Application.DoEvents ();
      return true;
    }

    [Fact]
    public void ConvertsTheInputFilesWithANamedTemplateIntoTheOutputFolder ()
    {
      string outFolder = Path.Combine (folder, "out");
      using (MainEasyForm form = new MainEasyForm ())
      {
        Assert.True (Run (form, "-in", first, second, "-template", "Plain", "-out", outFolder));
        Assert.False (form.Visible);
      }
      Assert.Contains ("First report", File.ReadAllText (Path.Combine (outFolder, "first.html")));
      Assert.Contains ("Second report", File.ReadAllText (Path.Combine (outFolder, "second.html")));
      Assert.Contains (first, output.ToString ());
      Assert.Equal (0, Environment.ExitCode);
    }

    [Fact]
    public void MergesTheInputFilesIntoOneFile ()
    {
      string a = Input ("a.rtf", @"{\rtf1\ansi First part\par}");
      string b = Input ("b.rtf", @"{\rtf1\ansi Second part\par}");
      string outFolder = Path.Combine (folder, "merged");
      using (MainEasyForm form = new MainEasyForm ())
        Assert.True (Run (form, "-merge", "txt", "-in", a, b, "-out", outFolder, "-outfile", "all"));
      Assert.Equal ("all", Path.GetFileNameWithoutExtension (Directory.GetFiles (outFolder).Single ()));
    }

    [Fact]
    public void HelpPrintsTheUsage ()
    {
      using (MainEasyForm form = new MainEasyForm ())
        Assert.False (Run (form, "-help"));
      Assert.Contains (StringResolver3.GetResourceString (28523), output.ToString ());
      Assert.Equal (0, Environment.ExitCode);
    }

    [Theory]
    [InlineData ("-bogus|-in|{first}", "-bogus")]
    [InlineData ("-in|missing.htm", "missing.htm")]
    [InlineData ("-in|{first}|-bogus", "Order of command line arguments is invalid")]
    [InlineData ("-in|{first}|-template|Nope", "Nope")]
    [InlineData ("-in|{first}|-merge|pdf", "")]
    [InlineData ("-in|{first}|-out", "")]
    [InlineData ("-full", "")]
    public void ParseErrorsPrintTheErrorAndFailTheExitCode (string args, string named)
    {
      using (MainEasyForm form = new MainEasyForm ())
        Assert.False (Run (form, args.Replace ("{first}", first).Split ('|')));
      Assert.Contains (StringResolver3.GetResourceString (27871) + Environment.NewLine, output.ToString ());
      Assert.Contains (named, output.ToString ());
      Assert.Equal (1, Environment.ExitCode);
      Assert.Empty (Directory.GetFiles (folder, "*.html"));
    }

    [Fact]
    public void QuietModePrintsNothing ()
    {
      string outFolder = Path.Combine (folder, "quiet");
      using (MainEasyForm form = new MainEasyForm ())
        Assert.True (Run (form, "-in", first, "-out", outFolder, "-q"));
      Assert.True (File.Exists (Path.Combine (outFolder, "first.html")));
      using (MainEasyForm form = new MainEasyForm ())
        Assert.False (Run (form, "-in", "missing.htm", "-q"));
      Assert.Equal ("", output.ToString ());
      Assert.Equal (1, Environment.ExitCode);
    }

    [Fact]
    public void SwitchesSetTheConversionOptions ()
    {
      string[] args = { "WordCleaner.exe", "-in", first, second, "-css", "inline", "-mode", "full", "-ext", "txt", "-split", "h2",
        "-index", "-image", ".png", "-dpi", "150", "-overwrite", "-notemplate", "-contextmenu" };
      using (MainEasyForm form = new MainEasyForm ())
      {
        Assert.True (form.ProcessCommandLine (args));
        Assert.True (form.IsCommandLineRightClickMenu (args));
        CleanerOptions options = form._converters;
        Assert.Equal (CSSType.InlineCSSClassAttribute, options.CssMode);
        Assert.Equal (ConversionMode.On, options.CleanMode);
        Assert.Equal (".txt", options.OutputSuffix);
        Assert.True (options.SplitOutput && options.SplitIndex && options.AllowOverwrite);
        Assert.Equal ("h2", options.SplitMarker);
        // a quality follows .jpg only: -dpi is read as the next switch
        Assert.Equal (ImageType.PNG, options.ImageFormat);
        Assert.True (options.EmbedImages);
        Assert.Equal (150, options.ImageScale);
        // the input list ends at the next switch
        Assert.Equal (new[] { first, second }, ((ArrayList) TemplateTests.Get (form, "inputFiles")).Cast<string> ());
        Assert.False ((bool) TemplateTests.Get (form, "useTemplate"));
        Assert.True ((bool) TemplateTests.Get (form, "isOverwrite"));
      }
      using (MainEasyForm form = new MainEasyForm ())
      {
        Assert.False (form.ProcessCommandLine (new[] { "WordCleaner.exe", "-in", first, "-image", ".jpg", "-dpi" }));
        Assert.True (form.ProcessCommandLine (new[] { "WordCleaner.exe", "-in", first, "-image", ".jpg", "80", "-splitpages" }));
        Assert.Equal (80, form._converters.ImageDpi);
        Assert.Equal ("DEFAULT", form._converters.SplitMarker);
      }
    }

    [Fact]
    public void ASingleFileOpensTheWindowWithThatFile ()
    {
      using (MainEasyForm form = new MainEasyForm ())
      {
        Assert.True (Run (form, first));
        Assert.True (form.Visible);
        Assert.Equal (new[] { first }, form._settings.Rules.Cast<string> ());
        Assert.False ((bool) TemplateTests.Get (form, "consoleMode"));
        form.Close ();
      }
    }
  }
}
