using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using WordCleaner.Properties;
using Xunit;

namespace WordCleaner.Tests
{
  // The main window's template menu and the template editor, on a templates folder of the test's own.
  public class TemplateTests : IDisposable
  {
    internal const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

    readonly string folder = Path.Combine (Path.GetTempPath (), "wc-tmpl-" + Guid.NewGuid ().ToString ("N")) + Path.DirectorySeparatorChar;
    readonly string savedFolder = ApplicationRegistry.GetValue (AppRegistry.TemplatesFolder);
    readonly string savedTemplate = ApplicationRegistry.GetValue (AppRegistry.LastTemplate);
    readonly byte savedSort = Settings.Default.TemplateSortingMode;
    readonly Form[] before = Application.OpenForms.Cast<Form> ().ToArray ();
    readonly MainEasyForm form;

    public TemplateTests ()
    {
      Directory.CreateDirectory (folder);
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, folder);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Alpha");
      new TextCleaner ().WriteDefaultTemplate (Template ("Alpha"));
      ApplicationRegistry.Initialize ();
      form = new MainEasyForm ();
      form.Show ();
      Application.DoEvents ();
    }

    public void Dispose ()
    {
      foreach (Form open in Application.OpenForms.Cast<Form> ().Except (before).ToArray ())
        open.Dispose ();
      Settings.Default.TemplateSortingMode = savedSort;
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, savedFolder);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, savedTemplate);
      Directory.Delete (folder, true);
    }

    string Template (string name)
    {
      return folder + name + FileWorkspace.FileExtension;
    }

    // puts a replacement rule into Alpha's generated section, where the editor reads its blocks
    void Rules (string rule)
    {
      string end = "// AUTO GENERATED CODE END";
      File.WriteAllText (Template ("Alpha"), File.ReadAllText (Template ("Alpha")).Replace (end, "// REPLACEMENTS START\r\n" + rule + "\r\n// REPLACEMENTS END\r\n" + end));
    }

    internal static object Get (object target, string field)
    {
      return target.GetType ().GetField (field, Any).GetValue (target);
    }

    internal static T Get<T> (object target, string field)
    {
      return (T) Get (target, field);
    }

    internal static object Call (object target, string method, params object[] args)
    {
      return target.GetType ().GetMethods (Any).First (m => m.Name == method && m.GetParameters ().Length == args.Length).Invoke (target, args);
    }

    // Runs action; each dialog opening meanwhile is handed to answer if given, else an input box gets input and OK,
    // a file dialog gets the file typed in and Open, a message box is closed. Gives the messages shown. A dialog is
    // answered from its own message loop, so that a dialog it opens in turn is answered too; an answer that fails
    // closes its dialog and fails the run.
    internal static List<string> Run (Action action, string input = null, string file = null, Action<Form> answer = null)
    {
      List<string> messages = new List<string> ();
      List<Form> seen = new List<Form> ();
      Exception failure = null;
      using (Timer timer = new Timer { Interval = 100 })
      {
        timer.Tick += (sender, e) =>
        {
          foreach (Form dialog in Application.OpenForms.Cast<Form> ().Where (f => f.Visible && f.Modal && !seen.Contains (f)).ToArray ())
          {
            seen.Add (dialog);
            FieldInfo text = dialog.GetType ().GetField ("msgbox_text", Any);
            if (text != null)
            {
              messages.Add ((string) text.GetValue (dialog));
              dialog.DialogResult = DialogResult.OK;
            }
            else
              dialog.BeginInvoke ((Action) (() =>
              {
                try
                {
                  Answer (dialog, input, file, answer);
                }
                catch (Exception ex)
                {
                  failure = ex;
                  dialog.Close ();
                }
              }));
          }
        };
        timer.Start ();
        action ();
      }
      if (failure != null)
        throw new InvalidOperationException ("A dialog's answer failed", failure);
      return messages;
    }

    static void Answer (Form dialog, string input, string file, Action<Form> answer)
    {
      if (answer != null)
        answer (dialog);
      else if (dialog is InputBoxDialog)
      {
        ((TextBox) Get (dialog, "inputTextBox")).Text = input;
        dialog.DialogResult = DialogResult.OK;
      }
      else if (file != null)
      {
        List<Control> all = new List<Control> ();
        Action<Control> walk = null;
        walk = control => { all.Add (control); foreach (Control child in control.Controls) walk (child); };
        walk (dialog);
        all.OfType<ComboBox> ().First (box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        dialog.AcceptButton.PerformClick ();
      }
      else
        dialog.DialogResult = DialogResult.OK;
    }

    // A click on the template menu entry, as the radial menu passes it
    List<string> Menu (string item, string input = null, string file = null)
    {
      return Run (() => Call (form, "HandleMenuItemClick", Get (form, item), EventArgs.Empty), input, file);
    }

    string[] Listed
    {
      get { return ((ComboBoxEx) Get (form, "converterBox")).Items.Cast<object> ().Select (item => item.ToString ()).ToArray (); }
    }

    string Selected
    {
      get { return ((ComboBoxEx) Get (form, "converterBox")).Text; }
    }

    TemplateManagement Editor
    {
      get { return (TemplateManagement) Get (form, "templateManagement"); }
    }

    [Fact]
    public void NewTemplateIsWrittenWithTheDefaultSettingsAndOpenedInTheEditor ()
    {
      Menu ("newTemplateItem", "Gamma");

      Assert.Contains ("//option \"OUTPUT_TYPE\" \"HTML5\"", File.ReadAllText (Template ("Gamma")));
      Assert.Equal (new[] { "HTML templates", "Alpha", "Gamma" }, Listed);
      Assert.Equal ("Gamma", Selected);
      Assert.True (Editor.Visible);
      Assert.Equal ("Template editor - Gamma", Editor.Text);
    }

    [Fact]
    public void LiteEditionCanNeitherCreateNorEditTemplates ()
    {
      form._settings.RegisteredApp = RegisteredAppType.LITE;

      List<string> messages = Menu ("newTemplateItem", "Gamma").Concat (Menu ("editTemplateItem")).ToList ();

      Assert.Equal (2, messages.Count (message => message.Contains ("cannot create or edit templates")));
      Assert.False (File.Exists (Template ("Gamma")));
      Assert.Null (Editor);
    }

    [Fact]
    public void CopyIsAddedUnderTheNewNameAndOpened ()
    {
      Menu ("copyTemplateItem", "Beta");

      Assert.Equal (File.ReadAllText (Template ("Alpha")), File.ReadAllText (Template ("Beta")));
      Assert.Equal (new[] { "HTML templates", "Alpha", "Beta" }, Listed);
      Assert.Equal ("Template editor - Beta", Editor.Text);
    }

    [Fact]
    public void RenamedTemplateKeepsItsPlaceUnderTheNewName ()
    {
      string text = File.ReadAllText (Template ("Alpha"));
      File.WriteAllText (Template ("Beta"), text);

      Assert.Equal (new[] { "Please enter a name that differs from the current template's name." }, Menu ("renameTemplateItem", "Alpha"));
      Assert.Equal (new[] { "A template with this name already exists." }, Menu ("renameTemplateItem", "Beta"));
      Menu ("renameTemplateItem", "Omega");

      Assert.False (File.Exists (Template ("Alpha")));
      Assert.Equal (text, File.ReadAllText (Template ("Omega")));
      Assert.Equal (new[] { "HTML templates", "Beta", "Omega" }, Listed);
      Assert.Equal ("Omega", Selected);
    }

    [Fact]
    public void ImportedTemplatesGetUniqueNames ()
    {
      string outside = Path.Combine (Path.GetTempPath (), "Alpha" + FileWorkspace.FileExtension);
      File.WriteAllText (outside, File.ReadAllText (Template ("Alpha")));
      try
      {
        Menu ("importTemplatesItem", file: outside);
      }
      finally
      {
        File.Delete (outside);
      }

      Assert.Equal (new[] { "HTML templates", "Alpha 1", "Alpha" }, Listed);
      Assert.Equal ("Alpha 1", Selected);
    }

    [Fact]
    public void DeleteAsksFirstAndRemovesTheTemplate ()
    {
      List<string> messages = Menu ("deleteTemplateItem");

      Assert.Equal (new[] { "Delete the template \"Alpha.dcpt\"?" }, messages);
      Assert.False (File.Exists (Template ("Alpha")));
      Assert.Empty (Listed);
    }

    [Fact]
    public void TemplateListFollowsTheChosenSortOrder ()
    {
      new TextCleaner ().WriteDefaultTemplate (Template ("Beta"));
      File.SetLastWriteTime (Template ("Alpha"), DateTime.Now.AddDays (-2));
      new TextCleaner ().WriteDefaultTemplate (Template ("Gamma"));
      File.SetLastWriteTime (Template ("Beta"), DateTime.Now.AddDays (-1));

      Call (form, "SortTemplatesByDate", null, EventArgs.Empty);
      Assert.Equal (new[] { "Gamma", "Beta", "Alpha" }, Listed);
      Call (form, "SortTemplatesByName", null, EventArgs.Empty);
      Assert.Equal (new[] { "Alpha", "Beta", "Gamma" }, Listed);
    }

    [Fact]
    public void DefaultOrderListsTheTemplatesUnderTheirOutputTypesAndEachOrderKeepsTheTemplateChosen ()
    {
      string text = File.ReadAllText (Template ("Alpha"));
      File.WriteAllText (Template ("Beta"), text.Replace ("\"OUTPUT_TYPE\" \"HTML5\"", "\"OUTPUT_TYPE\" \"PDF\""));
      File.WriteAllText (Template ("Gamma"), text.Replace ("\"OUTPUT_TYPE\" \"HTML5\"", "\"OUTPUT_TYPE\" \"TXT\""));
      Run (() => form.SetTemplateInTemplatesDropDownList ("Beta"));

      Call (form, "SortTemplatesByName", null, EventArgs.Empty);
      Assert.Equal ("Beta", Selected);
      Call (form, "SortTemplatesDefault", null, EventArgs.Empty);
      Assert.Equal (new[] { "HTML templates", "Alpha", "Text templates", "Gamma", "PDF templates", "Beta" }, Listed);
      Assert.Equal ("Beta", Selected);
    }

    [Fact]
    public void TemplateSavedFromTheEditorReopensTheSameAndTheEngineAppliesIt ()
    {
      Run (() => form.SetTemplateInTemplatesDropDownList ("Alpha"));
      Menu ("editTemplateItem");
      TemplateManagement editor = Editor;
      Action<string, string> type = (control, text) => ((Control) Get (editor, control)).Text = text;
      Action<string> tick = control => ((CheckBox) Get (editor, control)).Checked = true;
      Action<string> click = handler => Call (editor, handler, null, EventArgs.Empty);
      string settings = null;

      Run (() => {
      // three options: cleaning on, HTML output, empty paragraphs removed, numeric entities
      tick ("cleaningOnRadio");
      tick ("outputHtmlRadio");
      tick ("removeEmptyParagraphsCheckBox");
      tick ("entitiesNumericRadio");
      // one rule of each list
      type ("ruleKeyTextBox", "");
      type ("ruleFindTextBox", "Hello \"you\"");
      type ("ruleReplaceTextBox", "Goodbye");
      click ("OnAddRuleClick");
      type ("insertTagComboBox", "body");
      type ("insertCodeEditor", "<p class=\"top\">Top</p>");
      tick ("afterOpeningTagRadio");
      click ("AddHtmlInsert");
      type ("deleteTagComboBox", "font");
      click ("AddDeleteTag");
      type ("deleteAttributeComboBox", "lang");
      click ("AddDeleteAttribute");
      type ("emptyTagComboBox", "span");
      click ("AddEmptyTag");
      type ("cssFindTextBox", "MsoNormal");
      type ("cssReplaceTextBox", "normal");
      click ("AddCssRule");
      type ("attributeTagComboBox", "p");
      type ("attributeNameTextBox", "style");
      click ("AddTagAttributeEntry");
      type ("headerEditor", "<div>Head</div>");
      type ("footerEditor", "<div>Foot\r\n</div>");
      tick ("SetPropertiesCheckBox");
      tick ("TitleEnabledCheckBox");
      type ("TitleTextBox", "My title");
      type ("keepCssStylesTextBox", "color");
      tick ("standardRulesCheckBox");
      type ("customCodeEditor", "public string Process(string text) { return text; }");
      type ("templateDescriptionTextBox", "A test template");
      settings = editor.BuildSettingsText ();
      click ("SaveButtonClick");
      click ("CloseForm");
      });

      string saved = File.ReadAllText (Template ("Alpha"));
      Assert.Equal (settings, saved);
      Assert.Equal (OutputType.HTML, form._converters.OutputFormat);
      foreach (string line in new[] { "remove_empty_paragraphs ON", "//option \"CLEAN_MODE\" \"ON\"", "//option \"OUTPUT_TYPE\" \"HTML\"", "//option \"ENTITY_KIND\" \"NUMERIC\"",
        "replace_text \"Hello \\qyou\\q\" \"Goodbye\"", "add_html_after_opening_tag \"body\" \"<p class=\\qtop\\q>Top</p>\"",
        "delete_tag \"font\"", "delete_attribute \"lang\"", "delete_empty_tag \"span\"", "replace_css_rule \"MsoNormal\" \"normal\"",
        "delete_tag_attribute \"p\" \"style\"", "set_custom_header \"body\" \"<div>Head</div>\"", "set_custom_footer \"body\" \"<div>Foot\\n</div>\"",
        "//set_property \"PROPERTY\" \"title=My title;\"", "//keep_css_style \"style\" \"color;\"", "// STANDARD CLEANING RULES START", "// A test template" })
        Assert.Contains (line + "\r\n", saved);

      Menu ("editTemplateItem");
      Assert.NotSame (editor, Editor);
      Assert.Equal (saved, Editor.BuildSettingsText ());
      Assert.True (((CheckBox) Get (Editor, "outputHtmlRadio")).Checked);
      Assert.Equal ("\"Hello \"you\"\" -> \"Goodbye\"", ((ListView) Get (Editor, "replaceRulesListView")).Items[0].Text);

      string sample = folder + "sample.htm";
      File.WriteAllText (sample, "<html><head><title>Sample</title><style>p.MsoNormal {color:red}</style></head>\r\n<body lang=\"en\">\r\n"
        + "<p class=\"MsoNormal\" style=\"margin:0\">Hello \"you\" and <font color=\"red\">font</font><span></span></p>\r\n</body></html>\r\n");
      string output = File.ReadAllText (Editor.GetConvertedFilePathForTemplateCode (sample, saved));
      Assert.Contains ("<body><p class=\"top\">Top</p><div>Head</div>", output);
      Assert.Contains ("<p class=\"normal\">Goodbye and font</p>", output);
      Assert.Contains ("<div>Foot\r\n</div></body>", output);
      Assert.DoesNotContain ("lang=", output);
    }

    [Fact]
    public void EditorOpensTheTemplateFileItIsGiven ()
    {
      File.WriteAllText (Template ("Beta"), File.ReadAllText (Template ("Alpha")).Replace ("\"OUTPUT_TYPE\" \"HTML5\"", "\"OUTPUT_TYPE\" \"PDF\""));
      Menu ("editTemplateItem");

      Run (() => Editor.OpenFile (Template ("Beta")));

      Assert.Contains ("//option \"OUTPUT_TYPE\" \"PDF\"", ((Control) Get (Editor, "editor")).Text);
      Assert.True (((CheckBox) Get (Editor, "outputPdfRadio")).Checked);
    }

    [Fact]
    public void EachOutputTypeChosenInTheEditorWritesItsExtensionAndConvertsToIt ()
    {
      string sample = folder + "sample.docx";
      ConversionTests.WriteSample (sample);
      Run (() => form.SetTemplateInTemplatesDropDownList ("Alpha"));
      Menu ("editTemplateItem");
      TemplateManagement editor = Editor;
      // each choice: its extension and a mark of its content
      foreach (string[] choice in new[] { new[] { "outputPdfRadio", ".pdf", "%PDF" }, new[] { "outputDocxRadio", ".docx", "word/document.xml" },
        new[] { "outputDocRadio", ".doc", "{\\rtf" }, new[] { "outputOdtRadio", ".odt", "content.xml" },
        new[] { "outputRtfRadio", ".rtf", "{\\rtf" }, new[] { "outputFixedHtmlRadio", ".html", "dcp-page" } })
      {
        Run (() => { ((CheckBox) Get (editor, choice[0])).Checked = true; Call (editor, "SaveButtonClick", null, EventArgs.Empty); });
        Assert.Contains ("//option \"OUTPUT_EXTENSION\" \"" + choice[1] + "\"", File.ReadAllText (Template ("Alpha")));
        form.ProcessFileList (new[] { sample });
        Run (() => form.ConvertFiles (false));
        Assert.Contains (choice[2], File.ReadAllText (Path.ChangeExtension (sample, choice[1])));
        Call (form, "ClearFileList", null, EventArgs.Empty);
      }
    }

    [Fact]
    public void PdfImageChoicesAndQualityReopenAsSaved ()
    {
      Run (() => form.SetTemplateInTemplatesDropDownList ("Alpha"));
      // Automatic, then JPEG with quality 75
      foreach (string choice in new[] { "pdfImagesAutoRadio", "pdfImagesJpegRadio" })
      {
        Menu ("editTemplateItem");
        TemplateManagement editor = Editor;
        Run (() => {
        ((CheckBox) Get (editor, "outputPdfRadio")).Checked = true;
        ((CheckBox) Get (editor, choice)).Checked = true;
        ((Control) Get (editor, "pdfJpegQualityInput")).Text = "75";
        Call (editor, "SaveButtonClick", null, EventArgs.Empty);
        Call (editor, "CloseForm", null, EventArgs.Empty);
        });
        string saved = File.ReadAllText (Template ("Alpha"));

        List<string> messages = Menu ("editTemplateItem");
        Assert.Empty (messages);
        Assert.True (((CheckBox) Get (Editor, choice)).Checked);
        Assert.Equal (saved, Editor.BuildSettingsText ());
      }
      Assert.Equal ("75", ((Control) Get (Editor, "pdfJpegQualityInput")).Text);
      Assert.Contains ("//option \"JPEG_QUALITY\" \"75\"", Editor.BuildSettingsText ());
    }

    [Fact]
    public void RuleTextWithQuotesPercentsAndLineBreaksReopensAsTypedAndConvertsAsWritten ()
    {
      Run (() => form.SetTemplateInTemplatesDropDownList ("Alpha"));
      Menu ("editTemplateItem");
      TemplateManagement editor = Editor;
      Action<string, string> type = (control, text) => ((Control) Get (editor, control)).Text = text;
      Action<string> click = handler => Call (editor, handler, null, EventArgs.Empty);
      Run (() => {
      ((CheckBox) Get (editor, "outputHtmlRadio")).Checked = true;
      type ("ruleFindTextBox", "Say \"50%\"");
      type ("ruleReplaceTextBox", "Line\r\nbreak");
      click ("OnAddRuleClick");
      type ("cssFindTextBox", "a\"50%");
      type ("cssReplaceTextBox", "b\r\nc");
      click ("AddCssRule");
      type ("attributeTagComboBox", "p");
      type ("attributeNameTextBox", "d\"50%");
      click ("AddTagAttributeEntry");
      click ("SaveButtonClick");
      click ("CloseForm");
      });
      string saved = File.ReadAllText (Template ("Alpha"));

      Menu ("editTemplateItem");
      Assert.Equal (saved, Editor.BuildSettingsText ());
      Assert.Equal (new[] { "\"Say \"50%\"\" -> \"Line\r\nbreak\"", "\"a\"50%\" -> \"b\r\nc\"", "\"p\" = \"d\"50%\"" },
        new[] { "replaceRulesListView", "cssRulesListView", "tagAttributesListView" }.Select (list => ((ListView) Get (Editor, list)).Items[0].Text));
      string sample = folder + "sample.htm";
      File.WriteAllText (sample, "<html><body><p>Say \"50%\"</p></body></html>");
      Assert.Contains ("<p>Line\r\nbreak</p>", File.ReadAllText (Editor.GetConvertedFilePathForTemplateCode (sample, saved)));
    }

    [Fact]
    public void PreviewShowsTheConvertedSampleAndClosingDeletesItAndKeepsTheWindowState ()
    {
      string sample = folder + "sample.htm";
      File.WriteAllText (sample, "<html><head><title>Sample</title></head><body lang=\"en\"><p>One</p></body></html>");
      Rules ("replace_text \"One\" \"Two\"");
      Run (() => form.SetTemplateInTemplatesDropDownList ("Alpha"));
      CleanerOptions mainOptions = form._converters;
      Menu ("editTemplateItem");
      TemplateManagement editor = Editor;
      ((Control) Get (editor, "sampleTextBox")).Text = sample;
      editor.Size = new System.Drawing.Size (900, 650);

      Call (editor, "PreviewSampleDocument", null, EventArgs.Empty);
      string preview = (string) Get (editor, "currentFilePath");
      Assert.Contains ("<p>Two</p>", ((Control) Get (editor, "outputEditor")).Text);
      Assert.Same (mainOptions, form._converters);
      Call (editor, "CloseForm", null, EventArgs.Empty);

      Assert.False (editor.Visible);
      Assert.False (File.Exists (preview));
      Menu ("editTemplateItem");
      Assert.Equal (sample, ((Control) Get (Editor, "sampleTextBox")).Text);
      Assert.Equal (new System.Drawing.Size (900, 650), Editor.Size);
    }

    [Fact]
    public void FunctionBuilderWritesATemplateLineAndReadsItBack ()
    {
      Menu ("editTemplateItem");
      TemplateManagement editor = Editor;
      ((SuperTabControl) Get (editor, "tabControl")).SelectedTabIndex = 1;
      ComboBox functions = (ComboBox) Get (editor, "functionComboBox");
      Control first = (Control) Get (editor, "firstParameterTextBox"), second = (Control) Get (editor, "secondParameterTextBox");
      functions.SelectedItem = "replace_text";
      first.Text = "Hello \\qyou\\q";
      second.Text = "Bye";
      Call (editor, "InsertFunctionCall", null, EventArgs.Empty);
      ScintillaNET.Scintilla code = (ScintillaNET.Scintilla) Get (editor, "editor");
      Assert.EndsWith ("\r\nreplace_text \"Hello \\qyou\\q\" \"Bye\"\r\n", code.Text);

      Call (editor, "ClearInputs", null, EventArgs.Empty);
      code.SelectionStart = code.GetFirstCharIndexFromLine (code.Lines.Count - 2);
      editor.LoadFieldsFromEditor ();
      Assert.Equal (new[] { "replace_text", "Hello \\qyou\\q", "Bye" }, new[] { functions.Text, first.Text, second.Text });
      Call (editor, "DeleteFunctionLine", null, EventArgs.Empty);
      Assert.DoesNotContain ("replace_text", code.Text);
    }

    [Fact]
    public void ACountRuleMissingItsCountOpensAsAPlainRule ()
    {
      Rules ("replace_text_count \"a\" \"b\"");

      Menu ("editTemplateItem");

      Assert.Contains ("replace_text \"a\" \"b\"\r\n", Editor.BuildSettingsText ());
    }

    [Fact]
    public void ClassNamesAreImportedFromTheConvertedSample ()
    {
      string sample = folder + "sample.htm";
      File.WriteAllText (sample, "<html><head><style>p.MsoNormal {margin:0} p.note {color:red} h1.title {color:blue}</style></head><body><p class=\"note\">One</p></body></html>");
      System.Collections.Specialized.StringCollection saved = Settings.Default.FindCSSRules;
      Menu ("editTemplateItem");
      ((CheckBox) Get (Editor, "normalCssRadio")).Checked = true;
      try
      {
        Run (() => Call (Editor, "ImportClassNamesFromDocument", null, EventArgs.Empty), file: sample);
        Assert.Equal (new[] { "note", "title" }, ((ComboBox) Get (Editor, "cssClassComboBox")).Items.Cast<object> ().Select (item => item.ToString ()));
      }
      finally
      {
        Settings.Default.FindCSSRules = saved;
        Settings.Default.Save ();
      }
    }

    [Fact]
    public void GeneratedCodeSectionsAreFoundAndRewrittenWithinTheirText ()
    {
      string text = "if (a) { b(); }\r\n// @#) CanChange(BusinessFunction!\r\nvoid Run() { }";

      Assert.Equal ("BusinessFunction!\r\nvoid Run() { }", FileWorkspace.ExtractMarkedSection (text));
      Assert.Equal ("if (a) { b(); }\r\n// @#) CanChange(BusinessFunction!\r\npublic static MakeResult Changemake(MakeContext context)" + Environment.NewLine + "void Run() { }",
        FileWorkspace.ReplaceGeneratedSection (text, "Changemake"));
    }

    [Fact]
    public void PersonalEditionLocksTheCodeAndExportPages ()
    {
      form._settings.RegisteredApp = RegisteredAppType.PERSONAL;
      Menu ("editTemplateItem");
      SuperTabControl pages = (SuperTabControl) Get (Editor, "optionTabs");

      List<string> messages = Run (() => pages.SelectedTabIndex = 17);

      Assert.Equal (new[] { "The options on this page are not available in your edition of Doc Converter Pro." }, messages);
      Assert.All (new[] { "cleanupGroupPanel", "reportTabPanel", "reportSettingsTabPanel", "browserTabPanel" }, panel => Assert.False (((Control) Get (Editor, panel)).Enabled));
    }
  }
}
