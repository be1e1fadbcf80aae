using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using WordCleaner.Properties;
using Xunit;

namespace WordCleaner.Tests
{
  // The main window's jobs through its own methods, as its buttons, menus and grid call them, on Word-saved pages
  // in a folder of the test's own with a templates folder of its own.
  public class MainWindowTests : IDisposable
  {
    static readonly string[] Keys = { AppRegistry.AddAllFiles, AppRegistry.IncludeSubfolders, AppRegistry.KeepFolderStructure, AppRegistry.LastFolder,
      AppRegistry.UseBuiltInEditor, AppRegistry.LastTemplate, AppRegistry.ShowLogDuringConversion, AppRegistry.TemplatesFolder };

    readonly string folder = Path.Combine (Path.GetTempPath (), "wc-main-" + Guid.NewGuid ().ToString ("N"));
    readonly string templates;
    readonly Dictionary<string, string> saved = Keys.ToDictionary (key => key, key => ApplicationRegistry.GetValue (key));
    readonly bool savedSingle = Settings.Default.SingleThreadedConversion;
    readonly Form[] before = Application.OpenForms.Cast<Form> ().ToArray ();
    readonly MainEasyForm form;

    public MainWindowTests ()
    {
      templates = Path.Combine (folder, "templates") + Path.DirectorySeparatorChar;
      Directory.CreateDirectory (templates);
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, templates);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Plain");
      ApplicationRegistry.SetFlag (AppRegistry.ShowLogDuringConversion, false);
      Template ("Plain", "HTML5", ".html");
      ApplicationRegistry.Initialize ();
      form = new MainEasyForm ();
      form.Show ();
      Application.DoEvents ();
    }

    public void Dispose ()
    {
      Settings.Default.SingleThreadedConversion = savedSingle;
      foreach (Form open in Application.OpenForms.Cast<Form> ().Except (before).ToArray ())
        open.Dispose ();
      foreach (KeyValuePair<string, string> value in saved)
        ApplicationRegistry.SetValue (value.Key, value.Value);
      Directory.Delete (folder, true);
    }

    [Fact]
    public void AddedFilesGetTheirOutputNamesAndTheGridEditsKeepTheListsInStep ()
    {
      string[] inputs = Pages ("in", "a", "b", "c");
      Assert.Empty (TemplateTests.Run (() => TemplateTests.Call (form, "SelectInputFiles"), file: string.Join (" ", inputs.Select (input => "\"" + input + "\""))));
      Assert.Equal (inputs, form._settings.Rules.Cast<string> ());
      Assert.Equal (inputs.Select (input => Path.ChangeExtension (input, ".html")), form._settings.Exclusions.Cast<string> ());
      Assert.Equal (new[] { "a.htm", "a.html" }, new[] { Grid.GetCell (0, 0).Value, Grid.GetCell (0, 1).Value });
      Assert.Equal (new[] { inputs[0] + " is already in the list." }, Run (() => form.ProcessFileList (new[] { inputs[0] })));

      // b's output renamed in its cell, c moved to the top, then c and a removed: b stays with its own name
      GridCell cell = Grid.GetCell (1, 1);
      cell.Value = "renamed.html";
      TemplateTests.Call (form, "OnGridCellEdited", null, new GridEditEventArgs (cell));
      System.Drawing.Rectangle top = Grid.GetRowDisplayRectangle (0, false);
      System.Drawing.Point at = Grid.PointToScreen (new System.Drawing.Point (top.X + 5, top.Y + 5));
      typeof (Control).GetMethod ("OnDragDrop", TemplateTests.Any).Invoke (Grid, new object[] {
        new DragEventArgs (new DataObject (Grid.PrimaryGrid.Rows[2]), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move) });
      Grid.PrimaryGrid.SetSelectedRows (0, 3, false);
      Grid.PrimaryGrid.SetSelectedRows (0, 2, true);
      form.DeleteSelectedFilesFromGrid (false);
      Assert.Equal (new[] { inputs[1] }, form._settings.Rules.Cast<string> ());
      Assert.Equal (new[] { Path.Combine (folder, "in", "renamed.html") }, form._settings.Exclusions.Cast<string> ());
      Assert.Equal ("b.htm", Grid.GetCell (0, 0).Value);

      Run (() => form.ConvertFiles (false));
      Assert.Contains ("Hello from b", File.ReadAllText (Path.Combine (folder, "in", "renamed.html")));
      TemplateTests.Call (form, "ClearFileList", null, EventArgs.Empty);
      Assert.Equal (0, Grid.PrimaryGrid.Rows.Count + form._settings.Rules.Count + form._settings.Exclusions.Count);
    }

