// Stand-in for Aspose.Words (paid library, not used here): save options for HTML, fixed-layout HTML, text,
// PDF, DOCX/RTF/ODT and page images, and the image/resource saving callbacks. Options that cannot change
// what this stand-in writes are plain properties.
using System;
using System.Text;

namespace Aspose.Words.Saving
{
    public enum HtmlVersion
    {
        Xhtml = 0,
        Html5 = 1
    }

    public enum ExportListLabels
    {
        Auto = 0,
        AsInlineText = 1,
        ByHtmlTags = 2
    }

    public enum HtmlOfficeMathOutputMode
    {
        Image = 0,
        MathML = 1,
        Text = 2
    }

    public enum CssStyleSheetType
    {
        Inline = 0,
        Embedded = 1,
        External = 2
    }

    public enum ExportHeadersFootersMode
    {
        None = 0,
        PerSection = 1,
        FirstSectionHeaderLastSectionFooter = 2,
        FirstPageHeaderFooterPerSection = 3
    }

    public enum TxtExportHeadersFootersMode
    {
        None = 0,
        PrimaryOnly = 1,
        AllAtEnd = 2
    }

    public enum HtmlFixedPageHorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    // PDF/A and PDF/UA settings are kept as given; the PDF written is the same.
    public enum PdfCompliance
    {
        Pdf17 = 0,
        PdfA1a = 4,
        PdfA1b = 5,
        PdfUa1 = 11
    }

    public enum PdfFontEmbeddingMode
    {
        EmbedAll = 0,
        EmbedNonstandard = 1,
        EmbedNone = 2
    }

    public enum PdfImageCompression
    {
        Auto = 0,
        Jpeg = 1
    }

    public interface IImageSavingCallback
    {
        void ImageSaving(ImageSavingArgs args);
    }

    public interface IResourceSavingCallback
    {
        void ResourceSaving(ResourceSavingArgs args);
    }

    public class ImageSavingArgs
    {
        internal ImageSavingArgs(string imageFileName, Drawing.Shape shape)
        {
            this.ImageFileName = imageFileName;
            this.CurrentShape = shape;
        }

        // Name of the image file (no folder); the callback may change it.
        public string ImageFileName { get; set; }

        public Drawing.Shape CurrentShape { get; private set; }
    }

    public class ResourceSavingArgs
    {
        internal ResourceSavingArgs(string resourceFileName)
        {
            this.ResourceFileName = resourceFileName;
        }

        // Name of the resource file (image, style sheet); the callback may change it.
        public string ResourceFileName { get; set; }
    }

    public class PageSet
    {
        public PageSet(int page)
        {
            this.Pages = new[] { page };
        }

        public PageSet(params int[] pages)
        {
            this.Pages = pages;
        }

        // 0-based page indices.
        internal int[] Pages { get; private set; }
    }

    public abstract class SaveOptions
    {
        public abstract SaveFormat SaveFormat { get; set; }

        public bool PrettyFormat { get; set; }

        public bool UseAntiAliasing { get; set; }

        public bool UseHighQualityRendering { get; set; }

        public static SaveOptions CreateSaveOptions(SaveFormat saveFormat)
        {
            switch (saveFormat)
            {
                case SaveFormat.Html:
                case SaveFormat.Mhtml:
                case SaveFormat.Epub:
                    return new HtmlSaveOptions(saveFormat);
                case SaveFormat.HtmlFixed:
                    return new HtmlFixedSaveOptions();
                case SaveFormat.Text:
                    return new TxtSaveOptions();
                case SaveFormat.Pdf:
                    return new PdfSaveOptions();
                case SaveFormat.Jpeg:
                case SaveFormat.Png:
                case SaveFormat.Bmp:
                case SaveFormat.Gif:
                case SaveFormat.Tiff:
                case SaveFormat.Svg:
                    return new ImageSaveOptions(saveFormat);
                default:
                    return new DocSaveOptions(saveFormat);
            }
        }
    }

    // DOCX, DOTX, DOC, RTF and ODT.
    public class DocSaveOptions : SaveOptions
    {
        private SaveFormat saveFormat;

        public DocSaveOptions(SaveFormat saveFormat)
        {
            this.saveFormat = saveFormat;
        }

        public override SaveFormat SaveFormat
        {
            get { return this.saveFormat; }
            set { this.saveFormat = value; }
        }
    }

    public class HtmlSaveOptions : SaveOptions
    {
        private SaveFormat saveFormat;

        public HtmlSaveOptions()
            : this(SaveFormat.Html)
        {
        }

        public HtmlSaveOptions(SaveFormat saveFormat)
        {
            this.saveFormat = saveFormat;
            this.Encoding = new UTF8Encoding(false);
            this.HtmlVersion = HtmlVersion.Xhtml;
            this.ExportListLabels = ExportListLabels.Auto;
            this.CssStyleSheetType = CssStyleSheetType.Inline;
            this.ExportHeadersFootersMode = ExportHeadersFootersMode.PerSection;
            this.ImageResolution = 96;
            this.ImagesFolder = string.Empty;
            this.CssStyleSheetFileName = string.Empty;
        }

        public override SaveFormat SaveFormat
        {
            get { return this.saveFormat; }
            set { this.saveFormat = value; }
        }

        public HtmlVersion HtmlVersion { get; set; }

        public bool ExportXhtmlTransitional { get; set; }

        public Encoding Encoding { get; set; }

        public ExportListLabels ExportListLabels { get; set; }

        public CssStyleSheetType CssStyleSheetType { get; set; }

