// Stand-in for DevComponents editors (namespace DevComponents.Editors): combo box entries and number inputs
// (IntegerInput, DoubleInput on NumericUpDown).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An entry of a ComboBoxEx: text with optional image, colours and alignment.</summary>
    public class ComboItem : Component
    {
        public string Text { get; set; } = string.Empty;
        public object Tag { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public HorizontalAlignment ImagePosition { get; set; }
        public Color BackColor { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public string Tooltip { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }

    /// <summary>Settings of an input's free-text button.</summary>
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>An integer input, on NumericUpDown; ShowCheckBox puts a check box (LockUpdateChecked) just before it.</summary>
    public class IntegerInput : NumericUpDown
    {
        private readonly CheckBox lockCheckBox = new CheckBox();
        private bool showCheckBox;

        public IntegerInput()
        {
            this.Minimum = int.MinValue;
            this.Maximum = int.MaxValue;
            this.lockCheckBox.AutoSize = true;
            this.lockCheckBox.Text = string.Empty;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; } = true;

        public bool LockUpdateChecked
        {
            get { return this.lockCheckBox.Checked; }
            set { this.lockCheckBox.Checked = value; }
        }

        public bool ShowCheckBox
        {
            get { return this.showCheckBox; }
            set
            {
                this.showCheckBox = value;
                this.PlaceCheckBox();
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.PlaceCheckBox();
        }

        private void PlaceCheckBox()
        {
            if (this.lockCheckBox.Parent != null && (!this.showCheckBox || this.lockCheckBox.Parent != this.Parent))
            {
                this.lockCheckBox.Parent.Controls.Remove(this.lockCheckBox);
            }
            if (this.showCheckBox && this.Parent != null && this.lockCheckBox.Parent == null)
            {
                this.lockCheckBox.Location = new Point(Math.Max(0, this.Left - 20), this.Top + 2);
                this.Parent.Controls.Add(this.lockCheckBox);
                this.Parent.Controls.SetChildIndex(this.lockCheckBox, this.Parent.Controls.GetChildIndex(this));
            }
        }

        public new int Value
        {
            get { this.ValidateEditText(); return (int)base.Value; }
            set { base.Value = value; }
        }

        public int MinValue
        {
            get { return (int)this.Minimum; }
            set { this.Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)this.Maximum; }
            set { this.Maximum = value; }
        }
    }

    /// <summary>A decimal number input, on NumericUpDown; empty when its text is empty.</summary>
    public class DoubleInput : NumericUpDown
    {
        public DoubleInput()
        {
            this.Minimum = decimal.MinValue;
            this.Maximum = decimal.MaxValue;
            this.DecimalPlaces = 2;
        }

        public bool IsEmpty
        {
            get { return this.Text.Trim().Length == 0; }
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }

        public double MinValue
        {
            get { return (double)this.Minimum; }
            set { this.Minimum = (decimal)value; }
        }

        public double MaxValue
        {
            get { return (double)this.Maximum; }
            set { this.Maximum = (decimal)value; }
        }
    }
}