    [Fact]
    public void AnInputNamedWithoutAFolderGetsItsNumberedOutputNameBesideIt ()
    {
      // unique output names: a name already in the list gets a number
      CleanerOptions options = new CleanerOptions ();
      options.IsTransformEnabled = true;
      CleanupOptions settings = new CleanupOptions ();
      settings.Aliases.Add ("a.html", 1);
      Assert.Equal ("a_1.html", options.ComputeOutputPath ("a.htm", settings));
    }

    [Fact]
    public void AFolderAddsTheCheckedTypesWithItsSubfoldersIntoTheTemplatesOutputFolder ()
    {
      string[] top = Pages ("docs", "a"), sub = Pages (Path.Combine ("docs", "sub"), "b");
      File.WriteAllText (Path.Combine (folder, "docs", "old.html"), "<p>old</p>");
      File.WriteAllText (Path.Combine (folder, "docs", "notes.log"), "not a document");
      string output = Path.Combine (folder, "out");
      Directory.CreateDirectory (output);
      Template ("Folder", "HTML5", ".xhtml", output);
      Assert.Empty (Run (() => form.SetTemplateInTemplatesDropDownList ("Folder")));
      ApplicationRegistry.SetValue (AppRegistry.LastFolder, Path.Combine (folder, "docs"));
      ApplicationRegistry.SetFlag (AppRegistry.IncludeSubfolders, true);
      ApplicationRegistry.SetFlag (AppRegistry.KeepFolderStructure, true);

      Assert.Empty (Run (() => TemplateTests.Call (form, "BrowseFolder"), dialog => dialog.AcceptButton.PerformClick ()));
      // *.htm finds old.html too; only the exact extension is kept, and .html itself is a type of its own
      Assert.Equal (new[] { top[0], Path.Combine (folder, "docs", "old.html"), sub[0] }, form._settings.Rules.Cast<string> ().OrderBy (file => file));
      Assert.Contains (Path.Combine (output, "sub", "b.xhtml"), form._settings.Exclusions.Cast<string> ());
      Assert.True (Directory.Exists (Path.Combine (output, "sub")));
    }

    [Fact]
    public void AnOutputNameThatCannotBeBuiltKeepsItsRowAndStopsTheConversionWithTheWindowReady ()
    {
      Pages ("docs", "a");
      string[] sub = Pages (Path.Combine ("docs", "sub"), "b");
      string output = Path.Combine (folder, "out");
      Directory.CreateDirectory (output);
      // a file stands where the subfolder's output folder is to be made
      File.WriteAllText (Path.Combine (output, "sub"), "");
      Template ("Folder", "HTML5", ".html", output);
      ApplicationRegistry.SetValue (AppRegistry.LastFolder, Path.Combine (folder, "docs"));
      ApplicationRegistry.SetFlag (AppRegistry.IncludeSubfolders, true);
      ApplicationRegistry.SetFlag (AppRegistry.KeepFolderStructure, true);
      Run (() => TemplateTests.Call (form, "BrowseFolder"), dialog => dialog.AcceptButton.PerformClick ());
      string failed = "The output file name of " + sub[0] + " could not be built.";
      Assert.Equal (new[] { failed }, Run (() => form.SetTemplateInTemplatesDropDownList ("Folder")));
      Assert.Equal (form._settings.Rules.Count, form._settings.Exclusions.Count);

      List<string> messages = Run (() => Assert.False (form.ConvertFiles (false)));
      Assert.Equal (new[] { failed, "The output file name  is not a valid path. Please rename it in the list." }, messages);
      Assert.Equal (new[] { Cursors.Default, Cursors.Default }, new[] { form.Cursor, Grid.Cursor });
      Assert.False (File.Exists (Path.Combine (output, "a.html")));
    }

