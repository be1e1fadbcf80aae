// Stand-in for DevComponents DotNetBar (namespace DevComponents.DotNetBar): forms, buttons, labels, panels,
// bar items, tooltips, message box and desktop alert, each on the nearest Windows Forms control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Default, Square, Rounded, Diagonal, Inherit }

    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, Windows7, Office2010, StyleManagerControlled, Metro }

    public enum eButtonColor { Flat, Orange, OrangeWithBackground, BlueWithBackground, Blue, Magenta, MagentaWithBackground, Office2007WithBackground }

    public enum eTooltipColor { Default, Blue, Yellow, Green, Red, Gray, System, Teal, Orange, Magenta, BlackMetro, RedMetro }

    public enum eSymbolSet { Awesome, Material }

    public enum eDesktopAlertColor { Default, DarkRed, Green, Blue, Black, Orange, LightOrange }

    public enum eAlertPosition { TopLeft, TopRight, BottomRight, BottomLeft }

    public enum eColorSchemePart { None, BarBackground, BarBackground2, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched, Raised, Sunken }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eBorderType { None, Etched, RaisedInner, Raised, Sunken, SingleLine, DoubleLine, Bump }

    public enum eCollapseDirection { LeftToRight, TopToBottom, RightToLeft, BottomToTop }

    public enum eTabStripAlignment { Top, Bottom, Left, Right }

    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue, OneNote2007, VisualStudio2008Dock, VisualStudio2008Document, WinMediaPlayer12 }

    public enum eStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2010Silver, Office2010Blue, Office2010Black, Windows7Blue, Metro }

    public enum eShortcut { None, CtrlA, CtrlC, CtrlV, CtrlX, CtrlZ, Del, Ins, F2, F3, F4, F5 }

    /// <summary>Looks of a control part; only kept.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }

    /// <summary>A colour given as a part of the colour scheme; only kept.</summary>
    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Looks of a panel or its title; only kept.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>Reads DotNetBar text markup (&lt;b&gt;, &lt;br/&gt;, &lt;a href&gt;, &lt;font&gt; …) as plain text.</summary>
    internal static class TextMarkup
    {
        private static readonly Regex Tag = new Regex(@"<\s*(/?)\s*([a-zA-Z]+)([^>]*)>", RegexOptions.Compiled);
        private static readonly Regex Href = new Regex("href\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+)", RegexOptions.IgnoreCase);

        /// <summary>Returns the text without tags; adds the links found (start, length, href) to links.</summary>
        public static string Strip(string text, List<Tuple<int, int, string>> links)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0)
            {
                return text ?? string.Empty;
            }
            StringBuilder plain = new StringBuilder();
            int position = 0;
            int linkStart = -1;
            string linkHref = null;
            foreach (Match match in Tag.Matches(text))
            {
                plain.Append(System.Net.WebUtility.HtmlDecode(text.Substring(position, match.Index - position)));
                position = match.Index + match.Length;
                string name = match.Groups[2].Value.ToLowerInvariant();
                bool closing = match.Groups[1].Value.Length > 0;
                if (name == "br")
                {
                    plain.Append(Environment.NewLine);
                }
                else if (name == "a" && !closing)
                {
                    Match href = Href.Match(match.Groups[3].Value);
                    linkHref = href.Success ? href.Groups[1].Value.Trim('"', '\'') : string.Empty;
                    linkStart = plain.Length;
                }
                else if (name == "a" && linkStart >= 0)
                {
                    if (links != null)
                    {
                        links.Add(Tuple.Create(linkStart, plain.Length - linkStart, linkHref));
                    }
                    linkStart = -1;
                }
            }
            plain.Append(System.Net.WebUtility.HtmlDecode(text.Substring(position)));
            return plain.ToString();
        }
    }

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string href)
        {
            this.HRef = href;
        }

        public string HRef { get; private set; }
    }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    /// <summary>Stands for the Office 2007 styled form: a plain form.</summary>
    public class Office2007Form : Form
    {
    }

    /// <summary>A button; looks properties are kept; a checked button has a highlight frame.</summary>
    public class ButtonX : Button
    {
        private bool isChecked;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int ImageTextSpacing { get; set; }
        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public Color SymbolColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isChecked)
                using (Pen pen = new Pen(SystemColors.Highlight, 3))
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
        }
    }

    /// <summary>A label that shows DotNetBar markup as plain text; its links are underlined and raise MarkupLinkClick.</summary>
    public class LabelX : Label
    {
        private readonly List<Tuple<int, int, string>> links = new List<Tuple<int, int, string>>();

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get; set; }
        public bool AntiAlias { get; set; }

        /// <summary>Horizontal alignment of the text.</summary>
        public StringAlignment TextAlignment
        {
            get { return Horizontal(this.TextAlign); }
            set { this.TextAlign = Align(value, Vertical(this.TextAlign)); }
        }

        /// <summary>Vertical alignment of the text.</summary>
        public StringAlignment TextLineAlignment
        {
            get { return Vertical(this.TextAlign); }
            set { this.TextAlign = Align(Horizontal(this.TextAlign), value); }
        }

        public int PaddingLeft
        {
            get { return this.Padding.Left; }
            set { this.Padding = new Padding(value, this.Padding.Top, this.Padding.Right, this.Padding.Bottom); }
        }

        public int PaddingTop
        {
            get { return this.Padding.Top; }
            set { this.Padding = new Padding(this.Padding.Left, value, this.Padding.Right, this.Padding.Bottom); }
        }

        public int PaddingRight
        {
            get { return this.Padding.Right; }
            set { this.Padding = new Padding(this.Padding.Left, this.Padding.Top, value, this.Padding.Bottom); }
        }

        public int PaddingBottom
        {
            get { return this.Padding.Bottom; }
            set { this.Padding = new Padding(this.Padding.Left, this.Padding.Top, this.Padding.Right, value); }
        }

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        /// <summary>Set with markup; reads back the text shown.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                this.links.Clear();
                base.Text = TextMarkup.Strip(value, this.links);
                this.Invalidate();
            }
        }

        private static StringAlignment Horizontal(ContentAlignment align)
        {
            string name = align.ToString();
            return name.EndsWith("Left") ? StringAlignment.Near : name.EndsWith("Center") ? StringAlignment.Center : StringAlignment.Far;
        }

        private static StringAlignment Vertical(ContentAlignment align)
        {
            string name = align.ToString();
            return name.StartsWith("Top") ? StringAlignment.Near : name.StartsWith("Middle") ? StringAlignment.Center : StringAlignment.Far;
        }

        private static ContentAlignment Align(StringAlignment horizontal, StringAlignment vertical)
        {
            string[] rows = { "Top", "Middle", "Bottom" };
            string[] columns = { "Left", "Center", "Right" };
            return (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rows[(int)vertical] + columns[(int)horizontal]);
        }

        /// <summary>Where the links are drawn, as the label lays out its text.</summary>
        private RectangleF[] LinkBounds(Graphics graphics)
        {
            RectangleF[] bounds = new RectangleF[this.links.Count];
            if (this.links.Count == 0)
            {
                return bounds;
            }
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = this.TextAlignment;
                format.LineAlignment = this.TextLineAlignment;
                if (this.AutoSize)
                {
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                }
                CharacterRange[] ranges = new CharacterRange[this.links.Count];
                for (int i = 0; i < ranges.Length; i++)
                {
                    ranges[i] = new CharacterRange(this.links[i].Item1, this.links[i].Item2);
                }
                format.SetMeasurableCharacterRanges(ranges);
                Rectangle area = new Rectangle(this.Padding.Left, this.Padding.Top, this.ClientSize.Width - this.Padding.Horizontal, this.ClientSize.Height - this.Padding.Vertical);
                Region[] regions = graphics.MeasureCharacterRanges(this.Text, this.Font, area, format);
                for (int i = 0; i < regions.Length; i++)
                {
                    bounds[i] = regions[i].GetBounds(graphics);
                    regions[i].Dispose();
                }
            }
            return bounds;
        }

        private int LinkAt(Point point)
        {
            using (Graphics graphics = this.CreateGraphics())
            {
                RectangleF[] bounds = this.LinkBounds(graphics);
                for (int i = 0; i < bounds.Length; i++)
                {
                    if (bounds[i].Contains(point))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.Blue))
            {
                foreach (RectangleF bounds in this.LinkBounds(e.Graphics))
                {
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.links.Count > 0)
            {
                this.Cursor = this.LinkAt(e.Location) >= 0 ? Cursors.Hand : Cursors.Default;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int link = this.links.Count > 0 ? this.LinkAt(e.Location) : -1;
            if (link >= 0 && this.MarkupLinkClick != null)
            {
                this.MarkupLinkClick(this, new MarkupLinkClickEventArgs(this.links[link].Item3));
            }
        }
    }

    /// <summary>A panel; looks properties are kept.</summary>
    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    /// <summary>A titled group of controls, on a group box.</summary>
    public class GroupPanel : GroupBox
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool DrawTitleBox { get; set; }
    }

    /// <summary>A panel with a title bar that expands and collapses it (a click on the title when ExpandOnTitleClick).</summary>
    public class ExpandablePanel : Panel
    {
        private readonly Label titleBar;
        private bool expanded = true;
        private Rectangle expandedBounds;

        public ExpandablePanel()
        {
            this.titleBar = new Label();
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Height = 26;
            this.titleBar.TextAlign = ContentAlignment.MiddleLeft;
            this.titleBar.BorderStyle = BorderStyle.FixedSingle;
            this.titleBar.Click += (sender, e) =>
            {
                if (this.ExpandOnTitleClick)
                {
                    this.Expanded = !this.Expanded;
                }
            };
            this.Controls.Add(this.titleBar);
        }

        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public eCollapseDirection CollapseDirection { get; set; }
        public bool ExpandOnTitleClick { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }

        public string TitleText
        {
            get { return this.titleBar.Text; }
            set { this.titleBar.Text = value; }
        }

        /// <summary>Bounds of the panel when expanded.</summary>
        public Rectangle ExpandedBounds
        {
            get { return this.expandedBounds; }
            set { this.expandedBounds = value; }
        }

        public bool Expanded
        {
            get { return this.expanded; }
            set
            {
                if (this.expanded == value)
                {
                    return;
                }
                if (this.expanded)
                {
                    this.expandedBounds = this.Bounds;
                }
                this.expanded = value;
                this.ApplyExpanded();
            }
        }

        private void ApplyExpanded()
        {
            if (this.HideControlsWhenCollapsed)
            {
                foreach (Control control in this.Controls)
                {
                    if (control != this.titleBar)
                    {
                        control.Visible = this.expanded;
                    }
                }
            }
            Size before = this.Size;
            bool sideways = this.CollapseDirection == eCollapseDirection.LeftToRight || this.CollapseDirection == eCollapseDirection.RightToLeft;
            if (this.expanded)
            {
                if (!this.expandedBounds.IsEmpty)
                {
                    if (sideways)
                    {
                        this.Width = this.expandedBounds.Width;
                    }
                    else
                    {
                        this.Height = this.expandedBounds.Height;
                    }
                }
            }
            else if (sideways)
            {
                this.Width = this.titleBar.Height;
            }
            else
            {
                this.Height = this.titleBar.Height;
            }
            // A form that sizes itself to its content grows and shrinks with the panel.
            Form form = this.Parent as Form;
            if (form != null && form.AutoSize && form.Created)
            {
                form.ClientSize = new Size(form.ClientSize.Width + this.Width - before.Width, form.ClientSize.Height + this.Height - before.Height);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            this.titleBar.SendToBack();
        }
    }

    /// <summary>A bar item (button, label, switch, menu entry …), shown as a tool strip item.</summary>
    public class BaseItem : Component
    {
        private string text = string.Empty;
        private bool visible = true;
        private bool enabled = true;
        private string tooltip;
        private ToolStripItem stripItem;

        public BaseItem()
        {
            this.SubItems = new SubItemsCollection(() => this.SubItemTarget);
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; private set; }

        public virtual string Text
        {
            get { return this.text; }
            set
            {
                this.text = value ?? string.Empty;
                if (this.stripItem != null)
                {
                    this.stripItem.Text = this.DisplayText;
                }
            }
        }

        public bool Visible
        {
            get { return this.visible; }
            set
            {
                this.visible = value;
                if (this.stripItem != null)
                {
                    this.stripItem.Visible = value;
                }
                this.OnVisibleChanged();
            }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                if (this.stripItem != null)
                {
                    this.stripItem.Enabled = value;
                }
            }
        }

        public string Tooltip
        {
            get { return this.tooltip; }
            set
            {
                this.tooltip = value;
                if (this.stripItem != null)
                {
                    this.stripItem.ToolTipText = value;
                }
            }
        }

        /// <summary>The tool strip item that shows this item.</summary>
        internal ToolStripItem ToolStripItem
        {
            get
            {
                if (this.stripItem == null)
                {
                    this.stripItem = this.CreateToolStripItem();
                    this.stripItem.Text = this.DisplayText;
                    this.stripItem.Visible = this.visible;
                    this.stripItem.Enabled = this.enabled;
                    this.stripItem.ToolTipText = this.tooltip;
                    this.stripItem.Click += (sender, e) => this.OnClick(e);
                }
                return this.stripItem;
            }
        }

        protected virtual string DisplayText
        {
            get { return this.text; }
        }

        /// <summary>Where the sub items are shown.</summary>
        protected virtual ToolStripItemCollection SubItemTarget
        {
            get
            {
                ToolStripDropDownItem dropDown = this.ToolStripItem as ToolStripDropDownItem;
                return dropDown == null ? null : dropDown.DropDownItems;
            }
        }

        protected virtual ToolStripItem CreateToolStripItem()
        {
            return new ToolStripMenuItem();
        }

        protected virtual void OnVisibleChanged()
        {
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(this, e);
            }
        }

        public virtual void RecalcSize()
        {
            if (this.stripItem != null)
            {
                this.stripItem.Invalidate();
            }
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>Sub items of a bar item or items of a bar; mirrors them into the tool strip items that show them.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Func<ToolStripItemCollection> target;
        private readonly Action changed;

        public SubItemsCollection(Func<ToolStripItemCollection> target)
        {
            this.target = target;
        }

        internal SubItemsCollection(Func<ToolStripItemCollection> target, Action changed)
        {
            this.target = target;
            this.changed = changed;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                this.Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            ToolStripItemCollection strip = this.target == null ? null : this.target();
            if (strip != null)
            {
                strip.Insert(Math.Min(index, strip.Count), item.ToolStripItem);
            }
            this.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            ToolStripItemCollection strip = this.target == null ? null : this.target();
            if (strip != null)
            {
                strip.Remove(item.ToolStripItem);
            }
            this.OnChanged();
        }

        protected override void ClearItems()
        {
            ToolStripItemCollection strip = this.target == null ? null : this.target();
            foreach (BaseItem item in this)
            {
                if (strip != null)
                {
                    strip.Remove(item.ToolStripItem);
                }
            }
            base.ClearItems();
            this.OnChanged();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            this.RemoveItem(index);
            this.InsertItem(index, item);
        }

        private void OnChanged()
        {
            if (this.changed != null)
            {
                this.changed();
            }
        }
    }

    /// <summary>A bar button, on a menu item (so it can also drop down its sub items).</summary>
    public class ButtonItem : BaseItem
    {
    }

    /// <summary>A text item, on a tool strip label.</summary>
    public class LabelItem : BaseItem
    {
        public bool EnableMarkup { get; set; } = true;

        protected override string DisplayText
        {
            get { return this.EnableMarkup ? TextMarkup.Strip(this.Text, null) : this.Text; }
        }

        public override void RecalcSize()
        {
            this.ToolStripItem.Text = this.DisplayText;
            base.RecalcSize();
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripLabel();
        }
    }

    /// <summary>An on/off switch, on a check button that shows its state after its text.</summary>
    public class SwitchButtonItem : BaseItem
    {
        private bool value;

        public bool Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                ToolStripButton button = (ToolStripButton)this.ToolStripItem;
                button.Checked = value;
                button.Text = this.DisplayText;
            }
        }

        protected override string DisplayText
        {
            get { return this.Text + (this.value ? " ON" : " OFF"); }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripButton();
        }

        protected override void OnClick(EventArgs e)
        {
            this.Value = !this.Value;
            base.OnClick(e);
        }
    }

    /// <summary>An item hosting a control.</summary>
    public class ControlContainerItem : BaseItem
    {
    }

    /// <summary>An item grouping other items.</summary>
    public class ItemContainer : BaseItem
    {
    }

    /// <summary>A panel of bar items.</summary>
    public class ItemPanel : Panel
    {
    }

    /// <summary>A list entry for combo boxes (DotNetBar's own item): its text is what the list shows.</summary>
    public class ComboBoxItem : BaseItem
    {
    }

    /// <summary>A tab of the old DotNetBar tab control.</summary>
    public class TabItem : BaseItem
    {
    }

    /// <summary>A menu opened from a small button, on a context menu; BeforeMenuOpen may cancel it or set
    /// MenuLocation (a screen point; empty opens it under the button).</summary>
    public class RadialMenu : Button
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public RadialMenu()
        {
            this.Items = new SubItemsCollection(() => this.menu.Items);
            this.Text = "...";
            this.Size = new Size(28, 28);
            this.FlatStyle = FlatStyle.Flat;
        }

        public event Events.CancelableEventSourceHandler BeforeMenuOpen;

        public SubItemsCollection Items { get; private set; }
        public Point MenuLocation { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Events.CancelableEventSourceArgs args = new Events.CancelableEventSourceArgs();
            if (this.BeforeMenuOpen != null)
            {
                this.BeforeMenuOpen(this, args);
            }
            if (args.Cancel)
            {
                return;
            }
            if (this.MenuLocation.IsEmpty)
            {
                this.menu.Show(this, new Point(0, this.Height));
            }
            else
            {
                this.menu.Show(this.MenuLocation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>An entry of a radial menu, on a menu item.</summary>
    public class RadialMenuItem : BaseItem
    {
    }

    /// <summary>Content of a tooltip: header, body and footer texts.</summary>
    public class SuperTooltipInfo
    {
        private readonly string[] texts;

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color, true, true, Size.Empty)
        {
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
        {
            this.texts = new[] { headerVisible ? headerText : null, bodyText, footerVisible ? footerText : null };
        }

        /// <summary>The tooltip as one text, a line for each part.</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (string part in this.texts)
            {
                if (!string.IsNullOrEmpty(part))
                {
                    if (text.Length > 0)
                    {
                        text.Append(Environment.NewLine);
                    }
                    text.Append(TextMarkup.Strip(part, null));
                }
            }
            return text.ToString();
        }
    }

    /// <summary>Tooltips for controls and items, on a ToolTip.</summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(object target, SuperTooltipInfo info)
        {
            if (info == null)
            {
                this.infos.Remove(target);
            }
            else
            {
                this.infos[target] = info;
            }
            string text = info == null ? null : info.ToString();
            Control control = target as Control;
            if (control != null)
            {
                this.toolTip.SetToolTip(control, text);
                return;
            }
            BaseItem item = target as BaseItem;
            if (item != null)
            {
                item.Tooltip = text;
                return;
            }
            Editors.ComboItem comboItem = target as Editors.ComboItem;
            if (comboItem != null)
            {
                comboItem.Tooltip = text;
            }
        }

        public SuperTooltipInfo GetSuperTooltip(object target)
        {
            SuperTooltipInfo info;
            return target != null && this.infos.TryGetValue(target, out info) ? info : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Application-wide colour style; only kept.</summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }
    }

    /// <summary>Message boxes, on MessageBox.</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        /// <summary>The last flag is DotNetBar's top-most flag; a plain message box is modal to its owner anyway.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool topMost)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>A small non-modal alert window in a screen corner that closes after the given seconds; a click
    /// on it calls the callback with the alert id.</summary>
    public static class DesktopAlert
    {
        public static void Show(string text, string symbol, eSymbolSet symbolSet, Color symbolColor, eDesktopAlertColor alertColor, eAlertPosition position, int autoCloseSeconds, long alertId, Action<long> alertClicked)
        {
            Form alert = new Form();
            alert.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            alert.ShowInTaskbar = false;
            alert.TopMost = true;
            alert.StartPosition = FormStartPosition.Manual;
            alert.Size = new Size(320, 100);
            alert.BackColor = AlertBackColor(alertColor);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(8);
            label.Text = TextMarkup.Strip(text, null);
            alert.Controls.Add(label);
            label.Click += (sender, e) =>
            {
                alert.Close();
                if (alertClicked != null)
                {
                    alertClicked(alertId);
                }
            };
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int x = position == eAlertPosition.TopLeft || position == eAlertPosition.BottomLeft ? area.Left + 8 : area.Right - alert.Width - 8;
            int y = position == eAlertPosition.TopLeft || position == eAlertPosition.TopRight ? area.Top + 8 : area.Bottom - alert.Height - 8;
            alert.Location = new Point(x, y);
            if (autoCloseSeconds > 0)
            {
                Timer timer = new Timer();
                timer.Interval = autoCloseSeconds * 1000;
                timer.Tick += (sender, e) =>
                {
                    timer.Dispose();
                    // Dispose, not Close: Mono ignores Close on a form while a modal dialog (the summary) is open
                    alert.Dispose();
                };
                timer.Start();
            }
            alert.Show();
        }

        private static Color AlertBackColor(eDesktopAlertColor color)
        {
            switch (color)
            {
                case eDesktopAlertColor.DarkRed:
                    return Color.IndianRed;
                case eDesktopAlertColor.Green:
                    return Color.LightGreen;
                case eDesktopAlertColor.Blue:
                    return Color.LightSteelBlue;
                case eDesktopAlertColor.Black:
                    return Color.Silver;
                case eDesktopAlertColor.Orange:
                    return Color.DarkOrange;
                case eDesktopAlertColor.LightOrange:
                    return Color.FromArgb(255, 200, 120);
                default:
                    return SystemColors.Info;
            }
        }
    }
}
