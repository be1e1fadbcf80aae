using System.Collections;
using System.IO;
using Aspose.Words;

public partial class CleanerOptions
{
    /// <summary>
    /// Writes the documents one after the other into one file, in the format of its extension; without a licence
    /// the result carries the watermark and is read-only, as the PDF output.
    /// </summary>
    public void MergeDocuments(ArrayList files, string targetPath, bool keepEditable)
    {
        Document document = LoadDocument(files[0].ToString());
        for (int i = 1; i < files.Count; i++)
        {
            document.AppendDocument(LoadDocument(files[i].ToString()), ImportFormatMode.KeepSourceFormatting);
        }
        if (OutputFormat == WordCleaner.OutputType.PDF)
        {
            // the merged document is written as SavePdf writes a PDF: compliance, image compression and JPEG quality
            string mergedPath = Path.GetTempFileName();
            try
            {
                document.Save(mergedPath, SaveFormat.Docx);
                SavePdf(mergedPath, targetPath, keepEditable, false);
            }
            finally
            {
                File.Delete(mergedPath);
            }
            return;
        }
        if (!keepEditable)
        {
            ProtectDocument(ref document);
        }
        document.Save(targetPath);
    }

    /// <summary>
    /// EPUB output, made as the PDF output is.
    /// </summary>
    public void SaveEpub(string sourcePath, string targetPath, bool keepEditable)
    {
        Document document = LoadDocument(sourcePath);
        ApplyPageSetup(ref document);
        if (!keepEditable)
        {
            ProtectDocument(ref document);
        }
        document.Save(targetPath, SaveFormat.Epub);
    }
}
