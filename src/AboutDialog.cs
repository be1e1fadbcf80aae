using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

// shown in the About box
[assembly: AssemblyCopyright("Copyright © GalbeTra")]

internal class AboutDialog : DevComponents.DotNetBar.Office2007Form
{
    // Fields
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label labelProductName;
    private Label labelVersion;
    private Label labelCopyright;
    private ButtonX okButton;
    private LinkLabel linkLabel;
    private TextBoxX textBoxDescription;
    private PictureBox logoPictureBox;

    // Constructors
    public AboutDialog()
    {
        // This call must come before any label is touched, because the label fields are only
        // created inside InitializeComponent.
        this.InitializeComponent();
        this.Text = string.Format(StringResolver3.GetResourceString(0x18e6), AssemblyTitle);
        this.labelProductName.Text = Product;
        // If the resource separator is absent, LastIndexOf returns -1 and the Substring call below
        // throws.
        int length = Version.LastIndexOf(StringResolver3.GetResourceString(0x18d8));
        // The found index is passed as a length, not as an end position, so the table start offset
        // and this length together choose the slice that is shown.
        string version = Version.Substring(EmbeddedTables.GetInt32(0), length);
        this.labelVersion.Text = string.Format(StringResolver3.GetResourceString(0x3825), version);
        this.labelCopyright.Text = Copyright;
        this.textBoxDescription.Text = StringResolver3.GetResourceString(0x3828);
    }

