using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace WordCleaner.Tests
{
  // A Word-saved page converted by a template, as the main window runs a file: TextCleaner.ReadTemplate reads the
  // template into the CleanerOptions, ThreadedConversion picks the route and runs TextCleaner and CleanerOptions.ProcessFile.
  public class CleaningTests
  {
    const string WordPage =
      "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\">\r\n<head>\r\n" +
      "<meta http-equiv=Content-Type content=\"text/html; charset=windows-1252\">\r\n<title>Report</title>\r\n" +
      "<!--[if gte mso 9]><xml><o:DocumentProperties><o:Author>Ann</o:Author></o:DocumentProperties></xml><![endif]-->\r\n" +
      "<style>\r\n<!--\r\np.MsoNormal {mso-style-parent:\"\"; margin:0cm; font-size:12.0pt;}\r\n-->\r\n</style>\r\n</head>\r\n" +
      "<body lang=EN-GB>\r\n<div class=WordSection1>\r\n<h1>First chapter<o:p></o:p></h1>\r\n" +
      "<p class=MsoNormal style='margin-left:36.0pt;mso-list:l0 level1 lfo1'>Sales rose by <b>12%</b> in May.<o:p></o:p></p>\r\n" +
      "<p class=MsoNormal><o:p>&nbsp;</o:p></p>\r\n" +
      "<p class=MsoNormal><span style='mso-no-proof:yes'><img width=4 height=2 src=\"report_files/image001.png\"></span></p>\r\n" +
      "<p class=MsoNormal><span></span></p>\r\n</div>\r\n</body>\r\n</html>\r\n";

    static string Convert (string header, string rules, List<string> messages, string outputFolder = null)
    {
      // one folder for all the tests, made anew for each conversion
      string folder = Path.Combine (Path.GetTempPath (), "wc-cleaning-tests");
      if (Directory.Exists (folder))
      {
        Directory.Delete (folder, true);
      }
      Directory.CreateDirectory (Path.Combine (folder, "report_files"));
      File.WriteAllText (Path.Combine (folder, "report.htm"), WordPage);
      using (Bitmap image = new Bitmap (4, 2))
      {
        image.Save (Path.Combine (folder, "report_files", "image001.png"), ImageFormat.Png);
      }
      string template = Path.Combine (folder, "test.dcpt");
      File.WriteAllText (template, "// SETTINGS START\r\n//option \"OUTPUT_TYPE\" \"HTML5\"\r\n" + header + "// SETTINGS END\r\n" + rules);
      string output = Path.Combine (outputFolder == null ? folder : Path.Combine (folder, outputFolder), "report.html");

      CleanerOptions options = new CleanerOptions ();
      CleanupOptions cleanup = new CleanupOptions ();
      cleanup.StatusHandler = message => messages.Add (message);
      TextCleaner cleaner = new TextCleaner (ref options, ref cleanup);
      cleaner.ReadTemplate (template);
      ThreadedConversion job = new ThreadedConversion (Path.Combine (folder, "report.htm"), output, 0, template, false, false, options, cleanup, cleaner);
      job.RunThreadedConversion (null);
      Assert.False (job.IsError, job.Error);
      return output;
    }

    static string Clean (string rules, List<string> messages = null)
    {
      return File.ReadAllText (Convert ("", rules, messages ?? new List<string> ()));
    }

    [Fact]
    public void TemplateHeaderAndRulesCleanAWordPage ()
    {
      List<string> messages = new List<string> ();
      string output = Convert ("//option \"PAGE_TITLE\" \"%FILENAME% (clean)\"\r\n//option \"INPUT_ENCODING\" \"AUTO\"\r\n",
        "replace_text \"Sales rose\" \"Revenue grew\"\r\ndelete_tag \"o:p\"\r\nadd_html_after_opening_tag \"body\" \"<p>Top</p>\"\r\n" +
        "replace_css_rule \"MsoNormal\" \"normal\"\r\n", messages);
      string html = File.ReadAllText (output);

      Assert.Contains ("<title>report (clean)</title>", html);
      Assert.Contains ("Revenue grew by <b>12%</b> in May.</p>", html);
      Assert.DoesNotContain ("o:p>", html);
      Assert.Contains ("<body lang=EN-GB><p>Top</p>", html);
      Assert.Contains ("p.normal {", html);
      Assert.Contains ("<p class=normal>", html);
      // a Word-saved page is taken as it stands (no Word engine): its image stays where its link points
      Assert.True (File.Exists (Path.Combine (Path.GetDirectoryName (output), "report_files", "image001.png")));
      Assert.Contains ("src=\"report_files/image001.png\"", html);
      Assert.Empty (messages);
    }

    [Fact]
    public void TextAndRegexRulesReplaceWhatTheyMatch ()
    {
      string html = Clean ("replace_text_count \"chapter\" \"part\" \"1\"\r\ndelete_text \" in May\"\r\nregexp_ignore_case\r\n" +
        "replace_regexp_text \"SALES (\\w+)\" \"Turnover $1\"\r\nreplace_regexp_text_count \"<p class=MsoNormal\" \"<p\" \"1\"\r\n" +
        "find_and_replace_regexp_text \"<h1>[^<]*\" \"first\" \"1st\"\r\ndelete_regexp_text \"<!--\\[if[\\s\\S]*?<!\\[endif\\]-->\"\r\n");

      Assert.Contains ("<h1>1st part<o:p>", html);
      Assert.Contains ("<p style='margin-left:36.0pt;mso-list:l0 level1 lfo1'>Turnover rose by <b>12%</b>.<o:p>", html);
      Assert.Contains ("<p class=MsoNormal><o:p>", html);
      Assert.DoesNotContain ("mso 9", html);
    }

    [Fact]
    public void TagRulesDeleteAndRenameTags ()
    {
      string html = Clean ("delete_tag_with_content \"style\"\r\ndelete_tag \"span\"\r\ndelete_empty_tag \"p\"\r\nrename_tag \"b\" \"strong\"\r\n" +
        "delete_tag \"o:p\"\r\ndelete_all_empty_tags\r\n");

      Assert.DoesNotContain ("<style", html);
      Assert.DoesNotContain ("span", html);
      Assert.Contains ("<strong>12%</strong>", html);
      Assert.Contains ("<p class=MsoNormal>&nbsp;</p>", html);
      Assert.Contains ("<p class=MsoNormal><img width=4 height=2 src=\"report_files/image001.png\"></p>", html);
      Assert.DoesNotContain ("<p class=MsoNormal></p>", html);
    }

    [Fact]
    public void AttributeRulesSetRemoveAndRenameAttributes ()
    {
      string html = Clean ("add_tag_attribute \"img\" \"width\" \"40\"\r\ndelete_tag_attribute \"p\" \"style\"\r\ndelete_attribute \"class\"\r\n" +
        "delete_all_tag_attributes \"body\"\r\nrename_attribute \"height\" \"data-height\"\r\n");

      Assert.Contains ("<img width=40 data-height=2 src=\"report_files/image001.png\">", html);
      Assert.Contains ("<p>Sales rose", html);
      Assert.Contains ("<body>", html);
      Assert.DoesNotContain ("MsoNormal", html.Substring (html.IndexOf ("<body")));
    }

    [Fact]
    public void AddHtmlRulesInsertAtTheirFourPlacesAndTheHeaderAndFooter ()
    {
      string html = Clean ("add_html_before_opening_tag \"h1\" \"<hr>\"\r\nadd_html_after_closing_tag \"h1\" \"<br>\"\r\n" +
        "add_html_before_closing_tag \"div\" \"<i>end</i>\"\r\nset_custom_header \"body\" \"<header>H</header>\"\r\n" +
        "set_custom_footer \"body\" \"<footer>F</footer>\"\r\n");

      Assert.Contains ("<hr><h1>First chapter<o:p></o:p></h1><br>", html);
      Assert.Contains ("<i>end</i></div>", html);
      Assert.Contains ("<body lang=EN-GB><header>H</header>", html);
      Assert.Contains ("<footer>F</footer></body>", html);
    }

    [Fact]
    public void CssRulesRenameClassesAndKeepOnlyTheListedProperties ()
    {
      string html = Clean ("replace_css_rule \"MsoNormal\" \"body-text\"\r\ndelete_all_css_styles_excluding \"margin,font-size\"\r\n");

      Assert.Contains ("p.body-text {", html);
      Assert.Contains ("margin:0cm", html);
      Assert.Contains ("font-size:12.0pt", html);
      Assert.DoesNotContain ("mso-style-parent", html);
      Assert.Contains ("<p class=body-text>", html);
    }

    [Fact]
    public void CssRulesToRemoveAreMatchedAsWritten ()
    {
      // the stylesheet of the separate CSS file, as ApplyStyleRules hands it over
      string css = Path.Combine (Path.GetTempPath (), "wc-css-" + Guid.NewGuid ().ToString ("N") + ".css");
      File.WriteAllText (css, "h1+p {color:red}\r\np.note {margin:0}\r\npanote {margin:1}\r\n");
      try
      {
        Assert.True (new TextProcessor ().RemoveRulesFromFile (css, "h1+p}p.note"));
        Assert.Equal ("\r\n\r\npanote {margin:1}\r\n", File.ReadAllText (css));
      }
      finally
      {
        File.Delete (css);
      }
    }

    [Fact]
    public void TextCutToAShareStopsAtTheEndOfTheText ()
    {
      CleanerOptions options = new CleanerOptions ();
      Assert.Equal ("", options.TruncateToRatio ("", 0.5));
      Assert.Equal ("abc", options.TruncateToRatio ("abc", 0.9));
    }

    [Fact]
    public void TidyCleansTheWordMarkupInCleanMode ()
    {
      string html = File.ReadAllText (Convert ("//option \"CLEAN_MODE\" \"ON\"\r\n//option \"APPLY_STYLES\" \"TRUE\"\r\n", "", new List<string> ()));

      Assert.Contains ("<!DOCTYPE html>", html);
      Assert.DoesNotContain ("o:p", html);
      Assert.DoesNotContain ("mso-", html);
      Assert.DoesNotContain ("[if", html);
      Assert.Contains ("<h1>First chapter</h1>", html);
    }

    [Fact]
    public void WordHtmlThroughTheEngineGetsItsImageIntoTheImagesFolder ()
    {
      string output = Convert ("//option \"SHOW_HIDDEN_TEXT\" \"TRUE\"\r\n//option \"IMAGES_FOLDER\" \"pics\"\r\n", "", new List<string> (), "out");
      string html = File.ReadAllText (output);

      Assert.StartsWith ("pics/", ConversionTests.Links (html, output)[0]);
    }

    [Fact]
    public void UnknownCommandsAndRulesMissingTheirCountAreReported ()
    {
      List<string> messages = new List<string> ();
      string html = Clean ("no_such_command \"x\"\r\nreplace_text_count \"Sales\" \"Revenue\"\r\nreplace_regexp_text_count \"Sales\" \"Revenue\" \"\"\r\n" +
        "replace_text \"May\" \"June\"\r\n", messages);

      Assert.Contains ("in June.", html);
      Assert.Contains ("Sales rose", html);
      Assert.Equal (3, messages.Count);
      Assert.Contains ("no_such_command", messages[0]);
    }

    [Fact]
    public void TemplateOptionsWrittenByTheEditorAreReadBackTheSame ()
    {
      CleanupOptions cleanup = new CleanupOptions ();
      CleanerOptions options = new CleanerOptions ();
      options.CleanMode = ConversionMode.On;
      options.OutputFormat = OutputType.XHTML;
      options.SplitOutput = true;
      options.SplitMarker = "h2";
      options.SplitIndex = true;
      options.ImageFormat = ImageType.JPG;
      options.ImageDpi = 75;
      options.CssMode = CSSType.CSSInSeparateFile;
      options.InputEncoding = System.Text.Encoding.Unicode;
      options.DetectInputEncoding = true;
      options.OutputEncoding = System.Text.Encoding.ASCII;
      options.ShowHiddenText = true;
      options.EntityKind = EntityConverter.ENTITY_TYPE.NUMERIC;
      options.ImagesFolder = "pics";
      string path = Path.Combine (Path.GetTempPath (), "wc-roundtrip-" + Guid.NewGuid ().ToString ("N") + ".dcpt");
      try
      {
        string text;
        using (TemplateManagement editor = new TemplateManagement (ref cleanup))
        {
          text = editor.BuildTemplateText (options);
          File.WriteAllText (path, text);
          CleanerOptions read = new CleanerOptions ();
          new TextCleaner (ref read, ref cleanup).ReadTemplate (path);

          Assert.Equal (ConversionMode.On, read.CleanMode);
          Assert.Equal (OutputType.XHTML, read.OutputFormat);
          Assert.True (read.SplitOutput && read.SplitIndex && read.ShowHiddenText && read.DetectInputEncoding);
          Assert.Equal ("h2", read.SplitMarker);
          Assert.Equal (ImageType.JPG, read.ImageFormat);
          Assert.Equal (75, read.ImageDpi);
          Assert.Equal (CSSType.CSSInSeparateFile, read.CssMode);
          Assert.Equal (System.Text.Encoding.ASCII, read.OutputEncoding);
          Assert.Equal (EntityConverter.ENTITY_TYPE.NUMERIC, read.EntityKind);
          Assert.Equal ("pics", read.ImagesFolder);
          Assert.Equal (text, editor.BuildTemplateText (read));
        }
      }
      finally
      {
        File.Delete (path);
      }
    }
  }
}