        // The external style sheet; relative names are taken from the HTML file's folder.
        public string CssStyleSheetFileName { get; set; }

        public ExportHeadersFootersMode ExportHeadersFootersMode { get; set; }

        // Images are written here (default: the HTML file's folder), named through ImageSavingCallback.
        public string ImagesFolder { get; set; }

        public IImageSavingCallback ImageSavingCallback { get; set; }

        // Font sizes relative to the body font (em) instead of points.
        public bool ExportRelativeFontSize { get; set; }

        // Form fields written as their text instead of input elements.
        public bool ExportTextInputFormFieldAsText { get; set; }

        public bool ExportDropDownFormFieldAsText { get; set; }

        // Pictures larger than their shape are scaled down to the shape's size at ImageResolution.
        public bool ScaleImageToShapeSize { get; set; }

        public int ImageResolution { get; set; }

        // Pictures redrawn at exactly their shape's size at ImageResolution (the Word route's web pictures).
        internal bool ResampleToShapeSize { get; set; }

        // Kept as given: equations are written as their text, text boxes as HTML, no round-trip data.
        public bool ExportRoundtripInformation { get; set; }

        public HtmlOfficeMathOutputMode OfficeMathOutputMode { get; set; }

        public bool ExportTocPageNumbers { get; set; }

        public bool ExportShapesAsSvg { get; set; }
    }

    public class HtmlFixedSaveOptions : SaveOptions
    {
        public HtmlFixedSaveOptions()
        {
            this.Encoding = new UTF8Encoding(false);
            this.ExportEmbeddedCss = false;
            this.ExportEmbeddedImages = false;
            this.ShowPageBorder = true;
            this.PageHorizontalAlignment = HtmlFixedPageHorizontalAlignment.Center;
            this.PageMargins = 10;
            this.JpegQuality = 95;
            this.CssClassNamesPrefix = string.Empty;
            this.ResourcesFolder = string.Empty;
        }

        public override SaveFormat SaveFormat
        {
            get { return SaveFormat.HtmlFixed; }
            set { }
        }

        public Encoding Encoding { get; set; }

        public string CssClassNamesPrefix { get; set; }

        // Images written into the page as data: URIs.
        public bool ExportEmbeddedImages { get; set; }

        // Style sheet written into the page instead of a resource file.
        public bool ExportEmbeddedCss { get; set; }

        // Kept as given: fonts are not written as resources, SVG is not used, form fields are text.
        public bool ExportEmbeddedFonts { get; set; }

        public bool ExportEmbeddedSvg { get; set; }

        public bool ExportFormFields { get; set; }

        public bool ShowPageBorder { get; set; }

        public HtmlFixedPageHorizontalAlignment PageHorizontalAlignment { get; set; }

        public int JpegQuality { get; set; }

        // Space between pages, in points.
        public double PageMargins { get; set; }

        // Resources are written here (default: the HTML file's folder), named through ResourceSavingCallback.
        public string ResourcesFolder { get; set; }

        public string ResourcesFolderAlias { get; set; }

        public IResourceSavingCallback ResourceSavingCallback { get; set; }
    }

    public class TxtListIndentation
    {
        public int Count { get; set; }

        public char Character { get; set; }
    }

    public class TxtSaveOptions : SaveOptions
    {
        private readonly TxtListIndentation listIndentation = new TxtListIndentation { Count = 0, Character = ' ' };

        public TxtSaveOptions()
        {
            this.Encoding = new UTF8Encoding(false);
            this.ExportHeadersFootersMode = TxtExportHeadersFootersMode.PrimaryOnly;
            this.ParagraphBreak = "\r\n";
        }

        public override SaveFormat SaveFormat
        {
            get { return SaveFormat.Text; }
            set { }
        }

        public Encoding Encoding { get; set; }

        public TxtExportHeadersFootersMode ExportHeadersFootersMode { get; set; }

        public TxtListIndentation ListIndentation
        {
            get { return this.listIndentation; }
        }

        // Table cells padded into columns instead of one cell a line.
        public bool PreserveTableLayout { get; set; }

        public string ParagraphBreak { get; set; }
    }

    public class ImageSaveOptions : SaveOptions
    {
        private SaveFormat saveFormat;

        public ImageSaveOptions(SaveFormat saveFormat)
        {
            this.saveFormat = saveFormat;
            this.Resolution = 96;
            this.JpegQuality = 95;
        }

        public override SaveFormat SaveFormat
        {
            get { return this.saveFormat; }
            set { this.saveFormat = value; }
        }

        public int JpegQuality { get; set; }

        // Dots per inch of the page image.
        public float Resolution { get; set; }

        public PageSet PageSet { get; set; }
    }

    public class PdfSaveOptions : SaveOptions
    {
        public PdfSaveOptions()
        {
            this.JpegQuality = 95;
        }

        public override SaveFormat SaveFormat
        {
            get { return SaveFormat.Pdf; }
            set { }
        }

        // Kept as given: the PDF written is the same for every setting.
        public PdfCompliance Compliance { get; set; }

        public PdfFontEmbeddingMode FontEmbeddingMode { get; set; }

        public bool EmbedFullFonts { get; set; }

        public bool ExportDocumentStructure { get; set; }

        public bool PreserveFormFields { get; set; }

        // The viewer shows the document title instead of the file name.
        public bool DisplayDocTitle { get; set; }

        // Jpeg: pictures re-encoded as JPEG at JpegQuality.
        public PdfImageCompression ImageCompression { get; set; }

        public int JpegQuality { get; set; }
    }
}
