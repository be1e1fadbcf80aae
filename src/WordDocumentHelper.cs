/*
 * Drives Word through COM interop to turn a source document into HTML, plain text or another
 * format Word can save, and copies its built-in properties into a PageDocument on the way. Each
 * public conversion runs the same sequence: getWordApp attaches to a running Word or starts one,
 * checkFormatCompatibility can reject the input, Documents.Open loads the file, the document is
 * adjusted and written with SaveAs, and a finally block calls CloseDocument and then QuitWord.
 * After that, waitForFile polls until the output can be opened. On the HTML path, PDF input is
 * first measured with iTextSharp and, if any page is too large, rewritten onto Letter pages by
 * ResizePdfPages. Numeric settings, enum values and text all come from EmbeddedTables and
 * StringResolver3 lookups.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using iTextSharp.text.pdf;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using WordCleaner;

internal class WordDocumentHelper
{
    public const string LookupCode = "DCPHQI";

    public WordDocumentHelper()
    {
    }

    /// <summary>
    /// Kills the instance of the dinamically loaded application
    /// </summary>
    public static void QuitWordApplication()
    {
        object saveChanges = null;
        object missing = Missing.Value;
        try
        {
            Microsoft.Office.Interop.Word._Application word =
                (Microsoft.Office.Interop.Word.Application)
                System.Runtime.InteropServices.Marshal.GetActiveObject(StringResolver3.GetResourceString(83036));
            if (word != null)
            {
                if (word.Visible == false)
                {
                    // The alert level and the save flag are set before Quit so that shutdown does
                    // not stop on a prompt. The alert level comes from the same table entry that
                    // ConvertDocumentToHtml uses to hide conversion prompts.
                    word.DisplayAlerts = (WdAlertLevel)EmbeddedTables.GetInt32(0);
                    saveChanges = EmbeddedTables.GetInt32(0) != 0;
                    word.Quit(ref saveChanges, ref missing, ref missing);
                }
            }

            // The reference is dropped and a collection is forced, rather than released explicitly
            // as QuitWord does.
            word = null;
            GC.Collect();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Kills the instance of the dinamically loaded application
    /// </summary>
    /// <param name="wordApp"></param>
    private static void QuitWord(Microsoft.Office.Interop.Word._Application wordApp)
    {
        object saveChanges = null;
        if (wordApp != null)
        {
            try
            {
                object missing = Missing.Value;
                saveChanges = EmbeddedTables.GetInt32(0) != 0;
                wordApp.DisplayAlerts = (WdAlertLevel)EmbeddedTables.GetInt32(0);
                // An instance that is visible is left running, since getWordApp may have attached
                // to a Word the user opened. The COM reference below is released in both cases.
                if (wordApp.Visible == false)
                {
                    wordApp.Quit(ref saveChanges, ref missing, ref missing);
                }
                // FinalReleaseComObject drops every reference this process holds on the wrapper,
                // so wordApp must not be used after this call.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(wordApp);
                GC.Collect();
            }
            catch (Exception e)
            {
                AppSettings.LogError(e.ToString());
            }
        }
    }

    /// <summary>
    /// Closes the document with the save flag from the table, then releases its COM wrapper. A null
    /// document, as when Open failed or was never reached, is skipped. Exceptions are logged and
    /// swallowed so that the finally blocks calling this still go on to QuitWord.
    /// </summary>
    private static void CloseDocument(Microsoft.Office.Interop.Word._Document wordDoc)
    {
        object saveChanges = null;
        if (wordDoc != null)
        {
            try
            {
                object missing = Missing.Value;
                saveChanges = EmbeddedTables.GetInt32(0) != 0;
                wordDoc.Close(ref saveChanges, ref missing, ref missing);
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(wordDoc);
                GC.Collect();
            }
            catch (Exception e)
            {
                AppSettings.LogError(e.ToString());
            }
        }
    }

    /// <summary>
    /// Reuses a running Word when GetActiveObject finds one. If no instance is running, the lookup
    /// throws, the exception is caught, and a new ApplicationClass is created with its visibility
    /// taken from the table. Callers may therefore share an instance that something else already
    /// has open, which is why QuitWord checks Visible before quitting.
    /// </summary>
    private static Microsoft.Office.Interop.Word._Application getWordApp()
    {
        Microsoft.Office.Interop.Word._Application wordApp;
        try
        {
            wordApp = (Microsoft.Office.Interop.Word.Application)System.Runtime.InteropServices.Marshal.GetActiveObject(StringResolver3.GetResourceString(83053));
        }
        catch (Exception)
        {
            wordApp = null;
        }

        if (wordApp == null)
        {
            wordApp = new ApplicationClass();
            wordApp.Visible = EmbeddedTables.GetInt32(0) != 0;
        }

        return wordApp;
    }

    /// <summary>
    /// Returns a non-empty message when the input cannot be handled, and string.Empty when it can.
    /// Callers treat any non-empty result as fatal: they quit Word and throw CacheException with
    /// that text. The version number is parsed from a fixed slice of Word's Version string, and
    /// int.Parse throws if that slice is not numeric.
    /// </summary>
    private static string checkFormatCompatibility(string formatCompatibility, string filename)
    {
        int wordFormatVersion = int.Parse(formatCompatibility.Substring(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(2)));
        string sExtension = Path.GetExtension(filename).ToLower();
        bool b1 = sExtension == StringResolver3.GetResourceString(83066);
        // Two extensions share one version threshold and a third has its own. An input is rejected
        // only when its extension matches and the running Word's parsed version is below that
        // extension's threshold.
        if (b1 && (wordFormatVersion < EmbeddedTables.GetInt32(36)))
        {
            return StringResolver3.GetResourceString(82948);
        }

        if ((sExtension == StringResolver3.GetResourceString(83163)) && (wordFormatVersion < EmbeddedTables.GetInt32(36)))
        {
            return StringResolver3.GetResourceString(83172);
        }

        if ((sExtension == StringResolver3.GetResourceString(83270)) && (wordFormatVersion < EmbeddedTables.GetInt32(84)))
        {
            return StringResolver3.GetResourceString(83267);
        }

        // Image files are rejected whatever the Word version.
        if (FileHelper.IsImageFile(filename))
        {
            return StringResolver3.GetResourceString(83225);
        }

        return string.Empty;
    }

    /// <summary>
    /// Produces HTML from sourceFile at destinationFile and returns the FolderSuffix Word uses for
    /// the companion folder. It fills docProps and sets hasFloatingImages as side results. A
    /// rejected format throws before the try block, so that path quits Word itself. Once inside the
    /// try block, the finally always closes the document and quits Word, even when the PDF check or
    /// Open throws.
    /// </summary>
    public static string ConvertDocumentToHtml(string sourceFile, string destinationFile, CleanerOptions readerConfig, ref PageDocument docProps, ref bool hasFloatingImages)
    {
        Microsoft.Office.Interop.Word._Application wordApp = null;
        Microsoft.Office.Interop.Word._Document wordDoc = null;
        string folderSuffix;
        string formatAlertText;
        wordApp = WordDocumentHelper.getWordApp();

        // This hides the prompt for converting from one format to another        
        wordApp.DisplayAlerts = (WdAlertLevel)EmbeddedTables.GetInt32(0);
        wordDoc = null;
        folderSuffix = "";
        // wordApp.Version is read here, so Word is already running when the compatibility check
        // happens.
        formatAlertText = WordDocumentHelper.checkFormatCompatibility(wordApp.Version, sourceFile);
        if (formatAlertText != string.Empty)
        {
            WordDocumentHelper.QuitWord(wordApp);
            throw new CacheException(formatAlertText);
        }

        try
        {
            // b records whether a resized temporary copy of the PDF was written. It decides
            // whether that copy is deleted after saving.
            bool b = (byte)EmbeddedTables.GetInt32(0) != 0;
            if (Path.GetExtension(sourceFile).ToLower() == StringResolver3.GetResourceString(83450))
            {
                string pdfFile = sourceFile;
                PdfReader pdfRead = new PdfReader(pdfFile);
                int pdfPagesCount = pdfRead.NumberOfPages;
                // iTextSharp numbers pages from 1 through NumberOfPages inclusive.
                for (int p = EmbeddedTables.GetInt32(1); p <= pdfRead.NumberOfPages; p += EmbeddedTables.GetInt32(1))
                {
                    iTextSharp.text.Rectangle r = pdfRead.GetPageSize(p);
                    // Each page's width and height are divided by the same factor and compared
                    // with the same limit. One oversized dimension on any single page is enough to
                    // trigger resizing, and the loop stops at the first such page.
                    if ((r.Width / EmbeddedTables.GetSingle(23) > EmbeddedTables.GetSingle(24)) || (r.Height / EmbeddedTables.GetSingle(23) > EmbeddedTables.GetSingle(24)))
                    {
                        b = (byte)EmbeddedTables.GetInt32(1) != 0;
                        break;
                    }
                }

                pdfRead.Close();
                if (b)
                {
                    // The temporary copy goes in the source's own directory, named after the
                    // source's base name plus a resource suffix, so it sits next to the original.
                    string tempdocFile = Path.GetDirectoryName(sourceFile) + Path.DirectorySeparatorChar.ToString() + Path.GetFileNameWithoutExtension(sourceFile) + StringResolver3.GetResourceString(83335);
                    WordDocumentHelper.ResizePdfPages(sourceFile, tempdocFile);
                    // From here on, sourceFile points at the temporary copy. Word opens the copy,
                    // setDocumentMetaData records the copy's path, and the deletion after SaveAs
                    // removes the copy rather than the original.
                    sourceFile = tempdocFile;
                }
            }

            object saveFormat = (WdSaveFormat)EmbeddedTables.GetInt32(19);
            object fileName = sourceFile;
            object destFileName = destinationFile;
            object missing = Type.Missing;
            object readOnly = EmbeddedTables.GetInt32(0) != 0;
            object visible = EmbeddedTables.GetInt32(1) != 0;
            // Only the file name, read-only flag and visibility are passed. Every other Open
            // argument is Type.Missing, so Word uses its own defaults for them.
            wordDoc = wordApp.Documents.Open(
                ref fileName,
                ref missing,
                ref readOnly,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref visible,
                ref missing,
                ref missing,
                ref missing,
                ref missing);
            if (wordDoc == null)
            {
                throw new CacheException(StringResolver3.GetResourceString(83338));
            }

            wordDoc.WebOptions.ScreenSize = (MsoScreenSize)EmbeddedTables.GetInt32(19);
            // hasFloatingImages is first reset to the table value and only recomputed when images
            // are embedded uncompressed. In every other case the caller receives that reset value.
            hasFloatingImages = EmbeddedTables.GetInt32(0) != 0;
            // The embed branch runs only when Compressed is off. With Compressed on, images are
            // removed instead, so the two branches never both apply.
            if (readerConfig.EmbedImages && (!readerConfig.Compressed))
            {
                // Floating pictures are detected before alterFloatingShape changes any of them.
                // Shape types are not changed by the resize, so the result is the same either way.
                hasFloatingImages = isAFloatingImageFound(wordDoc.Shapes);
                wordDoc.WebOptions.PixelsPerInch = EmbeddedTables.GetInt32(216);
                WordDocumentHelper.alterInlineShape(wordDoc.InlineShapes);
                alterFloatingShape(wordDoc.Shapes);
            }

            if (readerConfig.Compressed)
            {
                WordDocumentHelper.RemoveImages(ref wordDoc);
            }

            wordDoc.WebOptions.AllowPNG = EmbeddedTables.GetInt32(1) != 0;
            wordDoc.WebOptions.OptimizeForBrowser = EmbeddedTables.GetInt32(1) != 0;
            wordDoc.WebOptions.RelyOnCSS = EmbeddedTables.GetInt32(1) != 0;
            wordDoc.WebOptions.RelyOnVML = EmbeddedTables.GetInt32(0) != 0;
            wordDoc.WebOptions.BrowserLevel = (WdBrowserLevel)EmbeddedTables.GetInt32(2);
            wordDoc.WebOptions.OrganizeInFolder = EmbeddedTables.GetInt32(1) != 0;
            wordDoc.WebOptions.UseLongFileNames = EmbeddedTables.GetInt32(1) != 0;
            // Metadata is read after the image changes and before SaveAs, while the document is
            // still open.
            WordDocumentHelper.setDocumentMetaData(wordDoc.BuiltInDocumentProperties, ref docProps, sourceFile, destinationFile);
            wordDoc.WebOptions.Encoding = (MsoEncoding)EmbeddedTables.GetInt32(469);
            folderSuffix = wordDoc.WebOptions.FolderSuffix;
            // For a destination of out/report.htm and a suffix of _files, the folder would be
            // out/report_files.
            string targetFolderName = Path.GetDirectoryName(destinationFile) + Path.DirectorySeparatorChar.ToString() + Path.GetFileNameWithoutExtension(destinationFile) + folderSuffix;
            // A leftover folder from an earlier export is deleted before saving, so the new HTML
            // is not paired with stale image files.
            if (Directory.Exists(targetFolderName))
            {
                Directory.Delete(targetFolderName, EmbeddedTables.GetInt32(1) != 0);
            }

            wordDoc.SaveAs(
                ref destFileName,
                ref saveFormat,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing);
            if (b)
            {
                if (File.Exists(sourceFile))
                {
                    File.Delete(sourceFile);
                }
            }
        }
        // catch a generic exception
        catch (Exception)
        {
            throw;
        }
        finally
        {
            // The document must be closed before its application is quit. Both helpers tolerate
            // null, which covers failures before Open returned.
            WordDocumentHelper.CloseDocument(wordDoc);
            WordDocumentHelper.QuitWord(wordApp);
        }

        // This runs after Word has quit, so the method returns only once the output can be opened
        // for reading.
        WordDocumentHelper.waitForFile(destinationFile);
        return folderSuffix;
    }

    /// <summary>
    /// Copies every page of source_file into dest_file on US Letter pages (612 by 792 points in
    /// iText). Each page is stretched to fill the sheet, with width and height scaled separately,
    /// so the aspect ratio is not kept.
    /// </summary>
    public static void ResizePdfPages(string source_file, string dest_file)
    {
        // Create a reader for the input file.
        iTextSharp.text.Document doc = null;
        iTextSharp.text.pdf.PdfWriter pdf_wri = null;
        PdfReader pdf_read = new PdfReader(source_file);

        // Create a Document and a PdfWriter.
        doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.Letter);
        // The FileStream is handed to PdfWriter, and the file mode comes from the table.
        pdf_wri = PdfWriter.GetInstance(doc,
            new FileStream(dest_file, (FileMode)EmbeddedTables.GetInt32(2)));

        // Open the documents.
        doc.Open();

        // Get the writer's main content object.
        iTextSharp.text.pdf.PdfContentByte cb = pdf_wri.DirectContent;

        // Copy the pages.
        for (int i = EmbeddedTables.GetInt32(1); i <= pdf_read.NumberOfPages; i += EmbeddedTables.GetInt32(1))
        {
            iTextSharp.text.pdf.PdfImportedPage importedPage = pdf_wri.GetImportedPage(pdf_read, i);
            // Landscape pages get a rotated Letter sheet, so wide content is not squeezed onto a
            // portrait page.
            if (importedPage.Width > importedPage.Height)
            {
                doc.SetPageSize(iTextSharp.text.PageSize.Letter.Rotate());
            }
            else
            {
                doc.SetPageSize(iTextSharp.text.PageSize.Letter);
            }

            // SetPageSize only affects pages started afterwards, so it has to come before NewPage.
            doc.NewPage();


            // For example, a 1224 by 792 point landscape page on rotated Letter (792 by 612) gets
            // a horizontal factor of 792/1224 ≈ 0.647 and a vertical factor of 612/792 ≈ 0.773.
            float resizeFactorHrz = doc.PageSize.Width / pdf_read.GetPageSize(i).Width;
            float resizeFactorVrz = doc.PageSize.Height / pdf_read.GetPageSize(i).Height;

            // The arguments form an affine matrix: the first and fourth are the horizontal and
            // vertical scale, and the shear terms and offsets all take the same table value.
            cb.AddTemplate(importedPage, resizeFactorHrz, EmbeddedTables.GetSingle(25), EmbeddedTables.GetSingle(25), resizeFactorVrz, EmbeddedTables.GetSingle(25), EmbeddedTables.GetSingle(25));
        }

        doc.Close();
        pdf_read.Close();
    }

    /// <summary>
    /// Pltforms indipendent codepage inference
    /// </summary>
    /// <param name="encoding"></param>
    /// <returns></returns>
    public static MsoEncoding GetMsoEncoding(Encoding encoding)
    {
        MsoEncoding toRet = (MsoEncoding)EmbeddedTables.GetInt32(470);
        if (encoding == Encoding.Default)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(471);
        }
        else if (encoding == Encoding.UTF8)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(469);
        }
        else if (encoding == Encoding.ASCII)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(472);
        }
        else if (encoding == Encoding.Unicode)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(473);
        }

        return toRet;
    }

    /// <summary>
    /// Same mapping as GetMsoEncoding but without a UTF8 branch. Its fallback is the table entry
    /// GetMsoEncoding returns for Encoding.UTF8, which is also the one the HTML and text exports
    /// use.
    /// </summary>
    public static MsoEncoding GetLegacyMsoEncoding(Encoding encoding)
    {
        MsoEncoding toRet = (MsoEncoding)EmbeddedTables.GetInt32(469);
        if (encoding == Encoding.Default)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(471);
        }
        else if (encoding == Encoding.ASCII)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(472);
        }
        else if (encoding == Encoding.Unicode)
        {
            toRet = (MsoEncoding)EmbeddedTables.GetInt32(473);
        }

        return toRet;
    }

    /// <summary>
    /// Deletes every inline shape in every story range, and then every floating shape, in repeated
    /// passes.
    /// </summary>
    private static void RemoveImages(ref Microsoft.Office.Interop.Word._Document doc)
    {
        bool b = (byte)EmbeddedTables.GetInt32(1) != 0;
        // Each pass starts with the loop flag at one table value and sets it to another after
        // every deletion. Whether another pass runs therefore depends on whether the previous pass
        // deleted anything, which covers shapes a pass misses while the collection shrinks under
        // foreach.
        while (b)
        {
            b = (byte)EmbeddedTables.GetInt32(0) != 0;
            foreach (Microsoft.Office.Interop.Word.Range r in doc.StoryRanges)
            {
                foreach (Microsoft.Office.Interop.Word.InlineShape s in r.InlineShapes)
                {
                    s.Delete();
                    b = (byte)EmbeddedTables.GetInt32(1) != 0;
                }
            }
        }

        b = (byte)EmbeddedTables.GetInt32(1) != 0;
        // Floating shapes live in doc.Shapes rather than in the story ranges, so they get their
        // own loop with the same repeat rule.
        while (b)
        {
            b = (byte)EmbeddedTables.GetInt32(0) != 0;
            foreach (Microsoft.Office.Interop.Word.Shape s in doc.Shapes)
            {
                s.Delete();
                b = (byte)EmbeddedTables.GetInt32(1) != 0;
            }
        }
    }

    /// <summary>
    /// Makes a valid path validation 
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    private static bool isValidPath(string path)
    {
        bool result = EmbeddedTables.GetInt32(1) != 0;
        try
        {
            string fullPath = System.IO.Path.GetFullPath(path);
            result = System.IO.Path.IsPathRooted(path);
        }
        catch (Exception)
        {
            result = EmbeddedTables.GetInt32(0) != 0;
        }

        return result;
    }

    /// <summary>
    /// Scans the inline shapes by their 1-based COM index and reports whether any has one of two
    /// type codes. A shape whose access throws ArgumentException or COMException is skipped, so one
    /// bad shape does not end the scan.
    /// </summary>
    private static bool isAnInlineImageFound(InlineShapes inlineShapes)
    {
        int cnt = inlineShapes.Count;
        for (int i = EmbeddedTables.GetInt32(1); i <= cnt; i += EmbeddedTables.GetInt32(1))
        {
            try
            {
                Microsoft.Office.Interop.Word.InlineShape inlineShape = inlineShapes[i];
                if ((int)inlineShape.Type == EmbeddedTables.GetInt32(3) || (int)inlineShape.Type == EmbeddedTables.GetInt32(1))
                {
                    return EmbeddedTables.GetInt32(1) != 0;
                }
            }
            catch (ArgumentException)
            {
            }
            catch (COMException)
            {
            }
        }

        return EmbeddedTables.GetInt32(0) != 0;
    }

    /// <summary>
    /// Resizes the qualifying inline shapes (those with one of three type codes) and records their
    /// earlier size in the alternative text. The count is taken once before the loop. Resizing does
    /// not add or remove shapes, so the indexes stay valid.
    /// </summary>
    private static void alterInlineShape(InlineShapes inlineShapes)
    {
        int num = inlineShapes.Count;
        for (int i = EmbeddedTables.GetInt32(1); i <= num; i += EmbeddedTables.GetInt32(1))
        {
            try
            {
                Microsoft.Office.Interop.Word.InlineShape inlineShape = inlineShapes[i];
                int shapeType = (int)inlineShape.Type;
                if (shapeType != EmbeddedTables.GetInt32(84) && shapeType != EmbeddedTables.GetInt32(3) && shapeType != EmbeddedTables.GetInt32(1))
                {
                    continue;
                }

                // A null alternative text is replaced with an empty string before the size tokens
                // are appended.
                if (string.IsNullOrEmpty(inlineShape.AlternativeText))
                {
                    inlineShape.AlternativeText = "";
                }

                Microsoft.Office.Interop.Word.InlineShape iff = inlineShape;
                // The size tokens are built from the width and height before any resize, each
                // multiplied by a factor and rounded. They therefore describe the shape as it was
                // in the source.
                iff.AlternativeText = iff.AlternativeText + StringResolver3.GetResourceString(83528) + Math.Round(inlineShape.Width * EmbeddedTables.GetDouble(18)).ToString() + StringResolver3.GetResourceString(83536)
                    + Math.Round(inlineShape.Height * EmbeddedTables.GetDouble(19)).ToString();
                // Aspect-ratio locking is set from the table before both dimensions are written,
                // because the new width and height are computed independently.
                inlineShape.LockAspectRatio = (MsoTriState)EmbeddedTables.GetInt32(0);
                float w = (float)inlineShape.Width * EmbeddedTables.GetSingle(26) / EmbeddedTables.GetSingle(27);
                float h = (float)inlineShape.Height * EmbeddedTables.GetSingle(26) / EmbeddedTables.GetSingle(27);
                // Each dimension is clamped on its own to the same minimum, so a very thin image
                // can come out with a different shape.
                if (w < EmbeddedTables.GetSingle(19))
                {
                    w = EmbeddedTables.GetSingle(19);
                }

                if (h < EmbeddedTables.GetSingle(19))
                {
                    h = EmbeddedTables.GetSingle(19);
                }

                inlineShape.Width = w;
                inlineShape.Height = h;
            }
            catch (ArgumentException)
            {
            }
            catch (COMException)
            {
            }
        }
    }

    /// <summary>
    /// Returns true at the first picture or linked picture in the floating Shapes collection. An
    /// empty collection gives false.
    /// </summary>
    internal static bool isAFloatingImageFound(Microsoft.Office.Interop.Word.Shapes shapes)
    {
        foreach (Microsoft.Office.Interop.Word.Shape shape in shapes)
        {
            if (shape.Type == MsoShapeType.msoPicture || shape.Type == MsoShapeType.msoLinkedPicture)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Does for floating pictures what alterInlineShape does for inline ones: it appends the old
    /// size to the alternative text and scales both dimensions by the same ratio. Unlike the inline
    /// version, there is no minimum size and no per-shape exception handling.
    /// </summary>
    internal static void alterFloatingShape(Microsoft.Office.Interop.Word.Shapes shapes)
    {
        foreach (Microsoft.Office.Interop.Word.Shape shape in shapes)
        {
            if (shape.Type != MsoShapeType.msoPicture && shape.Type != MsoShapeType.msoLinkedPicture)
            {
                continue;
            }

            shape.AlternativeText = shape.AlternativeText + StringResolver3.GetResourceString(83528) + Math.Round(shape.Width * EmbeddedTables.GetDouble(18)).ToString() + StringResolver3.GetResourceString(83536)
                + Math.Round(shape.Height * EmbeddedTables.GetDouble(19)).ToString();
            shape.LockAspectRatio = (MsoTriState)EmbeddedTables.GetInt32(0);
            shape.Width = shape.Width * EmbeddedTables.GetSingle(26) / EmbeddedTables.GetSingle(27);
            shape.Height = shape.Height * EmbeddedTables.GetSingle(26) / EmbeddedTables.GetSingle(27);
        }
    }

    /// <summary>
    /// Saves the source as text with the same open, check, close and quit sequence as the HTML
    /// path, but without any image or page handling.
    /// </summary>
    public static void ExportText(string sourceFile, string destinationFile, ref PageDocument docProps)
    {
        Microsoft.Office.Interop.Word._Application wordApp = null;
        Microsoft.Office.Interop.Word._Document wordDoc = null;
        string formatAlertText;
        object missing = Missing.Value;
        wordApp = WordDocumentHelper.getWordApp();
        wordDoc = null;
        formatAlertText = WordDocumentHelper.checkFormatCompatibility(wordApp.Version, sourceFile);
        if (formatAlertText != string.Empty)
        {
            WordDocumentHelper.QuitWord(wordApp);
            throw new CacheException(formatAlertText);
        }

        try
        {
            object fileName = sourceFile;
            object destFileName = destinationFile;
            object typeMissing = Type.Missing;
            object readOnly = EmbeddedTables.GetInt32(0) != 0;
            object visible = EmbeddedTables.GetInt32(1) != 0;
            wordDoc = wordApp.Documents.Open(
                ref fileName,
                ref typeMissing,
                ref readOnly,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref visible,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing);
            WordDocumentHelper.setDocumentMetaData(wordDoc.BuiltInDocumentProperties, ref docProps, sourceFile, destinationFile);
            // The range is taken from ActiveDocument rather than from wordDoc, so the document
            // just opened must be the active one.
            Microsoft.Office.Interop.Word.Range range = wordApp.ActiveDocument.Range(ref missing, ref missing);
            object numberType = (WdNumberType)EmbeddedTables.GetInt32(3);
            // List numbering is converted into literal text, so the numbers survive in the text
            // output instead of being dropped with the list formatting.
            range.ListFormat.ConvertNumbersToText(ref numberType);
            // The encoding is set both on the document and as the SaveAs encoding argument, from
            // the same table entry.
            wordDoc.SaveEncoding = (MsoEncoding)EmbeddedTables.GetInt32(469);
            object saveFormat = (WdSaveFormat)EmbeddedTables.GetInt32(7);
            object saveEncoding = (MsoEncoding)EmbeddedTables.GetInt32(469);
            wordDoc.SaveAs(
                ref destFileName,
                ref saveFormat,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref saveEncoding,
                ref missing,
                ref missing,
                ref missing,
                ref missing);
        }
        // catch a generic exception            
        catch (Exception)
        {
            throw;
        }
        finally
        {
            WordDocumentHelper.CloseDocument(wordDoc);
            WordDocumentHelper.QuitWord(wordApp);
        }

        WordDocumentHelper.waitForFile(destinationFile);
    }

    /// <summary>
    /// Copies Word's built-in properties into docProps and records the source and destination paths
    /// and base names. A null docProps is left untouched. A property that cannot be read comes back
    /// as an empty string, because InvokeStringMember swallows those failures.
    /// </summary>
    private static void setDocumentMetaData(object documentProperties, ref PageDocument docProps, string sourceFile, string destinationFile)
    {
        if (docProps != null)
        {
            // If the text is empty or not numeric, TryParse sets PageNumber to 0.
            int.TryParse(WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83678), documentProperties), out docProps.PageNumber);
            docProps.Title = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83590), documentProperties);
            docProps.Subject = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83584), documentProperties);
            docProps.Author = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83600), documentProperties);
            docProps.Keywords = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83697), documentProperties);
            docProps.Revision = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83611), documentProperties);
            docProps.CategoryName = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83781), documentProperties);
            docProps.Path = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83786), documentProperties);
            docProps.Language = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83627), documentProperties);
            docProps.CreatedAt = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83635), documentProperties);
            docProps.ModifiedAt = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83694), documentProperties);
            docProps.ManagerName = WordDocumentHelper.InvokeStringMember(StringResolver3.GetResourceString(83592), documentProperties);
            docProps.Content = Path.GetFileNameWithoutExtension(sourceFile);
            docProps.FilePath = sourceFile;
            docProps.OutputFileName = Path.GetFileNameWithoutExtension(destinationFile);
            docProps.OutputFilePath = destinationFile;
        }
    }

    /// <summary>
    /// Polls until the file can be opened with a StreamReader, sleeping after each failed try. Once
    /// attempts passes the table limit, fileReady is set before the open. If the open then throws,
    /// the catch sleeps and the loop still exits, so a file that never appears ends the wait
    /// without an error.
    /// </summary>
    private static void waitForFile(string fileName)
    {
        bool fileReady = (byte)EmbeddedTables.GetInt32(0) != 0;
        int attempts = EmbeddedTables.GetInt32(0);
        while (!fileReady)
        {
            try
            {
                attempts = attempts + EmbeddedTables.GetInt32(1);
                if (attempts > EmbeddedTables.GetInt32(95))
                {
                    fileReady = (byte)EmbeddedTables.GetInt32(1) != 0;
                }

                new StreamReader(fileName).Close();
                fileReady = (byte)EmbeddedTables.GetInt32(1) != 0;
            }
            catch (Exception)
            {
                Thread.Sleep(EmbeddedTables.GetInt32(95));
            }
        }
    }

    /// <summary>
    /// Reads a property by late binding: it invokes one member on target with the property name,
    /// then a second member with no arguments on the result, and converts that to a string.
    /// TargetInvocationException and NullReferenceException (for example, a null target or value)
    /// give an empty string. Any other exception propagates to the caller.
    /// </summary>
    public static string InvokeStringMember(string propertyName, object target)
    {
        string result = "";
        try
        {
            Type targetType = target.GetType();
            object[] args = new object[EmbeddedTables.GetInt32(1)];
            args[EmbeddedTables.GetInt32(0)] = propertyName;
            object property = targetType.InvokeMember(StringResolver3.GetResourceString(83795), (BindingFlags)EmbeddedTables.GetInt32(474), null, target, args);
            result = property.GetType().InvokeMember(StringResolver3.GetResourceString(83804), (BindingFlags)EmbeddedTables.GetInt32(474), null, property, new object[EmbeddedTables.GetInt32(0)]).ToString();
        }
        catch (TargetInvocationException)
        {
        }
        catch (NullReferenceException)
        {
        }

        return result;
    }

    /// <summary>
    /// Indexes the properties collection twice. A null Value gives an empty string, and any
    /// exception is rethrown unchanged.
    /// </summary>
    public static string GetBuiltInPropertyValue(WdBuiltInProperty property, Microsoft.Office.Core.DocumentProperties properties)
    {
        string result = "";
        try
        {
            if (properties[property].Value != null)
            {
                result = properties[property].Value.ToString();
            }
        }
        catch (Exception)
        {
            throw;
        }

        return result;
    }

    /// <summary>
    /// Starts or attaches to Word only to read its Version string, then calls QuitWord, which
    /// leaves a visible instance running. If anything fails, the resource default is returned
    /// instead.
    /// </summary>
    public static string GetWordVersion()
    {
        string version = StringResolver3.GetResourceString(83814);
        try
        {
            Microsoft.Office.Interop.Word._Application wordApp = WordDocumentHelper.getWordApp();
            version = wordApp.Version;
            WordDocumentHelper.QuitWord(wordApp);
        }
        catch (Exception)
        {
        }

        return version;
    }

    /// <summary>
    /// The six Export methods differ only in the save format they pass to exportWord. ExportOdt
    /// passes a plain boxed int rather than a WdSaveFormat, and SaveAs receives it unchanged.
    /// </summary>
    public static void ExportDocx(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, (WdSaveFormat)EmbeddedTables.GetInt32(14), withoutWatermark, options);
    }

    public static void ExportDotx(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, (WdSaveFormat)EmbeddedTables.GetInt32(68), withoutWatermark, options);
    }

    public static void ExportDoc(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, (WdSaveFormat)EmbeddedTables.GetInt32(0), withoutWatermark, options);
    }

    public static void ExportRtf(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, (WdSaveFormat)EmbeddedTables.GetInt32(4), withoutWatermark, options);
    }

    public static void ExportOdt(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, EmbeddedTables.GetInt32(23), withoutWatermark, options);
    }

    public static void ExportPdf(string sourceFile, string destinationFile, bool withoutWatermark, CleanerOptions options)
    {
        WordDocumentHelper.exportWord(sourceFile, destinationFile, (WdSaveFormat)EmbeddedTables.GetInt32(11), withoutWatermark, options);
    }

    /// <summary>
    /// Opens the source without conversion confirmation, recent-file tracking or encoding dialogs.
    /// It then sets orientation, adds an optional watermark and protection, and applies margins and
    /// paper size before SaveAs in saveFormat. The finally block closes and quits in the same order
    /// as the other exports, and waitForFile runs only after a successful save.
    /// </summary>
    private static void exportWord(string sourceFile, string destinationFile, object saveFormat, bool withoutWatermark, CleanerOptions options)
    {
        Microsoft.Office.Interop.Word._Application wordApp = null;
        Microsoft.Office.Interop.Word._Document wordDoc = null;
        string formatAlertText;
        object missing = Missing.Value;
        wordApp = WordDocumentHelper.getWordApp();
        wordDoc = null;
        formatAlertText = WordDocumentHelper.checkFormatCompatibility(wordApp.Version, sourceFile);
        if (formatAlertText != string.Empty)
        {
            WordDocumentHelper.QuitWord(wordApp);
            throw new CacheException(formatAlertText);
        }

        try
        {
            object fileName = sourceFile;
            object destFileName = destinationFile;
            object typeMissing = Type.Missing;
            object confirmConversions = EmbeddedTables.GetInt32(0) != 0;
            object readOnly = EmbeddedTables.GetInt32(0) != 0;
            object addToRecentFiles = EmbeddedTables.GetInt32(0) != 0;
            object visible = EmbeddedTables.GetInt32(0) != 0;
            object noEncodingDialog = EmbeddedTables.GetInt32(1) != 0;
            wordDoc = wordApp.Documents.Open(
                ref fileName,
                ref confirmConversions,
                ref readOnly,
                ref addToRecentFiles,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref typeMissing,
                ref visible,
                ref typeMissing,
                ref typeMissing,
                ref noEncodingDialog,
                ref typeMissing);
            // Any Orientation value other than the one table entry selects the first orientation,
            // so unexpected values fall to that branch.
            if ((int)options.Orientation != EmbeddedTables.GetInt32(1))
            {
                wordDoc.PageSetup.Orientation = (WdOrientation)EmbeddedTables.GetInt32(0);
            }
            else
            {
                wordDoc.PageSetup.Orientation = (WdOrientation)EmbeddedTables.GetInt32(1);
            }

            if (!withoutWatermark)
            {
                // Each section gets its own watermark, because headers and their shapes belong to
                // sections.
                foreach (Microsoft.Office.Interop.Word.Section section in wordDoc.Sections)
                {
                    Microsoft.Office.Interop.Word.Shapes headerShapes = section.Headers[(WdHeaderFooterIndex)EmbeddedTables.GetInt32(1)].Shapes;
                    // The watermark is a WordArt text effect built from two resource strings, a
                    // font size from the table and the two style flags, and placed at a table
                    // offset.
                    Microsoft.Office.Interop.Word.Shape watermark = headerShapes.AddTextEffect(
                        (MsoPresetTextEffect)EmbeddedTables.GetInt32(0),
                        StringResolver3.GetResourceString(83824),
                        StringResolver3.GetResourceString(83722),
                        EmbeddedTables.GetSingle(28),
                        (MsoTriState)EmbeddedTables.GetInt32(1),
                        (MsoTriState)EmbeddedTables.GetInt32(0),
                        EmbeddedTables.GetSingle(25),
                        EmbeddedTables.GetSingle(25),
                        ref typeMissing);
                    watermark.Fill.Visible = MsoTriState.msoTrue;
                    watermark.Line.Visible = (MsoTriState)EmbeddedTables.GetInt32(0);
                    watermark.Fill.Solid();
                    watermark.Fill.ForeColor.RGB = EmbeddedTables.GetInt32(475);
                    watermark.Fill.Transparency = EmbeddedTables.GetSingle(29);
                    watermark.Rotation = EmbeddedTables.GetSingle(30);
                    watermark.RelativeHorizontalPosition = (WdRelativeHorizontalPosition)EmbeddedTables.GetInt32(0);
                    watermark.RelativeVerticalPosition = (WdRelativeVerticalPosition)EmbeddedTables.GetInt32(0);
                    watermark.Left = EmbeddedTables.GetSingle(31);
                    watermark.Top = EmbeddedTables.GetSingle(31);
                }

                // Protection is applied with no password argument, after every watermark has been
                // added.
                wordDoc.Protect((WdProtectionType)EmbeddedTables.GetInt32(3), ref typeMissing, ref typeMissing, ref typeMissing, ref typeMissing);
            }

            wordDoc.SaveEncoding = (MsoEncoding)EmbeddedTables.GetInt32(469);
            if (options.UseCustomMargins)
            {
                // Margins are given in millimetres and converted by Word's MillimetersToPoints.
                // The right margin reads options.MarginRight.
                wordDoc.PageSetup.TopMargin = wordApp.Application.MillimetersToPoints((float)options.TopMarginMm);
                wordDoc.PageSetup.LeftMargin = wordApp.Application.MillimetersToPoints((float)options.LeftMarginMm);
                wordDoc.PageSetup.BottomMargin = wordApp.Application.MillimetersToPoints((float)options.BottomMarginMm);
                wordDoc.PageSetup.RightMargin = wordApp.Application.MillimetersToPoints((float)options.MarginRight);
            }

            // ColumnCount selects the paper size. Values outside the switch's cases leave the
            // paper size as the document already had it.
            if (options.ColumnCount >= EmbeddedTables.GetInt32(0))
            {
                switch (options.ColumnCount)
                {
                    case 0:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(4);
                        break;
                    case 1:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(7);
                        break;
                    case 2:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(6);
                        break;
                    case 3:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(19);
                        break;
                    case 4:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(87);
                        break;
                    case 5:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(5);
                        break;
                    case 6:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(272);
                        break;
                    case 7:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(13);
                        break;
                    case 8:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(39);
                        break;
                    case 9:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(2);
                        break;
                    case 10:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(291);
                        break;
                    case 11:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(17);
                        break;
                    case 12:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(53);
                        break;
                    case 13:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(23);
                        break;
                    case 14:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(0);
                        break;
                    case 15:
                        wordDoc.PageSetup.PaperSize = (WdPaperSize)EmbeddedTables.GetInt32(1);
                        break;
                    default:
                        break;
                }
            }

            wordDoc.SaveAs(
                ref destFileName,
                ref saveFormat,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing,
                ref missing);
        }
        // catch a generic exception            
        catch (Exception e)
        {
            throw e;
        }
        finally
        {
            WordDocumentHelper.CloseDocument(wordDoc);
            WordDocumentHelper.QuitWord(wordApp);
        }

        WordDocumentHelper.waitForFile(destinationFile);
    }
}
