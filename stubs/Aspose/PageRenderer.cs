// Stand-in for Aspose.Words (paid library, not used here): plain placing of one page's content (for page
// images and fixed-layout HTML). Pages come from the explicit breaks; on a page the paragraphs are set one
// after another with word wrap, list labels, pictures at their size, tables as a grid of cells, the header
// at the top, the footer at the bottom and WordArt watermarks across the page. What does not fit is cut.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using DrawingFont = System.Drawing.Font;

namespace Aspose.Words
{
    internal class TextItem
    {
        public float X, Y, Width, Height, Size, Rotation;
        public string Text, Family, Link;
        public bool Bold, Italic, Underline, StrikeThrough;
        public Color Color;
        public float Opacity = 1;
    }

    internal class PictureItem
    {
        public float X, Y, Width, Height;
        public Shape Shape;
    }

    internal class BoxItem
    {
        public float X, Y, Width, Height;
    }

    // Everything placed on one page, in points from the page's top left corner.
    internal class PageContent
    {
        public float Width, Height;
        public readonly List<object> Items = new List<object>();

        public void Shift(float dy)
        {
            foreach (var item in this.Items)
            {
                if (item is TextItem) ((TextItem)item).Y += dy;
                if (item is PictureItem) ((PictureItem)item).Y += dy;
                if (item is BoxItem) ((BoxItem)item).Y += dy;
            }
        }
    }

    internal class PageRenderer
    {
        private readonly Graphics measure = CreateMeasure();
        private readonly Document document;
        private readonly PageLayout layout;
        private readonly Dictionary<Paragraph, string> labels;
        private int page;

        public PageRenderer(Document document)
        {
            this.document = document;
            this.layout = new PageLayout(document);
            this.labels = ListLabels.Compute(document);
        }

        public int PageCount
        {
            get { return this.layout.PageCount; }
        }

        private static Graphics CreateMeasure()
        {
            // Fonts are made with pixel sizes equal to their point sizes, so measures come out in points.
            var graphics = Graphics.FromImage(new Bitmap(1, 1));
            graphics.PageUnit = GraphicsUnit.Pixel;
            return graphics;
        }

        // Page is 1-based.
        public PageContent Render(int pageNumber)
        {
            this.page = pageNumber;
            var sections = this.document.GetChildNodes(NodeType.Section, false).Cast<Section>().Where(candidate =>
            {
                var range = this.layout.Range(candidate);
                return range[0] <= pageNumber && pageNumber <= range[1];
            }).ToList();
            var section = sections.FirstOrDefault() ?? this.document.FirstSection;
            var setup = section.PageSetup;
            var content = new PageContent { Width = (float)setup.PageWidth, Height = (float)setup.PageHeight };
            var left = (float)setup.LeftMargin;
            var width = (float)(setup.PageWidth - setup.LeftMargin - setup.RightMargin);
            var header = section.HeadersFooters[HeaderFooterType.HeaderPrimary];
            var footer = section.HeadersFooters[HeaderFooterType.FooterPrimary];
            if (header != null)
            {
                var y = (float)setup.HeaderDistance;
                this.Story(header, content, left, width, ref y, false);
                foreach (Shape shape in header.GetChildNodes(NodeType.Shape, true))
                {
                    if (shape.TextEffect != null)
                    {
                        content.Items.Add(this.Watermark(shape, content));
                    }
                }
            }
            var top = (float)setup.TopMargin;
            foreach (var part in sections.Where(part => part.Body != null))
            {
                this.Story(part.Body, content, left, width, ref top, true);
            }
            if (footer != null)
            {
                var below = new PageContent();
                var height = 0f;
                this.Story(footer, below, left, width, ref height, false);
                below.Shift(content.Height - (float)setup.FooterDistance - height);
                content.Items.AddRange(below.Items);
            }
            return content;
        }

        private TextItem Watermark(Shape shape, PageContent content)
        {
            var family = shape.TextEffectFont ?? "Arial";
            using (var font = new DrawingFont(family, 100, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                var measured = this.measure.MeasureString(shape.TextEffect, font, PointF.Empty, StringFormat.GenericTypographic);
                var size = 100 * content.Width * 0.6f / Math.Max(1, measured.Width);
                var color = shape.FillColor.IsEmpty ? Color.Silver : shape.FillColor;
                return new TextItem
                {
                    X = content.Width / 2, Y = content.Height / 2, Text = shape.TextEffect, Family = family, Size = size, Bold = true,
                    Color = color, Opacity = Math.Max(0.05f, 1 - shape.Transparency), Rotation = (float)shape.Rotation
                };
            }
        }

        private void Story(CompositeNode story, PageContent content, float left, float width, ref float y, bool onPage)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                if (onPage)
                {
                    var range = this.layout.Range(node);
                    if (range[1] < this.page || range[0] > this.page)
                    {
                        continue;
                    }
                }
                if (node is Paragraph)
                {
                    this.Paragraph((Paragraph)node, content, left, width, ref y, onPage);
                }
                else if (node is Table)
                {
                    this.Table((Table)node, content, left, width, ref y, onPage);
                }
            }
        }

