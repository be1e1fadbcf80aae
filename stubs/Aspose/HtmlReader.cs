// Stand-in for Aspose.Words (paid library, not used here): reading HTML as formatted text (paragraphs,
// headings, bold/italic/underline, line and page breaks, table cells, hyperlinks, local pictures, title).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;

namespace Aspose.Words
{
    internal static class HtmlReader
    {
        private static readonly HashSet<string> BlockTags = new HashSet<string>
        {
            "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "table", "ul", "ol", "blockquote", "pre", "hr", "dt", "dd", "section", "article"
        };

        public static void Load(Document document, string fileName)
        {
            var bytes = File.ReadAllBytes(fileName);
            var html = Encoding.UTF8.GetString(bytes);
            var charset = Regex.Match(html, "charset=[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            if (charset.Success && !charset.Groups[1].Value.Equals("utf-8", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    html = Encoding.GetEncoding(charset.Groups[1].Value).GetString(bytes);
                }
                catch (ArgumentException)
                {
                }
            }
            var title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            document.BuiltInDocumentProperties.Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : string.Empty;
            html = Regex.Replace(html, "<!--.*?-->|<!\\[[^>]*\\]>|<head[^>]*>.*?</head>|<script[^>]*>.*?</script>|<style[^>]*>.*?</style>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            var section = DocumentReader.NewSection(document);
            var body = section.Body;
            var paragraph = (Paragraph)body.AppendChild(new Paragraph(document));
            int bold = 0, italic = 0, underline = 0, preformatted = 0;
            var folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Func<Paragraph> newParagraph = () =>
            {
                if (paragraph.HasChildNodes)
                {
                    paragraph = (Paragraph)body.AppendChild(new Paragraph(document));
                }
                return paragraph;
            };
            foreach (Match token in Regex.Matches(html, "<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)", RegexOptions.Singleline))
            {
                if (token.Groups[4].Success)
                {
                    var text = WebUtility.HtmlDecode(token.Groups[4].Value);
                    if (preformatted == 0)
                    {
                        text = Regex.Replace(text, "\\s+", " ");
                        if (!paragraph.HasChildNodes)
                        {
                            text = text.TrimStart();
                        }
                    }
                    if (text.Length > 0)
                    {
                        var run = new Run(document, text);
                        run.Font.Bold = bold > 0;
                        run.Font.Italic = italic > 0;
                        run.Font.Underline = underline > 0;
                        paragraph.AppendChild(run);
                    }
                    continue;
                }
                var closing = token.Groups[1].Value == "/";
                var tag = token.Groups[2].Value.ToLowerInvariant();
                var attributes = token.Groups[3].Value;
                var step = closing ? -1 : 1;
                switch (tag)
                {
                    case "b":
                    case "strong":
                        bold = Math.Max(0, bold + step);
                        break;
                    case "i":
                    case "em":
                        italic = Math.Max(0, italic + step);
                        break;
                    case "u":
                        underline = Math.Max(0, underline + step);
                        break;
                    case "pre":
                        preformatted = Math.Max(0, preformatted + step);
                        newParagraph();
                        break;
                    case "br":
                        if (Regex.IsMatch(attributes, "page-break-before\\s*:\\s*always", RegexOptions.IgnoreCase))
                        {
                            paragraph.AppendChild(new Run(document, ControlChar.PageBreak));
                        }
                        else
                        {
                            paragraph.AppendChild(new Run(document, ControlChar.LineBreak));
                        }
                        break;
                    case "td":
                    case "th":
                        if (!closing && paragraph.HasChildNodes)
                        {
                            paragraph.AppendChild(new Run(document, "\t"));
                        }
                        break;
                    case "a":
                        var href = Attribute(attributes, "href");
                        if (!closing && href != null)
                        {
                            paragraph.AppendChild(new FieldStart(document, FieldType.FieldHyperlink));
                            paragraph.AppendChild(new Run(document, " HYPERLINK \"" + WebUtility.HtmlDecode(href) + "\" "));
                            paragraph.AppendChild(new FieldSeparator(document, FieldType.FieldHyperlink));
                        }
                        else if (closing && FieldOpen(paragraph))
                        {
                            paragraph.AppendChild(new FieldEnd(document, FieldType.FieldHyperlink));
                        }
                        break;
                    case "img":
                        var shape = Picture(document, folder, attributes);
                        if (shape != null)
                        {
                            paragraph.AppendChild(shape);
                        }
                        break;
                    default:
                        if (BlockTags.Contains(tag) || (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1])))
                        {
                            if (FieldOpen(paragraph))
                            {
                                paragraph.AppendChild(new FieldEnd(document, FieldType.FieldHyperlink));
                            }
                            newParagraph();
                            if (!closing && Regex.IsMatch(attributes, "page-break-before\\s*:\\s*always", RegexOptions.IgnoreCase))
                            {
                                paragraph.AppendChild(new Run(document, ControlChar.PageBreak));
                            }
                            if (!closing && tag.Length == 2 && tag[0] == 'h' && tag[1] >= '1' && tag[1] <= '6')
                            {
                                paragraph.ParagraphFormat.StyleName = "Heading " + tag[1];
                            }
                        }
                        break;
                }
            }
            if (FieldOpen(paragraph))
            {
                paragraph.AppendChild(new FieldEnd(document, FieldType.FieldHyperlink));
            }
        }

        private static bool FieldOpen(Paragraph paragraph)
        {
            var open = 0;
            for (var node = paragraph.FirstChild; node != null; node = node.NextSibling)
            {
                open += node is FieldStart ? 1 : node is FieldEnd ? -1 : 0;
            }
            return open > 0;
        }

        private static string Attribute(string attributes, string name)
        {
            var match = Regex.Match(attributes, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return null;
            }
            return match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Value;
        }

        // A picture file next to the page (relative or file: URL); others are left out.
        private static Shape Picture(Document document, string folder, string attributes)
        {
            var source = Attribute(attributes, "src");
            if (string.IsNullOrEmpty(source) || source.StartsWith("http:") || source.StartsWith("https:") || source.StartsWith("data:"))
            {
                return null;
            }
            var path = Uri.UnescapeDataString(source.StartsWith("file:") ? new Uri(source).LocalPath : source.Replace('/', Path.DirectorySeparatorChar));
            path = Path.Combine(folder, path);
            if (!File.Exists(path))
            {
                return null;
            }
            var shape = new Shape(document);
            shape.ImageData.ImageBytes = File.ReadAllBytes(path);
            shape.AlternativeText = WebUtility.HtmlDecode(Attribute(attributes, "alt") ?? "");
            double width, height;
            try
            {
                using (var image = shape.ImageData.ToImage())
                {
                    width = image.Width * 0.75;
                    height = image.Height * 0.75;
                }
            }
            catch (ArgumentException)
            {
                width = height = 72;
            }
            double value;
            if (double.TryParse(Attribute(attributes, "width"), out value))
            {
                width = value * 0.75;
            }
            if (double.TryParse(Attribute(attributes, "height"), out value))
            {
                height = value * 0.75;
            }
            shape.Width = width;
            shape.Height = height;
            return shape;
        }
    }
}
