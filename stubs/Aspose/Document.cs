// Stand-in for Aspose.Words (paid library, not used here): Document, License, NodeImporter and the format
// enums. A document is read from .docx (DocumentFormat.OpenXml), plain text, RTF or simple HTML and saved
// through the writers in this folder; page layout is not computed (pages end at explicit breaks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Words.Fields;
using Aspose.Words.Loading;
using Aspose.Words.Properties;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public enum SaveFormat
    {
        Unknown = 0,
        Doc = 10,
        Dot = 11,
        Docx = 20,
        Docm = 21,
        Dotx = 22,
        Dotm = 23,
        Rtf = 30,
        Html = 50,
        Mhtml = 51,
        Epub = 52,
        Odt = 60,
        Text = 70,
        Pdf = 40,
        HtmlFixed = 45,
        Tiff = 100,
        Png = 101,
        Bmp = 102,
        Jpeg = 104,
        Gif = 105,
        Svg = 44
    }

    public enum LoadFormat
    {
        Auto = 0,
        Docx = 20,
        Rtf = 30,
        Html = 50,
        Text = 62
    }

    public enum ImportFormatMode
    {
        UseDestinationStyles,
        KeepSourceFormatting,
        KeepDifferentStyles
    }

    public enum ProtectionType
    {
        AllowOnlyRevisions = 0,
        AllowOnlyComments = 1,
        AllowOnlyFormFields = 2,
        ReadOnly = 3,
        NoProtection = -1
    }

    public enum BreakType
    {
        ParagraphBreak,
        PageBreak,
        LineBreak,
        SectionBreakContinuous,
        SectionBreakNewPage,
        SectionBreakEvenPage,
        SectionBreakOddPage
    }

    public static class ConvertUtil
    {
        public static double MillimeterToPoint(double millimeters)
        {
            return millimeters * 72.0 / 25.4;
        }

    }

    // The library's own licence: nothing to check in the stand-in.
    public class License
    {
        public void SetLicense(Stream stream)
        {
        }

    }

    public abstract class DocumentBase : CompositeNode
    {
        protected DocumentBase()
            : base(null)
        {
            this.doc = this;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            var copy = srcNode.CloneNode(isImportChildren);
            copy.SetDocument(this);
            return copy;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren, ImportFormatMode importFormatMode)
        {
            return this.ImportNode(srcNode, isImportChildren);
        }
    }

    public class NodeImporter
    {
        private readonly DocumentBase destination;

        public NodeImporter(DocumentBase srcDoc, DocumentBase dstDoc, ImportFormatMode importFormatMode)
        {
            this.destination = dstDoc;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            return this.destination.ImportNode(srcNode, isImportChildren);
        }
    }

    public class Document : DocumentBase
    {
        internal Dictionary<string, StyleInfo> styles = new Dictionary<string, StyleInfo>();
        internal Dictionary<int, ListInfo> lists = new Dictionary<int, ListInfo>();
        internal string defaultFontName = "Times New Roman";
        internal double defaultFontSize = 12;

        // The size a run's text is set at on a page: its own or the document's, smaller when raised or lowered.
        internal float TextSize(Font font)
        {
            var size = (float)(font.Size > 0 ? font.Size : this.defaultFontSize);
            return font.Superscript || font.Subscript ? size * 0.67f : size;
        }
        internal PageLayout layout;
        private BuiltInDocumentProperties builtIn = new BuiltInDocumentProperties();
        private CustomDocumentProperties custom = new CustomDocumentProperties();
        private ProtectionType protection = ProtectionType.NoProtection;

        // A blank document: one section with an empty paragraph.
        public Document()
        {
            DocumentReader.NewSection(this).Body.AppendChild(new Paragraph(this));
        }

        public Document(string fileName)
            : this(fileName, null)
        {
        }

        public Document(string fileName, LoadOptions loadOptions)
        {
            DocumentReader.Load(this, fileName, loadOptions == null ? LoadFormat.Auto : loadOptions.LoadFormat);
        }

        public override NodeType NodeType
        {
            get { return NodeType.Document; }
        }

        public Section FirstSection
        {
            get { return (Section)this.FirstChild; }
        }

        public Section LastSection
        {
            get { return (Section)this.LastChild; }
        }

        public NodeCollection Sections
        {
            get { return this.GetChildNodes(NodeType.Section, false); }
        }

        public BuiltInDocumentProperties BuiltInDocumentProperties
        {
            get { return this.builtIn; }
        }

        public CustomDocumentProperties CustomDocumentProperties
        {
            get { return this.custom; }
        }

        public ProtectionType ProtectionType
        {
            get { return this.protection; }
        }

        // Pages of the most recent layout: a page ends at an explicit page break or a new-page section break.
        public int PageCount
        {
            get { return this.Layout.PageCount; }
        }

        // The most recent layout, made when there is none yet.
        internal PageLayout Layout
        {
            get
            {
                if (this.layout == null)
                {
                    this.UpdatePageLayout();
                }
                return this.layout;
            }
        }

        public void UpdatePageLayout()
        {
            this.layout = new PageLayout(this);
        }

        public void Protect(ProtectionType type)
        {
            this.protection = type;
        }

        public void AcceptAllRevisions()
        {
            foreach (Run run in this.GetChildNodes(NodeType.Run, true))
            {
                if (run.IsDeleteRevision)
                {
                    run.Remove();
                }
                else
                {
                    run.IsInsertRevision = false;
                }
            }
        }

        // Merges neighbouring runs of one paragraph that have the same formatting.
        public int JoinRunsWithSameFormatting()
        {
            var joined = 0;
            foreach (Paragraph paragraph in this.GetChildNodes(NodeType.Paragraph, true))
            {
                var node = paragraph.FirstChild;
                while (node != null)
                {
                    var run = node as Run;
                    var following = node.NextSibling as Run;
                    if (run != null && following != null && run.IsDeleteRevision == following.IsDeleteRevision && run.Font.SameAs(following.Font))
                    {
                        run.Text = run.Text + following.Text;
                        following.Remove();
                        joined++;
                        continue;
                    }
                    node = node.NextSibling;
                }
            }
            return joined;
        }

        // Field results kept as read; the page-count fields get the count of this stand-in's pages.
        public void UpdateFields()
        {
            var pages = new PageLayout(this).PageCount;
            foreach (FieldStart start in this.GetChildNodes(NodeType.FieldStart, true))
            {
                if (start.FieldType == FieldType.FieldNumPages || start.FieldType == FieldType.FieldSectionPages)
                {
                    start.SetResult(pages.ToString());
                }
            }
            this.builtIn.Pages = pages;
        }

        public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            foreach (Node section in srcDoc.GetChildNodes(NodeType.Section, false))
            {
                this.AppendChild(this.ImportNode(section, true));
            }
            foreach (var style in srcDoc.styles)
            {
                if (!this.styles.ContainsKey(style.Key))
                {
                    this.styles[style.Key] = style.Value;
                }
            }
            foreach (var list in srcDoc.lists)
            {
                if (!this.lists.ContainsKey(list.Key))
                {
                    this.lists[list.Key] = list.Value;
                }
            }
        }

        internal override Node CloneNode(bool deep)
        {
            var copy = (Document)base.CloneNode(deep);
            copy.layout = null;
            copy.styles = new Dictionary<string, StyleInfo>(this.styles);
            copy.lists = new Dictionary<int, ListInfo>(this.lists);
            copy.builtIn = this.builtIn.Clone();
            copy.custom = this.custom.Clone();
            copy.SetDocument(copy);
            return copy;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return this.AcceptComposite(visitor, visitor.VisitDocumentStart(this), () => visitor.VisitDocumentEnd(this));
        }

        public void Save(string fileName)
        {
            this.Save(fileName, SaveOptions.CreateSaveOptions(DocumentWriter.FormatFromExtension(fileName)));
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            this.Save(fileName, SaveOptions.CreateSaveOptions(saveFormat));
        }

        public void Save(string fileName, SaveOptions saveOptions)
        {
            if (saveOptions == null)
            {
                saveOptions = SaveOptions.CreateSaveOptions(DocumentWriter.FormatFromExtension(fileName));
            }
            DocumentWriter.Save(this, fileName, saveOptions);
        }

        // Paragraph style named by the style id or name.
        internal StyleInfo FindStyle(string nameOrId)
        {
            if (nameOrId == null)
            {
                return null;
            }
            StyleInfo style;
            if (this.styles.TryGetValue(nameOrId, out style))
            {
                return style;
            }
            foreach (var candidate in this.styles.Values)
            {
                if (string.Equals(candidate.Name, nameOrId, StringComparison.OrdinalIgnoreCase))
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
