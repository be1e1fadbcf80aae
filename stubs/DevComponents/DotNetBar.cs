// Stand-in for DevComponents DotNetBar (namespace DevComponents.DotNetBar): forms, buttons, labels, panels,
// bar items, tabs, tooltips, message box and desktop alert, each on the nearest Windows Forms control.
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

    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, Windows7, Office2010, StyleManagerControlled, Metro, OfficeMobile2014, Office2016 }

    public enum eButtonColor { Flat, Orange, OrangeWithBackground, BlueWithBackground, Blue, Magenta, MagentaWithBackground, Office2007WithBackground, BlueOrb }

    public enum eTooltipColor { Default, Blue, Yellow, Green, Red, Gray, System, Teal, Orange, Magenta, BlackMetro, RedMetro, Office2003 }

    public enum eSymbolSet { Awesome, Material }

    public enum eDesktopAlertColor { Default, DarkRed, Green, Blue, Black, Orange, LightOrange, Red }

    public enum eAlertPosition { TopLeft, TopRight, BottomRight, BottomLeft }

    public enum eColorSchemePart { None, BarBackground, BarBackground2, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText, ItemHotText, ItemCheckedBackground, BarCaptionText, BarCaptionBackground, BarCaptionBackground2, BarDockedBorder, CustomizeBackground, CustomizeBackground2 }

    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, DashDotDot, Double, Etched, Raised, Sunken }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eBorderType { None, Etched, RaisedInner, Raised, Sunken, SingleLine, DoubleLine, Bump }

    public enum eCollapseDirection { LeftToRight, TopToBottom, RightToLeft, BottomToTop }

    public enum eOrientation { Horizontal, Vertical }

    public enum eTabStripAlignment { Top, Bottom, Left, Right }

    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue, OneNote2007, VisualStudio2008Dock, VisualStudio2008Document, WinMediaPlayer12, OfficeMobile2014 }

    public enum eStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2007VistaGlass, Office2010Silver, Office2010Blue, Office2010Black, Windows7Blue, VisualStudio2010Blue, Metro, Office2013, VisualStudio2012Light, VisualStudio2012Dark, OfficeMobile2014, Office2016 }

    public enum eShortcut { None, CtrlA, CtrlC, CtrlV, CtrlX, CtrlZ, Del, Ins, F2, F3, F4, F5 }

    /// <summary>Looks of a control part; only kept.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public string Name { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color TextColor { get; set; }
        public Color BorderColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType Border { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
    }

    /// <summary>A colour given directly or as a part of the colour scheme; only kept.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
        public int Alpha { get; set; }
    }

    /// <summary>Looks of a panel or its title; only kept.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>Reads DotNetBar text markup (&lt;b&gt;, &lt;br/&gt;, &lt;a href&gt;, &lt;font&gt; …) as plain text.</summary>
    internal static class TextMarkup
    {
        private static readonly Regex Tag = new Regex(@"<\s*(/?)\s*([a-zA-Z]+)([^>]*)>", RegexOptions.Compiled);
        private static readonly Regex Href = new Regex("href\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+)", RegexOptions.IgnoreCase);

        /// <summary>Returns the text without tags and the links found (start, length, href) in it.</summary>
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
        public MarkupLinkClickEventArgs(string name, string href)
        {
            this.Name = name;
            this.HRef = href;
        }

        public string Name { get; private set; }

        public string HRef { get; private set; }
    }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    /// <summary>Stands for the Office 2007 styled form: a plain form.</summary>
    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
        public bool RenderFormIcon { get; set; }
        public bool RenderFormText { get; set; }
        public bool CaptionVisible { get; set; } = true;
        public bool FlattenMDIBorder { get; set; }
        public string TitleText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }

    /// <summary>A button; looks properties are kept.</summary>
    public class ButtonX : Button
    {
        private string tooltip;
        private ToolTip toolTip;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int ImageTextSpacing { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public bool Checked { get; set; }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public Color SymbolColor { get; set; }
        public eCornerType Shape { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public string Tooltip
        {
            get { return this.tooltip; }
            set
            {
                this.tooltip = value;
                if (this.toolTip == null)
                {
                    this.toolTip = new ToolTip();
                }
                this.toolTip.SetToolTip(this, value);
            }
        }
    }

    public enum eImagePosition { Left, Right, Top, Bottom }

    /// <summary>A label that shows DotNetBar markup as plain text with working links.</summary>
    public class LabelX : LinkLabel
    {
        public LabelX()
        {
            this.LinkBehavior = LinkBehavior.HoverUnderline;
            this.Links.Clear();
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get; set; }
        public bool AntiAlias { get; set; }
        public bool EnableMarkup { get; set; } = true;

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
        public bool SingleLineColor { get; set; }
        public Color PaddingColor { get; set; }

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        /// <summary>Set with markup; reads back the text shown.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                List<Tuple<int, int, string>> links = new List<Tuple<int, int, string>>();
                base.Text = this.EnableMarkup ? TextMarkup.Strip(value, links) : value;
                this.Links.Clear();
                foreach (Tuple<int, int, string> link in links)
                {
                    this.Links.Add(link.Item1, link.Item2, link.Item3);
                }
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            if (this.MarkupLinkClick != null)
            {
                this.MarkupLinkClick(this, new MarkupLinkClickEventArgs(e.Link.Name, e.Link.LinkData as string));
            }
        }
    }

    /// <summary>A panel; looks properties are kept.</summary>
    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool DisabledBackColorEnabled { get; set; }
        public bool ThemeAware { get; set; }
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
        public bool IsShadowEnabled { get; set; }
    }

    /// <summary>A panel with a title bar that expands and collapses it.</summary>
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

        public event EventHandler ExpandedChanged;

        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public eCollapseDirection CollapseDirection { get; set; }
        public bool ExpandOnTitleClick { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }
        public bool ShowFocusRectangle { get; set; }

        public int TitleHeight
        {
            get { return this.titleBar.Height; }
            set { this.titleBar.Height = value; }
        }

        public string TitleText
        {
            get { return this.titleBar.Text; }
            set { this.titleBar.Text = value; }
        }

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
                if (this.ExpandedChanged != null)
                {
                    this.ExpandedChanged(this, EventArgs.Empty);
                }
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
            if (this.expanded)
            {
                if (!this.expandedBounds.IsEmpty)
                {
                    if (this.CollapseDirection == eCollapseDirection.LeftToRight || this.CollapseDirection == eCollapseDirection.RightToLeft)
                    {
                        this.Width = this.expandedBounds.Width;
                    }
                    else
                    {
                        this.Height = this.expandedBounds.Height;
                    }
                }
            }
            else if (this.CollapseDirection == eCollapseDirection.LeftToRight || this.CollapseDirection == eCollapseDirection.RightToLeft)
            {
                this.Width = this.titleBar.Height;
            }
            else
            {
                this.Height = this.titleBar.Height;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            this.titleBar.SendToBack();
        }
    }

    /// <summary>A bar item (button, label, hosted control …), shown as a tool strip item.</summary>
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
        public bool BeginGroup { get; set; }
        public bool Stretch { get; set; }
        public bool AutoCollapseOnClick { get; set; } = true;
        public eItemAlignment ItemAlignment { get; set; }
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
        public ToolStripItem ToolStripItem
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

        public void RaiseClick()
        {
            this.OnClick(EventArgs.Empty);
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

        public void Refresh()
        {
            this.RecalcSize();
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    public enum eItemAlignment { Near, Center, Far }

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

        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                this.Add(item);
            }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            ToolStripItemCollection strip = this.target == null ? null : this.target();
            if (strip != null)
            {
                strip.Insert(Math.Min(index, strip.Count), item.ToolStripItem);
            }
            if (this.changed != null)
            {
                this.changed();
            }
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
            if (this.changed != null)
            {
                this.changed();
            }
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
            if (this.changed != null)
            {
                this.changed();
            }
        }

        protected override void SetItem(int index, BaseItem item)
        {
            this.RemoveItem(index);
            this.InsertItem(index, item);
        }
    }

    /// <summary>A bar button, on a menu item (so it can also drop down its sub items).</summary>
    public class ButtonItem : BaseItem
    {
        private Image image;
        private bool isChecked;

        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public int ImageFixedSize { get; set; }
        public Image ImageSmall { get; set; }
        public eShortcut Shortcut { get; set; }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.ToolStripItem.Image = value;
            }
        }

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                this.isChecked = value;
                ((ToolStripMenuItem)this.ToolStripItem).Checked = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.AutoCheckOnClick)
            {
                this.Checked = !this.Checked;
            }
            base.OnClick(e);
        }
    }

    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }

    /// <summary>A text item, on a tool strip label.</summary>
    public class LabelItem : BaseItem
    {
        public bool EnableMarkup { get; set; } = true;
        public eBorderType BorderType { get; set; }
        public Color ForeColor
        {
            get { return this.ToolStripItem.ForeColor; }
            set { this.ToolStripItem.ForeColor = value; }
        }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public int Width
        {
            get { return this.ToolStripItem.Width; }
            set
            {
                this.ToolStripItem.AutoSize = false;
                this.ToolStripItem.Width = value;
            }
        }
        public Image Image
        {
            get { return this.ToolStripItem.Image; }
            set { this.ToolStripItem.Image = value; }
        }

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

    /// <summary>An on/off switch, on a check button.</summary>
    public class SwitchButtonItem : BaseItem
    {
        private bool value;

        public event EventHandler ValueChanged;

        public string OnText { get; set; } = "ON";
        public string OffText { get; set; } = "OFF";
        public int ButtonWidth { get; set; }
        public int ButtonHeight { get; set; }
        public int SwitchWidth { get; set; }
        public eOrientation TextOrientation { get; set; }

        public bool Value
        {
            get { return this.value; }
            set
            {
                if (this.value == value)
                {
                    return;
                }
                this.value = value;
                ToolStripButton button = (ToolStripButton)this.ToolStripItem;
                button.Checked = value;
                button.Text = this.DisplayText;
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override string DisplayText
        {
            get { return this.Text + " " + (this.value ? this.OnText : this.OffText); }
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

    /// <summary>Hosts a control among bar items.</summary>
    public class ControlContainerItem : BaseItem
    {
        private readonly Panel holder = new Panel();
        private Control control;

        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }

        public Control Control
        {
            get { return this.control; }
            set
            {
                this.holder.Controls.Clear();
                this.control = value;
                if (value != null)
                {
                    this.holder.Size = value.Size;
                    value.Location = Point.Empty;
                    this.holder.Controls.Add(value);
                    this.ToolStripItem.Size = value.Size;
                }
            }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            ToolStripControlHost host = new ToolStripControlHost(this.holder);
            host.AutoSize = false;
            return host;
        }
    }

    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }

    /// <summary>A group of items laid out together, on a nested tool strip.</summary>
    public class ItemContainer : BaseItem
    {
        private readonly ToolStrip strip = new ToolStrip();

        public ItemContainer()
        {
            this.strip.GripStyle = ToolStripGripStyle.Hidden;
            this.strip.Dock = DockStyle.None;
            this.strip.AutoSize = true;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleMouseOverStyle { get; } = new ElementStyle();
        public int ItemSpacing { get; set; }
        public bool MultiLine { get; set; }

        public eOrientation LayoutOrientation
        {
            get { return this.strip.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { this.strip.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow; }
        }

        protected override ToolStripItemCollection SubItemTarget
        {
            get { return this.strip.Items; }
        }

        protected override ToolStripItem CreateToolStripItem()
        {
            return new ToolStripControlHost(this.strip);
        }
    }

    /// <summary>A panel showing bar items, on a tool strip.</summary>
    public class ItemPanel : ToolStrip
    {
        public ItemPanel()
        {
            this.Items = new SubItemsCollection(() => base.Items);
            this.Dock = DockStyle.None;
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
        }

        public new SubItemsCollection Items { get; private set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool MultiLine { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public eOrientation LayoutOrientation
        {
            get { return this.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? eOrientation.Vertical : eOrientation.Horizontal; }
            set { this.LayoutStyle = value == eOrientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.Flow; }
        }
    }

    /// <summary>A list entry for combo boxes (DotNetBar's own item): its text is what the list shows.</summary>
    public class ComboBoxItem : BaseItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(string name, string text)
        {
            this.Name = name;
            this.Text = text;
        }
    }

    /// <summary>A tab of the old DotNetBar tab control; its page is AttachedControl.</summary>
    public class TabItem : BaseItem
    {
        public Control AttachedControl { get; set; }
        public Color PredefinedColor { get; set; }
    }

    /// <summary>A menu opened from a small round button, on a context menu.</summary>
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
        public event EventHandler MenuOpened;
        public event EventHandler MenuClosed;

        public SubItemsCollection Items { get; private set; }
        public Point MenuLocation { get; set; }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public int Diameter { get; set; }
        public bool CloseMenuOnAppDeactivate { get; set; }
        public eRadialMenuType MenuType { get; set; }

        public bool IsOpen
        {
            get { return this.menu.Visible; }
            set
            {
                if (value)
                {
                    this.OpenMenu();
                }
                else
                {
                    this.menu.Close();
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.OpenMenu();
        }

        private void OpenMenu()
        {
            Events.CancelableEventSourceArgs args = new Events.CancelableEventSourceArgs(this);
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
            if (this.MenuOpened != null)
            {
                this.MenuOpened(this, EventArgs.Empty);
            }
        }
    }

    public enum eRadialMenuType { Segment, Circular }

    /// <summary>An entry of a radial menu, on a menu item.</summary>
    public class RadialMenuItem : BaseItem
    {
        public Image Image
        {
            get { return this.ToolStripItem.Image; }
            set { this.ToolStripItem.Image = value; }
        }

        public string Symbol { get; set; }
        public bool Checked
        {
            get { return ((ToolStripMenuItem)this.ToolStripItem).Checked; }
            set { ((ToolStripMenuItem)this.ToolStripItem).Checked = value; }
        }
    }

    /// <summary>Content of a tooltip: header, body and footer.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color, true, true, Size.Empty)
        {
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
        {
            this.HeaderText = headerText;
            this.FooterText = footerText;
            this.BodyText = bodyText;
            this.BodyImage = bodyImage;
            this.FooterImage = footerImage;
            this.Color = color;
            this.HeaderVisible = headerVisible;
            this.FooterVisible = footerVisible;
            this.CustomSize = customSize;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool HeaderVisible { get; set; }
        public bool FooterVisible { get; set; }
        public Size CustomSize { get; set; }

        /// <summary>The tooltip as one text.</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (string part in new[] { this.HeaderVisible ? this.HeaderText : null, this.BodyText, this.FooterVisible ? this.FooterText : null })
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

        public SuperTooltip()
        {
        }

        public SuperTooltip(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public int DelayTooltipHideDuration { get; set; }
        public bool MinimumTooltipSize { get; set; }
        public bool PositionBelowMouse { get; set; }
        public bool CheckTooltipPosition { get; set; }
        public bool IgnoreFormActiveState { get; set; }
        public Color DefaultFont { get; set; }
        public string LicenseKey { get; set; }

        public int TooltipDuration
        {
            get { return this.toolTip.AutoPopDelay / 1000; }
            set { this.toolTip.AutoPopDelay = value * 1000; }
        }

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
        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }
        public Color ManagerColorTint { get; set; }
        public Rendering.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>Message boxes, on MessageBox.</summary>
    public static class MessageBoxEx
    {
        public static bool EnableGlass { get; set; }
        public static bool UseSystemLocalizedString { get; set; }
        public static bool AntiAlias { get; set; }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>The last flag is DotNetBar's top-most flag; a plain message box is modal to its owner anyway.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool topMost)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>A small non-modal alert window in a screen corner; a click calls the callback with the alert id.</summary>
    public static class DesktopAlert
    {
        public static void Show(string text)
        {
            Show(text, null, eSymbolSet.Awesome, Color.Empty, eDesktopAlertColor.Default, eAlertPosition.BottomRight, 5, 0, null);
        }

        public static void Show(string text, string symbol, eSymbolSet symbolSet, Color symbolColor, eDesktopAlertColor alertColor, eAlertPosition position, int autoCloseSeconds, long alertId, Action<long> alertClicked)
        {
            Form alert = new Form();
            alert.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            alert.ShowInTaskbar = false;
            alert.TopMost = true;
            alert.StartPosition = FormStartPosition.Manual;
            alert.Size = new Size(320, 100);
            alert.BackColor = AlertBackColor(alertColor);
            alert.Text = string.Empty;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(8);
            label.ForeColor = alertColor == eDesktopAlertColor.Default || alertColor == eDesktopAlertColor.LightOrange ? Color.Black : Color.White;
            label.Text = TextMarkup.Strip(text, null);
            alert.Controls.Add(label);
            EventHandler clicked = (sender, e) =>
            {
                alert.Close();
                if (alertClicked != null)
                {
                    alertClicked(alertId);
                }
            };
            label.Click += clicked;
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
                    alert.Close();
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
                    return Color.DarkRed;
                case eDesktopAlertColor.Green:
                    return Color.SeaGreen;
                case eDesktopAlertColor.Blue:
                    return Color.SteelBlue;
                case eDesktopAlertColor.Black:
                    return Color.FromArgb(40, 40, 40);
                case eDesktopAlertColor.Orange:
                    return Color.DarkOrange;
                case eDesktopAlertColor.LightOrange:
                    return Color.FromArgb(255, 200, 120);
                case eDesktopAlertColor.Red:
                    return Color.Firebrick;
                default:
                    return SystemColors.Info;
            }
        }
    }
}
