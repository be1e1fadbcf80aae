// Stand-in for DevComponents DotNetBar controls (namespace DevComponents.DotNetBar.Controls): check box, text box,
// combo box, list view, progress bar and grid button column on their Windows Forms counterparts.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    public enum eCheckBoxStyle { CheckBox, RadioButton }

    /// <summary>A check box; CheckValue follows the check state. In RadioButton style a click only checks it, and
    /// checking it unchecks the other RadioButton-style boxes beside it.</summary>
    public class CheckBoxX : CheckBox
    {
        private eCheckBoxStyle checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        /// <summary>"Y" when checked, "N" when not; setting "Y" checks it.</summary>
        public object CheckValue
        {
            get { return this.Checked ? "Y" : "N"; }
            set { this.Checked = "Y".Equals(value); }
        }

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return this.checkBoxStyle; }
            set
            {
                this.checkBoxStyle = value;
                this.AutoCheck = value != eCheckBoxStyle.RadioButton;
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (this.checkBoxStyle == eCheckBoxStyle.RadioButton)
            {
                this.Checked = true;
            }
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (this.checkBoxStyle == eCheckBoxStyle.RadioButton && this.Checked && this.Parent != null)
            {
                foreach (Control sibling in this.Parent.Controls)
                {
                    CheckBoxX other = sibling as CheckBoxX;
                    if (other != null && other != this && other.checkBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>A text box; looks properties are kept.</summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
        public string WatermarkText { get; set; }
        public bool PreventEnterBeep { get; set; }
    }

    /// <summary>A combo box whose entries may be ComboItems (text, image, colours, alignment, tooltip).</summary>
    public class ComboBoxEx : ComboBox
    {
        private readonly ToolTip itemToolTip = new ToolTip();

        public ComboBoxEx()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public eDotNetBarStyle Style { get; set; }
        public string WatermarkText { get; set; }
        public bool PreventEnterBeep { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object entry = this.Items[e.Index];
                ComboItem comboItem = entry as ComboItem;
                Rectangle bounds = e.Bounds;
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                Color foreColor = e.ForeColor;
                StringAlignment alignment = StringAlignment.Near;
                if (comboItem != null)
                {
                    if (!selected && !comboItem.BackColor.IsEmpty)
                    {
                        using (SolidBrush back = new SolidBrush(comboItem.BackColor))
                        {
                            e.Graphics.FillRectangle(back, bounds);
                        }
                    }
                    if (comboItem.Image != null)
                    {
                        int size = System.Math.Min(bounds.Height, comboItem.Image.Height);
                        int x = comboItem.ImagePosition == HorizontalAlignment.Right ? bounds.Right - size : bounds.Left;
                        e.Graphics.DrawImage(comboItem.Image, new Rectangle(x, bounds.Top + (bounds.Height - size) / 2, size, size));
                        if (comboItem.ImagePosition != HorizontalAlignment.Right)
                        {
                            bounds.X += size + 2;
                        }
                        bounds.Width -= size + 2;
                    }
                    alignment = comboItem.TextAlignment;
                }
                using (StringFormat format = new StringFormat())
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    format.Alignment = alignment;
                    format.LineAlignment = StringAlignment.Center;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    e.Graphics.DrawString(this.GetItemText(entry), e.Font, brush, bounds, format);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            ComboItem comboItem = this.SelectedItem as ComboItem;
            if (comboItem != null && comboItem.Tooltip != null)
            {
                this.itemToolTip.SetToolTip(this, comboItem.Tooltip);
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.itemToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A list view.</summary>
    public class ListViewEx : ListView
    {
    }

    /// <summary>A progress bar; a value outside Minimum..Maximum is clamped (the main window sets 1 before it knows the
    /// count, also for an empty list). Steps and refreshes from worker threads go to the bar's thread (Mono paints on
    /// the calling thread, and its GDI+ is not thread-safe).</summary>
    public class ProgressBarX : ProgressBar
    {
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = System.Math.Max(this.Minimum, System.Math.Min(this.Maximum, value)); }
        }

        public new void PerformStep()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(base.PerformStep));
                return;
            }
            base.PerformStep();
        }

        public override void Refresh()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(base.Refresh));
                return;
            }
            base.Refresh();
        }
    }

    /// <summary>A grid column of buttons.</summary>
    public class DataGridViewButtonXColumn : DataGridViewButtonColumn
    {
    }
}
