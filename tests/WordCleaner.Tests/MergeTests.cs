using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DocumentFormat.OpenXml.Packaging;
using WordCleaner.Properties;
using Xunit;

namespace WordCleaner.Tests
{
  // The main window's merge: the Merge button's MergeOptionsForm, then MainEasyForm.MergeFiles on the listed files
  // (trial edition), on Word documents of the test's own.
  public class MergeTests : IDisposable
  {
    static readonly string[] Keys = { AppRegistry.LastTemplate, AppRegistry.ShowLogDuringConversion, AppRegistry.TemplatesFolder };

    readonly string folder = Path.Combine (Path.GetTempPath (), "wc-merge-" + Guid.NewGuid ().ToString ("N"));
    readonly Dictionary<string, string> saved = Keys.ToDictionary (key => key, key => ApplicationRegistry.GetValue (key));
    readonly object[] savedMerge = { Settings.Default.MergeOutputFormat, Settings.Default.MergeOutputFileName, Settings.Default.MergePDFCompliance,
      Settings.Default.MergePDFIsJpg, Settings.Default.MergePDFJpgQuality };
    readonly Form[] before = Application.OpenForms.Cast<Form> ().ToArray ();
    readonly MainEasyForm form;

    public MergeTests ()
    {
      string templates = Path.Combine (folder, "templates") + Path.DirectorySeparatorChar;
      Directory.CreateDirectory (templates);
      ApplicationRegistry.SetValue (AppRegistry.TemplatesFolder, templates);
      ApplicationRegistry.SetValue (AppRegistry.LastTemplate, "Default");
      ApplicationRegistry.SetFlag (AppRegistry.ShowLogDuringConversion, false);
      new TextCleaner ().WriteDefaultTemplate (templates + "Default" + FileWorkspace.FileExtension);
      ApplicationRegistry.Initialize ();
      form = new MainEasyForm ();
      form.Show ();
      Application.DoEvents ();
    }

    public void Dispose ()
    {
      Settings.Default.MergeOutputFormat = (OutputType) savedMerge[0];
      Settings.Default.MergeOutputFileName = (string) savedMerge[1];
      Settings.Default.MergePDFCompliance = (PdfCompliance) savedMerge[2];
      Settings.Default.MergePDFIsJpg = (bool) savedMerge[3];
      Settings.Default.MergePDFJpgQuality = (int) savedMerge[4];
      Settings.Default.Save ();
      foreach (Form open in Application.OpenForms.Cast<Form> ().Except (before).ToArray ())
        open.Dispose ();
      foreach (KeyValuePair<string, string> value in saved)
        ApplicationRegistry.SetValue (value.Key, value.Value);
      Directory.Delete (folder, true);
    }