    [Fact]
    public void ConvertingOneByOneWritesEachOutputAndAStatusPerRow ()
    {
      Settings.Default.SingleThreadedConversion = true;
      string[] inputs = Pages ("in", "a", "b");
      form.ProcessFileList (inputs);
      List<string> messages = Run (() => Assert.True (form.ConvertFiles (false)));
      Assert.StartsWith ("The files were converted successfully.", Assert.Single (messages));
      foreach (string input in inputs)
        Assert.Contains ("Hello from " + Path.GetFileNameWithoutExtension (input), File.ReadAllText (Path.ChangeExtension (input, ".html")));
      Assert.Equal (new object[] { "Converted", "Converted" }, new[] { Grid.GetCell (0, 2).Value, Grid.GetCell (1, 2).Value });
    }

    [Fact]
    public void ConvertingInParallelWritesTheOutputsAndMarksAFailedRow ()
    {
      string[] inputs = Pages ("in", "a", "b", "c");
      form.ProcessFileList (inputs);
      File.Delete (inputs[1]);
      List<string> messages = Run (() => Assert.True (form.ConvertFiles (false)));
      Assert.StartsWith ("One file could not be converted.", Assert.Single (messages));
      Assert.True (File.Exists (Path.ChangeExtension (inputs[0], ".html")) && File.Exists (Path.ChangeExtension (inputs[2], ".html")));
      Assert.False (File.Exists (Path.ChangeExtension (inputs[1], ".html")));
      Assert.Equal (new object[] { "Converted", "Error", "Converted" }, new[] { Grid.GetCell (0, 2).Value, Grid.GetCell (1, 2).Value, Grid.GetCell (2, 2).Value });
    }

    [Fact]
    public void ConvertingStopsWithTheProgramsMessageWithoutFilesTemplateOrOutputFolder ()
    {
      List<string> messages = Run (() => Assert.False (form.ConvertFiles (false)));
      form.ProcessFileList (Pages ("in", "a"));
      form._converters.HeaderText = Path.Combine (folder, "missing");
      messages.AddRange (Run (() => Assert.False (form.ConvertFiles (false))));
      form._converters.HeaderText = null;
      typeof (MainEasyForm).GetField ("documentPath", TemplateTests.Any).SetValue (form, "");
      messages.AddRange (Run (() => Assert.False (form.ConvertFiles (false))));
      Assert.Equal (new[] { "Please add files to the list first.", Strings.AlertOutDirectoryFail, Strings.conversionFileNotFound }, messages);
      Assert.False (File.Exists (Path.Combine (folder, "in", "a.html")));
    }

    [Fact]
    public void TheTrialConvertsOnlyTheFirstTenFiles ()
    {
      string[] inputs = Pages ("in", Enumerable.Range (1, 11).Select (n => "page" + n).ToArray ());
      form.ProcessFileList (inputs);
      List<string> messages = Run (() => form.ConvertFiles (false));
      Assert.Equal ("The trial version converts only the first 10 selected files.", messages[0]);
      Assert.Equal (10, inputs.Count (input => File.Exists (Path.ChangeExtension (input, ".html"))));
      Assert.False (File.Exists (Path.ChangeExtension (inputs[10], ".html")));
    }

    [Fact]
    public void EscapeStopsAConversionOfTheSelectedRowsAfterTheCurrentFile ()
    {
      Settings.Default.SingleThreadedConversion = true;
      string[] inputs = Pages ("in", "a", "b", "c", "d");
      form.ProcessFileList (inputs);
      Grid.PrimaryGrid.SetSelectedRows (0, 1, false);
      // once c is marked converted, the key waits in the window's message queue, as a pressed key does
      Grid.CellValueChanged += (sender, e) =>
      {
        if (e.RowIndex == 2 && e.ColumnIndex == 2)
          form.BeginInvoke ((Action) (() =>
          {
            Message escape = Message.Create (form.Handle, 0x100, (IntPtr) 27, IntPtr.Zero);
            Application.FilterMessage (ref escape);
          }));
      };
      Assert.StartsWith ("One file could not be converted.", Run (() => form.ConvertFiles (true)).Single ());
      Assert.Equal (new[] { false, true, true, false }, inputs.Select (input => File.Exists (Path.ChangeExtension (input, ".html"))));
      Assert.Equal (new object[] { null, "Converted", "Converted", "Error" }, Enumerable.Range (0, 4).Select (row => Grid.GetCell (row, 2).Value));
    }