        private void Table(Table table, PageContent content, float left, float width, ref float y, bool onPage)
        {
            var rows = table.GetChildNodes(NodeType.Row, false);
            var columns = table.ColumnCount;
            var columnWidth = width / columns;
            foreach (Row row in rows)
            {
                var x = left;
                var rowTop = y;
                var rowHeight = 0f;
                var cells = new List<BoxItem>();
                foreach (Cell cell in row.GetChildNodes(NodeType.Cell, false))
                {
                    var cellWidth = columnWidth * Math.Max(1, cell.ColumnSpan);
                    var cellY = rowTop + 3;
                    this.Story(cell, content, x + 3, cellWidth - 6, ref cellY, onPage);
                    rowHeight = Math.Max(rowHeight, cellY - rowTop + 3);
                    cells.Add(new BoxItem { X = x, Y = rowTop, Width = cellWidth });
                    x += cellWidth;
                }
                foreach (var cell in cells)
                {
                    cell.Height = rowHeight;
                    if (table.Bordered)
                    {
                        content.Items.Add(cell);
                    }
                }
                y = rowTop + rowHeight;
            }
        }

        private class Word
        {
            public string Text;
            public float Width, Height, Size;
            public Font Font;
            public Shape Shape;
            public string Link;
            public bool Break;
        }

        private void Paragraph(Paragraph paragraph, PageContent content, float left, float width, ref float y, bool onPage)
        {
            var format = paragraph.ParagraphFormat;
            y += (float)format.SpaceBefore;
            var words = new List<Word>();
            string label;
            if (this.labels.TryGetValue(paragraph, out label) && label.Length > 0)
            {
                words.AddRange(this.Words(label + "  ", new Font(), null));
            }
            foreach (var segment in new FlowText().Read(paragraph))
            {
                if (onPage && this.layout.Range(segment.Node)[0] != this.page)
                {
                    continue;
                }
                if (segment.Shape != null && !segment.Shape.IsInline && segment.Shape.RelativeHorizontalPosition == RelativeHorizontalPosition.Page && segment.Shape.ImageData.HasImage)
                {
                    content.Items.Add(new PictureItem { X = (float)segment.Shape.Left, Y = (float)segment.Shape.Top, Width = (float)segment.Shape.Width, Height = (float)segment.Shape.Height, Shape = segment.Shape });
                    continue;
                }
                if (segment.Shape != null)
                {
                    if (segment.Shape.ImageData.HasImage)
                    {
                        var shapeWidth = (float)Math.Min(segment.Shape.Width, width);
                        var shapeHeight = segment.Shape.Width > 0 ? (float)(segment.Shape.Height * shapeWidth / segment.Shape.Width) : 0;
                        words.Add(new Word { Shape = segment.Shape, Width = shapeWidth, Height = shapeHeight });
                    }
                    else if (segment.Shape.HasChildNodes)
                    {
                        foreach (Paragraph inner in segment.Shape.GetChildNodes(NodeType.Paragraph, true))
                        {
                            words.Add(new Word { Break = true });
                            words.AddRange(this.Words(new FlowText().Text(inner), new Font(), null));
                        }
                    }
                    continue;
                }
                words.AddRange(this.Words(segment.Text.Replace(ControlChar.PageBreak, ""), segment.Font, segment.Link));
            }
            var defaultHeight = (float)this.document.defaultFontSize * 1.2f;
            var top = y;
            var line = new List<Word>();
            var lineLeft = left + (float)format.LeftIndent + (float)format.FirstLineIndent;
            Action flush = () =>
            {
                var lineHeight = line.Count == 0 ? defaultHeight : line.Max(w => w.Height);
                var used = line.Sum(w => w.Width);
                var room = left + width - lineLeft;
                var x = lineLeft + (format.Alignment == ParagraphAlignment.Center ? (room - used) / 2 : format.Alignment == ParagraphAlignment.Right ? room - used : 0);
                TextItem last = null;
                Word lastWord = null;
                foreach (var word in line)
                {
                    if (last != null && word.Shape == null && lastWord.Font == word.Font && lastWord.Link == word.Link)
                    {
                        last.Text += word.Text;
                        last.Width += word.Width;
                        x += word.Width;
                        continue;
                    }
                    last = null;
                    lastWord = word;
                    if (word.Shape != null)
                    {
                        content.Items.Add(new PictureItem { X = x, Y = top, Width = word.Width, Height = word.Height, Shape = word.Shape });
                    }
                    else if (word.Text.Trim().Length > 0)
                    {
                        content.Items.Add(last = new TextItem
                        {
                            X = x, Y = top + lineHeight - word.Height, Width = word.Width, Height = word.Height, Text = word.Text, Size = word.Size,
                            Family = word.Font.Name ?? this.document.defaultFontName, Bold = word.Font.Bold, Italic = word.Font.Italic,
                            Underline = word.Font.Underline, StrikeThrough = word.Font.StrikeThrough,
                            Color = word.Font.Color.IsEmpty ? Color.Black : word.Font.Color, Link = word.Link
                        });
                    }
                    x += word.Width;
                }
                top += lineHeight;
                line.Clear();
                lineLeft = left + (float)format.LeftIndent;
            };
            foreach (var word in words)
            {
                if (word.Break)
                {
                    flush();
                    continue;
                }
                if (line.Count > 0 && lineLeft + line.Sum(w => w.Width) + word.Width > left + width && word.Text != " ")
                {
                    flush();
                }
                line.Add(word);
            }
            flush();
            y = top;
            y += (float)format.SpaceAfter;
        }

