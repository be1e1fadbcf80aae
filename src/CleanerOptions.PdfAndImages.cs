/*
 * Turns a source document into per-page text outputs, per-page images with HTML that references
 * them, or a PDF, depending on the option fields of this partial class. ExportPages and
 * SavePageImages both reset CurrentDocument and pass it by reference to a converter;
 * SavePageImages then reads its PageNumber and Content to build HTML. Every produced page or index
 * goes through ProcessFile together with the shared cleanup options. SavePdf builds Aspose.Words
 * PdfSaveOptions from the compliance, font and image fields, loads the source through
 * LoadDocument, runs ApplyPageSetup, and can protect the document before saving. LoadDocument
 * turns image files into a generated document with one page per frame.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Loading;
using Aspose.Words.Saving;

public partial class CleanerOptions : ICloneable
{
    /// <summary>
    /// Converts the source into a first output next to the target, then passes each page file
    /// through cleaner.ProcessText and ProcessFile. When Bookmarks has entries, only page numbers
    /// present as its keys are processed. With an empty Bookmarks every page from 1 to pageCount is
    /// handled, and a pageCount of zero processes nothing.
    /// </summary>
    public void ExportPages(string sourcePath, string targetPath, string stylesheet, TextCleaner cleaner, ref CleanupOptions cleanup)
    {
        string basePath = GetOutputDirectory(targetPath);
        string firstPagePath = basePath + OutputSuffix;
        CurrentDocument = new PageDocument();
        // The converter's return value is the upper bound of the page loop. CurrentDocument goes
        // by reference so the converter can replace or fill it.
        int pageCount = DocumentConverter.ConvertPagesToText(sourcePath, firstPagePath, ref CurrentDocument, this);
        string pageList = "";

        for (int page = 1; page <= pageCount; page++)
        {
            if (Bookmarks.Count > 0 && !Bookmarks.ContainsKey(page))
            {
                continue;
            }

            // Each page path is basePath, a resource separator, the page number and OutputSuffix,
            // so page 3 gets basePath + separator + "3" + OutputSuffix.
            string pagePath = basePath + StringResolver3.GetResourceString(98170) + page.ToString() + OutputSuffix;
            WriteToConsoleUnlessQuiet(StringResolver3.GetResourceString(98168) + pagePath, cleanup);
            // Page names are collected only when SplitIndex is set. Each name is followed by a
            // resource separator, so the last entry also ends with one.
            if (SplitIndex)
            {
                pageList = pageList + Path.GetFileName(pagePath) + StringResolver3.GetResourceString(98066);
            }

            string exported = cleaner.ProcessText(pagePath, stylesheet, false);
            ProcessFile(exported, sourcePath, pagePath, ref cleanup);
        }

        if (SplitIndex)
        {
            // The list file sits beside targetPath and is named after the target's base name plus
            // a resource suffix and OutputSuffix. File.WriteAllText overwrites any existing file.
            string listPath = Path.Combine(Path.GetDirectoryName(targetPath),
                Path.GetFileNameWithoutExtension(targetPath) + StringResolver3.GetResourceString(98065) + OutputSuffix);
            File.WriteAllText(listPath, pageList);
        }
    }

    /// <summary>
    /// Renders the source pages to images and writes HTML that references them, either one file
    /// listing every image or one file per image, depending on ImageSaveMode. index starts as a
    /// resource template plus a newline, and its placeholder is replaced later.
    /// </summary>
    public void SavePageImages(string sourcePath, string targetPath, ref CleanupOptions cleanup)
    {
        string index = StringResolver3.GetResourceString(98072) + Environment.NewLine;
        string baseName = Path.GetFileNameWithoutExtension(targetPath);
        string folder = baseName + Path.DirectorySeparatorChar;
        // The image folder is a subfolder named after the target's base name, placed beside the
        // target when the target has a directory part. HeaderText, when set, replaces that parent.
        // For example, target out/report.html gives folder out/report/, and after the append
        // below, out/report/report.
        if (Path.GetDirectoryName(targetPath).Length > 0)
        {
            folder = Path.GetDirectoryName(targetPath) + Path.DirectorySeparatorChar + baseName + Path.DirectorySeparatorChar;
        }
        if (HeaderText != null)
        {
            folder = HeaderText + Path.DirectorySeparatorChar + baseName + Path.DirectorySeparatorChar;
        }
        // The folder is created only when images go there, that is, when ImagesFolder is unset.
        if (!Directory.Exists(folder) && ImagesFolder == null)
        {
            Directory.CreateDirectory(folder);
        }
        // From here on, folder is a file-name prefix, not a directory.
        folder += baseName;

        string imageBase = folder;
        // ImagesFolder redirects the images. By default it is relative to the target's directory,
        // relative to HeaderText when that is set, and used as-is when rooted; the later check
        // wins.
        if (ImagesFolder != null)
        {
            string imagesFolder = Path.Combine(Path.GetDirectoryName(targetPath), ImagesFolder) + Path.DirectorySeparatorChar;
            if (HeaderText != null)
            {
                imagesFolder = HeaderText + Path.DirectorySeparatorChar + ImagesFolder + Path.DirectorySeparatorChar;
            }
            if (Path.IsPathRooted(ImagesFolder))
            {
                imagesFolder = ImagesFolder + Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(imagesFolder))
            {
                Directory.CreateDirectory(imagesFolder);
            }
            imageBase = imagesFolder + baseName;
        }

        CurrentDocument = new PageDocument();
        // Sources whose extension matches a resource string take a separate rendering call. All
        // others go through DocumentConverter. Both receive imageBase as the image file prefix.
        if (Path.GetExtension(sourcePath).ToLower() == StringResolver3.GetResourceString(94215))
        {
            acx.gwh(sourcePath, imageBase, this, SingletonHolder182.frg(cleanup));
        }
        else
        {
            DocumentConverter.ExportPagesAsImages(sourcePath, imageBase, ref CurrentDocument, this);
        }

        // The placeholder becomes the document content, one entry per page is appended in page
        // order, then two trailing resource strings, and the whole text is processed as
        // targetPath.
        if (ImageSaveMode == WordCleaner.ImagesSaveType.SINGLE_HTML_FILE)
        {
            index = index.Replace(StringResolver3.GetResourceString(94208), CurrentDocument.Content);
            for (int page = 1; page <= CurrentDocument.PageNumber; page++)
            {
                // BuildOutputPath picks a relative or prefixed reference, and UrlPathEncode
                // escapes characters such as spaces in it.
                string imagePath = BuildOutputPath(baseName, folder, imageBase, page);
                string encodedPath = HttpUtility.UrlPathEncode(imagePath);
                index = index + StringResolver3.GetResourceString(94229) + encodedPath + StringResolver3.GetResourceString(94240)
                    + Path.GetFileNameWithoutExtension(imagePath) + StringResolver3.GetResourceString(94248) + Environment.NewLine;
            }
            index = index + StringResolver3.GetResourceString(94271) + Environment.NewLine + StringResolver3.GetResourceString(94407);
            ProcessFile(index, sourcePath, targetPath, ref cleanup);
            return;
        }

        // Any other ImageSaveMode writes no HTML here, leaving only what the rendering call
        // produced.
        if (ImageSaveMode == WordCleaner.ImagesSaveType.HTML_FILE_PER_IMAGE)
        {
            string template = index;
            for (int page = 1; page <= CurrentDocument.PageNumber; page++)
            {
                // Each iteration restarts from the untouched template so entries from earlier
                // pages do not pile up. The placeholder gets the content plus a separator and the
                // page number.
                index = template;
                index = index.Replace(StringResolver3.GetResourceString(94208), CurrentDocument.Content + StringResolver3.GetResourceString(94415) + page.ToString());
                string imagePath = BuildOutputPath(baseName, folder, imageBase, page);
                string encodedPath = HttpUtility.UrlPathEncode(imagePath);
                index = index + StringResolver3.GetResourceString(94229) + encodedPath + StringResolver3.GetResourceString(94240)
                    + Path.GetFileNameWithoutExtension(imagePath) + StringResolver3.GetResourceString(94248) + Environment.NewLine;
                index = index + StringResolver3.GetResourceString(94271) + Environment.NewLine + StringResolver3.GetResourceString(94407);
                // Each page's HTML goes beside the target as baseName, a separator, the page
                // number and OutputSuffix. targetPath itself is never written in this mode.
                string pagePath = Path.Combine(Path.GetDirectoryName(targetPath), baseName
                    + StringResolver3.GetResourceString(94413) + page.ToString() + OutputSuffix);
                ProcessFile(index, sourcePath, pagePath, ref cleanup);
            }
        }
    }

    /// <summary>
    /// Builds the image reference for one page. By default it is baseName, a separator, baseName
    /// again, another separator, the page number and the ImageFormat extension. A rooted
    /// ImagesFolder uses the full imageBase behind a resource prefix, and a relative one uses
    /// ImagesFolder plus baseName. Finally every directory separator is replaced by a character
    /// read from the embedded table.
    /// </summary>
    private string BuildOutputPath(string baseName, string folder, string imageBase, int page)
    {
        string path = baseName + StringResolver3.GetResourceString(94411) + baseName + StringResolver3.GetResourceString(94409)
            + page.ToString() + WordCleaner.ImageFileUtils.GetImageExtension(ImageFormat);
        if (ImagesFolder != null)
        {
            if (Path.IsPathRooted(ImagesFolder))
            {
                path = StringResolver3.GetResourceString(94423) + imageBase + StringResolver3.GetResourceString(94409)
                    + page.ToString() + WordCleaner.ImageFileUtils.GetImageExtension(ImageFormat);
            }
            else
            {
                path = ImagesFolder + Path.DirectorySeparatorChar + baseName + StringResolver3.GetResourceString(94409)
                    + page.ToString() + WordCleaner.ImageFileUtils.GetImageExtension(ImageFormat);
            }
        }
        return path.Replace(Path.DirectorySeparatorChar, (char)EmbeddedTables.GetInt32(249));
    }

    public void SavePdf(string sourcePath, string targetPath, bool keepEditable, bool convertDirectly)
    {
        // A matching extension or convertDirectly hands the whole job to
        // WordDocumentHelper.ExportPdf. Otherwise rendering goes through Aspose.Words with the
        // options built below.
        bool useConverter = Path.GetExtension(sourcePath).ToLower() == StringResolver3.GetResourceString(94431) | convertDirectly;
        if (useConverter)
        {
            WordDocumentHelper.ExportPdf(sourcePath, targetPath, keepEditable, this);
            return;
        }

        PdfSaveOptions options = new PdfSaveOptions();
        // Each compliance choice maps to a PdfCompliance value read from the embedded table. Any
        // other choice uses the table entry at index 0.
        if (Compliance == WordCleaner.PdfCompliance.PDFA1A)
        {
            options.Compliance = (PdfCompliance)EmbeddedTables.GetInt32(39);
        }
        else if (Compliance == WordCleaner.PdfCompliance.PDFA1B)
        {
            options.Compliance = (PdfCompliance)EmbeddedTables.GetInt32(5);
        }
        else if (Compliance == WordCleaner.PdfCompliance.PDFUA1)
        {
            options.Compliance = (PdfCompliance)EmbeddedTables.GetInt32(87);
        }
        else
        {
            options.Compliance = (PdfCompliance)EmbeddedTables.GetInt32(0);
        }

        // Reduced font embedding applies only together with PDF17 compliance. Every other
        // combination embeds all fonts.
        if (FontEmbedding == WordCleaner.PdfFontEmbeddingMode.NON && Compliance == WordCleaner.PdfCompliance.PDF17)
        {
            options.FontEmbeddingMode = PdfFontEmbeddingMode.EmbedNone;
        }
        else if (FontEmbedding == WordCleaner.PdfFontEmbeddingMode.NON_STANDARD && Compliance == WordCleaner.PdfCompliance.PDF17)
        {
            options.FontEmbeddingMode = PdfFontEmbeddingMode.EmbedNonstandard;
        }
        else
        {
            options.FontEmbeddingMode = PdfFontEmbeddingMode.EmbedAll;
        }
        options.EmbedFullFonts = EmbedAllFonts;
        options.ExportDocumentStructure = ExportStructure;
        options.PreserveFormFields = KeepFormFields;
        options.DisplayDocTitle = ShowDocTitle;
        options.UseHighQualityRendering = true;
        options.UseAntiAliasing = true;
        // The JPG image format switches embedded images to JPEG compression, with JpegQuality
        // taken from ImageDpi. Other formats leave the compression choice to Aspose.
        if (ImageFormat == WordCleaner.ImageType.JPG)
        {
            options.ImageCompression = PdfImageCompression.Jpeg;
            options.JpegQuality = ImageDpi;
        }
        else
        {
            options.ImageCompression = PdfImageCompression.Auto;
        }

        Document document = LoadDocument(sourcePath);
        // For sources whose extension starts with a resource prefix, horizontal-rule shapes get
        // alternative text and are marked decorative. Every returned node is cast to Shape, so the
        // node type read from the table must yield shapes only, or the cast throws.
        if (Path.GetExtension(sourcePath).ToLower().StartsWith(StringResolver3.GetResourceString(94424)))
        {
            foreach (Node node in document.GetChildNodes((NodeType)EmbeddedTables.GetInt32(272), true))
            {
                Shape shape = (Shape)node;
                if (shape.IsHorizontalRule)
                {
                    shape.AlternativeText = StringResolver3.GetResourceString(94437);
                    shape.IsDecorative = true;
                }
            }
        }

        // Page setup runs after loading, so it overrides the loaded page settings. Protection
        // comes last so its text is added before the document turns read-only.
        ApplyPageSetup(ref document);
        if (!keepEditable)
        {
            CleanerOptions.ProtectDocument(ref document);
        }
        document.Save(targetPath, options);
    }

    /// <summary>
    /// Image files become a generated document. Other files load through Aspose, and one extension
    /// forces a LoadFormat from the table instead of format detection.
    /// </summary>
    internal Document LoadDocument(string path)
    {
        if (FileHelper.IsImageFile(path))
        {
            return CreateDocumentFromImage(path);
        }

        LoadOptions options = new LoadOptions();
        if (Path.GetExtension(path).ToLower() == StringResolver3.GetResourceString(94453))
        {
            options.LoadFormat = (LoadFormat)EmbeddedTables.GetInt32(143);
        }
        return new Document(path, options);
    }

    /// <summary>
    /// Builds a document with one page per image frame, so a multi-frame image yields several
    /// pages. Page setup is applied before inserting, so each image is stretched to the final page
    /// width and height. Each image is placed at a table-read position on both axes, with no text
    /// wrap.
    /// </summary>
    private Document CreateDocumentFromImage(string path)
    {
        Document document = new Document();
        ApplyPageSetup(ref document);
        DocumentBuilder builder = new DocumentBuilder(document);
        using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
        {
            // Only the first frame dimension is used. SelectActiveFrame changes which frame the
            // shared Image object exposes, so it must run before each insert.
            FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
            int frameCount = image.GetFrameCount(dimension);
            for (int frame = 0; frame < frameCount; frame++)
            {
                // Frames after the first start a new section on a new page, so frame 0 lands on
                // page 1 and frame 1 on page 2.
                if (frame != 0)
                {
                    builder.InsertBreak(BreakType.SectionBreakNewPage);
                }
                image.SelectActiveFrame(dimension, frame);
                PageSetup pageSetup = builder.PageSetup;
                builder.InsertImage(image, RelativeHorizontalPosition.Page, EmbeddedTables.GetDouble(7),
                    RelativeVerticalPosition.Page, EmbeddedTables.GetDouble(7),
                    pageSetup.PageWidth, pageSetup.PageHeight, WrapType.None);
            }
        }
        return document;
    }

    /// <summary>
    /// Sets paper size, orientation and optional margins through a new builder's PageSetup. A
    /// negative ColumnCount leaves the paper size unchanged; otherwise its number is cast directly
    /// to PaperSize.
    /// </summary>
    private void ApplyPageSetup(ref Document document)
    {
        PageSetup pageSetup = new DocumentBuilder(document).PageSetup;
        if (ColumnCount >= 0)
        {
            pageSetup.PaperSize = (PaperSize)ColumnCount;
        }

        if (Orientation == WordCleaner.PageOrientation.LANDSCAPE)
        {
            pageSetup.Orientation = Aspose.Words.Orientation.Landscape;
        }
        else
        {
            pageSetup.Orientation = Aspose.Words.Orientation.Portrait;
        }

        if (UseCustomMargins)
        {
            // Millimetre margins are converted to points, so 25.4 mm becomes 72 pt.
            pageSetup.TopMargin = ConvertUtil.MillimeterToPoint(TopMarginMm);
            pageSetup.LeftMargin = ConvertUtil.MillimeterToPoint(LeftMarginMm);
            pageSetup.BottomMargin = ConvertUtil.MillimeterToPoint(BottomMarginMm);
            pageSetup.RightMargin = ConvertUtil.MillimeterToPoint(MarginRight);
        }
    }

    /// <summary>
    /// Appends a fixed resource text through AddWatermark, then sets read-only protection without a
    /// password, so that text becomes part of the protected content.
    /// </summary>
    private static void ProtectDocument(ref Document document)
    {
        CleanerOptions.AddWatermark(ref document, StringResolver3.GetResourceString(94462));
        document.Protect(ProtectionType.ReadOnly);
    }

    /// <summary>
    /// Writes the text as a plain paragraph at a new builder's cursor, which Aspose places at the
    /// start of the document. No shape or overlay is created.
    /// </summary>
    internal static void AddWatermark(ref Document document, string text)
    {
        DocumentBuilder builder = new DocumentBuilder(document);
        builder.Writeln(text);
    }
}
