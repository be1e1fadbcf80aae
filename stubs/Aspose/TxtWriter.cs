// Stand-in for Aspose.Words (paid library, not used here): the text writer (TxtSaveOptions): one line a
// paragraph, list labels indented by level, tables cell by cell or padded into columns, headers and
// footers as the mode says.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class TxtWriter
    {
        private readonly TxtSaveOptions options;
        private readonly Dictionary<Paragraph, string> labels;
        private readonly FlowText flow = new FlowText();
        private readonly StringBuilder text = new StringBuilder();

        private TxtWriter(Document document, TxtSaveOptions options)
        {
            this.options = options;
            this.labels = document == null ? new Dictionary<Paragraph, string>() : ListLabels.Compute(document);
        }

        public static void Save(Document document, string fileName, TxtSaveOptions options)
        {
            var writer = new TxtWriter(document, options);
            var atEnd = new List<HeaderFooter>();
            foreach (Section section in document.GetChildNodes(NodeType.Section, false))
            {
                if (options.ExportHeadersFootersMode == TxtExportHeadersFootersMode.PrimaryOnly)
                {
                    writer.Story(section.HeadersFooters[HeaderFooterType.HeaderPrimary]);
                }
                if (section.Body != null)
                {
                    writer.Blocks(section.Body);
                }
                if (options.ExportHeadersFootersMode == TxtExportHeadersFootersMode.PrimaryOnly)
                {
                    writer.Story(section.HeadersFooters[HeaderFooterType.FooterPrimary]);
                }
                else if (options.ExportHeadersFootersMode == TxtExportHeadersFootersMode.AllAtEnd)
                {
                    foreach (HeaderFooter story in section.HeadersFooters)
                    {
                        atEnd.Add(story);
                    }
                }
            }
            foreach (var story in atEnd)
            {
                writer.Story(story);
            }
            File.WriteAllText(fileName, writer.text.ToString(), options.Encoding ?? Encoding.UTF8);
        }

        public static string NodeToText(Node node)
        {
            var writer = new TxtWriter(node.Document as Document, new TxtSaveOptions());
            if (node is Paragraph || node is Table || node is Body || node is HeaderFooter || node is Cell)
            {
                writer.Block(node);
            }
            else if (node is CompositeNode)
            {
                foreach (Node block in ((CompositeNode)node).GetChildNodes(NodeType.Any, true))
                {
                    if ((block is Paragraph || block is Table) && block.GetAncestor(NodeType.Table) == null && block.GetAncestor(NodeType.Shape) == null)
                    {
                        writer.Block(block);
                    }
                }
            }
            else if (node is Run)
            {
                return ((Run)node).Text;
            }
            return writer.text.ToString();
        }

        private void Story(HeaderFooter story)
        {
            if (story != null && story.GetText().Trim().Length > 0)
            {
                this.Blocks(story);
            }
        }

        private void Blocks(CompositeNode story)
        {
            for (var node = story.FirstChild; node != null; node = node.NextSibling)
            {
                this.Block(node);
            }
        }

        private void Block(Node node)
        {
            var paragraph = node as Paragraph;
            var table = node as Table;
            if (paragraph != null)
            {
                this.text.Append(this.Line(paragraph)).Append(this.options.ParagraphBreak);
            }
            else if (table != null && this.options.PreserveTableLayout)
            {
                this.Columns(table);
            }
            else if (node is CompositeNode)
            {
                this.Blocks((CompositeNode)node);
            }
        }

        private string Line(Paragraph paragraph)
        {
            var line = this.flow.Text(paragraph).Replace(ControlChar.LineBreak, this.options.ParagraphBreak).Replace(ControlChar.PageBreak, "");
            string label;
            if (this.labels.TryGetValue(paragraph, out label))
            {
                var indent = new string(this.options.ListIndentation.Character, this.options.ListIndentation.Count * Math.Max(0, paragraph.ListLevel));
                line = indent + label + " " + line;
            }
            return line;
        }

        // Each row on one line, cells padded to the widest cell of their column.
        private void Columns(Table table)
        {
            var rows = new List<List<string>>();
            var widths = new List<int>();
            foreach (Row row in table.GetChildNodes(NodeType.Row, false))
            {
                var cells = new List<string>();
                foreach (Cell cell in row.GetChildNodes(NodeType.Cell, false))
                {
                    var parts = new List<string>();
                    foreach (Paragraph paragraph in cell.GetChildNodes(NodeType.Paragraph, true))
                    {
                        parts.Add(this.Line(paragraph));
                    }
                    var value = string.Join(" ", parts.ToArray()).Replace(this.options.ParagraphBreak, " ");
                    if (widths.Count <= cells.Count)
                    {
                        widths.Add(0);
                    }
                    widths[cells.Count] = Math.Max(widths[cells.Count], value.Length);
                    cells.Add(value);
                }
                rows.Add(cells);
            }
            foreach (var cells in rows)
            {
                var line = new StringBuilder();
                for (var i = 0; i < cells.Count; i++)
                {
                    line.Append(i < cells.Count - 1 ? cells[i].PadRight(widths[i] + 1) : cells[i]);
                }
                this.text.Append(line.ToString().TrimEnd()).Append(this.options.ParagraphBreak);
            }
        }
    }
}
