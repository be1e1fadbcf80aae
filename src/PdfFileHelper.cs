/*
 * Static iTextSharp helpers for PDF files, with no shared state. IsPasswordProtected reports
 * whether a reader fails to open with full permissions. MergePdfFiles appends every page of each
 * input, in order, to one output through PdfCopy. ReplaceTextInFile rewrites the text between two
 * marker strings in a file's decoded bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal class PdfFileHelper {
    public static bool IsPasswordProtected(string path) {
        bool result;
        try {
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(path);
            // Either lacking full permissions or throwing BadPasswordException gives the same
            // flag, and other exceptions reach the caller.
            if (reader.IsOpenedWithFullPermissions) {
                result = EmbeddedTables.GetInt32(0) != 0;
                reader.Close();
            } else {
                reader.Close();
                result = EmbeddedTables.GetInt32(1) != 0;
            }
        } catch (iTextSharp.text.exceptions.BadPasswordException) {
            result = EmbeddedTables.GetInt32(1) != 0;
        }

        return result;
    }

    public static bool MergePdfFiles(IEnumerable<string> files, string outputPath) {
        bool result = EmbeddedTables.GetInt32(1) != 0;
        // The output stream's FileMode comes from EmbeddedTables.
        using (FileStream stream = new FileStream(outputPath, (FileMode)EmbeddedTables.GetInt32(2))) {
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfCopy copy = new iTextSharp.text.pdf.PdfCopy(document, stream);
            document.AddCreator(StringResolver3.GetResourceString(94495));

            iTextSharp.text.pdf.PdfReader reader = null;
            try {
                document.Open();
                foreach (string file in files) {
                    reader = new iTextSharp.text.pdf.PdfReader(file);
                    // PDF page numbers start at one in iTextSharp.
                    for (int page = EmbeddedTables.GetInt32(1); page <= reader.NumberOfPages; page += EmbeddedTables.GetInt32(1)) copy.AddPage(copy.GetImportedPage(reader, page));
                    reader.Close();
                }
            } catch (Exception) {
                // Any failure ends the merge at that file and flips the result. Pages copied
                // before the failure stay in the output.
                result = EmbeddedTables.GetInt32(0) != 0;
                if (reader != null) {
                    reader.Close();
                }
            } finally {
                if (document != null) {
                    // Closing the document finishes the PdfCopy output before the using block
                    // disposes the stream.
                    document.Close();
                }
            }
        }

        return result;
    }

    public static void ReplaceTextInFile(string sourcePath, string targetPath, string replacement) {
        byte[] sourceBytes = File.ReadAllBytes(sourcePath);
        string text = Encoding.Default.GetString(sourceBytes);
        string startMarker = StringResolver3.GetResourceString(94504);
        int startIndex = text.IndexOf(startMarker);
        // If either marker is missing, the method returns without writing targetPath.
        if (startIndex == -1) {
            return;
        }

        int contentStart = startIndex + startMarker.Length;
        // The end marker is searched only after the start marker, so an earlier match of it is
        // ignored.
        int endIndex = text.IndexOf(StringResolver3.GetResourceString(94524), contentStart);
        if (endIndex == -1) {
            return;
        }

        // The start marker stays in place and the end marker is kept from endIndex on. Only the
        // content between them is swapped for the replacement.
        string newText = text.Substring(EmbeddedTables.GetInt32(0), contentStart) + replacement + text.Substring(endIndex);
        byte[] outputBytes = Encoding.Default.GetBytes(newText);
        File.WriteAllBytes(targetPath, outputBytes);
    }

    public PdfFileHelper() {
    }
}
