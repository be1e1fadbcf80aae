/*
 * A dialog for merge output options. When it loads, it copies saved values from Settings.Default
 * into its controls, and OK writes them back. Getter methods turn each group of check boxes into
 * one value by testing the boxes in a fixed order. Load maps the stored values back to boxes
 * through the same table indexes, so a saved choice shows again next time. Ticking the PDF box
 * enables the advanced panel.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using WordCleaner.Properties;

namespace WordCleaner
{
    public class MergeOptionsForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private GroupPanel groupPanelOutputFormat;
        private CheckBoxX checkBoxXFPdf;
        private CheckBoxX checkBoxXFDocx;
        private CheckBoxX checkBoxXFDoc;
        private CheckBoxX checkBoxXFRtf;
        private TextBoxX textBoxXOutputFile;
        private ButtonX buttonXOk;
        /// <summary>
        /// Holds the PDF standard and image compression groups; only the PDF box handler and the
        /// initial setup change its Enabled state.
        /// </summary>
        private ExpandablePanel expandablePanelAdvanced;
        private GroupPanel groupPanelImageCompression;
        private DevComponents.Editors.IntegerInput integerInputPdfImgQuality;
        private CheckBoxX checkBoxXPdfUseZlib;
        private CheckBoxX checkBoxXPdfImgJpg;
        private LabelX labelXImageCompression;
        private GroupPanel groupPanelPdfStandard;
        private CheckBoxX checkBoxXPdfA1b;
        private CheckBoxX checkBoxXPdfA1a;
        private CheckBoxX checkBoxXPdf17;
        private LabelX labelXPdfStandard;

        public MergeOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each getter's result is stored in Settings.Default and persisted by Save before
        /// DialogResult is set; the form is hidden, not closed, so its controls still hold the
        /// chosen values.
        /// </summary>
        private void buttonXOk_Click(System.Object sender, EventArgs e)
        {
            Settings.Default.MergeOutputFormat = GetOutputFormat();
            Settings.Default.MergeOutputFileName = GetOutputFileName();
            Settings.Default.MergePDFCompliance = GetPdfCompliance();
            Settings.Default.MergePDFIsJpg = GetIsImageFormatJpg();
            Settings.Default.MergePDFJpgQuality = GetJpgImageQuality();
            Settings.Default.Save();
            DialogResult = (System.Windows.Forms.DialogResult)EmbeddedTables.GetInt32(1);
            Hide();
        }

        /// <summary>
        /// The first checked box among PDF, DOC and RTF decides the result; with none of them
        /// checked, the DOCX value is returned whether or not the DOCX box is ticked.
        /// </summary>
        public OutputType GetOutputFormat()
        {
            if (checkBoxXFPdf.Checked)
            {
                return (OutputType)EmbeddedTables.GetInt32(5);
            }
            if (checkBoxXFDoc.Checked)
            {
                return (OutputType)EmbeddedTables.GetInt32(82);
            }
            if (checkBoxXFRtf.Checked)
            {
                return (OutputType)EmbeddedTables.GetInt32(19);
            }
            return (OutputType)EmbeddedTables.GetInt32(4);
        }

        /// <summary>
        /// Blank input yields an empty string, which is saved as is.
        /// </summary>
        public string GetOutputFileName()
        {
            return textBoxXOutputFile.Text.Trim();
        }

        /// <summary>
        /// A1a takes precedence over A1b; any other state returns the value that Load pairs with
        /// the PDF 1.7 box.
        /// </summary>
        public PdfCompliance GetPdfCompliance()
        {
            if (checkBoxXPdfA1a.Checked)
            {
                return (PdfCompliance)EmbeddedTables.GetInt32(0);
            }
            if (checkBoxXPdfA1b.Checked)
            {
                return (PdfCompliance)EmbeddedTables.GetInt32(1);
            }
            return (PdfCompliance)EmbeddedTables.GetInt32(2);
        }

        /// <summary>
        /// Only the zlib box is read: the result is the table value at index 0 or 1, tested against
        /// zero.
        /// </summary>
        public bool GetIsImageFormatJpg()
        {
            if (checkBoxXPdfUseZlib.Checked)
            {
                return EmbeddedTables.GetInt32(0) != 0;
            }
            return EmbeddedTables.GetInt32(1) != 0;
        }

        public int GetJpgImageQuality()
        {
            return integerInputPdfImgQuality.Value;
        }

        /// <summary>
        /// Checking sets only Enabled, while unchecking sets both Enabled and Expanded from the
        /// table value at index 0.
        /// </summary>
        private void checkBoxXFPdf_CheckedChanged(System.Object sender, EventArgs e)
        {
            if (checkBoxXFPdf.Checked)
            {
                expandablePanelAdvanced.Enabled = EmbeddedTables.GetInt32(1) != 0;
                return;
            }
            expandablePanelAdvanced.Enabled = EmbeddedTables.GetInt32(0) != 0;
            expandablePanelAdvanced.Expanded = EmbeddedTables.GetInt32(0) != 0;
        }

        /// <summary>
        /// Handlers are already wired, so setting the PDF box here raises CheckedChanged and
        /// updates the panel. An unmatched format falls to the DOCX box, and an unmatched
        /// compliance value falls to A1a.
        /// </summary>
        private void MergeOptionsForm_Load(System.Object sender, EventArgs e)
        {
            if ((int)Settings.Default.MergeOutputFormat == EmbeddedTables.GetInt32(5))
            {
                checkBoxXFPdf.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else if ((int)Settings.Default.MergeOutputFormat == EmbeddedTables.GetInt32(19))
            {
                checkBoxXFRtf.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else if ((int)Settings.Default.MergeOutputFormat == EmbeddedTables.GetInt32(82))
            {
                checkBoxXFDoc.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else
            {
                checkBoxXFDocx.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            textBoxXOutputFile.Text = Settings.Default.MergeOutputFileName;
            if ((int)Settings.Default.MergePDFCompliance == EmbeddedTables.GetInt32(2))
            {
                checkBoxXPdf17.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else if ((int)Settings.Default.MergePDFCompliance == EmbeddedTables.GetInt32(1))
            {
                checkBoxXPdfA1b.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else
            {
                checkBoxXPdfA1a.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            if (Settings.Default.MergePDFIsJpg)
            {
                checkBoxXPdfImgJpg.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            else
            {
                checkBoxXPdfUseZlib.Checked = EmbeddedTables.GetInt32(1) != 0;
            }
            integerInputPdfImgQuality.Value = Settings.Default.MergePDFJpgQuality;
        }

        /// <summary>
        /// The designer container is released only on explicit disposal; the base form then
        /// disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs from the constructor, so every field exists before Load. It builds the controls
        /// with layout suspended and wires the Click, CheckedChanged and Load handlers; the DOCX,
        /// zlib and PDF 1.7 boxes start checked.
        /// </summary>
        private void InitializeComponent()
        {
            var component = new System.ComponentModel.ComponentResourceManager(typeof(MergeOptionsForm));
            groupPanelOutputFormat = new GroupPanel();
            checkBoxXFPdf = new CheckBoxX();
            checkBoxXFDocx = new CheckBoxX();
            checkBoxXFDoc = new CheckBoxX();
            checkBoxXFRtf = new CheckBoxX();
            textBoxXOutputFile = new TextBoxX();
            buttonXOk = new ButtonX();
            expandablePanelAdvanced = new ExpandablePanel();
            groupPanelImageCompression = new GroupPanel();
            integerInputPdfImgQuality = new DevComponents.Editors.IntegerInput();
            checkBoxXPdfUseZlib = new CheckBoxX();
            checkBoxXPdfImgJpg = new CheckBoxX();
            labelXImageCompression = new LabelX();
            groupPanelPdfStandard = new GroupPanel();
            checkBoxXPdfA1b = new CheckBoxX();
            checkBoxXPdfA1a = new CheckBoxX();
            checkBoxXPdf17 = new CheckBoxX();
            labelXPdfStandard = new LabelX();
            groupPanelOutputFormat.SuspendLayout();
            expandablePanelAdvanced.SuspendLayout();
            groupPanelImageCompression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)integerInputPdfImgQuality).BeginInit();
            groupPanelPdfStandard.SuspendLayout();
            SuspendLayout();
            groupPanelOutputFormat.BackColor = System.Drawing.Color.FromArgb(EmbeddedTables.GetInt32(96), EmbeddedTables.GetInt32(96), EmbeddedTables.GetInt32(96));
            groupPanelOutputFormat.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanelOutputFormat.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(39);
            groupPanelOutputFormat.Controls.Add(checkBoxXFDoc);
            groupPanelOutputFormat.Controls.Add(checkBoxXFRtf);
            groupPanelOutputFormat.Controls.Add(checkBoxXFPdf);
            groupPanelOutputFormat.Controls.Add(checkBoxXFDocx);
            groupPanelOutputFormat.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelOutputFormat.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(28), EmbeddedTables.GetInt32(36));
            groupPanelOutputFormat.Name = StringResolver3.GetResourceString(22984);
            groupPanelOutputFormat.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(137), EmbeddedTables.GetInt32(138));
            groupPanelOutputFormat.Style.BackColor2SchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(138);
            groupPanelOutputFormat.Style.BackColorGradientAngle = EmbeddedTables.GetInt32(139);
            groupPanelOutputFormat.Style.BackColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            groupPanelOutputFormat.Style.BorderBottom = (eStyleBorderType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderBottomWidth = EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            groupPanelOutputFormat.Style.BorderLeft = (eStyleBorderType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderLeftWidth = EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderRight = (eStyleBorderType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderRightWidth = EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderTop = (eStyleBorderType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.BorderTopWidth = EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.CornerDiameter = EmbeddedTables.GetInt32(39);
            groupPanelOutputFormat.Style.CornerType = (eCornerType)EmbeddedTables.GetInt32(2);
            groupPanelOutputFormat.Style.TextAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.Style.TextColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            groupPanelOutputFormat.Style.TextLineAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(0);
            groupPanelOutputFormat.StyleMouseDown.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.StyleMouseOver.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelOutputFormat.TabIndex = EmbeddedTables.GetInt32(0);
            groupPanelOutputFormat.Text = StringResolver3.GetResourceString(22885);
            checkBoxXFDoc.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXFDoc.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXFDoc.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(142), EmbeddedTables.GetInt32(5));
            checkBoxXFDoc.Name = StringResolver3.GetResourceString(22903);
            checkBoxXFDoc.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(143), EmbeddedTables.GetInt32(23));
            checkBoxXFDoc.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXFDoc.TabIndex = EmbeddedTables.GetInt32(3);
            checkBoxXFDoc.Text = StringResolver3.GetResourceString(22905);
            checkBoxXFRtf.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXFRtf.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXFRtf.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(144), EmbeddedTables.GetInt32(5));
            checkBoxXFRtf.Name = StringResolver3.GetResourceString(26410);
            checkBoxXFRtf.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(143), EmbeddedTables.GetInt32(23));
            checkBoxXFRtf.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXFRtf.TabIndex = EmbeddedTables.GetInt32(2);
            checkBoxXFRtf.Text = StringResolver3.GetResourceString(26428);
            checkBoxXFPdf.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXFPdf.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXFPdf.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(145), EmbeddedTables.GetInt32(3));
            checkBoxXFPdf.Name = StringResolver3.GetResourceString(26424);
            checkBoxXFPdf.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(143), EmbeddedTables.GetInt32(23));
            checkBoxXFPdf.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXFPdf.TabIndex = EmbeddedTables.GetInt32(1);
            checkBoxXFPdf.Text = StringResolver3.GetResourceString(26570);
            checkBoxXFPdf.CheckedChanged += new EventHandler(checkBoxXFPdf_CheckedChanged);
            checkBoxXFDocx.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXFDocx.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXFDocx.Checked = EmbeddedTables.GetInt32(1) != 0;
            checkBoxXFDocx.CheckState = (System.Windows.Forms.CheckState)EmbeddedTables.GetInt32(1);
            checkBoxXFDocx.CheckValue = StringResolver3.GetResourceString(26582);
            checkBoxXFDocx.Cursor = System.Windows.Forms.Cursors.Default;
            checkBoxXFDocx.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(146), EmbeddedTables.GetInt32(3));
            checkBoxXFDocx.Name = StringResolver3.GetResourceString(26580);
            checkBoxXFDocx.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(143), EmbeddedTables.GetInt32(23));
            checkBoxXFDocx.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXFDocx.TabIndex = EmbeddedTables.GetInt32(0);
            checkBoxXFDocx.Text = StringResolver3.GetResourceString(22629);
            textBoxXOutputFile.BackColor = System.Drawing.Color.White;
            textBoxXOutputFile.Border.Class = StringResolver3.GetResourceString(22638);
            textBoxXOutputFile.Border.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            textBoxXOutputFile.DisabledBackColor = System.Drawing.Color.White;
            textBoxXOutputFile.ForeColor = System.Drawing.Color.Black;
            textBoxXOutputFile.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(147));
            textBoxXOutputFile.Name = StringResolver3.GetResourceString(22640);
            textBoxXOutputFile.PreventEnterBeep = EmbeddedTables.GetInt32(1) != 0;
            textBoxXOutputFile.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(137), EmbeddedTables.GetInt32(41));
            textBoxXOutputFile.TabIndex = EmbeddedTables.GetInt32(1);
            textBoxXOutputFile.WatermarkText = StringResolver3.GetResourceString(22538);
            buttonXOk.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            buttonXOk.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            buttonXOk.Font = new System.Drawing.Font(StringResolver3.GetResourceString(26616), EmbeddedTables.GetSingle(17), (System.Drawing.FontStyle)EmbeddedTables.GetInt32(1), (System.Drawing.GraphicsUnit)EmbeddedTables.GetInt32(3), (byte)EmbeddedTables.GetInt32(40));
            buttonXOk.Image = (System.Drawing.Image)component.GetObject(StringResolver3.GetResourceString(22692));
            buttonXOk.ImageTextSpacing = EmbeddedTables.GetInt32(5);
            buttonXOk.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(136), EmbeddedTables.GetInt32(148));
            buttonXOk.Name = StringResolver3.GetResourceString(22705);
            buttonXOk.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(149), EmbeddedTables.GetInt32(150));
            buttonXOk.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            buttonXOk.TabIndex = EmbeddedTables.GetInt32(2);
            buttonXOk.Text = StringResolver3.GetResourceString(22848);
            buttonXOk.Click += new EventHandler(buttonXOk_Click);
            expandablePanelAdvanced.CanvasColor = System.Drawing.SystemColors.Control;
            expandablePanelAdvanced.CollapseDirection = (eCollapseDirection)EmbeddedTables.GetInt32(1);
            expandablePanelAdvanced.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            expandablePanelAdvanced.Controls.Add(groupPanelImageCompression);
            expandablePanelAdvanced.Controls.Add(labelXImageCompression);
            expandablePanelAdvanced.Controls.Add(groupPanelPdfStandard);
            expandablePanelAdvanced.Controls.Add(labelXPdfStandard);
            expandablePanelAdvanced.DisabledBackColor = System.Drawing.Color.Empty;
            expandablePanelAdvanced.Dock = (System.Windows.Forms.DockStyle)EmbeddedTables.GetInt32(2);
            expandablePanelAdvanced.Enabled = EmbeddedTables.GetInt32(0) != 0;
            expandablePanelAdvanced.Expanded = EmbeddedTables.GetInt32(0) != 0;
            expandablePanelAdvanced.ExpandedBounds = new System.Drawing.Rectangle(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(151), EmbeddedTables.GetInt32(152), EmbeddedTables.GetInt32(128));
            expandablePanelAdvanced.ExpandOnTitleClick = EmbeddedTables.GetInt32(1) != 0;
            expandablePanelAdvanced.HideControlsWhenCollapsed = EmbeddedTables.GetInt32(1) != 0;
            expandablePanelAdvanced.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(0), EmbeddedTables.GetInt32(153));
            expandablePanelAdvanced.Name = StringResolver3.GetResourceString(22670);
            expandablePanelAdvanced.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(152), EmbeddedTables.GetInt32(58));
            expandablePanelAdvanced.Style.Alignment = (System.Drawing.StringAlignment)EmbeddedTables.GetInt32(1);
            expandablePanelAdvanced.Style.BackColor1.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            expandablePanelAdvanced.Style.Border = (eBorderType)EmbeddedTables.GetInt32(1);
            expandablePanelAdvanced.Style.ForeColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(150);
            expandablePanelAdvanced.Style.GradientAngle = EmbeddedTables.GetInt32(139);
            expandablePanelAdvanced.TabIndex = EmbeddedTables.GetInt32(3);
            expandablePanelAdvanced.TitleStyle.Alignment = (System.Drawing.StringAlignment)EmbeddedTables.GetInt32(1);
            expandablePanelAdvanced.TitleStyle.BackColor1.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            expandablePanelAdvanced.TitleStyle.Border = (eBorderType)EmbeddedTables.GetInt32(7);
            expandablePanelAdvanced.TitleStyle.BorderColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            expandablePanelAdvanced.TitleStyle.ForeColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            expandablePanelAdvanced.TitleStyle.GradientAngle = EmbeddedTables.GetInt32(139);
            expandablePanelAdvanced.TitleText = StringResolver3.GetResourceString(22822);
            groupPanelImageCompression.BackColor = System.Drawing.Color.White;
            groupPanelImageCompression.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanelImageCompression.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(39);
            groupPanelImageCompression.Controls.Add(integerInputPdfImgQuality);
            groupPanelImageCompression.Controls.Add(checkBoxXPdfImgJpg);
            groupPanelImageCompression.Controls.Add(checkBoxXPdfUseZlib);
            groupPanelImageCompression.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelImageCompression.DrawTitleBox = EmbeddedTables.GetInt32(0) != 0;
            groupPanelImageCompression.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(154), EmbeddedTables.GetInt32(155));
            groupPanelImageCompression.Name = StringResolver3.GetResourceString(22826);
            groupPanelImageCompression.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(156), EmbeddedTables.GetInt32(115));
            groupPanelImageCompression.Style.BackColor2SchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(138);
            groupPanelImageCompression.Style.BackColorGradientAngle = EmbeddedTables.GetInt32(139);
            groupPanelImageCompression.Style.BackColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            groupPanelImageCompression.Style.BorderBottomWidth = EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.Style.BorderColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            groupPanelImageCompression.Style.BorderLeftWidth = EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.Style.BorderRightWidth = EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.Style.BorderTopWidth = EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.Style.CornerDiameter = EmbeddedTables.GetInt32(39);
            groupPanelImageCompression.Style.CornerType = (eCornerType)EmbeddedTables.GetInt32(2);
            groupPanelImageCompression.Style.TextAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.Style.TextColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            groupPanelImageCompression.Style.TextLineAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(0);
            groupPanelImageCompression.StyleMouseDown.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.StyleMouseOver.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelImageCompression.TabIndex = EmbeddedTables.GetInt32(19);
            integerInputPdfImgQuality.BackgroundStyle.Class = StringResolver3.GetResourceString(26558);
            integerInputPdfImgQuality.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            integerInputPdfImgQuality.ButtonFreeText.Shortcut = (eShortcut)EmbeddedTables.GetInt32(157);
            integerInputPdfImgQuality.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(129), EmbeddedTables.GetInt32(39));
            integerInputPdfImgQuality.MaxValue = EmbeddedTables.GetInt32(95);
            integerInputPdfImgQuality.MinValue = EmbeddedTables.GetInt32(0);
            integerInputPdfImgQuality.Name = StringResolver3.GetResourceString(22614);
            integerInputPdfImgQuality.ShowUpDown = EmbeddedTables.GetInt32(1) != 0;
            integerInputPdfImgQuality.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(16), EmbeddedTables.GetInt32(41));
            integerInputPdfImgQuality.TabIndex = EmbeddedTables.GetInt32(2);
            integerInputPdfImgQuality.Value = EmbeddedTables.GetInt32(139);
            checkBoxXPdfImgJpg.BackColor = System.Drawing.Color.Transparent;
            checkBoxXPdfImgJpg.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXPdfImgJpg.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXPdfImgJpg.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(158), EmbeddedTables.GetInt32(2));
            checkBoxXPdfImgJpg.Name = StringResolver3.GetResourceString(22789);
            checkBoxXPdfImgJpg.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(159), EmbeddedTables.GetInt32(23));
            checkBoxXPdfImgJpg.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXPdfImgJpg.TabIndex = EmbeddedTables.GetInt32(1);
            checkBoxXPdfImgJpg.Text = StringResolver3.GetResourceString(22813);
            checkBoxXPdfUseZlib.BackColor = System.Drawing.Color.Transparent;
            checkBoxXPdfUseZlib.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXPdfUseZlib.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXPdfUseZlib.Checked = EmbeddedTables.GetInt32(1) != 0;
            checkBoxXPdfUseZlib.CheckState = (System.Windows.Forms.CheckState)EmbeddedTables.GetInt32(1);
            checkBoxXPdfUseZlib.CheckValue = StringResolver3.GetResourceString(26582);
            checkBoxXPdfUseZlib.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(82), EmbeddedTables.GetInt32(2));
            checkBoxXPdfUseZlib.Name = StringResolver3.GetResourceString(26599);
            checkBoxXPdfUseZlib.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(138), EmbeddedTables.GetInt32(23));
            checkBoxXPdfUseZlib.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXPdfUseZlib.TabIndex = EmbeddedTables.GetInt32(0);
            checkBoxXPdfUseZlib.Text = StringResolver3.GetResourceString(26623);
            labelXImageCompression.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            labelXImageCompression.Font = new System.Drawing.Font(StringResolver3.GetResourceString(26616), EmbeddedTables.GetSingle(8), (System.Drawing.FontStyle)EmbeddedTables.GetInt32(0), (System.Drawing.GraphicsUnit)EmbeddedTables.GetInt32(3), (byte)EmbeddedTables.GetInt32(40));
            labelXImageCompression.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(160), EmbeddedTables.GetInt32(103));
            labelXImageCompression.Name = StringResolver3.GetResourceString(22846);
            labelXImageCompression.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(161), EmbeddedTables.GetInt32(23));
            labelXImageCompression.TabIndex = EmbeddedTables.GetInt32(6);
            labelXImageCompression.Text = StringResolver3.GetResourceString(22983);
            groupPanelPdfStandard.BackColor = System.Drawing.Color.White;
            groupPanelPdfStandard.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanelPdfStandard.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(39);
            groupPanelPdfStandard.Controls.Add(checkBoxXPdfA1b);
            groupPanelPdfStandard.Controls.Add(checkBoxXPdfA1a);
            groupPanelPdfStandard.Controls.Add(checkBoxXPdf17);
            groupPanelPdfStandard.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelPdfStandard.DrawTitleBox = EmbeddedTables.GetInt32(0) != 0;
            groupPanelPdfStandard.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(41), EmbeddedTables.GetInt32(158));
            groupPanelPdfStandard.Name = StringResolver3.GetResourceString(26387);
            groupPanelPdfStandard.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(162), EmbeddedTables.GetInt32(115));
            groupPanelPdfStandard.Style.BackColor2SchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(138);
            groupPanelPdfStandard.Style.BackColorGradientAngle = EmbeddedTables.GetInt32(139);
            groupPanelPdfStandard.Style.BackColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            groupPanelPdfStandard.Style.BorderBottomWidth = EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.Style.BorderColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            groupPanelPdfStandard.Style.BorderLeftWidth = EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.Style.BorderRightWidth = EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.Style.BorderTopWidth = EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.Style.CornerDiameter = EmbeddedTables.GetInt32(39);
            groupPanelPdfStandard.Style.CornerType = (eCornerType)EmbeddedTables.GetInt32(2);
            groupPanelPdfStandard.Style.TextAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.Style.TextColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            groupPanelPdfStandard.Style.TextLineAlignment = (eStyleTextAlignment)EmbeddedTables.GetInt32(0);
            groupPanelPdfStandard.StyleMouseDown.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.StyleMouseOver.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            groupPanelPdfStandard.TabIndex = EmbeddedTables.GetInt32(82);
            checkBoxXPdfA1b.BackColor = System.Drawing.Color.Transparent;
            checkBoxXPdfA1b.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXPdfA1b.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXPdfA1b.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(163), EmbeddedTables.GetInt32(2));
            checkBoxXPdfA1b.Name = StringResolver3.GetResourceString(22870);
            checkBoxXPdfA1b.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(108), EmbeddedTables.GetInt32(23));
            checkBoxXPdfA1b.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXPdfA1b.TabIndex = EmbeddedTables.GetInt32(2);
            checkBoxXPdfA1b.Text = StringResolver3.GetResourceString(26517);
            checkBoxXPdfA1a.BackColor = System.Drawing.Color.Transparent;
            checkBoxXPdfA1a.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXPdfA1a.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXPdfA1a.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(146), EmbeddedTables.GetInt32(2));
            checkBoxXPdfA1a.Name = StringResolver3.GetResourceString(26522);
            checkBoxXPdfA1a.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(108), EmbeddedTables.GetInt32(23));
            checkBoxXPdfA1a.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXPdfA1a.TabIndex = EmbeddedTables.GetInt32(1);
            checkBoxXPdfA1a.Text = StringResolver3.GetResourceString(26537);
            checkBoxXPdf17.BackColor = System.Drawing.Color.Transparent;
            checkBoxXPdf17.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            checkBoxXPdf17.CheckBoxStyle = (eCheckBoxStyle)EmbeddedTables.GetInt32(1);
            checkBoxXPdf17.Checked = EmbeddedTables.GetInt32(1) != 0;
            checkBoxXPdf17.CheckState = (System.Windows.Forms.CheckState)EmbeddedTables.GetInt32(1);
            checkBoxXPdf17.CheckValue = StringResolver3.GetResourceString(26582);
            checkBoxXPdf17.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(4), EmbeddedTables.GetInt32(2));
            checkBoxXPdf17.Name = StringResolver3.GetResourceString(22755);
            checkBoxXPdf17.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(16), EmbeddedTables.GetInt32(23));
            checkBoxXPdf17.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            checkBoxXPdf17.TabIndex = EmbeddedTables.GetInt32(0);
            checkBoxXPdf17.Text = StringResolver3.GetResourceString(22769);
            labelXPdfStandard.BackgroundStyle.CornerType = (eCornerType)EmbeddedTables.GetInt32(1);
            labelXPdfStandard.Font = new System.Drawing.Font(StringResolver3.GetResourceString(26616), EmbeddedTables.GetSingle(8), (System.Drawing.FontStyle)EmbeddedTables.GetInt32(0), (System.Drawing.GraphicsUnit)EmbeddedTables.GetInt32(3), (byte)EmbeddedTables.GetInt32(40));
            labelXPdfStandard.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(58), EmbeddedTables.GetInt32(103));
            labelXPdfStandard.Name = StringResolver3.GetResourceString(22777);
            labelXPdfStandard.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(95), EmbeddedTables.GetInt32(23));
            labelXPdfStandard.TabIndex = EmbeddedTables.GetInt32(7);
            labelXPdfStandard.Text = StringResolver3.GetResourceString(26407);
            AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedTables.GetSingle(5), EmbeddedTables.GetSingle(6));
            AutoScaleMode = (System.Windows.Forms.AutoScaleMode)EmbeddedTables.GetInt32(1);
            AutoSize = EmbeddedTables.GetInt32(1) != 0;
            ClientSize = new System.Drawing.Size(EmbeddedTables.GetInt32(152), EmbeddedTables.GetInt32(76));
            Controls.Add(expandablePanelAdvanced);
            Controls.Add(buttonXOk);
            Controls.Add(textBoxXOutputFile);
            Controls.Add(groupPanelOutputFormat);
            DoubleBuffered = EmbeddedTables.GetInt32(1) != 0;
            FormBorderStyle = (System.Windows.Forms.FormBorderStyle)EmbeddedTables.GetInt32(3);
            MaximizeBox = EmbeddedTables.GetInt32(0) != 0;
            Name = StringResolver3.GetResourceString(22720);
            ShowIcon = EmbeddedTables.GetInt32(0) != 0;
            SizeGripStyle = (System.Windows.Forms.SizeGripStyle)EmbeddedTables.GetInt32(2);
            StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedTables.GetInt32(39);
            Text = StringResolver3.GetResourceString(22737);
            Load += new EventHandler(MergeOptionsForm_Load);
            groupPanelOutputFormat.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
            expandablePanelAdvanced.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
            groupPanelImageCompression.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
            ((System.ComponentModel.ISupportInitialize)integerInputPdfImgQuality).EndInit();
            groupPanelPdfStandard.ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
            ResumeLayout(EmbeddedTables.GetInt32(0) != 0);
        }
    }
}
