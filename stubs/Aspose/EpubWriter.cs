// Stand-in for Aspose.Words (paid library, not used here): the EPUB writer: the document as one XHTML page
// (HtmlWriter, styles embedded) with its pictures, packed with the EPUB 2 package files (container, OPF, NCX).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    internal static class EpubWriter
    {
        public static void Save(Document document, string fileName)
        {
            var folder = Path.Combine(Path.GetTempPath(), "epub-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var options = new HtmlSaveOptions(SaveFormat.Epub) { ExportXhtmlTransitional = true, CssStyleSheetType = CssStyleSheetType.Embedded, PrettyFormat = true };
                new HtmlWriter(document, options).Save(Path.Combine(folder, "content.xhtml"));
                var title = OdtWriter.Xml(document.BuiltInDocumentProperties.Title ?? "");
                var manifest = new StringBuilder("<item id=\"content\" href=\"content.xhtml\" media-type=\"application/xhtml+xml\"/><item id=\"ncx\" href=\"toc.ncx\" media-type=\"application/x-dtbncx+xml\"/>");
                var pictures = Directory.GetFiles(folder).Where(f => Path.GetExtension(f) != ".xhtml").ToArray();
                for (var i = 0; i < pictures.Length; i++)
                {
                    var extension = Path.GetExtension(pictures[i]).TrimStart('.').ToLowerInvariant();
                    manifest.Append("<item id=\"p" + i + "\" href=\"" + Path.GetFileName(pictures[i]) + "\" media-type=\"image/" + (extension == "jpg" ? "jpeg" : extension) + "\"/>");
                }
                var opf = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><package xmlns=\"http://www.idpf.org/2007/opf\" version=\"2.0\" unique-identifier=\"id\"><metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\">"
                    + "<dc:title>" + title + "</dc:title><dc:creator>" + OdtWriter.Xml(document.BuiltInDocumentProperties.Author ?? "") + "</dc:creator><dc:language>en</dc:language><dc:identifier id=\"id\">urn:uuid:"
                    + Guid.NewGuid() + "</dc:identifier></metadata><manifest>" + manifest + "</manifest><spine toc=\"ncx\"><itemref idref=\"content\"/></spine></package>";
                var ncx = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ncx xmlns=\"http://www.daisy.org/z3986/2005/ncx/\" version=\"2005-1\"><head/><docTitle><text>" + title
                    + "</text></docTitle><navMap><navPoint id=\"n1\" playOrder=\"1\"><navLabel><text>" + title + "</text></navLabel><content src=\"content.xhtml\"/></navPoint></navMap></ncx>";
                var container = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\"><rootfiles>"
                    + "<rootfile full-path=\"OEBPS/content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>";
                using (var zip = OdtWriter.ZipFile(fileName))
                {
                    OdtWriter.Add(zip, "mimetype", Encoding.ASCII.GetBytes("application/epub+zip"), CompressionLevel.NoCompression);
                    OdtWriter.Add(zip, "META-INF/container.xml", Encoding.UTF8.GetBytes(container), CompressionLevel.Optimal);
                    OdtWriter.Add(zip, "OEBPS/content.opf", Encoding.UTF8.GetBytes(opf), CompressionLevel.Optimal);
                    OdtWriter.Add(zip, "OEBPS/toc.ncx", Encoding.UTF8.GetBytes(ncx), CompressionLevel.Optimal);
                    OdtWriter.Add(zip, "OEBPS/content.xhtml", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + File.ReadAllText(Path.Combine(folder, "content.xhtml"))), CompressionLevel.Optimal);
                    foreach (var picture in pictures)
                    {
                        OdtWriter.Add(zip, "OEBPS/" + Path.GetFileName(picture), File.ReadAllBytes(picture), CompressionLevel.NoCompression);
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