        private IEnumerable<Word> Words(string text, Font font, string link)
        {
            var size = this.document.TextSize(font);
            var style = (font.Bold ? FontStyle.Bold : FontStyle.Regular) | (font.Italic ? FontStyle.Italic : FontStyle.Regular);
            using (var measureFont = new DrawingFont(font.Name ?? this.document.defaultFontName, size, style, GraphicsUnit.Pixel))
            {
                var format = new StringFormat(StringFormat.GenericTypographic);
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                var start = 0;
                for (var i = 0; i <= text.Length; i++)
                {
                    var end = i == text.Length || text[i] == ' ' || text[i] == '\t' || text[i] == ControlChar.LineBreakChar;
                    if (!end)
                    {
                        continue;
                    }
                    var piece = text.Substring(start, Math.Min(text.Length, i + 1) - start);
                    start = i + 1;
                    var isBreak = piece.EndsWith(ControlChar.LineBreak);
                    piece = piece.Replace(ControlChar.LineBreak, "").Replace("\t", "    ");
                    if (piece.Length > 0)
                    {
                        var measured = this.measure.MeasureString(piece, measureFont, PointF.Empty, format);
                        yield return new Word { Text = piece, Width = measured.Width, Height = size * 1.2f, Size = size, Font = font, Link = link };
                    }
                    if (isBreak)
                    {
                        yield return new Word { Break = true };
                    }
                }
            }
        }

        // Draws the placed content on a bitmap at the resolution given (dots per inch).
        public static Bitmap Draw(PageContent content, float resolution, bool antiAlias, bool highQuality)
        {
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(content.Width * resolution / 72)), Math.Max(1, (int)Math.Round(content.Height * resolution / 72)));
            bitmap.SetResolution(resolution, resolution);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.PageUnit = GraphicsUnit.Pixel;
                var scale = resolution / 72f;
                graphics.TextRenderingHint = antiAlias ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
                graphics.SmoothingMode = antiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
                graphics.InterpolationMode = highQuality ? InterpolationMode.HighQualityBicubic : InterpolationMode.Bilinear;
                foreach (var item in content.Items)
                {
                    var text = item as TextItem;
                    var picture = item as PictureItem;
                    var box = item as BoxItem;
                    if (text != null)
                    {
                        var style = (text.Bold ? FontStyle.Bold : 0) | (text.Italic ? FontStyle.Italic : 0) | (text.Underline ? FontStyle.Underline : 0) | (text.StrikeThrough ? FontStyle.Strikeout : 0);
                        using (var font = new DrawingFont(text.Family, Math.Max(1, text.Size * scale), style, GraphicsUnit.Pixel))
                        using (var brush = new SolidBrush(Color.FromArgb((int)(255 * text.Opacity), text.Color)))
                        {
                            if (text.Rotation != 0)
                            {
                                var state = graphics.Save();
                                graphics.TranslateTransform(text.X * scale, text.Y * scale);
                                graphics.RotateTransform(text.Rotation);
                                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                                graphics.DrawString(text.Text, font, brush, 0, 0, format);
                                graphics.Restore(state);
                            }
                            else
                            {
                                graphics.DrawString(text.Text, font, brush, text.X * scale, text.Y * scale, StringFormat.GenericTypographic);
                            }
                        }
                    }
                    else if (picture != null)
                    {
                        try
                        {
                            using (var image = picture.Shape.ImageData.ToImage())
                            {
                                graphics.DrawImage(image, picture.X * scale, picture.Y * scale, picture.Width * scale, picture.Height * scale);
                            }
                        }
                        catch (ArgumentException)
                        {
                            graphics.DrawRectangle(Pens.Gray, picture.X * scale, picture.Y * scale, picture.Width * scale, picture.Height * scale);
                        }
                    }
                    else if (box != null)
                    {
                        using (var pen = new Pen(Color.Black, Math.Max(1, 0.75f * scale)))
                        {
                            graphics.DrawRectangle(pen, box.X * scale, box.Y * scale, box.Width * scale, box.Height * scale);
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