    // one page each, "Document <name>", the n-th a page (400 + 100 n) points wide; the first has a picture
    string[] Documents (params string[] names)
    {
      Directory.CreateDirectory (Path.Combine (folder, "in"));
      return names.Select ((name, n) =>
      {
        string path = Path.Combine (folder, "in", name);
        using (WordprocessingDocument package = WordprocessingDocument.Create (path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
          MainDocumentPart main = package.AddMainDocumentPart ();
          string picture = "";
          if (n == 0)
          {
            ImagePart image = main.AddImagePart (ImagePartType.Png);
            using (Bitmap bitmap = new Bitmap (40, 20))
            using (Stream stream = image.GetStream ())
              bitmap.Save (stream, ImageFormat.Png);
            picture = "<w:r><w:drawing><wp:inline><wp:extent cx=\"381000\" cy=\"190500\"/><a:graphic><a:graphicData><pic:pic><pic:blipFill><a:blip r:embed=\"" +
              main.GetIdOfPart (image) + "\"/></pic:blipFill></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r>";
          }
          ConversionTests.Write (main, "<w:document " + ConversionTests.W + "><w:body><w:p><w:r><w:t>Document " + Path.GetFileNameWithoutExtension (name) +
            "</w:t></w:r>" + picture + "</w:p><w:sectPr><w:pgSz w:w=\"" + (400 + 100 * n) * 20 + "\" w:h=\"16000\"/></w:sectPr></w:body></w:document>");
        }
        return path;
      }).ToArray ();
    }

    string MergedText (string path)
    {
      using (WordprocessingDocument document = WordprocessingDocument.Open (path, false))
      {
        Assert.Contains ("w:edit=\"readOnly\"", document.MainDocumentPart.DocumentSettingsPart.Settings.OuterXml);
        return document.MainDocumentPart.Document.InnerText;
      }
    }

    [Fact]
    public void MergeDialogMergesTheListedDocumentsIntoOnePdfWithItsImageOptions ()
    {
      form.ProcessFileList (Documents ("one.docx", "two.docx", "three.docx"));
      MergeOptionsForm dialog = TemplateTests.Get<MergeOptionsForm> (form, "mergeOptionsForm");
      bool pdfPanelOnlyForPdf = false;
      Assert.Empty (MainWindowTests.Run (() => TemplateTests.Call (form, "ShowMergeOptions", null, EventArgs.Empty), shown =>
      {
        Control panel = TemplateTests.Get<Control> (dialog, "expandablePanelAdvanced");
        TemplateTests.Get<CheckBoxX> (dialog, "checkBoxXFDocx").Checked = true;
        pdfPanelOnlyForPdf = !panel.Enabled;
        TemplateTests.Get<CheckBoxX> (dialog, "checkBoxXFPdf").Checked = true;
        pdfPanelOnlyForPdf &= panel.Enabled;
        TemplateTests.Get<CheckBoxX> (dialog, "checkBoxXPdfImgJpg").Checked = true;
        TemplateTests.Get<DevComponents.Editors.IntegerInput> (dialog, "integerInputPdfImgQuality").Value = 50;
        TemplateTests.Get<TextBoxX> (dialog, "textBoxXOutputFile").Text = "";
        TemplateTests.Get<Button> (dialog, "buttonXOk").PerformClick ();
      }));

      Assert.True (pdfPanelOnlyForPdf);
      Assert.Equal (new object[] { OutputType.PDF, "", true, 50 }, new object[] { Settings.Default.MergeOutputFormat, Settings.Default.MergeOutputFileName,
        Settings.Default.MergePDFIsJpg, Settings.Default.MergePDFJpgQuality });
      iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader (Path.Combine (folder, "in", "one_merged.pdf"));
      // the three documents in the list's order (their page widths), read-only, the picture compressed as JPEG
      Assert.Equal (new[] { 400f, 500f, 600f }, Enumerable.Range (1, pdf.NumberOfPages).Select (page => pdf.GetPageSize (page).Width));
      Assert.True (pdf.IsEncrypted ());
      pdf.Close ();
      Assert.Contains ("/DCTDecode", Encoding.ASCII.GetString (File.ReadAllBytes (Path.Combine (folder, "in", "one_merged.pdf"))));
    }

    [Fact]
    public void MergedFileTakesTheGivenNameOrTheFirstOutputsAndTheTypesExtension ()
    {
      form.ProcessFileList (Documents ("one.docx", "two.docx"));
      string other = Path.Combine (folder, "other");
      Directory.CreateDirectory (other);

      Assert.Empty (MainWindowTests.Run (() => Assert.True (form.MergeFiles (OutputType.DOCX, ""))));
      Assert.Empty (MainWindowTests.Run (() => Assert.True (form.MergeFiles (OutputType.PDF, "combined.docx"))));
      Assert.Empty (MainWindowTests.Run (() => Assert.True (form.MergeFiles (OutputType.DOCX, Path.Combine (other, "all.pdf")))));

      Assert.Equal (new[] { "combined.pdf", "one_merged.docx" }, Directory.GetFiles (Path.Combine (folder, "in")).Select (Path.GetFileName)
        .Where (name => name.StartsWith ("one_") || name.StartsWith ("combined")).OrderBy (name => name));
      Assert.Equal (new[] { "all.docx" }, Directory.GetFiles (other).Select (Path.GetFileName));
      Assert.StartsWith ("Document oneDocument two", MergedText (Path.Combine (other, "all.docx")));
    }

    [Fact]
    public void MergeToRtfWritesOneRtfFileOfTheDocumentsInOrder ()
    {
      form.ProcessFileList (Documents ("one.docx", "two.docx", "three.docx"));
      Assert.Empty (MainWindowTests.Run (() => Assert.True (form.MergeFiles (OutputType.RTF, "all"))));
      Assert.Equal (new[] { "all.rtf" }, Directory.GetFiles (Path.Combine (folder, "in"), "all.*").Select (Path.GetFileName));
      string rtf = File.ReadAllText (Path.Combine (folder, "in", "all.rtf"));
      int[] at = new[] { "one", "two", "three" }.Select (name => rtf.IndexOf ("Document " + name)).ToArray ();
      Assert.StartsWith ("{\\rtf", rtf);
      Assert.True (at[0] > 0 && at[0] < at[1] && at[1] < at[2]);
    }

    [Fact]
    public void MergeNeedsTwoMergeableFilesAndTheTrialTakesTheFirstFive ()
    {
      string[] documents = Documents ("1.docx", "2.docx", "3.docx", "4.docx", "5.docx", "6.docx");
      string notes = Path.Combine (folder, "in", "notes.txt");
      File.WriteAllText (notes, "text");

      form.ProcessFileList (new[] { documents[0] });
      Assert.Equal (new[] { "Please add at least two files to merge." }, MainWindowTests.Run (() => Assert.False (form.MergeFiles (OutputType.DOCX, "a"))));
      form.ProcessFileList (new[] { notes });
      Assert.Equal (new[] { "At least two files of the types that can be merged are needed." }, MainWindowTests.Run (() => Assert.False (form.MergeFiles (OutputType.DOCX, "b"))));

      form.ProcessFileList (documents.Skip (1).ToArray ());
      Assert.Equal (new[] { "The trial version merges only the first 5 files." }, MainWindowTests.Run (() => Assert.True (form.MergeFiles (OutputType.DOCX, "c"))));
      string text = MergedText (Path.Combine (folder, "in", "c.docx"));
      Assert.Contains ("Document 4", text);
      Assert.DoesNotContain ("Document 5", text);
      Assert.False (File.Exists (Path.Combine (folder, "in", "a.docx")) || File.Exists (Path.Combine (folder, "in", "b.docx")));
    }
  }
}
