// Stand-in for the Word interop (Microsoft.Office.Interop.Word). Word cannot run here: Application,
// Documents.Open, Document.SaveAs and Close/Quit open and save through the Aspose.Words stand-in, so the
// Word route writes its files too. SaveAs writes: DOCX/DOTX/DOCM through OpenXml; RTF as RTF; DOC and DOT as
// RTF under the .doc/.dot name (Word opens such files; the binary .doc format is not written); ODT as
// OpenDocument text; PDF through iTextSharp; filtered HTML with the images in "<name>_files"; text in the
// encoding given. Shapes, inline shapes, page setup, protection and the trial watermark (AddTextEffect)
// act on the same node tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using AW = Aspose.Words;

namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel
    {
        wdAlertsAll = -1,
        wdAlertsMessageBox = -2,
        wdAlertsNone = 0
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatTemplate = 1,
        wdFormatText = 2,
        wdFormatTextLineBreaks = 3,
        wdFormatDOSText = 4,
        wdFormatDOSTextLineBreaks = 5,
        wdFormatRTF = 6,
        wdFormatUnicodeText = 7,
        wdFormatHTML = 8,
        wdFormatWebArchive = 9,
        wdFormatFilteredHTML = 10,
        wdFormatXMLDocument = 12,
        wdFormatXMLDocumentMacroEnabled = 13,
        wdFormatXMLTemplate = 14,
        wdFormatXMLTemplateMacroEnabled = 15,
        wdFormatDocumentDefault = 16,
        wdFormatPDF = 17,
        wdFormatOpenDocumentText = 23
    }

    public enum WdBrowserLevel
    {
        wdBrowserLevelV4 = 0,
        wdBrowserLevelMicrosoftInternetExplorer5 = 1,
        wdBrowserLevelMicrosoftInternetExplorer6 = 2
    }

    public enum WdNumberType
    {
        wdNumberParagraph = 1,
        wdNumberListNum = 2,
        wdNumberAllNumbers = 3
    }

    public enum WdOrientation
    {
        wdOrientPortrait = 0,
        wdOrientLandscape = 1
    }

    public enum WdPaperSize
    {
        wdPaper10x14 = 0,
        wdPaper11x17 = 1,
        wdPaperLetter = 2,
        wdPaperLetterSmall = 3,
        wdPaperLegal = 4,
        wdPaperExecutive = 5,
        wdPaperA3 = 6,
        wdPaperA4 = 7,
        wdPaperA4Small = 8,
        wdPaperA5 = 9,
        wdPaperB4 = 10,
        wdPaperB5 = 11,
        wdPaperFolio = 18,
        wdPaperLedger = 19,
        wdPaperNote = 20,
        wdPaperQuarto = 21,
        wdPaperStatement = 22,
        wdPaperTabloid = 23,
        wdPaperCustom = 41
    }

    public enum WdHeaderFooterIndex
    {
        wdHeaderFooterPrimary = 1,
        wdHeaderFooterFirstPage = 2,
        wdHeaderFooterEvenPages = 3
    }

    public enum WdRelativeHorizontalPosition
    {
        wdRelativeHorizontalPositionMargin = 0,
        wdRelativeHorizontalPositionPage = 1,
        wdRelativeHorizontalPositionColumn = 2,
        wdRelativeHorizontalPositionCharacter = 3
    }

    public enum WdRelativeVerticalPosition
    {
        wdRelativeVerticalPositionMargin = 0,
        wdRelativeVerticalPositionPage = 1,
        wdRelativeVerticalPositionParagraph = 2,
        wdRelativeVerticalPositionLine = 3
    }

    public enum WdProtectionType
    {
        wdNoProtection = -1,
        wdAllowOnlyRevisions = 0,
        wdAllowOnlyComments = 1,
        wdAllowOnlyFormFields = 2,
        wdAllowOnlyReading = 3
    }

    public enum WdBuiltInProperty
    {
        wdPropertyTitle = 1,
        wdPropertySubject = 2,
        wdPropertyAuthor = 3,
        wdPropertyKeywords = 4,
        wdPropertyComments = 5,
        wdPropertyRevision = 8,
        wdPropertyTimeCreated = 11,
        wdPropertyTimeLastSaved = 12,
        wdPropertyPages = 14,
        wdPropertyWords = 15,
        wdPropertyCharacters = 16,
        wdPropertyCategory = 18,
        wdPropertyManager = 20,
        wdPropertyCompany = 21
    }

    public enum WdInlineShapeType
    {
        wdInlineShapeEmbeddedOLEObject = 1,
        wdInlineShapePicture = 3,
        wdInlineShapeLinkedPicture = 4,
        wdInlineShapeHorizontalLine = 6,
        wdInlineShapeChart = 12
    }

    public class _Application
    {
        private readonly Documents documents;

        public _Application()
        {
            this.documents = new Documents(this);
            this.DisplayAlerts = WdAlertLevel.wdAlertsAll;
        }

        public bool Visible { get; set; }

        public WdAlertLevel DisplayAlerts { get; set; }

        // The Word version the callers' format checks expect of a current Word.
        public string Version
        {
            get { return "16.0"; }
        }

        public Documents Documents
        {
            get { return this.documents; }
        }

        public Document ActiveDocument
        {
            get { return this.documents.Last; }
        }

        public Application Application
        {
            get { return (Application)this; }
        }

        public float MillimetersToPoints(float Millimeters)
        {
            return Millimeters * 72f / 25.4f;
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            foreach (var document in this.documents.ToArray())
            {
                document.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
        }
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Documents : IEnumerable
    {
        private readonly _Application application;
        private readonly List<Document> open = new List<Document>();

        internal Documents(_Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return this.open.Count; }
        }

        internal Document Last
        {
            get { return this.open.Count == 0 ? null : this.open[this.open.Count - 1]; }
        }

        internal Document[] ToArray()
        {
            return this.open.ToArray();
        }

        internal void Remove(_Document document)
        {
            this.open.Remove((Document)document);
        }

        // Reads the file through the Aspose.Words stand-in; the other arguments change nothing here.
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            var path = Path.GetFullPath((string)FileName);
            AW.Document doc;
            try
            {
                doc = new AW.Document(path);
            }
            catch (InvalidDataException ex) when (ex.Message.Contains("password"))
            {
                // Word's answer to a password-protected document opened without its password
                throw new System.Runtime.InteropServices.COMException("The password is incorrect. Word cannot open the document. (" + path + ")");
            }
            var document = new Document(this.application, doc, path);
            this.open.Add(document);
            return document;
        }

        public IEnumerator GetEnumerator()
        {
            return this.open.GetEnumerator();
        }
    }

    public class _Document
    {
        internal readonly AW.Document doc;
        internal readonly _Application application;
        private readonly WebOptions webOptions = new WebOptions();

        internal _Document(_Application application, AW.Document doc, string fullName)
        {
            this.application = application;
            this.doc = doc;
            this.FullName = fullName;
            this.SaveEncoding = MsoEncoding.msoEncodingUTF8;
        }

        public string FullName { get; private set; }

        public WebOptions WebOptions
        {
            get { return this.webOptions; }
        }

        public MsoEncoding SaveEncoding { get; set; }

        public PageSetup PageSetup
        {
            get { return new PageSetup(this.doc); }
        }

        public Sections Sections
        {
            get { return new Sections(this.doc); }
        }

        // Floating shapes of the main text.
        public Shapes Shapes
        {
            get { return new Shapes(Word.Range.Bodies(this.doc), false, null); }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(Word.Range.Bodies(this.doc)); }
        }

        // The main text, then each header and footer.
        public StoryRanges StoryRanges
        {
            get
            {
                var ranges = new List<Word.Range> { new Word.Range(this.doc, Word.Range.Bodies(this.doc)) };
                foreach (AW.Node headerFooter in this.doc.GetChildNodes(AW.NodeType.HeaderFooter, true))
                {
                    ranges.Add(new Word.Range(this.doc, new List<AW.CompositeNode> { (AW.CompositeNode)headerFooter }));
                }
                return new StoryRanges(ranges);
            }
        }

        // The built-in properties under Word's names (the result is used late-bound).
        public object BuiltInDocumentProperties
        {
            get
            {
                var source = this.doc.BuiltInDocumentProperties;
                var properties = new DocumentProperties();
                properties.Add((int)WdBuiltInProperty.wdPropertyTitle, "Title", source.Title);
                properties.Add((int)WdBuiltInProperty.wdPropertySubject, "Subject", source.Subject);
                properties.Add((int)WdBuiltInProperty.wdPropertyAuthor, "Author", source.Author);
                properties.Add((int)WdBuiltInProperty.wdPropertyKeywords, "Keywords", source.Keywords);
                properties.Add((int)WdBuiltInProperty.wdPropertyComments, "Comments", source.Comments);
                properties.Add((int)WdBuiltInProperty.wdPropertyRevision, "Revision Number", source.RevisionNumber.ToString());
                properties.Add((int)WdBuiltInProperty.wdPropertyTimeCreated, "Creation Date", source.CreatedTime);
                properties.Add((int)WdBuiltInProperty.wdPropertyTimeLastSaved, "Last Save Time", source.LastSavedTime);
                properties.Add((int)WdBuiltInProperty.wdPropertyPages, "Number of Pages", this.doc.PageCount);
                properties.Add((int)WdBuiltInProperty.wdPropertyWords, "Number of Words", source.Words);
                properties.Add((int)WdBuiltInProperty.wdPropertyCharacters, "Number of Characters", source.Characters);
                properties.Add((int)WdBuiltInProperty.wdPropertyCategory, "Category", source.Category);
                properties.Add((int)WdBuiltInProperty.wdPropertyManager, "Manager", source.Manager);
                properties.Add((int)WdBuiltInProperty.wdPropertyCompany, "Company", source.Company);
                return properties;
            }
        }

        public Word.Range Range(ref object Start, ref object End)
        {
            return new Range(this.doc, Word.Range.Bodies(this.doc));
        }

        public void Protect(WdProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, ref object EnforceStyleLock)
        {
            this.doc.Protect(Type == WdProtectionType.wdNoProtection ? AW.ProtectionType.NoProtection : (AW.ProtectionType)Type);
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            var path = Path.GetFullPath((string)FileName);
            var format = FileFormat == null || FileFormat == Type.Missing || FileFormat is System.Reflection.Missing
                ? WdSaveFormat.wdFormatDocumentDefault : (WdSaveFormat)Convert.ToInt32(FileFormat);
            var encoding = Encoding is MsoEncoding ? (MsoEncoding)Encoding : this.SaveEncoding;
            switch (format)
            {
                case WdSaveFormat.wdFormatText:
                case WdSaveFormat.wdFormatTextLineBreaks:
                case WdSaveFormat.wdFormatDOSText:
                case WdSaveFormat.wdFormatDOSTextLineBreaks:
                case WdSaveFormat.wdFormatUnicodeText:
                    var text = new AW.Saving.TxtSaveOptions { Encoding = WebOptions.ToEncoding(encoding), ExportHeadersFootersMode = AW.Saving.TxtExportHeadersFootersMode.None };
                    text.ListIndentation.Count = 1;
                    text.ListIndentation.Character = '\t';
                    this.doc.Save(path, text);
                    break;
                case WdSaveFormat.wdFormatHTML:
                case WdSaveFormat.wdFormatWebArchive:
                case WdSaveFormat.wdFormatFilteredHTML:
                    this.doc.Save(path, this.webOptions.HtmlOptions(path));
                    break;
                case WdSaveFormat.wdFormatDocument:
                    this.doc.Save(path, AW.SaveFormat.Doc);
                    break;
                case WdSaveFormat.wdFormatTemplate:
                    this.doc.Save(path, AW.SaveFormat.Dot);
                    break;
                case WdSaveFormat.wdFormatRTF:
                    this.doc.Save(path, AW.SaveFormat.Rtf);
                    break;
                case WdSaveFormat.wdFormatXMLTemplate:
                    this.doc.Save(path, AW.SaveFormat.Dotx);
                    break;
                case WdSaveFormat.wdFormatXMLTemplateMacroEnabled:
                    this.doc.Save(path, AW.SaveFormat.Dotm);
                    break;
                case WdSaveFormat.wdFormatXMLDocumentMacroEnabled:
                    this.doc.Save(path, AW.SaveFormat.Docm);
                    break;
                case WdSaveFormat.wdFormatPDF:
                    this.doc.Save(path, AW.SaveFormat.Pdf);
                    break;
                case WdSaveFormat.wdFormatOpenDocumentText:
                    this.doc.Save(path, AW.SaveFormat.Odt);
                    break;
                case WdSaveFormat.wdFormatXMLDocument:
                case WdSaveFormat.wdFormatDocumentDefault:
                    this.doc.Save(path, AW.SaveFormat.Docx);
                    break;
                default:
                    throw new NotSupportedException("Save format " + format + " is not written by this stand-in.");
            }
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                this.doc.Save(this.FullName);
            }
            this.application.Documents.Remove(this);
        }
    }

    public class Document : _Document
    {
        internal Document(_Application application, AW.Document doc, string fullName)
            : base(application, doc, fullName)
        {
        }
    }

    public class WebOptions
    {
        public WebOptions()
        {
            this.PixelsPerInch = 96;
            this.Encoding = MsoEncoding.msoEncodingUTF8;
            this.RelyOnCSS = true;
        }

        public MsoScreenSize ScreenSize { get; set; }

        // Pictures are written at their shape's size at this resolution.
        public int PixelsPerInch { get; set; }

        public bool AllowPNG { get; set; }

        public bool OptimizeForBrowser { get; set; }

        // Styles in a style block (true) or on the elements (false).
        public bool RelyOnCSS { get; set; }

        public bool RelyOnVML { get; set; }

        public WdBrowserLevel BrowserLevel { get; set; }

        public bool OrganizeInFolder { get; set; }

        public bool UseLongFileNames { get; set; }

        public MsoEncoding Encoding { get; set; }

        public string FolderSuffix
        {
            get { return "_files"; }
        }

        internal static Encoding ToEncoding(MsoEncoding encoding)
        {
            var result = System.Text.Encoding.GetEncoding((int)encoding);
            return result.CodePage == 65001 ? new UTF8Encoding(false) : result;
        }

        internal AW.Saving.HtmlSaveOptions HtmlOptions(string path)
        {
            var folder = this.OrganizeInFolder
                ? Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + this.FolderSuffix)
                : Path.GetDirectoryName(path);
            return new AW.Saving.HtmlSaveOptions(AW.SaveFormat.Html)
            {
                Encoding = ToEncoding(this.Encoding),
                HtmlVersion = AW.Saving.HtmlVersion.Xhtml,
                CssStyleSheetType = this.RelyOnCSS ? AW.Saving.CssStyleSheetType.Embedded : AW.Saving.CssStyleSheetType.Inline,
                ExportHeadersFootersMode = AW.Saving.ExportHeadersFootersMode.None,
                ExportListLabels = AW.Saving.ExportListLabels.AsInlineText,
                ImagesFolder = folder,
                ImageSavingCallback = new WordImageNames(this.AllowPNG),
                ImageResolution = this.PixelsPerInch,
                ResampleToShapeSize = true,
                PrettyFormat = true
            };
        }

        // Word names its web pictures image001.png, image002.jpg, ...
        private class WordImageNames : AW.Saving.IImageSavingCallback
        {
            private readonly bool allowPng;
            private int count;

            public WordImageNames(bool allowPng)
            {
                this.allowPng = allowPng;
            }

            public void ImageSaving(AW.Saving.ImageSavingArgs args)
            {
                var extension = Path.GetExtension(args.ImageFileName);
                if (!this.allowPng && extension == ".png")
                {
                    extension = ".gif";
                }
                this.count++;
                args.ImageFileName = "image" + this.count.ToString("000") + (extension == ".jpeg" ? ".jpg" : extension);
            }
        }
    }

    public class PageSetup
    {
        // Portrait width and height in points by WdPaperSize value.
        private static readonly Dictionary<int, float[]> Sizes = new Dictionary<int, float[]>
        {
            { 0, new[] { 720f, 1008f } }, { 1, new[] { 792f, 1224f } }, { 2, new[] { 612f, 792f } }, { 3, new[] { 612f, 792f } },
            { 4, new[] { 612f, 1008f } }, { 5, new[] { 522f, 756f } }, { 6, new[] { 841.9f, 1190.55f } }, { 7, new[] { 595.3f, 841.9f } },
            { 8, new[] { 595.3f, 841.9f } }, { 9, new[] { 419.55f, 595.3f } }, { 10, new[] { 728.5f, 1031.8f } }, { 11, new[] { 515.9f, 728.5f } },
            { 18, new[] { 612f, 936f } }, { 19, new[] { 792f, 1224f } }, { 20, new[] { 612f, 792f } }, { 21, new[] { 609.45f, 779.55f } },
            { 22, new[] { 396f, 612f } }, { 23, new[] { 792f, 1224f } }
        };

        private readonly AW.Document doc;

        internal PageSetup(AW.Document doc)
        {
            this.doc = doc;
        }

        private AW.PageSetup First
        {
            get { return this.doc.FirstSection.PageSetup; }
        }

        private void Each(Action<AW.PageSetup> change)
        {
            foreach (AW.Section section in this.doc.Sections)
            {
                change(section.PageSetup);
            }
        }

        public WdOrientation Orientation
        {
            get { return this.First.Orientation == AW.Orientation.Landscape ? WdOrientation.wdOrientLandscape : WdOrientation.wdOrientPortrait; }
            set { this.Each(p => p.Orientation = value == WdOrientation.wdOrientLandscape ? AW.Orientation.Landscape : AW.Orientation.Portrait); }
        }

        public float TopMargin
        {
            get { return (float)this.First.TopMargin; }
            set { this.Each(p => p.TopMargin = value); }
        }

        public float LeftMargin
        {
            get { return (float)this.First.LeftMargin; }
            set { this.Each(p => p.LeftMargin = value); }
        }

        public float BottomMargin
        {
            get { return (float)this.First.BottomMargin; }
            set { this.Each(p => p.BottomMargin = value); }
        }

        public float RightMargin
        {
            get { return (float)this.First.RightMargin; }
            set { this.Each(p => p.RightMargin = value); }
        }

        public WdPaperSize PaperSize
        {
            get
            {
                var width = Math.Min(this.First.PageWidth, this.First.PageHeight);
                var height = Math.Max(this.First.PageWidth, this.First.PageHeight);
                foreach (var size in Sizes)
                {
                    if (Math.Abs(size.Value[0] - width) < 2 && Math.Abs(size.Value[1] - height) < 2)
                    {
                        return (WdPaperSize)size.Key;
                    }
                }
                return WdPaperSize.wdPaperCustom;
            }
            set
            {
                float[] size;
                if (!Sizes.TryGetValue((int)value, out size))
                {
                    return;
                }
                this.Each(p =>
                {
                    var landscape = p.Orientation == AW.Orientation.Landscape;
                    p.PageWidth = landscape ? size[1] : size[0];
                    p.PageHeight = landscape ? size[0] : size[1];
                });
            }
        }
    }

    public class Range
    {
        internal readonly AW.Document doc;
        internal readonly List<AW.CompositeNode> stories;

        internal Range(AW.Document doc, List<AW.CompositeNode> stories)
        {
            this.doc = doc;
            this.stories = stories;
        }

        internal static List<AW.CompositeNode> Bodies(AW.Document doc)
        {
            var bodies = new List<AW.CompositeNode>();
            foreach (AW.Node body in doc.GetChildNodes(AW.NodeType.Body, true))
            {
                bodies.Add((AW.CompositeNode)body);
            }
            return bodies;
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(this.stories); }
        }

        public ListFormat ListFormat
        {
            get { return new ListFormat(this); }
        }
    }

    public class StoryRanges : IEnumerable
    {
        private readonly List<Range> ranges;

        internal StoryRanges(List<Range> ranges)
        {
            this.ranges = ranges;
        }

        public int Count
        {
            get { return this.ranges.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.ranges.GetEnumerator();
        }
    }

    public class ListFormat
    {
        private readonly Range range;

        internal ListFormat(Range range)
        {
            this.range = range;
        }

        // The list numbers and bullets become text at the start of their paragraphs.
        public void ConvertNumbersToText(ref object NumberType)
        {
            var labels = AW.ListLabels.Compute(this.range.doc);
            foreach (var story in this.range.stories)
            {
                foreach (AW.Paragraph paragraph in story.GetChildNodes(AW.NodeType.Paragraph, true))
                {
                    string label;
                    if (labels.TryGetValue(paragraph, out label))
                    {
                        var run = new AW.Run(this.range.doc, label + "\t");
                        paragraph.PrependChild(run);
                        paragraph.ListId = 0;
                    }
                }
            }
        }
    }

    public class InlineShapes : IEnumerable
    {
        private readonly List<InlineShape> shapes = new List<InlineShape>();

        internal InlineShapes(List<AW.CompositeNode> stories)
        {
            foreach (var story in stories)
            {
                foreach (AW.Drawing.Shape shape in story.GetChildNodes(AW.NodeType.Shape, true))
                {
                    if (shape.IsInline && shape.ParentParagraph != null)
                    {
                        this.shapes.Add(new InlineShape(shape));
                    }
                }
            }
        }

        public int Count
        {
            get { return this.shapes.Count; }
        }

        // 1-based, as in Word.
        public InlineShape this[int Index]
        {
            get
            {
                if (Index < 1 || Index > this.shapes.Count)
                {
                    throw new ArgumentException("The requested member of the collection does not exist.");
                }
                return this.shapes[Index - 1];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.shapes.GetEnumerator();
        }
    }

    public class InlineShape
    {
        private readonly AW.Drawing.Shape shape;

        internal InlineShape(AW.Drawing.Shape shape)
        {
            this.shape = shape;
        }

        public WdInlineShapeType Type
        {
            get
            {
                if (this.shape.IsHorizontalRule)
                {
                    return WdInlineShapeType.wdInlineShapeHorizontalLine;
                }
                if (this.shape.HasImage)
                {
                    return WdInlineShapeType.wdInlineShapePicture;
                }
                return this.shape.IsImage ? WdInlineShapeType.wdInlineShapeLinkedPicture : WdInlineShapeType.wdInlineShapeChart;
            }
        }

        public string AlternativeText
        {
            get { return this.shape.AlternativeText ?? string.Empty; }
            set { this.shape.AlternativeText = value; }
        }

        public float Width
        {
            get { return (float)this.shape.Width; }
            set { this.shape.Width = value; }
        }

        public float Height
        {
            get { return (float)this.shape.Height; }
            set { this.shape.Height = value; }
        }

        public MsoTriState LockAspectRatio { get; set; }

        public void Delete()
        {
            if (this.shape.ParentNode != null)
            {
                this.shape.Remove();
            }
        }
    }

    public class Shapes : IEnumerable
    {
        private readonly List<Shape> shapes = new List<Shape>();
        private readonly Func<AW.Paragraph> anchor;

        // Floating shapes (and groups) of the stories; all shapes for a header or footer.
        internal Shapes(List<AW.CompositeNode> stories, bool all, Func<AW.Paragraph> anchor)
        {
            this.anchor = anchor;
            foreach (var story in stories)
            {
                foreach (AW.Node node in story.GetChildNodes(AW.NodeType.Any, true))
                {
                    var shape = node as AW.Drawing.Shape;
                    var inGroup = node.GetAncestor(AW.NodeType.GroupShape) != null;
                    if (shape != null && !inGroup && (all || !shape.IsInline))
                    {
                        this.shapes.Add(new Shape(shape));
                    }
                    else if (node is AW.Drawing.GroupShape && !inGroup)
                    {
                        this.shapes.Add(new Shape((AW.CompositeNode)node));
                    }
                }
            }
        }

        public int Count
        {
            get { return this.shapes.Count; }
        }

        // A WordArt text shape (the trial watermark); drawn as text by the writers.
        public Shape AddTextEffect(MsoPresetTextEffect PresetTextEffect, string Text, string FontName, float FontSize,
            MsoTriState FontBold, MsoTriState FontItalic, float Left, float Top, ref object Anchor)
        {
            var paragraph = this.anchor();
            var shape = new AW.Drawing.Shape(paragraph.Document)
            {
                WrapType = AW.Drawing.WrapType.None,
                Left = Left,
                Top = Top,
                TextEffect = Text,
                TextEffectFont = FontName,
                TextEffectSize = FontSize,
                Stroked = true
            };
            // About the text's size, at most 500 points wide (the width of a page's text).
            var scale = Math.Min(1, 500 / Math.Max(1, Text.Length * FontSize * 0.6));
            shape.Width = Text.Length * FontSize * 0.6 * scale;
            shape.Height = FontSize * 1.2 * scale;
            paragraph.AppendChild(shape);
            var result = new Shape(shape);
            this.shapes.Add(result);
            return result;
        }

        public IEnumerator GetEnumerator()
        {
            return this.shapes.ToArray().GetEnumerator();
        }
    }

    public class Shape
    {
        private readonly AW.CompositeNode node;

        internal Shape(AW.CompositeNode node)
        {
            this.node = node;
        }

        private AW.Drawing.Shape Drawing
        {
            get { return this.node as AW.Drawing.Shape ?? new AW.Drawing.Shape(this.node.Document); }
        }

        public MsoShapeType Type
        {
            get
            {
                var shape = this.node as AW.Drawing.Shape;
                if (shape == null)
                {
                    return MsoShapeType.msoGroup;
                }
                if (shape.TextEffect != null)
                {
                    return MsoShapeType.msoTextEffect;
                }
                if (shape.IsImage)
                {
                    return shape.HasImage ? MsoShapeType.msoPicture : MsoShapeType.msoLinkedPicture;
                }
                return shape.HasChildNodes ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
            }
        }

        public string AlternativeText
        {
            get { return this.Drawing.AlternativeText ?? string.Empty; }
            set { this.Drawing.AlternativeText = value; }
        }

        public MsoTriState LockAspectRatio { get; set; }

        public float Width
        {
            get { return (float)this.Drawing.Width; }
            set { this.Drawing.Width = value; }
        }

        public float Height
        {
            get { return (float)this.Drawing.Height; }
            set { this.Drawing.Height = value; }
        }

        public FillFormat Fill
        {
            get { return new FillFormat(this.Drawing); }
        }

        public LineFormat Line
        {
            get { return new LineFormat(this.Drawing); }
        }

        public float Rotation
        {
            get { return (float)this.Drawing.Rotation; }
            set { this.Drawing.Rotation = value; }
        }

        public WdRelativeHorizontalPosition RelativeHorizontalPosition
        {
            get { return (WdRelativeHorizontalPosition)this.Drawing.RelativeHorizontalPosition; }
            set { this.Drawing.RelativeHorizontalPosition = (AW.Drawing.RelativeHorizontalPosition)value; }
        }

        public WdRelativeVerticalPosition RelativeVerticalPosition
        {
            get { return (WdRelativeVerticalPosition)this.Drawing.RelativeVerticalPosition; }
            set { this.Drawing.RelativeVerticalPosition = (AW.Drawing.RelativeVerticalPosition)value; }
        }

        // Word's wdShapeCenter (-999995) centres the shape; other values are points.
        public float Left
        {
            get { return this.Drawing.CenterHorizontally ? -999995f : (float)this.Drawing.Left; }
            set
            {
                this.Drawing.CenterHorizontally = value == -999995f;
                this.Drawing.Left = value <= -999990f ? 0 : value;
            }
        }

        public float Top
        {
            get { return this.Drawing.CenterVertically ? -999995f : (float)this.Drawing.Top; }
            set
            {
                this.Drawing.CenterVertically = value == -999995f;
                this.Drawing.Top = value <= -999990f ? 0 : value;
            }
        }

        public void Delete()
        {
            if (this.node.ParentNode != null)
            {
                this.node.Remove();
            }
        }
    }

    public class FillFormat
    {
        private readonly AW.Drawing.Shape shape;

        internal FillFormat(AW.Drawing.Shape shape)
        {
            this.shape = shape;
        }

        public MsoTriState Visible
        {
            get { return this.shape.FillColor.IsEmpty ? MsoTriState.msoFalse : MsoTriState.msoTrue; }
            set
            {
                if (value == MsoTriState.msoFalse)
                {
                    this.shape.FillColor = Color.Empty;
                }
                else
                {
                    this.Solid();
                }
            }
        }

        public ColorFormat ForeColor
        {
            get { return new ColorFormat(this.shape); }
        }

        public float Transparency
        {
            get { return this.shape.Transparency; }
            set { this.shape.Transparency = value; }
        }

        public void Solid()
        {
            if (this.shape.FillColor.IsEmpty)
            {
                this.shape.FillColor = Color.White;
            }
        }
    }

    public class ColorFormat
    {
        private readonly AW.Drawing.Shape shape;

        internal ColorFormat(AW.Drawing.Shape shape)
        {
            this.shape = shape;
        }

        // Word's colour value: red + green * 256 + blue * 65536.
        public int RGB
        {
            get { return this.shape.FillColor.R | (this.shape.FillColor.G << 8) | (this.shape.FillColor.B << 16); }
            set { this.shape.FillColor = Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF); }
        }
    }

    public class LineFormat
    {
        private readonly AW.Drawing.Shape shape;

        internal LineFormat(AW.Drawing.Shape shape)
        {
            this.shape = shape;
        }

        public MsoTriState Visible
        {
            get { return this.shape.Stroked ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
            set { this.shape.Stroked = value != MsoTriState.msoFalse; }
        }
    }

    public class Sections : IEnumerable
    {
        private readonly List<Section> sections = new List<Section>();

        internal Sections(AW.Document doc)
        {
            foreach (AW.Section section in doc.Sections)
            {
                this.sections.Add(new Section(section));
            }
        }

        public int Count
        {
            get { return this.sections.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return this.sections.GetEnumerator();
        }
    }

    public class Section
    {
        private readonly AW.Section section;

        internal Section(AW.Section section)
        {
            this.section = section;
        }

        public HeadersFooters Headers
        {
            get { return new HeadersFooters(this.section); }
        }
    }

    public class HeadersFooters
    {
        private readonly AW.Section section;

        internal HeadersFooters(AW.Section section)
        {
            this.section = section;
        }

        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            get
            {
                AW.HeaderFooterType type;
                if (Index == WdHeaderFooterIndex.wdHeaderFooterFirstPage)
                {
                    type = AW.HeaderFooterType.HeaderFirst;
                }
                else if (Index == WdHeaderFooterIndex.wdHeaderFooterEvenPages)
                {
                    type = AW.HeaderFooterType.HeaderEven;
                }
                else
                {
                    type = AW.HeaderFooterType.HeaderPrimary;
                }
                return new HeaderFooter(this.section, type);
            }
        }
    }

    public class HeaderFooter
    {
        private readonly AW.Section section;
        private readonly AW.HeaderFooterType type;

        internal HeaderFooter(AW.Section section, AW.HeaderFooterType type)
        {
            this.section = section;
            this.type = type;
        }

        public Shapes Shapes
        {
            get
            {
                var story = this.section.HeadersFooters[this.type];
                var stories = new List<AW.CompositeNode>();
                if (story != null)
                {
                    stories.Add(story);
                }
                return new Shapes(stories, true, this.AnchorParagraph);
            }
        }

        // The first paragraph of the header or footer, made when there is none.
        private AW.Paragraph AnchorParagraph()
        {
            var story = this.section.HeadersFooters[this.type];
            if (story == null)
            {
                story = new AW.HeaderFooter(this.section.Document, this.type);
                this.section.HeadersFooters.Add(story);
            }
            var paragraph = story.FirstParagraph;
            if (paragraph == null)
            {
                paragraph = (AW.Paragraph)story.AppendChild(new AW.Paragraph(this.section.Document));
            }
            return paragraph;
        }
    }
}
