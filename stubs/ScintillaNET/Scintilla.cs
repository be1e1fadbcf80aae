// Stand-in for ScintillaNET (2.x API, namespace ScintillaNET): the Scintilla code editor on a RichTextBox, with the
// members the editors and the conversion log call; styles really colour the text ranges they are set on.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNET
{
    public enum LineWrappingMode { None, Word, Char }

    [Flags]
    public enum LineWrappingVisualFlags { None = 0, End = 1, Start = 2, Margin = 4 }

    /// <summary>Line wrapping of the editor (on the text box's word wrap).</summary>
    public class LineWrapping
    {
        private readonly Scintilla owner;

        internal LineWrapping(Scintilla owner)
        {
            this.owner = owner;
        }

        public LineWrappingMode Mode
        {
            get { return this.owner.WordWrap ? LineWrappingMode.Word : LineWrappingMode.None; }
            set { this.owner.WordWrap = value != LineWrappingMode.None; }
        }

        public LineWrappingVisualFlags VisualFlags { get; set; }
    }

    /// <summary>A margin (line numbers, symbols); only kept.</summary>
    public class Margin
    {
        public int Width { get; set; }
    }

    public class MarginCollection
    {
        private readonly Margin[] margins = { new Margin(), new Margin(), new Margin(), new Margin(), new Margin() };

        public Margin this[int index]
        {
            get { return this.margins[index]; }
        }
    }

    /// <summary>A text style: the colour and font that ranges set to it get.</summary>
    public class Style
    {
        public Color ForeColor { get; set; }
        public string FontName { get; set; }
    }

    /// <summary>The styles by number, with the predefined ones by name.</summary>
    public class StyleCollection
    {
        private readonly Dictionary<int, Style> styles = new Dictionary<int, Style>();

        public Style this[int index]
        {
            get
            {
                Style style;
                if (!this.styles.TryGetValue(index, out style))
                {
                    style = new Style();
                    this.styles[index] = style;
                }
                return style;
            }
        }

        public Style Default { get { return this[32]; } }
        public Style LineNumber { get { return this[33]; } }
        public Style BraceLight { get { return this[34]; } }
        public Style BraceBad { get { return this[35]; } }
        public Style ControlChar { get { return this[36]; } }
        public Style IndentGuide { get { return this[37]; } }
        public Style CallTip { get { return this[38]; } }
        public Style LastPredefined { get { return this[39]; } }
        public Style Max { get { return this[255]; } }
    }

    /// <summary>A span of the text.</summary>
    public class Range
    {
        private readonly Scintilla owner;
        private readonly int start;
        private readonly int end;

        internal Range(Scintilla owner, int start, int end)
        {
            this.owner = owner;
            this.start = start;
            this.end = end;
        }

        /// <summary>Gives the span the style's colour and font.</summary>
        public void SetStyle(int style)
        {
            this.owner.ApplyStyle(this.start, this.end - this.start, this.owner.Styles[style]);
        }
    }

    /// <summary>A line of the text.</summary>
    public class Line
    {
        private readonly Scintilla owner;
        private readonly int number;

        internal Line(Scintilla owner, int number)
        {
            this.owner = owner;
            this.number = number;
        }

        public string Text
        {
            get
            {
                string[] lines = ((TextBoxBase)this.owner).Lines;
                return this.number < lines.Length ? lines[this.number] : string.Empty;
            }
        }

        public void Select()
        {
            this.owner.Select(this.owner.GetFirstCharIndexFromLine(this.number), this.Text.Length);
        }
    }

    public class LineCollection
    {
        private readonly Scintilla owner;

        internal LineCollection(Scintilla owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return Math.Max(1, ((TextBoxBase)this.owner).Lines.Length); }
        }

        /// <summary>The line of the caret.</summary>
        public Line Current
        {
            get { return new Line(this.owner, this.owner.GetLineFromCharIndex(this.owner.SelectionStart)); }
        }
    }

    /// <summary>The selected text.</summary>
    public class Selection
    {
        private readonly Scintilla owner;

        internal Selection(Scintilla owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return this.owner.SelectedText; }
            set { this.owner.SelectedText = value; }
        }

        public void Clear()
        {
            this.owner.SelectedText = string.Empty;
        }

        public void SelectAll()
        {
            this.owner.SelectAll();
        }
    }

    public class Scrolling
    {
        private readonly Scintilla owner;

        internal Scrolling(Scintilla owner)
        {
            this.owner = owner;
        }

        public void ScrollToLine(int line)
        {
            int position = this.owner.GetFirstCharIndexFromLine(Math.Max(0, line));
            if (position >= 0)
            {
                this.owner.Select(position, 0);
                this.owner.ScrollToCaret();
            }
        }
    }

    /// <summary>Find dialog: asks for a text and selects its next occurrence after the caret.</summary>
    public class FindReplace
    {
        private readonly Scintilla owner;
        private string lastFind = string.Empty;

        internal FindReplace(Scintilla owner)
        {
            this.owner = owner;
        }

        public void ShowFind()
        {
            using (Form dialog = new Form())
            {
                TextBox input = new TextBox { Text = this.lastFind, Dock = DockStyle.Top };
                Button find = new Button { Text = "Find next", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Text = "Find";
                dialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ClientSize = new Size(280, 56);
                dialog.Controls.Add(input);
                dialog.Controls.Add(find);
                dialog.AcceptButton = find;
                if (dialog.ShowDialog(this.owner) != DialogResult.OK || input.Text.Length == 0)
                {
                    return;
                }
                this.lastFind = input.Text;
            }
            int start = Math.Min(this.owner.SelectionStart + this.owner.SelectionLength, this.owner.TextLength);
            int found = this.owner.Text.IndexOf(this.lastFind, start, StringComparison.CurrentCultureIgnoreCase);
            if (found < 0)
            {
                found = this.owner.Text.IndexOf(this.lastFind, StringComparison.CurrentCultureIgnoreCase);
            }
            if (found >= 0)
            {
                this.owner.Select(found, this.lastFind.Length);
                this.owner.ScrollToCaret();
            }
        }
    }

    public class ClipboardCommands
    {
        private readonly Scintilla owner;

        internal ClipboardCommands(Scintilla owner)
        {
            this.owner = owner;
        }

        public void Copy()
        {
            this.owner.Copy();
        }
    }

    public class UndoRedo
    {
        private readonly Scintilla owner;

        internal UndoRedo(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool CanUndo
        {
            get { return this.owner.CanUndo; }
        }

        public void Undo()
        {
            this.owner.Undo();
        }
    }

    /// <summary>Syntax highlighting language; only kept.</summary>
    public class ConfigurationManager
    {
        public string Language { get; set; }
    }

    /// <summary>The editor, on RichTextBox.</summary>
    public class Scintilla : RichTextBox, ISupportInitialize
    {
        public Scintilla()
        {
            this.AcceptsTab = true;
            this.DetectUrls = false;
            this.HideSelection = false;
            this.WordWrap = false;
            this.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.LineWrapping = new LineWrapping(this);
            this.Lines = new LineCollection(this);
            this.Selection = new Selection(this);
            this.Scrolling = new Scrolling(this);
            this.FindReplace = new FindReplace(this);
            this.Clipboard = new ClipboardCommands(this);
            this.UndoRedo = new UndoRedo(this);
        }

        /// <summary>Encoding of the text when loaded or saved; only kept (the text box holds Unicode).</summary>
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        public MarginCollection Margins { get; } = new MarginCollection();
        public StyleCollection Styles { get; } = new StyleCollection();
        public ConfigurationManager ConfigurationManager { get; } = new ConfigurationManager();
        public LineWrapping LineWrapping { get; private set; }
        public new LineCollection Lines { get; private set; }
        public Selection Selection { get; private set; }
        public Scrolling Scrolling { get; private set; }
        public FindReplace FindReplace { get; private set; }
        public ClipboardCommands Clipboard { get; private set; }
        public UndoRedo UndoRedo { get; private set; }

        public bool IsReadOnly
        {
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }

        public Range GetRange(int startPosition, int endPosition)
        {
            int start = Math.Max(0, Math.Min(startPosition, this.TextLength));
            return new Range(this, start, Math.Max(start, Math.Min(endPosition, this.TextLength)));
        }

        /// <summary>Gives the span the style's colour and font (the editor's own where the style has none),
        /// keeping the selection.</summary>
        internal void ApplyStyle(int start, int length, Style style)
        {
            int selectionStart = this.SelectionStart;
            int selectionLength = this.SelectionLength;
            this.Select(start, length);
            this.SelectionColor = style.ForeColor.IsEmpty ? this.ForeColor : style.ForeColor;
            this.SelectionFont = string.IsNullOrEmpty(style.FontName) ? this.Font : new Font(style.FontName, this.Font.Size);
            this.Select(selectionStart, selectionLength);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
