// Stand-in for Aspose.Words (paid library, not used here): the PDF writer (PdfSaveOptions), through
// iTextSharp: each section's page size and margins, paragraphs with their formatting, list labels,
// hyperlinks, pictures, tables, explicit page breaks, headers and footers (text), WordArt watermarks
// (rotated, transparent text) and read-only protection as PDF permissions. Text is set in a TrueType font
// found on the machine (Unicode, embedded), else in Helvetica. Compliance, font embedding and structure
// options are kept as given: they do not change what is written.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Saving;
using Aspose.Words.Tables;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfDocument = iTextSharp.text.Document;
using PdfFont = iTextSharp.text.Font;
using PdfImage = iTextSharp.text.Image;
using PdfParagraph = iTextSharp.text.Paragraph;
using Table = Aspose.Words.Tables.Table;
using Row = Aspose.Words.Tables.Row;
using Cell = Aspose.Words.Tables.Cell;

namespace Aspose.Words
{
    internal class PdfDocumentWriter : PdfPageEventHelper
    {
        private static readonly string[][] FontFiles =
        {
            new[] { "arial.ttf", "arialbd.ttf", "ariali.ttf", "arialbi.ttf" },
            new[] { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf", "DejaVuSans-Oblique.ttf", "DejaVuSans-BoldOblique.ttf" },
            new[] { "LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf", "LiberationSans-Italic.ttf", "LiberationSans-BoldItalic.ttf" }
        };

        private static readonly Chunk PageBreakMarker = new Chunk(" ");
        private static BaseFont[] fonts;

        private readonly Document document;
        private readonly PdfSaveOptions options;
        private readonly Dictionary<Paragraph, string> labels;
        private readonly FlowText flow = new FlowText();
        private PdfDocument pdf;
        private Section section;

        private PdfDocumentWriter(Document document, PdfSaveOptions options)
        {
            this.document = document;
            this.options = options;
            this.labels = ListLabels.Compute(document);
        }

        public static void Save(Document document, string fileName, PdfSaveOptions options)
        {
            new PdfDocumentWriter(document, options).Write(fileName);
        }

        // Regular, bold, italic and bold italic faces.
        internal static BaseFont[] Fonts
        {
            get
            {
                if (fonts == null)
                {
                    fonts = FindFonts();
                }
                return fonts;
            }
        }

        private static BaseFont[] FindFonts()
        {
            var roots = new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };
            foreach (var set in FontFiles)
            {
                var paths = new string[4];
                foreach (var root in roots.Where(r => !string.IsNullOrEmpty(r) && Directory.Exists(r)))
                {
                    for (var i = 0; i < 4; i++)
                    {
                        if (paths[i] == null)
                        {
                            try
                            {
                                paths[i] = Directory.GetFiles(root, set[i], SearchOption.AllDirectories).FirstOrDefault();
                            }
                            catch (UnauthorizedAccessException)
                            {
                            }
                        }
                    }
                }
                if (paths[0] != null)
                {
                    return paths.Select(p => BaseFont.CreateFont(p ?? paths[0], BaseFont.IDENTITY_H, BaseFont.EMBEDDED)).ToArray();
                }
            }
            return new[]
            {
                BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED),
                BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, BaseFont.NOT_EMBEDDED),
                BaseFont.CreateFont("Helvetica-Oblique", BaseFont.CP1252, BaseFont.NOT_EMBEDDED),
                BaseFont.CreateFont("Helvetica-BoldOblique", BaseFont.CP1252, BaseFont.NOT_EMBEDDED)
            };
        }

        private void Write(string fileName)
        {
            var sections = this.document.GetChildNodes(NodeType.Section, false);
            var first = (Section)sections[0];
            this.pdf = new PdfDocument(new Rectangle((float)first.PageSetup.PageWidth, (float)first.PageSetup.PageHeight));
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                var writer = PdfWriter.GetInstance(this.pdf, stream);
                if (this.document.ProtectionType == ProtectionType.ReadOnly)
                {
                    writer.SetEncryption(null, null, PdfWriter.AllowPrinting | PdfWriter.AllowCopy | PdfWriter.AllowScreenReaders, PdfWriter.STRENGTH128BITS);
                }
                if (this.options.DisplayDocTitle)
                {
                    writer.ViewerPreferences = PdfWriter.DisplayDocTitle;
                }
                writer.PageEvent = this;
                var properties = this.document.BuiltInDocumentProperties;
                this.pdf.AddTitle(properties.Title ?? "");
                this.pdf.AddAuthor(properties.Author ?? "");
                this.pdf.AddSubject(properties.Subject ?? "");
                this.pdf.AddKeywords(properties.Keywords ?? "");
                this.SetMargins(first);
                this.section = first;
                this.pdf.Open();
                for (var i = 0; i < sections.Count; i++)
                {
                    var current = (Section)sections[i];
                    if (i > 0)
                    {
                        this.pdf.SetPageSize(new Rectangle((float)current.PageSetup.PageWidth, (float)current.PageSetup.PageHeight));
                        this.SetMargins(current);
                        if (current.PageSetup.SectionStart != SectionStart.Continuous)
                        {
                            this.pdf.NewPage();
                        }
                        this.section = current;
                    }
                    if (current.Body != null)
                    {
                        foreach (var element in this.Blocks(current.Body, true))
                        {
                            if (element == PageBreakMarker)
                            {
                                this.pdf.NewPage();
                            }
                            else
                            {
                                this.pdf.Add(element);
                            }
                        }
                    }
                }
                this.pdf.Add(new Chunk(" "));
                this.pdf.Close();
            }
        }

        private void SetMargins(Section current)
        {
            var setup = current.PageSetup;
            this.pdf.SetMargins((float)setup.LeftMargin, (float)setup.RightMargin, (float)setup.TopMargin, (float)setup.BottomMargin);
        }

        // Elements of a story; page breaks start a new page when the story is the page's body.
        private IEnumerable<IElement> Blocks(CompositeNode story, bool body)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                if (node is Paragraph)
                {
                    foreach (var element in this.Paragraph((Paragraph)node, body))
                    {
                        yield return element;
                    }
                }
                else if (node is Table)
                {
                    yield return this.Table((Table)node);
                }
            }
        }

        private PdfFont FontOf(Font font)
        {
            var face = (font.Bold ? 1 : 0) + (font.Italic ? 2 : 0);
            var size = this.document.TextSize(font);
            var style = (font.Underline ? PdfFont.UNDERLINE : 0) | (font.StrikeThrough ? PdfFont.STRIKETHRU : 0);
            var color = font.Color.IsEmpty ? BaseColor.Black : new BaseColor(font.Color.R, font.Color.G, font.Color.B);
            return new PdfFont(Fonts[face], size, style, color);
        }

        private IEnumerable<IElement> Paragraph(Paragraph paragraph, bool body)
        {
            var format = paragraph.ParagraphFormat;
            var size = (float)this.document.defaultFontSize;
            Func<PdfParagraph> newParagraph = () =>
            {
                var result = new PdfParagraph { Leading = size * 1.2f };
                result.Alignment = format.Alignment == ParagraphAlignment.Center ? Element.ALIGN_CENTER
                    : format.Alignment == ParagraphAlignment.Right ? Element.ALIGN_RIGHT
                    : format.Alignment == ParagraphAlignment.Justify ? Element.ALIGN_JUSTIFIED : Element.ALIGN_LEFT;
                result.IndentationLeft = (float)Math.Max(0, format.LeftIndent);
                result.FirstLineIndent = (float)format.FirstLineIndent;
                result.SpacingBefore = (float)format.SpaceBefore;
                result.SpacingAfter = (float)format.SpaceAfter;
                return result;
            };
            var elements = new List<IElement>();
            var current = newParagraph();
            string label;
            if (this.labels.TryGetValue(paragraph, out label) && label.Length > 0)
            {
                current.Add(new Chunk(label + "  ", this.FontOf(new Font())));
            }
            var empty = true;
            foreach (var segment in this.flow.Read(paragraph))
            {
                if (segment.Shape != null && !segment.Shape.IsInline && segment.Shape.RelativeHorizontalPosition == RelativeHorizontalPosition.Page && segment.Shape.ImageData.HasImage)
                {
                    // A picture placed on the page (as for a scanned page): drawn where it stands.
                    var placed = PdfPicture(segment.Shape.ImageData.ImageBytes, segment.Shape.ImageData.Extension, this.options.ImageCompression == PdfImageCompression.Jpeg ? this.options.JpegQuality : 0);
                    if (placed != null)
                    {
                        placed.ScaleAbsolute((float)segment.Shape.Width, (float)segment.Shape.Height);
                        placed.SetAbsolutePosition((float)segment.Shape.Left, this.pdf.PageSize.Height - (float)segment.Shape.Top - (float)segment.Shape.Height);
                        elements.Add(placed);
                    }
                    continue;
                }
                if (segment.Shape != null)
                {
                    var chunk = this.ShapeChunk(segment.Shape);
                    if (chunk != null)
                    {
                        current.Add(chunk);
                        empty = false;
                    }
                    continue;
                }
                var font = this.FontOf(segment.Font);
                size = Math.Max(size, font.Size);
                current.Leading = size * 1.2f;
                var pieces = segment.Text.Split(ControlChar.PageBreakChar);
                for (var i = 0; i < pieces.Length; i++)
                {
                    if (i > 0 && body)
                    {
                        if (!empty)
                        {
                            elements.Add(current);
                        }
                        elements.Add(PageBreakMarker);
                        current = newParagraph();
                        empty = true;
                    }
                    if (pieces[i].Length == 0)
                    {
                        continue;
                    }
                    var chunk = new Chunk(pieces[i].Replace(ControlChar.LineBreakChar, '\n').Replace("\t", "    "), font);
                    if (segment.Font.Superscript)
                    {
                        chunk.SetTextRise(font.Size * 0.5f);
                    }
                    if (segment.Font.Subscript)
                    {
                        chunk.SetTextRise(-font.Size * 0.2f);
                    }
                    if (!string.IsNullOrEmpty(segment.Link) && !segment.Link.StartsWith("#"))
                    {
                        chunk.SetAnchor(segment.Link);
                    }
                    current.Add(chunk);
                    empty = false;
                }
            }
            if (empty)
            {
                current.Add(new Chunk(" ", this.FontOf(new Font())));
            }
            elements.Add(current);
            return elements;
        }

        private Chunk ShapeChunk(Shape shape)
        {
            if (shape.ImageData.HasImage)
            {
                var image = PdfPicture(shape.ImageData.ImageBytes, shape.ImageData.Extension, this.options.ImageCompression == PdfImageCompression.Jpeg ? this.options.JpegQuality : 0);
                if (image == null)
                {
                    return null;
                }
                var width = (float)(shape.Width > 0 ? shape.Width : image.Width);
                var height = (float)(shape.Height > 0 ? shape.Height : image.Height);
                var room = this.pdf.PageSize.Width - this.pdf.LeftMargin - this.pdf.RightMargin;
                var roomDown = this.pdf.PageSize.Height - this.pdf.TopMargin - this.pdf.BottomMargin - 2;
                if (width > room)
                {
                    height = height * room / width;
                    width = room;
                }
                if (height > roomDown)
                {
                    width = width * roomDown / height;
                    height = roomDown;
                }
                image.ScaleAbsolute(width, height);
                return new Chunk(image, 0, 0, true);
            }
            if (shape.HasChildNodes)
            {
                var text = string.Join("\n", shape.GetChildNodes(NodeType.Paragraph, true).ToArray().Select(p => new FlowText().Text((CompositeNode)p)).ToArray());
                return new Chunk(text, this.FontOf(new Font()));
            }
            return null;
        }

        // A picture for iTextSharp: metafiles and TIFF redrawn as PNG, others re-encoded as JPEG when asked.
        internal static PdfImage PdfPicture(byte[] bytes, string extension, int jpegQuality)
        {
            try
            {
                if (extension == ".emf" || extension == ".wmf" || extension == ".tiff" || (jpegQuality > 0 && extension != ".jpeg"))
                {
                    using (var image = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
                    using (var bitmap = new System.Drawing.Bitmap(image.Width, image.Height))
                    using (var stream = new MemoryStream())
                    {
                        using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            graphics.Clear(System.Drawing.Color.White);
                            graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                        }
                        if (jpegQuality > 0)
                        {
                            var encoder = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                            var parameters = new EncoderParameters(1);
                            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)jpegQuality);
                            bitmap.Save(stream, encoder, parameters);
                        }
                        else
                        {
                            bitmap.Save(stream, ImageFormat.Png);
                        }
                        bytes = stream.ToArray();
                    }
                }
                return PdfImage.GetInstance(bytes);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private IElement Table(Table table)
        {
            var rows = table.GetChildNodes(NodeType.Row, false);
            var columns = table.ColumnCount;
            var result = new PdfPTable(columns) { WidthPercentage = 100 };
            for (var r = 0; r < rows.Count; r++)
            {
                var placed = 0;
                foreach (Cell cell in ((Row)rows[r]).GetChildNodes(NodeType.Cell, false))
                {
                    var span = Math.Max(1, cell.ColumnSpan);
                    if (cell.VerticalMerge == CellMerge.Previous)
                    {
                        placed += span;
                        continue;
                    }
                    var target = new PdfPCell { Colspan = span, Padding = 3, Border = table.Bordered ? Rectangle.BOX : Rectangle.NO_BORDER };
                    if (cell.VerticalMerge == CellMerge.First)
                    {
                        target.Rowspan = table.RowSpan(r, placed);
                    }
                    if (!cell.Shading.IsEmpty)
                    {
                        target.BackgroundColor = new BaseColor(cell.Shading.R, cell.Shading.G, cell.Shading.B);
                    }
                    foreach (var element in this.Blocks(cell, false))
                    {
                        target.AddElement(element);
                    }
                    result.AddCell(target);
                    placed += span;
                }
                if (placed < columns)
                {
                    result.AddCell(new PdfPCell { Colspan = columns - placed, Border = Rectangle.NO_BORDER });
                }
            }
            return result;
        }

        // Header and footer text of the section, and its WordArt watermarks, on each page.
        public override void OnEndPage(PdfWriter writer, PdfDocument pdfDocument)
        {
            var setup = this.section.PageSetup;
            var content = writer.DirectContent;
            var header = this.section.HeadersFooters[HeaderFooterType.HeaderPrimary];
            var footer = this.section.HeadersFooters[HeaderFooterType.FooterPrimary];
            var font = this.FontOf(new Font());
            if (header != null)
            {
                var y = pdfDocument.PageSize.Height - (float)setup.HeaderDistance - font.Size;
                foreach (Paragraph paragraph in header.GetChildNodes(NodeType.Paragraph, true))
                {
                    var text = new FlowText().Text(paragraph).Replace(ControlChar.LineBreakChar, ' ');
                    if (text.Trim().Length > 0)
                    {
                        ColumnText.ShowTextAligned(content, Element.ALIGN_LEFT, new Phrase(text, font), (float)setup.LeftMargin, y, 0);
                        y -= font.Size * 1.2f;
                    }
                }
                foreach (Shape shape in header.GetChildNodes(NodeType.Shape, true))
                {
                    if (shape.TextEffect != null)
                    {
                        this.Watermark(content, pdfDocument.PageSize, shape);
                    }
                }
            }
            if (footer != null)
            {
                var y = (float)setup.FooterDistance;
                var paragraphs = footer.GetChildNodes(NodeType.Paragraph, true).ToArray();
                Array.Reverse(paragraphs);
                foreach (Paragraph paragraph in paragraphs)
                {
                    var text = new FlowText().Text(paragraph).Replace(ControlChar.LineBreakChar, ' ');
                    if (text.Trim().Length > 0)
                    {
                        ColumnText.ShowTextAligned(content, Element.ALIGN_LEFT, new Phrase(text, font), (float)setup.LeftMargin, y, 0);
                        y += font.Size * 1.2f;
                    }
                }
            }
        }

        private void Watermark(PdfContentByte content, Rectangle page, Shape shape)
        {
            var face = Fonts[1];
            var size = page.Width * 0.6f / Math.Max(1, face.GetWidthPoint(shape.TextEffect, 1));
            var state = new PdfGState { FillOpacity = Math.Max(0.05f, 1 - shape.Transparency) };
            var color = shape.FillColor.IsEmpty ? System.Drawing.Color.Silver : shape.FillColor;
            content.SaveState();
            content.SetGState(state);
            content.SetColorFill(new BaseColor(color.R, color.G, color.B));
            content.BeginText();
            content.SetFontAndSize(face, size);
            content.ShowTextAligned(Element.ALIGN_CENTER, shape.TextEffect, page.Width / 2, page.Height / 2 - size / 3, (float)(360 - shape.Rotation) % 360);
            content.EndText();
            content.RestoreState();
        }
    }
}
