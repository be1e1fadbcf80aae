// Stand-in for Aspose.Words (paid library, not used here): field characters (start, separator, end) and
// field types. A field is FieldStart, code runs, FieldSeparator, result runs, FieldEnd, as Word stores it.
using System;

namespace Aspose.Words.Fields
{
    public enum FieldType
    {
        FieldNone = 0,
        FieldUnknown = 1,
        FieldHyperlink = 88,
        FieldRef = 3,
        FieldPageRef = 37,
        FieldIf = 7,
        FieldPage = 33,
        FieldNumPages = 26,
        FieldSectionPages = 144,
        FieldTOC = 13,
        FieldDate = 31,
        FieldTime = 32,
        FieldFormText = 70,
        FieldFormDropDown = 83,
        FieldFormCheckBox = 71,
        FieldSymbol = 57,
        FieldMergeField = 59,
        FieldIncludePicture = 67
    }

    public abstract class FieldChar : Node
    {
        protected FieldChar(DocumentBase doc, FieldType fieldType)
            : base(doc)
        {
            this.FieldType = fieldType;
        }

        public FieldType FieldType { get; internal set; }

        internal static FieldType TypeOf(string code)
        {
            var words = code.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return FieldType.FieldNone;
            }
            switch (words[0].ToUpperInvariant())
            {
                case "HYPERLINK": return FieldType.FieldHyperlink;
                case "REF": return FieldType.FieldRef;
                case "PAGEREF": return FieldType.FieldPageRef;
                case "IF": return FieldType.FieldIf;
                case "PAGE": return FieldType.FieldPage;
                case "NUMPAGES": return FieldType.FieldNumPages;
                case "SECTIONPAGES": return FieldType.FieldSectionPages;
                case "TOC": return FieldType.FieldTOC;
                case "DATE": return FieldType.FieldDate;
                case "TIME": return FieldType.FieldTime;
                case "FORMTEXT": return FieldType.FieldFormText;
                case "FORMDROPDOWN": return FieldType.FieldFormDropDown;
                case "FORMCHECKBOX": return FieldType.FieldFormCheckBox;
                case "SYMBOL": return FieldType.FieldSymbol;
                case "MERGEFIELD": return FieldType.FieldMergeField;
                case "INCLUDEPICTURE": return FieldType.FieldIncludePicture;
                default: return FieldType.FieldUnknown;
            }
        }
    }

    public class FieldStart : FieldChar
    {
        public FieldStart(DocumentBase doc, FieldType fieldType)
            : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldStart; }
        }

        public override string GetText()
        {
            return "\u0013";
        }

        // The code text between this start and its separator (or end), in this paragraph.
        internal string GetFieldCode()
        {
            var code = new System.Text.StringBuilder();
            for (var node = this.NextSibling; node != null && !(node is FieldSeparator) && !(node is FieldEnd); node = node.NextSibling)
            {
                var run = node as Run;
                if (run != null)
                {
                    code.Append(run.Text);
                }
            }
            return code.ToString();
        }

        // Replaces the result runs (between separator and end) by one run with the text.
        internal void SetResult(string text)
        {
            var node = this.NextSibling;
            while (node != null && !(node is FieldSeparator) && !(node is FieldEnd))
            {
                node = node.NextSibling;
            }
            var separator = node as FieldSeparator;
            if (separator == null)
            {
                return;
            }
            Run first = null;
            node = separator.NextSibling;
            while (node != null && !(node is FieldEnd))
            {
                var following = node.NextSibling;
                if (node is Run && first == null)
                {
                    first = (Run)node;
                }
                else if (node is Run)
                {
                    node.Remove();
                }
                node = following;
            }
            if (first == null)
            {
                first = new Run(this.Document);
                separator.ParentNode.InsertAfter(first, separator);
            }
            first.Text = text;
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldStart(this);
        }
    }

    public class FieldSeparator : FieldChar
    {
        public FieldSeparator(DocumentBase doc, FieldType fieldType)
            : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldSeparator; }
        }

        public override string GetText()
        {
            return "\u0014";
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldSeparator(this);
        }
    }

    public class FieldEnd : FieldChar
    {
        public FieldEnd(DocumentBase doc, FieldType fieldType)
            : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldEnd; }
        }

        public override string GetText()
        {
            return "\u0015";
        }

        public override VisitorAction Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldEnd(this);
        }
    }
}