    [Fact]
    public void TheClipboardBecomesAnInputFileThatIsConverted ()
    {
      string documents = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments);
      string[] old = Directory.Exists (documents) ? Directory.GetFiles (documents, "Clipboard_*") : new string[0];
      try
      {
        Clipboard.SetText (Page ("copied"), TextDataFormat.Html);
        Run (() => Assert.True (form.ConvertClipboard (CleanupOptions.CleanupMode.Full)));
        Clipboard.SetText ("plain words");
        Run (() => Assert.True (form.ConvertClipboard (CleanupOptions.CleanupMode.Full)));
        string[] inputs = form._settings.Rules.Cast<string> ().ToArray ();
        Assert.Equal (new[] { ".htm", ".txt" }, inputs.Select (Path.GetExtension));
        Assert.Contains ("Hello from copied", File.ReadAllText (form._settings.Exclusions[0].ToString ()));
        Assert.Contains ("plain words", Clipboard.GetText ());
        Clipboard.Clear ();
        Assert.Equal (new[] { "Your clipboard does not contain any text." }, Run (() => Assert.False (form.ConvertClipboard (CleanupOptions.CleanupMode.Full))));
      }
      finally
      {
        foreach (string file in Directory.GetFiles (documents, "Clipboard_*").Except (old))
          File.Delete (file);
      }
    }

    [Fact]
    public void ARowsOutputIsConvertedWhenMissingThenCopiedOrEdited ()
    {
      string[] inputs = Pages ("in", "a");
      form.ProcessFileList (inputs);
      Run (() => form.CopySelectedFileToClipboard ());
      Assert.Equal (File.ReadAllText (Path.ChangeExtension (inputs[0], ".html")), Clipboard.GetText ());
      ApplicationRegistry.SetFlag (AppRegistry.UseBuiltInEditor, true);
      string shown = null, text = null;
      Run (() => form.EditFileInEditor (), dialog =>
      {
        shown = dialog.GetType ().Name + ": " + dialog.Text;
        text = TemplateTests.Get<TextBox> (dialog, "textBox").Text;
        TemplateTests.Get<Button> (dialog, "saveButton").PerformClick ();
        dialog.Close ();
      });
      Assert.Equal ("EditorForm: " + Path.ChangeExtension (inputs[0], ".html"), shown);
      Assert.Contains ("Hello from a", text);
      Assert.Equal (text, File.ReadAllText (Path.ChangeExtension (inputs[0], ".html")));
    }

    [Fact]
    public void AnEmptiedOutputNameGetsItsFormerNameBack ()
    {
      string[] inputs = Pages ("in", "a");
      form.ProcessFileList (inputs);
      Grid.CurrentCell = Grid.Rows[0].Cells[1];
      Grid.BeginEdit (true);
      Grid.EditingControl.Text = "";
      Assert.Equal (new[] { "Please enter a valid file name." }, Run (() => ((DataGridView) Grid).EndEdit ()));
      Assert.Equal ("a.html", Grid.GetCell (0, 1).Value);
      Run (() => form.ConvertFiles (false));
      Assert.True (File.Exists (Path.ChangeExtension (inputs[0], ".html")));
    }

    [Fact]
    public void ClearListEmptiesTheGridWhileARowsMenuIsOpen ()
    {
      form.ProcessFileList (Pages ("in", "a"));
      int menu = Grid.PrimaryGrid.Columns.Cast<GridColumn> ().ToList ().FindIndex (column => column.EditorType != null);
      typeof (DataGridView).GetMethod ("OnCellClick", TemplateTests.Any).Invoke (Grid, new object[] { new DataGridViewCellEventArgs (menu, 0) });
      Control menuButton = TemplateTests.Get<Control> (Grid, "editor");
      // the focus leaves the open menu, as when one of its commands was used
      TemplateTests.Get<Control> (form, "converterBox").Focus ();
      TemplateTests.Call (form, "ClearFileList", null, EventArgs.Empty);
      Assert.False (menuButton.Visible);
      Assert.Equal (0, Grid.Rows.Count + form._settings.Rules.Count);
    }

    [Fact]
    public void DroppedDocumentsAreAddedAndDroppedTemplatesImported ()
    {
      string[] inputs = Pages ("in", "a");
      string other = Path.Combine (folder, "in", "tool.exe"), template = Path.Combine (folder, "Dropped" + FileWorkspace.FileExtension);
      File.WriteAllText (other, "");
      new TextCleaner ().WriteDefaultTemplate (template);
      form.HandleDroppedFiles (Drop (inputs[0], other, template));
      Assert.Equal (inputs, form._settings.Rules.Cast<string> ());
      Assert.False (File.Exists (templates + "Dropped" + FileWorkspace.FileExtension));
      // a template passes the drop's file-type check only when every file type is taken
      ApplicationRegistry.SetFlag (AppRegistry.AddAllFiles, true);
      Run (() => form.HandleDroppedFiles (Drop (template)));
      Assert.True (File.Exists (templates + "Dropped" + FileWorkspace.FileExtension));
      Assert.Equal ("Dropped", TemplateTests.Get<Control> (form, "converterBox").Text);
    }

    [Fact]
    public void EachOutputTypeGoesToItsOwnWriterOneByOneAndInParallel ()
    {
      string input = Path.Combine (folder, "in", "report.docx");
      Directory.CreateDirectory (Path.GetDirectoryName (input));
      Aspose.Words.DocumentBuilder builder = new Aspose.Words.DocumentBuilder ();
      builder.Writeln ("Hello from report");
      builder.Document.Save (input);
      var kinds = new[] { new[] { "PDF", ".pdf", "%PDF" }, new[] { "RTF", ".rtf", "{\\rtf" }, new[] { "DOCX", ".docx", "word/document.xml" }, new[] { "ODT", ".odt", "content.xml" } };
      foreach (bool single in new[] { true, false })
        foreach (string[] kind in kinds)
        {
          Settings.Default.SingleThreadedConversion = single;
          Template (kind[0], kind[0], "-out" + kind[1]);
          Run (() => form.SetTemplateInTemplatesDropDownList (kind[0]));
          form.ProcessFileList (new[] { input });
          string output = Path.ChangeExtension (input, null) + "-out" + kind[1];
          Run (() => form.ConvertFiles (false));
          Assert.Contains (kind[2], File.ReadAllText (output, System.Text.Encoding.GetEncoding (28591)));
          File.Delete (output);
          TemplateTests.Call (form, "ClearFileList", null, EventArgs.Empty);
        }
    }

    SuperGridControl Grid
    {
      get { return TemplateTests.Get<SuperGridControl> (form, "fileGrid"); }
    }

    void Template (string name, string type, string extension, string outputFolder = null)
    {
      string path = templates + name + FileWorkspace.FileExtension;
      new TextCleaner ().WriteDefaultTemplate (path);
      string text = File.ReadAllText (path).Replace ("\"OUTPUT_TYPE\" \"HTML5\"", "\"OUTPUT_TYPE\" \"" + type + "\"")
        .Replace ("\"OUTPUT_EXTENSION\" \".html\"", "\"OUTPUT_EXTENSION\" \"" + extension + "\"");
      if (outputFolder != null)
        text = text.Replace ("// SETTINGS END", "//option \"OUTPUT_FOLDER\" \"" + outputFolder + "\"\r\n// SETTINGS END");
      File.WriteAllText (path, text);
      form?.FillTemplates ();
    }

    string[] Pages (string subfolder, params string[] names)
    {
      Directory.CreateDirectory (Path.Combine (folder, subfolder));
      return names.Select (name =>
      {
        string path = Path.Combine (folder, subfolder, name + ".htm");
        File.WriteAllText (path, Page (name));
        return path;
      }).ToArray ();
    }

    static string Page (string name)
    {
      return "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:w=\"urn:schemas-microsoft-com:office:word\">\r\n"
        + "<head><meta name=ProgId content=Word.Document><title>" + name + "</title></head>\r\n<body lang=EN-US><div class=WordSection1>"
        + "<p class=MsoNormal><b>Hello from " + name + "</b><o:p></o:p></p></div></body></html>";
    }

    static DragEventArgs Drop (params string[] files)
    {
      DataObject data = new DataObject (DataFormats.FileDrop, files);
      return new DragEventArgs (data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
    }

    // Types the files into the open dialog and opens them.
    // Runs action as TemplateTests.Run does; each other dialog that opens meanwhile is handed to answer, or closed.
    // Gives the messages shown.
    internal static List<string> Run (Action action, Action<Form> answer = null)
    {
      return TemplateTests.Run (action, answer: answer ?? (dialog => dialog.Close ()));
    }
  }
}
