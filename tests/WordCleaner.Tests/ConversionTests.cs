using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace WordCleaner.Tests
{
  // A Word document converted by a template as the main window runs a file: TextCleaner.ReadTemplate reads the template,
  // ThreadedConversion picks the output's converter (CLEAN_MODE ON: the Word engine, else the Aspose engine).
  public class ConversionTests : IDisposable
  {
    internal const string W = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" " +
      "xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" " +
      "xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"";

    readonly string folder = Path.Combine (Path.GetTempPath (), "wc-conversion-" + Guid.NewGuid ().ToString ("N"));
    readonly string input;
    readonly List<string> messages = new List<string> ();

    public ConversionTests ()
    {
      Directory.CreateDirectory (folder);
      input = Path.Combine (folder, "sample.docx");
      WriteSample (input);
    }

    public void Dispose ()
    {
      Directory.Delete (folder, true);
    }

    // headings, bold and italic runs, a list, a table, a 40 x 20 picture shown at 20 x 10, two pages, title and author
    internal static void WriteSample (string path)
    {
      using (WordprocessingDocument package = WordprocessingDocument.Create (path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
      {
        MainDocumentPart main = package.AddMainDocumentPart ();
        ImagePart image = main.AddImagePart (ImagePartType.Png);
        using (Bitmap bitmap = new Bitmap (40, 20))
        using (Stream stream = image.GetStream ())
        {
          bitmap.Save (stream, ImageFormat.Png);
        }
        Write (main.AddNewPart<StyleDefinitionsPart> (), "<w:styles " + W + ">" + Style ("Heading1", "heading 1") + Style ("Heading2", "heading 2") + "</w:styles>");
        Write (main.AddNewPart<NumberingDefinitionsPart> (), "<w:numbering " + W + "><w:abstractNum w:abstractNumId=\"0\"><w:lvl w:ilvl=\"0\"><w:numFmt w:val=\"bullet\"/>" +
          "<w:lvlText w:val=\"*\"/></w:lvl></w:abstractNum><w:num w:numId=\"1\"><w:abstractNumId w:val=\"0\"/></w:num></w:numbering>");
        string item = "<w:pPr><w:numPr><w:ilvl w:val=\"0\"/><w:numId w:val=\"1\"/></w:numPr></w:pPr>";
        Write (main, "<w:document " + W + "><w:body>" + Para ("Report Heading", "<w:pPr><w:pStyle w:val=\"Heading1\"/></w:pPr>") +
          "<w:p><w:r><w:t xml:space=\"preserve\">Plain text with </w:t></w:r><w:r><w:rPr><w:b/></w:rPr><w:t>bold words</w:t></w:r>" +
          "<w:r><w:t xml:space=\"preserve\"> and </w:t></w:r><w:r><w:rPr><w:i/></w:rPr><w:t>italic words</w:t></w:r></w:p>" +
          Para ("First item", item) + Para ("Second item", item) +
          "<w:tbl><w:tr><w:tc>" + Para ("Cell A1") + "</w:tc><w:tc>" + Para ("Cell B1") + "</w:tc></w:tr></w:tbl>" +
          "<w:p><w:r><w:drawing><wp:inline><wp:extent cx=\"190500\" cy=\"95250\"/><wp:docPr id=\"1\" name=\"Picture\"/><a:graphic>" +
          "<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic><pic:blipFill><a:blip r:embed=\"" + main.GetIdOfPart (image) +
          "\"/></pic:blipFill></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r></w:p>" +
          "<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>" + Para ("Second Page Heading", "<w:pPr><w:pStyle w:val=\"Heading2\"/></w:pPr>") +
          Para ("Text on the second page.") + "</w:body></w:document>");
        package.PackageProperties.Title = "Sample Title";
        package.PackageProperties.Creator = "Jane Author";
      }
    }

    static string Style (string id, string name)
    {
      return "<w:style w:type=\"paragraph\" w:styleId=\"" + id + "\"><w:name w:val=\"" + name + "\"/></w:style>";
    }

    static string Para (string text, string properties = "")
    {
      return "<w:p>" + properties + "<w:r><w:t>" + text + "</w:t></w:r></w:p>";
    }

    internal static void Write (OpenXmlPart part, string xml)
    {
      using (StreamWriter writer = new StreamWriter (part.GetStream (FileMode.Create)))
      {
        writer.Write (xml);
      }
    }

    // the template written in the program's own template text format; returns the job after the conversion
    ThreadedConversion Convert (string type, string options, string rules = "", string source = null, Action<CleanerOptions> change = null)
    {
      string template = Path.Combine (folder, "test.dcpt");
      if (Directory.Exists (Output ("")))
      {
        Directory.Delete (Output (""), true);
      }
      File.WriteAllText (template, "// SETTINGS START\r\n//option \"OUTPUT_TYPE\" \"" + type + "\"\r\n" + options + "// SETTINGS END\r\n" + rules);
      CleanerOptions settings = new CleanerOptions ();
      CleanupOptions cleanup = new CleanupOptions ();
      cleanup.StatusHandler = message => messages.Add (message);
      TextCleaner cleaner = new TextCleaner (ref settings, ref cleanup);
      cleaner.ReadTemplate (template);
      change?.Invoke (settings);
      string output = Path.Combine (folder, "out", "sample" + settings.OutputSuffix);
      Directory.CreateDirectory (Path.GetDirectoryName (output));
      ThreadedConversion job = new ThreadedConversion (source ?? input, output, 1, template, false, false, settings, cleanup, cleaner);
      job.RunThreadedConversion (null);
      return job;
    }

    string Output (string name)
    {
      return Path.Combine (folder, "out", name);
    }

    static string Option (string name, string value)
    {
      return "//option \"" + name + "\" \"" + value + "\"\r\n";
    }

    // every picture link of the page points at a file
    internal static string[] Links (string html, string page)
    {
      string[] links = Regex.Matches (html, "<img [^>]*src=\"([^\"]+)\"").Cast<Match> ().Select (link => link.Groups[1].Value).ToArray ();
      Assert.All (links, link => Assert.True (File.Exists (Path.Combine (Path.GetDirectoryName (page), link)), link));
      return links;
    }

    [Fact]
    public void HtmlOutputCarriesTheDocumentAndIsCleanedByTheTemplate ()
    {
      ThreadedConversion job = Convert ("HTML", Option ("OUTPUT_EXTENSION", ".html") + Option ("IMAGE_FORMAT", ".png"),
        "delete_attribute \"style\"\r\nadd_html_after_opening_tag \"body\" \"<p>%TITLE% by %AUTHOR%</p>\"\r\n");
      Assert.False (job.IsError, job.Error);
      string html = File.ReadAllText (Output ("sample.html"));

      Assert.Contains ("<body><p>Sample Title by Jane Author</p>", html);
      Assert.Contains ("<h1>Report Heading</h1>", html);
      Assert.Contains ("<span>bold words</span> and <span>italic words</span>", html);
      Assert.Contains ("<li>First item</li>", html);
      Assert.Contains ("Cell B1", html);
      Assert.Contains ("<h2>Second Page Heading</h2>", html);
      Assert.DoesNotContain ("style=", html);
      Assert.Equal (new[] { "sample/sample_1.png" }, Links (html, Output ("sample.html")));
    }

    [Fact]
    public void ImagesAreNamedAndPlacedAsTheTemplateSays ()
    {
      // Aspose engine: the images name (with the file's number in the run) or the output's name, numbered
      Convert ("HTML5", Option ("IMAGES_FOLDER", "imgs") + Option ("IMAGES_NAME", "pic") + Option ("IMAGE_FORMAT", ".jpg"));
      Assert.Equal (new[] { "imgs/pic1_1.jpg" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));
      Convert ("HTML5", Option ("IMAGES_FOLDER", "imgs") + Option ("IMAGE_FORMAT", ".gif"));
      Assert.Equal (new[] { "imgs/sample_1.gif" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));

      // Word engine: Word's own names, in the document's folder or, in a shared images folder, after the document's name
      Convert ("HTML", Option ("CLEAN_MODE", "ON") + Option ("IMAGE_FORMAT", ".png"));
      Assert.Equal (new[] { "sample_files/image001.png" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));
      Convert ("HTML", Option ("CLEAN_MODE", "ON") + Option ("IMAGES_FOLDER", "imgs") + Option ("IMAGE_FORMAT", ".png"));
      Assert.Equal (new[] { "imgs/sample_image001.png" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));
    }

    [Fact]
    public void PicturesAreWrittenAtTheirDisplaySize ()
    {
      Assert.False (Convert ("HTML5", Option ("IMAGE_FORMAT", ".png")).IsError);
      using (Image picture = Image.FromFile (Output ("sample/sample_1.png")))
      {
        Assert.Equal (new Size (20, 10), picture.Size);
      }
    }

    [Fact]
    public void ListedImagesAreResizedToTheirListedWidthAndHeight ()
    {
      using (Bitmap bitmap = new Bitmap (40, 20))
      {
        bitmap.Save (Path.Combine (folder, "wide.png"), ImageFormat.Png);
      }
      ImageFileUtils.SaveImageList (folder, new System.Collections.ArrayList { new ImageInfo { FileName = "wide.png", Width = 30, Height = 10, Format = ImageFormat.Png } }, 90);
      using (Image picture = Image.FromFile (Path.Combine (folder, "wide.png")))
      {
        Assert.Equal (new Size (30, 10), picture.Size);
      }
    }

    [Fact]
    public void AMetafileAlreadyOfTheTargetTypeIsLeftAsItIs ()
    {
      // placeable header (0,0 to 100,100 at 1440 a inch, checksum), metafile header, end record
      ushort[] words = { 0xCDD7, 0x9AC6, 0, 0, 0, 100, 100, 1440, 0, 0, 0x52B1, 1, 9, 0x300, 12, 0, 0, 3, 0, 0, 3, 0, 0 };
      byte[] metafile = words.SelectMany (BitConverter.GetBytes).ToArray ();
      string path = Path.Combine (folder, "drawing.wmf");
      File.WriteAllBytes (path, metafile);
      ImageFileUtils.ConvertToWmf (path);
      Assert.Equal (metafile, File.ReadAllBytes (path));
    }

    [Fact]
    public void TheTitleOfAnHtmlInputFillsThePageTitle ()
    {
      string page = Path.Combine (folder, "report.htm");
      File.WriteAllText (page, "<html><head><title>Quarterly Report</title></head><body><p>Sales grew.</p></body></html>");
      Assert.False (Convert ("HTML5", Option ("PAGE_TITLE", "%TITLE% (cleaned)"), source: page).IsError);
      Assert.Contains ("<title>Quarterly Report (cleaned)</title>", File.ReadAllText (Output ("sample.html")));
    }

    [Fact]
    public void ThePicturesOfAnHtmlInputGoWithItsOutput ()
    {
      string page = Path.Combine (folder, "report.htm");
      Directory.CreateDirectory (Path.Combine (folder, "report_files"));
      File.WriteAllBytes (Path.Combine (folder, "report_files", "image001.png"), new byte[] { 1 });
      File.WriteAllText (page, "<html><body><p><img src=\"report_files/image001.png\"></p></body></html>");
      Assert.False (Convert ("HTML5", "", source: page).IsError);
      Assert.Equal (new[] { "report_files/image001.png" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));

      // a link that leaves the input's folder is not followed out of the output's folder
      Directory.CreateDirectory (Path.Combine (folder, "in", "doc"));
      File.WriteAllBytes (Path.Combine (folder, "in", "image002.png"), new byte[] { 2 });
      File.WriteAllText (Path.Combine (folder, "in", "doc", "report.htm"), "<html><body><p><img src=\"../image002.png\"></p></body></html>");
      Assert.False (Convert ("HTML5", "", source: Path.Combine (folder, "in", "doc", "report.htm")).IsError);
      Assert.False (File.Exists (Path.Combine (folder, "image002.png")));
    }

    [Fact]
    public void PictureSizesAreWrittenIntoTheLinksOfNamesWithBrackets ()
    {
      // the sizes the Word route keeps for its embedded pictures, written back into their links by file name
      string pictures = Path.Combine (folder, "pics");
      Directory.CreateDirectory (pictures);
      File.WriteAllBytes (Path.Combine (pictures, "report (1).png"), new byte[] { 1 });
      ImageInfo info = new ImageInfo { FileName = "report (1).png", Width = 20, Height = 10 };
      string html = new CleanerOptions ().UpdateFileReferences ("<img src=\"pics/report (1).png\" width=1 height=1>", pictures, "report", new System.Collections.ArrayList { info });
      Assert.Equal ("<img src=\"pics/report (1).png\" width=20 height=10>", html);
    }

    [Fact]
    public void SplitOutputWritesOneFilePerPageAndOnlyTheSelectedPages ()
    {
      string split = Option ("SPLIT_OUTPUT", "TRUE") + Option ("SPLIT_MARKER", "DEFAULT");
      Assert.False (Convert ("TXT", Option ("OUTPUT_EXTENSION", ".txt") + split).IsError);
      string first = File.ReadAllText (Output ("sample_1.txt"));
      string second = File.ReadAllText (Output ("sample_2.txt"));
      Assert.Contains ("Report Heading", first);
      Assert.DoesNotContain ("Second Page Heading", first);
      Assert.Contains ("Second Page Heading", second);
      Assert.DoesNotContain ("Report Heading", second);

      // a page selection keeps its page numbers
      Assert.False (Convert ("HTML", Option ("OUTPUT_EXTENSION", ".html") + split, change: options => options.Bookmarks.Add (2, 2)).IsError);
      Assert.Equal (new[] { "sample_2.html" }, Directory.GetFiles (Output ("")).Select (Path.GetFileName));
      Assert.Contains ("Second Page Heading", File.ReadAllText (Output ("sample_2.html")));
    }

    [Fact]
    public void PageImagesAreListedInTheirIndexPage ()
    {
      Assert.False (Convert ("IMAGES", Option ("OUTPUT_EXTENSION", ".html") + Option ("IMAGE_FORMAT", ".jpg") + Option ("IMAGE_SAVE_MODE", "SINGLE_HTML_FILE")).IsError);
      Assert.Equal (new[] { "sample/sample_1.jpg", "sample/sample_2.jpg" }, Links (File.ReadAllText (Output ("sample.html")), Output ("sample.html")));
      using (Image page = Image.FromFile (Output ("sample/sample_1.jpg")))
      {
        Assert.Equal (ImageFormat.Jpeg, page.RawFormat);
      }
    }

    [Fact]
    public void FixedLayoutHtmlKeepsEachPageWithItsResources ()
    {
      Assert.False (Convert ("HTML_FIXED", Option ("OUTPUT_EXTENSION", ".html")).IsError);
      string html = File.ReadAllText (Output ("sample.html"));
      Assert.Equal (2, Regex.Matches (html, "<div class=\"dcp-page\"").Count);
      Assert.Contains ("href=\"sample/styles.css\"", html);
      Assert.Equal (new[] { "sample/sample_1.png" }, Links (html, Output ("sample.html")));
    }

    [Fact]
    public void PdfOfTheTrialEditionIsReadOnly ()
    {
      Assert.False (Convert ("PDF", Option ("OUTPUT_EXTENSION", ".pdf")).IsError);
      iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader (Output ("sample.pdf"));
      Assert.Equal (2, pdf.NumberOfPages);
      Assert.Equal ("Sample Title", pdf.Info["Title"]);
      Assert.True (pdf.IsEncrypted ());
      pdf.Close ();
    }

    [Fact]
    public void AnRtfDocumentsTitleAndAuthorReachThePageAndThePdf ()
    {
      string letter = Path.Combine (folder, "letter.rtf");
      File.WriteAllText (letter, "{\\rtf1\\ansi{\\info{\\title Letter to the Board}{\\author Ann Writer}{\\operator Someone}}\\pard Dear Board,\\par}");
      Assert.False (Convert ("HTML5", Option ("OUTPUT_EXTENSION", ".html"), source: letter).IsError);
      string html = File.ReadAllText (Output ("sample.html"));
      Assert.Contains ("<title>Letter to the Board</title>", html);
      Assert.DoesNotContain ("Someone", html);
      Assert.False (Convert ("PDF", Option ("OUTPUT_EXTENSION", ".pdf"), source: letter).IsError);
      iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader (Output ("sample.pdf"));
      Assert.Equal (new[] { "Letter to the Board", "Ann Writer" }, new[] { pdf.Info["Title"], pdf.Info["Author"] });
      pdf.Close ();
    }

    [Fact]
    public void AnImageInputIsConvertedAsAPageHoldingIt ()
    {
      string photo = Path.Combine (folder, "photo.png");
      using (Bitmap bitmap = new Bitmap (40, 30))
      {
        bitmap.Save (photo, ImageFormat.Png);
      }
      Assert.False (Convert ("PDF", Option ("OUTPUT_EXTENSION", ".pdf"), source: photo).IsError);
      iTextSharp.text.pdf.PdfReader pdf = new iTextSharp.text.pdf.PdfReader (Output ("sample.pdf"));
      Assert.Equal (1, pdf.NumberOfPages);
      Assert.NotNull (pdf.GetPageN (1).GetAsDict (iTextSharp.text.pdf.PdfName.Resources).GetAsDict (iTextSharp.text.pdf.PdfName.Xobject));
      pdf.Close ();
    }

    [Fact]
    public void WordEngineSavesOfficeFormatsWithTheTrialWatermark ()
    {
      Assert.False (Convert ("DOCX", Option ("CLEAN_MODE", "ON") + Option ("OUTPUT_EXTENSION", ".docx")).IsError);
      using (WordprocessingDocument document = WordprocessingDocument.Open (Output ("sample.docx"), false))
      {
        Assert.Contains ("Second Page Heading", document.MainDocumentPart.Document.InnerText);
        Assert.Contains ("w:edit=\"readOnly\"", document.MainDocumentPart.DocumentSettingsPart.Settings.OuterXml);
        Assert.Contains ("Doc Converter Pro - Unregistered", document.MainDocumentPart.HeaderParts.Single ().Header.OuterXml);
      }
    }

    [Fact]
    public void EpubIsAPackageOfTheDocumentPageAndItsPicture ()
    {
      Assert.False (Convert ("EPUB", Option ("OUTPUT_EXTENSION", ".epub")).IsError);
      string zip = Encoding.ASCII.GetString (File.ReadAllBytes (Output ("sample.epub")));
      // the mimetype entry comes first, as EPUB readers expect
      Assert.Equal ("mimetype", zip.Substring (30, 8));
      Assert.Contains ("OEBPS/content.opf", zip);
      Assert.Contains ("OEBPS/content.xhtml", zip);
      Assert.Contains ("OEBPS/content.001.png", zip);
    }

    [Fact]
    public void UnreadableOrPasswordProtectedInputGivesTheProgramsMessage ()
    {
      // a password-protected Word file is an OLE container holding the encrypted package
      string locked = Path.Combine (folder, "locked.docx");
      File.WriteAllBytes (locked, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.Concat (Encoding.Unicode.GetBytes ("EncryptedPackage")).ToArray ());
      string broken = Path.Combine (folder, "broken.docx");
      File.WriteAllText (broken, "PK not a document");

      ThreadedConversion job = Convert ("HTML", Option ("CLEAN_MODE", "ON"), source: locked);
      Assert.True (job.IsError);
      Assert.Equal ("Incorrect password.", job.Error);
      job = Convert ("HTML", "", source: locked);
      Assert.True (job.IsError);
      Assert.Contains ("password protected", job.Error);
      job = Convert ("PDF", "", source: broken);
      Assert.True (job.IsError);
      Assert.Contains ("could not be read", job.Error);
    }
  }
}
