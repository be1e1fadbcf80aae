// Stand-in for Aspose.Words (paid library, not used here): chooses the writer for a save format.
using System;
using System.IO;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    internal static class DocumentWriter
    {
        public static SaveFormat FormatFromExtension(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".htm":
                case ".html":
                case ".xhtml":
                    return SaveFormat.Html;
                case ".txt":
                    return SaveFormat.Text;
                case ".pdf":
                    return SaveFormat.Pdf;
                case ".doc":
                    return SaveFormat.Doc;
                case ".dot":
                    return SaveFormat.Dot;
                case ".dotx":
                    return SaveFormat.Dotx;
                case ".docm":
                    return SaveFormat.Docm;
                case ".dotm":
                    return SaveFormat.Dotm;
                case ".rtf":
                    return SaveFormat.Rtf;
                case ".odt":
                    return SaveFormat.Odt;
                case ".jpg":
                case ".jpeg":
                    return SaveFormat.Jpeg;
                case ".png":
                    return SaveFormat.Png;
                case ".bmp":
                    return SaveFormat.Bmp;
                case ".gif":
                    return SaveFormat.Gif;
                case ".tif":
                case ".tiff":
                    return SaveFormat.Tiff;
                case ".svg":
                    return SaveFormat.Svg;
                default:
                    return SaveFormat.Docx;
            }
        }

        public static void Save(Document document, string fileName, SaveOptions options)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            if (options.SaveFormat == SaveFormat.Epub)
            {
                EpubWriter.Save(document, fileName);
            }
            else if (options is HtmlSaveOptions)
            {
                new HtmlWriter(document, (HtmlSaveOptions)options).Save(fileName);
            }
            else if (options is HtmlFixedSaveOptions)
            {
                new HtmlFixedWriter(document, (HtmlFixedSaveOptions)options).Save(fileName);
            }
            else if (options is TxtSaveOptions)
            {
                TxtWriter.Save(document, fileName, (TxtSaveOptions)options);
            }
            else if (options is PdfSaveOptions)
            {
                PdfDocumentWriter.Save(document, fileName, (PdfSaveOptions)options);
            }
            else if (options is ImageSaveOptions)
            {
                PageImageWriter.Save(document, fileName, (ImageSaveOptions)options);
            }
            else
            {
                switch (options.SaveFormat)
                {
                    case SaveFormat.Rtf:
                    case SaveFormat.Doc:
                    case SaveFormat.Dot:
                        RtfWriter.Save(document, fileName);
                        break;
                    case SaveFormat.Odt:
                        OdtWriter.Save(document, fileName);
                        break;
                    default:
                        DocxWriter.Save(document, fileName, options.SaveFormat);
                        break;
                }
            }
        }
    }
}