    // Properties
    public static string AssemblyTitle
    {
        get
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), EmbeddedTables.GetInt32(0) != 0);
            // With no title attribute, or an empty title, control falls through to the file-name
            // fallback at the end.
            if (customAttributes.Length > 0)
            {
                AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)customAttributes[EmbeddedTables.GetInt32(0)];
                if (attribute.Title != "")
                {
                    string text = StringResolver3.GetResourceString(0x18ec);
                    WordCleaner.RegisteredAppType t = (WordCleaner.RegisteredAppType)EmbeddedTables.GetInt32(0);
                    // Any exception from the lookup is swallowed, leaving t at the table value
                    // assigned above.
                    try
                    {
                        t = SingletonHolder006.fdr();
                    }
                    catch (Exception)
                    {
                    }
                    // The numeric application type is compared with three table values, and a
                    // value matching none of them keeps the default suffix.
                    int num3 = (int)t;
                    if (num3 == EmbeddedTables.GetInt32(1))
                    {
                        text = StringResolver3.GetResourceString(0x18f6);
                    }
                    else if (num3 == EmbeddedTables.GetInt32(2))
                    {
                        text = StringResolver3.GetResourceString(0x18f3);
                    }
                    else if (num3 == EmbeddedTables.GetInt32(3))
                    {
                        text = StringResolver3.GetResourceString(0x18f8);
                    }
                    // Joins the title, a resource separator and the chosen suffix.
                    return (attribute.Title + StringResolver3.GetResourceString(0x1881) + text);
                }
            }
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }
    }

    public static string Version
    {
        get
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }

    public static string Description
    {
        get
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), EmbeddedTables.GetInt32(0) != 0);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyDescriptionAttribute)customAttributes[EmbeddedTables.GetInt32(0)]).Description;
        }
    }

    public static string Product
    {
        get
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), EmbeddedTables.GetInt32(0) != 0);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyProductAttribute)customAttributes[EmbeddedTables.GetInt32(0)]).Product;
        }
    }

    public static string Copyright
    {
        get
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), EmbeddedTables.GetInt32(0) != 0);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyCopyrightAttribute)customAttributes[EmbeddedTables.GetInt32(0)]).Copyright;
        }
    }

    public static string Company
    {
        get
        {
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), EmbeddedTables.GetInt32(0) != 0);
            if (customAttributes.Length == 0)
            {
                return "";
            }
            return ((AssemblyCompanyAttribute)customAttributes[EmbeddedTables.GetInt32(0)]).Company;
        }
    }

    // Methods
    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Hands a resource string straight to Process.Start, so the shell opens whatever it names;
        // a start failure is not caught here and escapes the click handler.
        Process.Start(StringResolver3.GetResourceString(0x188f));
    }

    protected override void Dispose(bool disposing)
    {
        // The components container is disposed only on an explicit Dispose, while base.Dispose
        // runs in both cases.
        if ((!disposing ? 0 : 1) != 0)
        {
            int num2 = (this.components == null) ? 0 : 1;
            if (num2 != 0)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// All sizes, positions, indices and enum values come from table lookups, and all names and
    /// texts come from resource strings. Layout is suspended while controls are added and resumed
    /// at the end, so the table panel lays out once. The OK button is the AcceptButton, so Enter
    /// activates it.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(AboutDialog));
        this.tableLayoutPanel = new TableLayoutPanel();
        this.labelProductName = new Label();
        this.labelVersion = new Label();
        this.labelCopyright = new Label();
        this.okButton = new ButtonX();
        this.linkLabel = new LinkLabel();
        this.textBoxDescription = new TextBoxX();
        this.logoPictureBox = new PictureBox();
        this.tableLayoutPanel.SuspendLayout();
        ((ISupportInitialize)this.logoPictureBox).BeginInit();
        this.SuspendLayout();
        this.tableLayoutPanel.ColumnCount = EmbeddedTables.GetInt32(2);
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(0)));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(1)));
        this.tableLayoutPanel.Controls.Add(this.logoPictureBox, EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(0));
        this.tableLayoutPanel.Controls.Add(this.labelProductName, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(0));
        this.tableLayoutPanel.Controls.Add(this.labelVersion, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(1));
        this.tableLayoutPanel.Controls.Add(this.labelCopyright, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(2));
        this.tableLayoutPanel.Controls.Add(this.okButton, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(4));
        this.tableLayoutPanel.Controls.Add(this.linkLabel, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(3));
        this.tableLayoutPanel.Controls.Add(this.textBoxDescription, EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(5));
        this.tableLayoutPanel.Dock = (DockStyle)EmbeddedTables.GetInt32(5);
        this.tableLayoutPanel.Location = new Point(EmbeddedTables.GetInt32(6), EmbeddedTables.GetInt32(6));
        this.tableLayoutPanel.Name = StringResolver3.GetResourceString(0x1996);
        this.tableLayoutPanel.RowCount = EmbeddedTables.GetInt32(7);
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(2)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(2)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(2)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(2)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(3)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(4)));
        this.tableLayoutPanel.RowStyles.Add(new RowStyle((SizeType)EmbeddedTables.GetInt32(2), EmbeddedTables.GetSingle(2)));
        this.tableLayoutPanel.Size = new Size(EmbeddedTables.GetInt32(8), EmbeddedTables.GetInt32(9));
        this.tableLayoutPanel.TabIndex = EmbeddedTables.GetInt32(0);
        this.labelProductName.Dock = (DockStyle)EmbeddedTables.GetInt32(5);
        this.labelProductName.Location = new Point(EmbeddedTables.GetInt32(10), EmbeddedTables.GetInt32(0));
        this.labelProductName.Margin = new Padding(EmbeddedTables.GetInt32(4), EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(3), EmbeddedTables.GetInt32(0));
        this.labelProductName.MaximumSize = new Size(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(11));
        this.labelProductName.Name = StringResolver3.GetResourceString(0x1958);
        this.labelProductName.Size = new Size(EmbeddedTables.GetInt32(12), EmbeddedTables.GetInt32(11));
        this.labelProductName.TabIndex = EmbeddedTables.GetInt32(13);
        this.labelProductName.Text = StringResolver3.GetResourceString(0x18b8);
        this.labelProductName.TextAlign = (ContentAlignment)EmbeddedTables.GetInt32(14);
        this.labelVersion.Dock = (DockStyle)EmbeddedTables.GetInt32(5);
        this.labelVersion.Location = new Point(EmbeddedTables.GetInt32(10), EmbeddedTables.GetInt32(15));
        this.labelVersion.Margin = new Padding(EmbeddedTables.GetInt32(4), EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(3), EmbeddedTables.GetInt32(0));
        this.labelVersion.MaximumSize = new Size(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(11));
        this.labelVersion.Name = StringResolver3.GetResourceString(0x19c0);
        this.labelVersion.Size = new Size(EmbeddedTables.GetInt32(12), EmbeddedTables.GetInt32(11));
        this.labelVersion.TabIndex = EmbeddedTables.GetInt32(0);
        this.labelVersion.Text = StringResolver3.GetResourceString(0x1969);
        this.labelVersion.TextAlign = (ContentAlignment)EmbeddedTables.GetInt32(14);
        this.labelCopyright.Dock = (DockStyle)EmbeddedTables.GetInt32(5);
        this.labelCopyright.Location = new Point(EmbeddedTables.GetInt32(10), EmbeddedTables.GetInt32(16));
        this.labelCopyright.Margin = new Padding(EmbeddedTables.GetInt32(4), EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(3), EmbeddedTables.GetInt32(0));
        this.labelCopyright.MaximumSize = new Size(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(11));
        this.labelCopyright.Name = StringResolver3.GetResourceString(0x19d5);
        this.labelCopyright.Size = new Size(EmbeddedTables.GetInt32(12), EmbeddedTables.GetInt32(11));
        this.labelCopyright.TabIndex = EmbeddedTables.GetInt32(17);
        this.labelCopyright.Text = StringResolver3.GetResourceString(0x19e4);
        this.labelCopyright.TextAlign = (ContentAlignment)EmbeddedTables.GetInt32(14);
        this.okButton.AccessibleRole = (AccessibleRole)EmbeddedTables.GetInt32(18);
        this.okButton.Anchor = (AnchorStyles)EmbeddedTables.GetInt32(19);
        this.okButton.DialogResult = (DialogResult)EmbeddedTables.GetInt32(2);
        this.okButton.Location = new Point(EmbeddedTables.GetInt32(20), EmbeddedTables.GetInt32(21));
        this.okButton.Name = StringResolver3.GetResourceString(0x18b7);
        this.okButton.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
        this.okButton.TabIndex = EmbeddedTables.GetInt32(24);
        this.okButton.Text = StringResolver3.GetResourceString(0x18bc);
        this.linkLabel.AutoSize = EmbeddedTables.GetInt32(1) != 0;
        this.linkLabel.Location = new Point(EmbeddedTables.GetInt32(25), EmbeddedTables.GetInt32(26));
        this.linkLabel.Name = StringResolver3.GetResourceString(0x19a7);
        this.linkLabel.Size = new Size(EmbeddedTables.GetInt32(27), EmbeddedTables.GetInt32(28));
        this.linkLabel.TabIndex = EmbeddedTables.GetInt32(29);
        this.linkLabel.TabStop = EmbeddedTables.GetInt32(1) != 0;
        this.linkLabel.Text = StringResolver3.GetResourceString(0x1924);
        this.linkLabel.TextAlign = (ContentAlignment)EmbeddedTables.GetInt32(14);
        this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
        this.textBoxDescription.BackColor = SystemColors.Window;
        this.textBoxDescription.Border.Class = StringResolver3.GetResourceString(0x193e);
        this.textBoxDescription.Border.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
        this.textBoxDescription.DisabledBackColor = Color.White;
        this.textBoxDescription.Dock = (DockStyle)EmbeddedTables.GetInt32(5);
        this.textBoxDescription.ForeColor = Color.Black;
        this.textBoxDescription.Location = new Point(EmbeddedTables.GetInt32(25), EmbeddedTables.GetInt32(30));
        this.textBoxDescription.Multiline = EmbeddedTables.GetInt32(1) != 0;
        this.textBoxDescription.Name = StringResolver3.GetResourceString(0x19fb);
        this.textBoxDescription.ReadOnly = EmbeddedTables.GetInt32(1) != 0;
        this.textBoxDescription.ScrollBars = (ScrollBars)EmbeddedTables.GetInt32(2);
        this.textBoxDescription.Size = new Size(EmbeddedTables.GetInt32(31), EmbeddedTables.GetInt32(32));
        this.textBoxDescription.TabIndex = EmbeddedTables.GetInt32(33);
        this.logoPictureBox.Image = (Image)manager.GetObject(StringResolver3.GetResourceString(0x1978));
        this.logoPictureBox.Location = new Point(EmbeddedTables.GetInt32(3), EmbeddedTables.GetInt32(3));
        this.logoPictureBox.Name = StringResolver3.GetResourceString(0x1915);
        this.tableLayoutPanel.SetRowSpan(this.logoPictureBox, EmbeddedTables.GetInt32(4));
        this.logoPictureBox.Size = new Size(EmbeddedTables.GetInt32(34), EmbeddedTables.GetInt32(35));
        this.logoPictureBox.SizeMode = (PictureBoxSizeMode)EmbeddedTables.GetInt32(1);
        this.logoPictureBox.TabIndex = EmbeddedTables.GetInt32(36);
        this.logoPictureBox.TabStop = EmbeddedTables.GetInt32(0) != 0;
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(EmbeddedTables.GetSingle(5), EmbeddedTables.GetSingle(6));
        this.AutoScaleMode = (AutoScaleMode)EmbeddedTables.GetInt32(1);
        this.ClientSize = new Size(EmbeddedTables.GetInt32(37), EmbeddedTables.GetInt32(38));
        this.Controls.Add(this.tableLayoutPanel);
        this.DoubleBuffered = EmbeddedTables.GetInt32(1) != 0;
        this.FormBorderStyle = (FormBorderStyle)EmbeddedTables.GetInt32(3);
        this.MaximizeBox = EmbeddedTables.GetInt32(0) != 0;
        this.MinimizeBox = EmbeddedTables.GetInt32(0) != 0;
        this.Name = StringResolver3.GetResourceString(0x18ae);
        this.Padding = new Padding(EmbeddedTables.GetInt32(6));
        this.ShowIcon = EmbeddedTables.GetInt32(0) != 0;
        this.ShowInTaskbar = EmbeddedTables.GetInt32(0) != 0;
        this.StartPosition = (FormStartPosition)EmbeddedTables.GetInt32(39);
        this.Text = StringResolver3.GetResourceString(0x18ae);
        this.tableLayoutPanel.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
        this.tableLayoutPanel.PerformLayout();
        ((ISupportInitialize)this.logoPictureBox).EndInit();
        this.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
    }
}
