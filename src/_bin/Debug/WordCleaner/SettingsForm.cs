using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
namespace WordCleaner
{
    public class SettingsForm : Office2007Form
    {
        public SettingsForm()
        {
            this.InitializeComponent();
            this.txtDefaultTemplate.Text = SingletonHolder157.fpi();
            this.chkAggressiveRemove.Checked = SingletonHolder082.fjn(AppRegistry.KeyName03);
            this.chkConvertMetafileEMF.Checked = SingletonHolder082.fjn(AppRegistry.KeyName04);
            this.chkEditorRMClick.Checked = SingletonHolder082.fjn(AppRegistry.KeyName05);
            this.chkAlwaysPlaceObjects.Checked = SingletonHolder082.fjn(AppRegistry.KeyName08);
            this.chkKeepImageTransparency.Checked = SingletonHolder082.fjn(AppRegistry.KeyName07);
            this.chkEnableAdvancedScrubber.Checked = SingletonHolder082.fjn(AppRegistry.KeyName09);
            this.chk3UAMark.Checked = SingletonHolder082.fjn(AppRegistry.KeyName06);
            this.cbForceLandscape.Checked = SingletonHolder082.fjn(AppRegistry.KeyName10);
            this.chkOldObjects.Checked = SingletonHolder082.fjn(AppRegistry.KeyName11);
            this.chkKeepImageFormat.Checked = SingletonHolder082.fjn(AppRegistry.KeyName12);
            this.chkHonorPrinterMargin.Checked = SingletonHolder082.fjn(AppRegistry.KeyName13);
            this.chkUseDefaultTemplate.Checked = SingletonHolder082.fjn(AppRegistry.KeyName16);
            this.chkKeepImageSize.Checked = SingletonHolder130.fnf(SingletonHolder018.fep());
            this.chkShowMarginIndicators.Checked = SingletonHolder082.fjn(AppRegistry.KeyName22);
            this.btnUninstall.Checked = SingletonHolder287.fzi(SingletonHolder018.fep());
            this.chkMultipleInstance.Checked = SingletonHolder110.flr(SingletonHolder018.fep());
            this.chkEmailNotification.Checked = SingletonHolder102.flb(SingletonHolder018.fep());
            this.optionTabs.SelectedTabIndex = 0;
            this.txtWorkLaunchInfo.Text = SingletonHolder012.fed(this.sb);
        }

        public DialogResult ShowSettings(CleanupOptions options)
        {
            this.key2 = options;
            if (this.cbLanguage.Items.Count == 1)
            {
                this.LoadTemplateItems(new OutputType[0], "");
            }
            this.Lan(AppRegistry.KeyName23, this.cbLanguage);
            this.Lan(AppRegistry.KeyName24, this.cbTemplateLang);
            this.Lan(AppRegistry.KeyName25, this.cbUIlanguage);
            string folder = SingletonHolder083.fjp(AppRegistry.KeyName26);
            DialogResult result = this.ShowDialog();
            if (result != DialogResult.OK)
            {
                SingletonHolder084.fjr(AppRegistry.KeyName26, folder);
            }
            return result;
        }

        private void Lan(string key, ComboBoxEx comboBox)
        {
            string baseCulture = SingletonHolder083.fjp(key).Trim();
            if (baseCulture.Length > 0)
            {
                foreach (ComboItem ci1 in comboBox.Items)
                {
                    if (ci1.Text == baseCulture)
                    {
                        comboBox.SelectedItem = ci1;
                        return;
                    }
                }
            }
        }

        private void LoadTemplateItems(OutputType[] outputTypes, string value)
        {
            FileWorkspace workspace = SingletonHolder011.feb();
            ArrayList list = SingletonHolder062.fhz(workspace, outputTypes, this.key2);
            foreach (CleanerOptions option in list)
            {
                string text = Path.GetFileNameWithoutExtension(option.Title);
                ComboItem comboItem = new ComboItem();

                comboItem.Text = text;
                if (option.Template == string.Empty)
                {
                    if ((int)option.CleanMode == 1)
                    {
                        comboItem.ImageIndex = 2;
                    }
                    else
                    {
                        comboItem.ImageIndex = 0;
                    }
                }
                this.cbLanguage.Items.Add(comboItem);
                this.cbTemplateLang.Items.Add(comboItem);
                this.cbUIlanguage.Items.Add(comboItem);
            }
        }

        private void btnDefTemplate_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtDefaultTemplate.Text = this.openFileDialog1.FileName;
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (!File.Exists(this.txtDefaultTemplate.Text))
            {
                if (this.txtDefaultTemplate.Text != StringResolver3.GetResourceString(20035))
                {

                    string cp = StringResolver3.GetResourceString(20055);
                    SingletonHolder034.ffv(cp, TextUtilities.FallbackValue);

                    this.txtDefaultTemplate.Text = StringResolver3.GetResourceString(20035);
                }
            }
            SingletonHolder290.fzo(this.txtDefaultTemplate.Text);

            SingletonHolder282.fyy(AppRegistry.KeyName03, this.chkAggressiveRemove.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName04, this.chkConvertMetafileEMF.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName05, this.chkEditorRMClick.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName08, this.chkAlwaysPlaceObjects.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName07, this.chkKeepImageTransparency.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName09, this.chkEnableAdvancedScrubber.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName06, this.chk3UAMark.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName10, this.cbForceLandscape.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName11, this.chkOldObjects.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName12, this.chkKeepImageFormat.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName13, this.chkHonorPrinterMargin.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName16, this.chkUseDefaultTemplate.Checked);
            SingletonHolder282.fyy(AppRegistry.KeyName22, this.chkShowMarginIndicators.Checked);
            if (this.cbLanguage.SelectedIndex >= 0)
            {
                SingletonHolder084.fjr(AppRegistry.KeyName23, this.cbLanguage.Text);
            }
            if (this.cbTemplateLang.SelectedIndex >= 0)
            {
                SingletonHolder084.fjr(AppRegistry.KeyName24, this.cbTemplateLang.Text);
            }
            if (this.cbUIlanguage.SelectedIndex >= 0)
            {
                SingletonHolder084.fjr(AppRegistry.KeyName25, this.cbUIlanguage.Text);
            }
            SingletonHolder291.fzq(SingletonHolder018.fep(), this.chkKeepImageSize.Checked);
            SingletonHolder292.fzs(SingletonHolder018.fep(), this.chkMultipleInstance.Checked);
            SingletonHolder293.fzu(SingletonHolder018.fep(), this.chkEmailNotification.Checked);
            SingletonHolder018.fep().Save();
        }

        private void chkUseDefaultTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkUseDefaultTemplate.Checked)
            {
                this.txtDefaultTemplate.Enabled = false;
                this.btnDefTemplate.Enabled = false;
            }
            else
            {
                this.txtDefaultTemplate.Enabled = true;
                this.btnDefTemplate.Enabled = true;
            }
        }

        private void btnViewDocument_Click(object sender, EventArgs e)
        {
            string path = TemplateManagement.AppStartPath + StringResolver3.GetResourceString(19975);
            if (File.Exists(path))
            {
                Process.Start(path);
            }
            else
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(19984) + path + StringResolver3.GetResourceString(20021), TextUtilities.FallbackValue);
            }
        }

        public static bool IsAdministrator()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private void btnRegistry_Click(object sender, EventArgs e)
        {
            bool flag = SingletonHolder294.fzw();

            if (flag == true)
            {
                if (SingletonHolder287.fzi(SingletonHolder018.fep()))
                {
                    if (SingletonHolder295.fzy())
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20195) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20204));
                    }
                    else
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20195) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20124));
                    }
                    SingletonHolder296.gaa(SingletonHolder018.fep(), false);
                    SingletonHolder018.fep().Save();
                }
                else
                {
                    if (SingletonHolder295.fzy())
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20300) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20204));
                    }
                    else
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20300) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20124));
                    }
                    SingletonHolder296.gaa(SingletonHolder018.fep(), true);
                    SingletonHolder018.fep().Save();
                }

                this.btnUninstall.Checked = SingletonHolder287.fzi(SingletonHolder018.fep());
            }
            else
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(20298), TextUtilities.PrimaryValue);
            }
        }

        private void chkKeepImageFormat_CheckedChanged(object sender, EventArgs e)
        {
            this.chkHonorPrinterMargin.Enabled = this.chkKeepImageFormat.Checked;
            if (!this.chkKeepImageFormat.Checked)
            {
                this.chkHonorPrinterMargin.Checked = false;
            }
        }

        private void btnFolders_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(SingletonHolder012.fed(this.sb)))
            {
                this.folderBrowserDialog1.SelectedPath = SingletonHolder012.fed(this.sb);
            }
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                if (Directory.Exists(this.folderBrowserDialog1.SelectedPath))
                {
                    this.txtWorkLaunchInfo.Text = this.folderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar;
                    SingletonHolder084.fjr(AppRegistry.KeyName26, this.txtWorkLaunchInfo.Text);
                }
                else
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(20392), TextUtilities.FallbackValue);
                }
            }

        }

        private void txtWorkLaunchInfo_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtWorkLaunchInfo.Text) || !Directory.Exists(this.txtWorkLaunchInfo.Text))
            {
                e.Cancel = true;
                this.optionTabs.SelectedTabIndex = 0;
                MessageBoxEx.Show(StringResolver3.GetResourceString(16508), TextUtilities.FallbackValue);
            }
            else
            {
                if (!this.txtWorkLaunchInfo.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    TextBox textBox = this.txtWorkLaunchInfo;
                    textBox.Text = this.txtWorkLaunchInfo.Text + Path.DirectorySeparatorChar;
                }
                SingletonHolder084.fjr(AppRegistry.KeyName26, this.txtWorkLaunchInfo.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            this.txtDefaultTemplate = new TextBox();
            this.btnDefTemplate = new ButtonX();
            this.openFileDialog1 = new OpenFileDialog();
            this.btnConfig = new ButtonX();
            this.btnExit = new ButtonX();
            this.groupBox2 = new GroupBox();
            this.chkHonorPrinterMargin = new CheckBox();
            this.cbForceLandscape = new CheckBox();
            this.chkEditorRMClick = new CheckBox();
            this.chkOldObjects = new CheckBox();
            this.chk3UAMark = new CheckBox();
            this.chkKeepImageFormat = new CheckBox();
            this.chkKeepImageTransparency = new CheckBox();
            this.chkEnableAdvancedScrubber = new CheckBox();
            this.chkConvertMetafileEMF = new CheckBox();
            this.chkAlwaysPlaceObjects = new CheckBox();
            this.chkAggressiveRemove = new CheckBox();
            this.chkUseDefaultTemplate = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.panelEx1 = new PanelEx();
            this.optionTabs = new SuperTabControl();
            this.languagePanel = new SuperTabControlPanel();
            this.cbUIlanguage = new ComboBoxEx();
            this.comboItem10 = new ComboItem();
            this.cbTemplateLang = new ComboBoxEx();
            this.comboItem9 = new ComboItem();
            this.cbLanguage = new ComboBoxEx();
            this.comboItem8 = new ComboItem();
            this.lblLanguageInfo = new LabelX();
            this.lblLanguageTitle = new LabelX();
            this.languageTab = new SuperTabItem();
            this.registryPanel = new SuperTabControlPanel();
            this.lblRegistryTitle = new LabelX();
            this.lblProfile = new LabelX();
            this.btnUninstall = new ButtonX();
            this.registryTab = new SuperTabItem();
            this.configuration = new SuperTabControlPanel();
            this.lblGeneralTitle = new LabelX();
            this.groupBox5 = new GroupBox();
            this.chkEmailNotification = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.txtWorkLaunchInfo = new TextBox();
            this.btnFolders = new ButtonX();
            this.chkMultipleInstance = new CheckBox();
            this.chkKeepImageSize = new CheckBox();
            this.chkShowMarginIndicators = new CheckBox();
            this.superTabItem1 = new SuperTabItem();
            this.optionTab = new SuperTabControlPanel();
            this.lblConversionTitle = new LabelX();
            this.pathWordInfo = new LabelX();
            this.tabConfigureFeatures = new SuperTabItem();
            this.templatePanel = new SuperTabControlPanel();
            this.lblTemplateTitle = new LabelX();
            this.memoryUsage = new LabelX();
            this.templateTab = new SuperTabItem();
            this.superTabControlPanel1 = new SuperTabControlPanel();
            this.lblAboutTitle = new LabelX();
            this.lbl6dpi = new LabelX();
            this.btnViewDocument = new ButtonX();
            this.superTabItem2 = new SuperTabItem();
            this.toolTip1 = new SuperTooltip();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((ISupportInitialize)this.optionTabs).BeginInit();
            this.optionTabs.SuspendLayout();
            this.languagePanel.SuspendLayout();
            this.registryPanel.SuspendLayout();
            this.configuration.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.optionTab.SuspendLayout();
            this.templatePanel.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDefaultTemplate
            // 
            this.txtDefaultTemplate.Enabled = false;
            this.txtDefaultTemplate.Location = new Point(6, EmbeddedTables.GetInt32(234));
            this.txtDefaultTemplate.Name = StringResolver3.GetResourceString(18036);
            this.txtDefaultTemplate.Size = new Size(EmbeddedTables.GetInt32(235), EmbeddedTables.GetInt32(41));
            this.txtDefaultTemplate.TabIndex = 1;
            this.txtDefaultTemplate.Text = StringResolver3.GetResourceString(17925);
            // 
            // btnDefTemplate
            // 
            this.btnDefTemplate.AccessibleRole = AccessibleRole.PushButton;
            this.btnDefTemplate.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnDefTemplate.Enabled = false;
            this.btnDefTemplate.Location = new Point(EmbeddedTables.GetInt32(236), EmbeddedTables.GetInt32(237));
            this.btnDefTemplate.Name = StringResolver3.GetResourceString(17929);
            this.btnDefTemplate.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnDefTemplate.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnDefTemplate.Symbol = StringResolver3.GetResourceString(17952);
            this.btnDefTemplate.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnDefTemplate.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnDefTemplate.TabIndex = 2;
            this.btnDefTemplate.Text = StringResolver3.GetResourceString(17964);
            this.btnDefTemplate.Click += new EventHandler(this.btnDefTemplate_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = StringResolver3.GetResourceString(17972);
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // btnConfig
            // 
            this.btnConfig.AccessibleRole = AccessibleRole.PushButton;
            this.btnConfig.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnConfig.DialogResult = DialogResult.OK;
            this.btnConfig.Location = new Point(EmbeddedTables.GetInt32(239), EmbeddedTables.GetInt32(240));
            this.btnConfig.Name = StringResolver3.GetResourceString(18116);
            this.btnConfig.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnConfig.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnConfig.Symbol = StringResolver3.GetResourceString(18126);
            this.btnConfig.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnConfig.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnConfig.TabIndex = 3;
            this.btnConfig.Text = StringResolver3.GetResourceString(47433);
            this.btnConfig.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnExit
            // 
            this.btnExit.AccessibleRole = AccessibleRole.PushButton;
            this.btnExit.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnExit.CausesValidation = false;
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new Point(EmbeddedTables.GetInt32(241), EmbeddedTables.GetInt32(242));
            this.btnExit.Name = StringResolver3.GetResourceString(47445);
            this.btnExit.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnExit.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnExit.Symbol = StringResolver3.GetResourceString(47451);
            this.btnExit.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnExit.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = StringResolver3.GetResourceString(47463);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.chkHonorPrinterMargin);
            this.groupBox2.Controls.Add(this.cbForceLandscape);
            this.groupBox2.Controls.Add(this.chkEditorRMClick);
            this.groupBox2.Controls.Add(this.chkOldObjects);
            this.groupBox2.Controls.Add(this.chk3UAMark);
            this.groupBox2.Controls.Add(this.chkKeepImageFormat);
            this.groupBox2.Controls.Add(this.chkKeepImageTransparency);
            this.groupBox2.Controls.Add(this.chkEnableAdvancedScrubber);
            this.groupBox2.Controls.Add(this.chkConvertMetafileEMF);
            this.groupBox2.Controls.Add(this.chkAlwaysPlaceObjects);
            this.groupBox2.Controls.Add(this.chkAggressiveRemove);
            this.groupBox2.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(234));
            this.groupBox2.Name = StringResolver3.GetResourceString(16581);
            this.groupBox2.Size = new Size(EmbeddedTables.GetInt32(243), EmbeddedTables.GetInt32(216));
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // chkHonorPrinterMargin
            // 
            this.chkHonorPrinterMargin.AutoSize = true;
            this.chkHonorPrinterMargin.Font = new Font(StringResolver3.GetResourceString(16587), EmbeddedTables.GetSingle(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedTables.GetInt32(40));
            this.chkHonorPrinterMargin.Location = new Point(EmbeddedTables.GetInt32(244), EmbeddedTables.GetInt32(245));
            this.chkHonorPrinterMargin.Name = StringResolver3.GetResourceString(16612);
            this.chkHonorPrinterMargin.Size = new Size(EmbeddedTables.GetInt32(231), EmbeddedTables.GetInt32(11));
            this.chkHonorPrinterMargin.TabIndex = EmbeddedTables.GetInt32(87);
            this.chkHonorPrinterMargin.Text = StringResolver3.GetResourceString(16518);
            this.chkHonorPrinterMargin.UseVisualStyleBackColor = true;
            // 
            // cbForceLandscape
            // 
            this.cbForceLandscape.AutoSize = true;
            this.cbForceLandscape.Location = new Point(EmbeddedTables.GetInt32(246), EmbeddedTables.GetInt32(13));
            this.cbForceLandscape.Name = StringResolver3.GetResourceString(16544);
            this.cbForceLandscape.Size = new Size(EmbeddedTables.GetInt32(247), EmbeddedTables.GetInt32(11));
            this.cbForceLandscape.TabIndex = EmbeddedTables.GetInt32(19);
            this.cbForceLandscape.Text = StringResolver3.GetResourceString(16555);
            this.cbForceLandscape.UseVisualStyleBackColor = true;
            // 
            // chkEditorRMClick
            // 
            this.chkEditorRMClick.AutoSize = true;
            this.chkEditorRMClick.Location = new Point(EmbeddedTables.GetInt32(246), EmbeddedTables.GetInt32(247));
            this.chkEditorRMClick.Name = StringResolver3.GetResourceString(16567);
            this.chkEditorRMClick.Size = new Size(EmbeddedTables.GetInt32(102), EmbeddedTables.GetInt32(11));
            this.chkEditorRMClick.TabIndex = EmbeddedTables.GetInt32(6);
            this.chkEditorRMClick.Text = StringResolver3.GetResourceString(16575);
            this.chkEditorRMClick.UseVisualStyleBackColor = true;
            // 
            // chkOldObjects
            // 
            this.chkOldObjects.AutoSize = true;
            this.chkOldObjects.Location = new Point(EmbeddedTables.GetInt32(31), EmbeddedTables.GetInt32(13));
            this.chkOldObjects.Name = StringResolver3.GetResourceString(17881);
            this.chkOldObjects.Size = new Size(EmbeddedTables.GetInt32(248), EmbeddedTables.GetInt32(11));
            this.chkOldObjects.TabIndex = EmbeddedTables.GetInt32(82);
            this.chkOldObjects.Text = StringResolver3.GetResourceString(17900);
            this.chkOldObjects.UseVisualStyleBackColor = true;
            // 
            // chk3UAMark
            // 
            this.chk3UAMark.AutoSize = true;
            this.chk3UAMark.Location = new Point(EmbeddedTables.GetInt32(30), EmbeddedTables.GetInt32(18));
            this.chk3UAMark.Name = StringResolver3.GetResourceString(17909);
            this.chk3UAMark.Size = new Size(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(11));
            this.chk3UAMark.TabIndex = EmbeddedTables.GetInt32(7);
            this.chk3UAMark.Text = StringResolver3.GetResourceString(17916);
            this.chk3UAMark.UseVisualStyleBackColor = true;
            // 
            // chkKeepImageFormat
            // 
            this.chkKeepImageFormat.AutoSize = true;
            this.chkKeepImageFormat.Checked = true;
            this.chkKeepImageFormat.CheckState = CheckState.Checked;
            this.chkKeepImageFormat.Font = new Font(StringResolver3.GetResourceString(16587), EmbeddedTables.GetSingle(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedTables.GetInt32(40));
            this.chkKeepImageFormat.Location = new Point(6, EmbeddedTables.GetInt32(245));
            this.chkKeepImageFormat.Name = StringResolver3.GetResourceString(17912);
            this.chkKeepImageFormat.Size = new Size(EmbeddedTables.GetInt32(133), EmbeddedTables.GetInt32(11));
            this.chkKeepImageFormat.TabIndex = 6;
            this.chkKeepImageFormat.Text = StringResolver3.GetResourceString(17814);
            this.chkKeepImageFormat.UseVisualStyleBackColor = true;
            this.chkKeepImageFormat.CheckedChanged += new EventHandler(this.chkKeepImageFormat_CheckedChanged);
            // 
            // chkKeepImageTransparency
            // 
            this.chkKeepImageTransparency.AutoSize = true;
            this.chkKeepImageTransparency.Location = new Point(EmbeddedTables.GetInt32(30), EmbeddedTables.GetInt32(13));
            this.chkKeepImageTransparency.Name = StringResolver3.GetResourceString(17830);
            this.chkKeepImageTransparency.Size = new Size(EmbeddedTables.GetInt32(249), EmbeddedTables.GetInt32(11));
            this.chkKeepImageTransparency.TabIndex = 2;
            this.chkKeepImageTransparency.Text = StringResolver3.GetResourceString(47338);
            this.chkKeepImageTransparency.UseVisualStyleBackColor = true;
            // 
            // chkEnableAdvancedScrubber
            // 
            this.chkEnableAdvancedScrubber.AutoSize = true;
            this.chkEnableAdvancedScrubber.Location = new Point(EmbeddedTables.GetInt32(250), EmbeddedTables.GetInt32(18));
            this.chkEnableAdvancedScrubber.Name = StringResolver3.GetResourceString(47351);
            this.chkEnableAdvancedScrubber.Size = new Size(EmbeddedTables.GetInt32(56), EmbeddedTables.GetInt32(11));
            this.chkEnableAdvancedScrubber.TabIndex = 4;
            this.chkEnableAdvancedScrubber.Text = StringResolver3.GetResourceString(47358);
            this.chkEnableAdvancedScrubber.UseVisualStyleBackColor = true;
            // 
            // chkConvertMetafileEMF
            // 
            this.chkConvertMetafileEMF.AutoSize = true;
            this.chkConvertMetafileEMF.Location = new Point(EmbeddedTables.GetInt32(250), EmbeddedTables.GetInt32(41));
            this.chkConvertMetafileEMF.Name = StringResolver3.GetResourceString(47354);
            this.chkConvertMetafileEMF.Size = new Size(EmbeddedTables.GetInt32(140), EmbeddedTables.GetInt32(11));
            this.chkConvertMetafileEMF.TabIndex = 1;
            this.chkConvertMetafileEMF.Text = StringResolver3.GetResourceString(47234);
            this.chkConvertMetafileEMF.UseVisualStyleBackColor = true;
            // 
            // chkAlwaysPlaceObjects
            // 
            this.chkAlwaysPlaceObjects.AutoSize = true;
            this.chkAlwaysPlaceObjects.Checked = true;
            this.chkAlwaysPlaceObjects.CheckState = CheckState.Checked;
            this.chkAlwaysPlaceObjects.Location = new Point(EmbeddedTables.GetInt32(7), EmbeddedTables.GetInt32(18));
            this.chkAlwaysPlaceObjects.Name = StringResolver3.GetResourceString(47247);
            this.chkAlwaysPlaceObjects.Size = new Size(EmbeddedTables.GetInt32(150), EmbeddedTables.GetInt32(11));
            this.chkAlwaysPlaceObjects.TabIndex = 3;
            this.chkAlwaysPlaceObjects.Text = StringResolver3.GetResourceString(47254);
            this.chkAlwaysPlaceObjects.UseVisualStyleBackColor = true;
            // 
            // chkAggressiveRemove
            // 
            this.chkAggressiveRemove.AutoSize = true;
            this.chkAggressiveRemove.Checked = true;
            this.chkAggressiveRemove.CheckState = CheckState.Checked;
            this.chkAggressiveRemove.Location = new Point(EmbeddedTables.GetInt32(7), EmbeddedTables.GetInt32(41));
            this.chkAggressiveRemove.Name = StringResolver3.GetResourceString(47250);
            this.chkAggressiveRemove.Size = new Size(EmbeddedTables.GetInt32(221), EmbeddedTables.GetInt32(11));
            this.chkAggressiveRemove.TabIndex = 0;
            this.chkAggressiveRemove.Text = StringResolver3.GetResourceString(47261);
            this.chkAggressiveRemove.UseVisualStyleBackColor = true;
            // 
            // chkUseDefaultTemplate
            // 
            this.chkUseDefaultTemplate.AutoSize = true;
            this.chkUseDefaultTemplate.Checked = true;
            this.chkUseDefaultTemplate.CheckState = CheckState.Checked;
            this.chkUseDefaultTemplate.Location = new Point(6, EmbeddedTables.GetInt32(13));
            this.chkUseDefaultTemplate.Name = StringResolver3.GetResourceString(47257);
            this.chkUseDefaultTemplate.Size = new Size(EmbeddedTables.GetInt32(157), EmbeddedTables.GetInt32(11));
            this.chkUseDefaultTemplate.TabIndex = EmbeddedTables.GetInt32(7);
            this.chkUseDefaultTemplate.Text = StringResolver3.GetResourceString(47287);
            this.chkUseDefaultTemplate.UseVisualStyleBackColor = true;
            this.chkUseDefaultTemplate.CheckedChanged += new EventHandler(this.chkUseDefaultTemplate_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = Color.Transparent;
            this.groupBox4.Controls.Add(this.chkUseDefaultTemplate);
            this.groupBox4.Controls.Add(this.txtDefaultTemplate);
            this.groupBox4.Controls.Add(this.btnDefTemplate);
            this.groupBox4.Location = new Point(EmbeddedTables.GetInt32(14), EmbeddedTables.GetInt32(234));
            this.groupBox4.Name = StringResolver3.GetResourceString(47427);
            this.groupBox4.Size = new Size(EmbeddedTables.GetInt32(243), EmbeddedTables.GetInt32(251));
            this.groupBox4.TabIndex = EmbeddedTables.GetInt32(6);
            this.groupBox4.TabStop = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(39);
            this.panelEx1.Controls.Add(this.optionTabs);
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Dock = DockStyle.Top;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = StringResolver3.GetResourceString(18122);
            this.panelEx1.Size = new Size(EmbeddedTables.GetInt32(252), EmbeddedTables.GetInt32(198));
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            this.panelEx1.Style.Border = (eBorderType)EmbeddedTables.GetInt32(1);
            this.panelEx1.Style.BorderColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            this.panelEx1.Style.ForeColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            this.panelEx1.Style.GradientAngle = EmbeddedTables.GetInt32(139);
            this.panelEx1.TabIndex = EmbeddedTables.GetInt32(17);
            this.panelEx1.Text = StringResolver3.GetResourceString(18130);
            // 
            // optionTabs
            // 
            this.optionTabs.BackColor = Color.Transparent;
            this.optionTabs.ControlBox.CloseBox.Name = "";
            this.optionTabs.ControlBox.MenuBox.Name = "";
            this.optionTabs.ControlBox.Name = "";
            this.optionTabs.ControlBox.SubItems.AddRange(new BaseItem[]
            {
                this.optionTabs.ControlBox.MenuBox,
                this.optionTabs.ControlBox.CloseBox
            });
            this.optionTabs.Controls.Add(this.configuration);
            this.optionTabs.Controls.Add(this.languagePanel);
            this.optionTabs.Controls.Add(this.registryPanel);
            this.optionTabs.Controls.Add(this.optionTab);
            this.optionTabs.Controls.Add(this.templatePanel);
            this.optionTabs.Controls.Add(this.superTabControlPanel1);
            this.optionTabs.Dock = DockStyle.Fill;
            this.optionTabs.FixedTabSize = new Size(EmbeddedTables.GetInt32(136), 0);
            this.optionTabs.ForeColor = Color.Black;
            this.optionTabs.Location = new Point(0, 0);
            this.optionTabs.Name = StringResolver3.GetResourceString(47680);
            this.optionTabs.ReorderTabsEnabled = false;
            this.optionTabs.SelectedTabFont = new Font(StringResolver3.GetResourceString(16587), EmbeddedTables.GetSingle(17), FontStyle.Bold);
            this.optionTabs.SelectedTabIndex = 1;
            this.optionTabs.Size = new Size(EmbeddedTables.GetInt32(252), EmbeddedTables.GetInt32(198));
            this.optionTabs.TabAlignment = (eTabStripAlignment)EmbeddedTables.GetInt32(0);
            this.optionTabs.TabHorizontalSpacing = EmbeddedTables.GetInt32(71);
            this.optionTabs.TabIndex = EmbeddedTables.GetInt32(82);
            this.optionTabs.Tabs.AddRange(new BaseItem[]
            {
                this.superTabItem1,
                this.tabConfigureFeatures,
                this.templateTab,
                this.superTabItem2,
                this.registryTab,
                this.languageTab
            });
            this.optionTabs.TabStyle = (eSuperTabStyle)EmbeddedTables.GetInt32(1);
            this.optionTabs.TabVerticalSpacing = EmbeddedTables.GetInt32(82);
            // 
            // languagePanel
            // 
            this.languagePanel.Controls.Add(this.cbUIlanguage);
            this.languagePanel.Controls.Add(this.cbTemplateLang);
            this.languagePanel.Controls.Add(this.cbLanguage);
            this.languagePanel.Controls.Add(this.lblLanguageInfo);
            this.languagePanel.Controls.Add(this.lblLanguageTitle);
            this.languagePanel.Dock = DockStyle.Fill;
            this.languagePanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.languagePanel.Name = StringResolver3.GetResourceString(47703);
            this.languagePanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.languagePanel.TabIndex = 0;
            this.languagePanel.TabItem = this.languageTab;
            // 
            // cbUIlanguage
            // 
            this.cbUIlanguage.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbUIlanguage.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbUIlanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUIlanguage.ForeColor = Color.Black;
            this.cbUIlanguage.FormattingEnabled = true;
            this.cbUIlanguage.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbUIlanguage.Items.AddRange(new object[]
            {
                this.comboItem10
            });
            this.cbUIlanguage.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(255));
            this.cbUIlanguage.Name = StringResolver3.GetResourceString(47560);
            this.cbUIlanguage.PreventEnterBeep = true;
            this.cbUIlanguage.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbUIlanguage.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbUIlanguage.TabIndex = EmbeddedTables.GetInt32(71);
            this.cbUIlanguage.WatermarkText = StringResolver3.GetResourceString(47585);
            // 
            // comboItem10
            // 
            this.comboItem10.Text = StringResolver3.GetResourceString(47527);
            // 
            // cbTemplateLang
            // 
            this.cbTemplateLang.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbTemplateLang.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbTemplateLang.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTemplateLang.ForeColor = Color.Black;
            this.cbTemplateLang.FormattingEnabled = true;
            this.cbTemplateLang.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbTemplateLang.Items.AddRange(new object[]
            {
                this.comboItem9
            });
            this.cbTemplateLang.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(256));
            this.cbTemplateLang.Name = StringResolver3.GetResourceString(47530);
            this.cbTemplateLang.PreventEnterBeep = true;
            this.cbTemplateLang.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbTemplateLang.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbTemplateLang.TabIndex = EmbeddedTables.GetInt32(15);
            this.cbTemplateLang.WatermarkText = StringResolver3.GetResourceString(47732);
            // 
            // comboItem9
            // 
            this.comboItem9.Text = StringResolver3.GetResourceString(47527);
            // 
            // cbLanguage
            // 
            this.cbLanguage.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbLanguage.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLanguage.ForeColor = Color.Black;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbLanguage.Items.AddRange(new object[]
            {
                this.comboItem8
            });
            this.cbLanguage.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(169));
            this.cbLanguage.Name = StringResolver3.GetResourceString(47659);
            this.cbLanguage.PreventEnterBeep = true;
            this.cbLanguage.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbLanguage.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbLanguage.TabIndex = EmbeddedTables.GetInt32(62);
            this.cbLanguage.WatermarkText = StringResolver3.GetResourceString(47808);
            // 
            // comboItem8
            // 
            this.comboItem8.Text = StringResolver3.GetResourceString(47527);
            // 
            // lblLanguageInfo
            // 
            this.lblLanguageInfo.BackColor = Color.Transparent;
            this.lblLanguageInfo.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLanguageInfo.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(257));
            this.lblLanguageInfo.Name = StringResolver3.GetResourceString(47750);
            this.lblLanguageInfo.Size = new Size(EmbeddedTables.GetInt32(258), EmbeddedTables.GetInt32(86));
            this.lblLanguageInfo.TabIndex = EmbeddedTables.GetInt32(33);
            this.lblLanguageInfo.Text = resources.GetString(StringResolver3.GetResourceString(47759));
            this.lblLanguageInfo.WordWrap = true;
            // 
            // lblLanguageTitle
            // 
            this.lblLanguageTitle.BackColor = Color.Transparent;
            this.lblLanguageTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLanguageTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblLanguageTitle.Location = new Point(EmbeddedTables.GetInt32(36), 3);
            this.lblLanguageTitle.Name = StringResolver3.GetResourceString(18139);
            this.lblLanguageTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblLanguageTitle.Size = new Size(EmbeddedTables.GetInt32(259), EmbeddedTables.GetInt32(103));
            this.lblLanguageTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblLanguageTitle.Text = StringResolver3.GetResourceString(18144);
            // 
            // languageTab
            // 
            this.languageTab.AttachedControl = this.languagePanel;
            this.languageTab.GlobalItem = false;
            this.languageTab.Name = StringResolver3.GetResourceString(18172);
            this.languageTab.Text = StringResolver3.GetResourceString(18144);
            // 
            // registryPanel
            // 
            this.registryPanel.Controls.Add(this.lblRegistryTitle);
            this.registryPanel.Controls.Add(this.lblProfile);
            this.registryPanel.Controls.Add(this.btnUninstall);
            this.registryPanel.Dock = DockStyle.Fill;
            this.registryPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.registryPanel.Name = StringResolver3.GetResourceString(18069);
            this.registryPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.registryPanel.TabIndex = 0;
            this.registryPanel.TabItem = this.registryTab;
            // 
            // lblRegistryTitle
            // 
            this.lblRegistryTitle.BackColor = Color.Transparent;
            this.lblRegistryTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblRegistryTitle.Dock = DockStyle.Top;
            this.lblRegistryTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblRegistryTitle.Location = new Point(0, 0);
            this.lblRegistryTitle.Name = StringResolver3.GetResourceString(18096);
            this.lblRegistryTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblRegistryTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblRegistryTitle.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(118));
            this.lblRegistryTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblRegistryTitle.Text = StringResolver3.GetResourceString(17126);
            // 
            // lblProfile
            // 
            this.lblProfile.BackColor = Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblProfile.Location = new Point(EmbeddedTables.GetInt32(54), EmbeddedTables.GetInt32(260));
            this.lblProfile.Name = StringResolver3.GetResourceString(17143);
            this.lblProfile.Size = new Size(EmbeddedTables.GetInt32(261), EmbeddedTables.GetInt32(262));
            this.lblProfile.TabIndex = EmbeddedTables.GetInt32(7);
            this.lblProfile.Text = StringResolver3.GetResourceString(17151);
            this.lblProfile.WordWrap = true;
            // 
            // btnUninstall
            // 
            this.btnUninstall.AccessibleRole = AccessibleRole.PushButton;
            this.btnUninstall.BackColor = Color.White;
            this.btnUninstall.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnUninstall.Location = new Point(EmbeddedTables.GetInt32(263), EmbeddedTables.GetInt32(18));
            this.btnUninstall.Name = StringResolver3.GetResourceString(17220);
            this.btnUninstall.Size = new Size(EmbeddedTables.GetInt32(264), EmbeddedTables.GetInt32(23));
            this.btnUninstall.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnUninstall.Symbol = StringResolver3.GetResourceString(17243);
            this.btnUninstall.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnUninstall.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnUninstall.TabIndex = 6;
            this.btnUninstall.Text = StringResolver3.GetResourceString(17255);
            this.btnUninstall.Click += new EventHandler(this.btnRegistry_Click);
            // 
            // registryTab
            // 
            this.registryTab.AttachedControl = this.registryPanel;
            this.registryTab.GlobalItem = false;
            this.registryTab.Name = StringResolver3.GetResourceString(47372);
            this.registryTab.Text = StringResolver3.GetResourceString(17126);
            // 
            // configuration
            // 
            this.configuration.Controls.Add(this.lblGeneralTitle);
            this.configuration.Controls.Add(this.groupBox5);
            this.configuration.Dock = DockStyle.Fill;
            this.configuration.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.configuration.Name = StringResolver3.GetResourceString(47390);
            this.configuration.Padding = new System.Windows.Forms.Padding(1);
            this.configuration.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.configuration.TabIndex = 1;
            this.configuration.TabItem = this.superTabItem1;
            // 
            // lblGeneralTitle
            // 
            this.lblGeneralTitle.BackColor = Color.Transparent;
            this.lblGeneralTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblGeneralTitle.Dock = DockStyle.Top;
            this.lblGeneralTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblGeneralTitle.Location = new Point(1, 1);
            this.lblGeneralTitle.Name = StringResolver3.GetResourceString(47401);
            this.lblGeneralTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblGeneralTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblGeneralTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblGeneralTitle.TabIndex = EmbeddedTables.GetInt32(7);
            this.lblGeneralTitle.Text = StringResolver3.GetResourceString(47422);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = Color.Transparent;
            this.groupBox5.Controls.Add(this.chkEmailNotification);
            this.groupBox5.Controls.Add(this.groupBox3);
            this.groupBox5.Controls.Add(this.chkMultipleInstance);
            this.groupBox5.Controls.Add(this.chkKeepImageSize);
            this.groupBox5.Controls.Add(this.chkShowMarginIndicators);
            this.groupBox5.Location = new Point(EmbeddedTables.GetInt32(14), EmbeddedTables.GetInt32(115));
            this.groupBox5.Name = StringResolver3.GetResourceString(17640);
            this.groupBox5.Size = new Size(EmbeddedTables.GetInt32(266), EmbeddedTables.GetInt32(253));
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            // 
            // chkEmailNotification
            // 
            this.chkEmailNotification.AutoSize = true;
            this.chkEmailNotification.Location = new Point(6, EmbeddedTables.GetInt32(89));
            this.chkEmailNotification.Name = StringResolver3.GetResourceString(17662);
            this.chkEmailNotification.Size = new Size(EmbeddedTables.GetInt32(136), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkEmailNotification, new SuperTooltipInfo(StringResolver3.GetResourceString(17554), "", StringResolver3.GetResourceString(17577), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkEmailNotification.TabIndex = EmbeddedTables.GetInt32(23);
            this.chkEmailNotification.Text = StringResolver3.GetResourceString(17671);
            this.chkEmailNotification.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.Transparent;
            this.groupBox3.Controls.Add(this.txtWorkLaunchInfo);
            this.groupBox3.Controls.Add(this.btnFolders);
            this.groupBox3.Location = new Point(1, EmbeddedTables.GetInt32(267));
            this.groupBox3.Name = StringResolver3.GetResourceString(17696);
            this.groupBox3.Size = new Size(EmbeddedTables.GetInt32(268), EmbeddedTables.GetInt32(248));
            this.groupBox3.TabIndex = EmbeddedTables.GetInt32(53);
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = StringResolver3.GetResourceString(17718);
            // 
            // txtWorkLaunchInfo
            // 
            this.txtWorkLaunchInfo.Location = new Point(5, EmbeddedTables.GetInt32(58));
            this.txtWorkLaunchInfo.Name = StringResolver3.GetResourceString(17857);
            this.txtWorkLaunchInfo.Size = new Size(EmbeddedTables.GetInt32(269), EmbeddedTables.GetInt32(41));
            this.toolTip1.SetSuperTooltip(this.txtWorkLaunchInfo, new SuperTooltipInfo(StringResolver3.GetResourceString(18105), "", StringResolver3.GetResourceString(18248), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.txtWorkLaunchInfo.TabIndex = 1;
            this.txtWorkLaunchInfo.Text = StringResolver3.GetResourceString(18401);
            this.txtWorkLaunchInfo.Validating += new CancelEventHandler(this.txtWorkLaunchInfo_Validating);
            // 
            // btnFolders
            // 
            this.btnFolders.AccessibleRole = AccessibleRole.PushButton;
            this.btnFolders.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnFolders.Location = new Point(EmbeddedTables.GetInt32(66), EmbeddedTables.GetInt32(24));
            this.btnFolders.Name = StringResolver3.GetResourceString(18423);
            this.btnFolders.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnFolders.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnFolders.Symbol = StringResolver3.GetResourceString(17952);
            this.btnFolders.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnFolders.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnFolders.TabIndex = 2;
            this.btnFolders.Text = StringResolver3.GetResourceString(17964);
            this.btnFolders.Click += new EventHandler(this.btnFolders_Click);
            // 
            // chkMultipleInstance
            // 
            this.chkMultipleInstance.AutoSize = true;
            this.chkMultipleInstance.Location = new Point(6, EmbeddedTables.GetInt32(158));
            this.chkMultipleInstance.Name = StringResolver3.GetResourceString(18324);
            this.chkMultipleInstance.Size = new Size(EmbeddedTables.GetInt32(270), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkMultipleInstance, new SuperTooltipInfo(StringResolver3.GetResourceString(18341), "", StringResolver3.GetResourceString(18356), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkMultipleInstance.TabIndex = EmbeddedTables.GetInt32(17);
            this.chkMultipleInstance.Text = StringResolver3.GetResourceString(47166);
            this.chkMultipleInstance.UseVisualStyleBackColor = true;
            // 
            // chkKeepImageSize
            // 
            this.chkKeepImageSize.AutoSize = true;
            this.chkKeepImageSize.Location = new Point(6, EmbeddedTables.GetInt32(247));
            this.chkKeepImageSize.Name = StringResolver3.GetResourceString(47312);
            this.chkKeepImageSize.Size = new Size(EmbeddedTables.GetInt32(244), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkKeepImageSize, new SuperTooltipInfo(StringResolver3.GetResourceString(17166), "", StringResolver3.GetResourceString(17188), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkKeepImageSize.TabIndex = EmbeddedTables.GetInt32(41);
            this.chkKeepImageSize.Text = StringResolver3.GetResourceString(17166);
            this.chkKeepImageSize.UseVisualStyleBackColor = true;
            // 
            // chkShowMarginIndicators
            // 
            this.chkShowMarginIndicators.AutoSize = true;
            this.chkShowMarginIndicators.Location = new Point(6, EmbeddedTables.GetInt32(13));
            this.chkShowMarginIndicators.Name = StringResolver3.GetResourceString(17291);
            this.chkShowMarginIndicators.Size = new Size(EmbeddedTables.GetInt32(271), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkShowMarginIndicators, new SuperTooltipInfo(StringResolver3.GetResourceString(17335), "", StringResolver3.GetResourceString(17473), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkShowMarginIndicators.TabIndex = EmbeddedTables.GetInt32(272);
            this.chkShowMarginIndicators.Text = StringResolver3.GetResourceString(17435);
            this.chkShowMarginIndicators.UseVisualStyleBackColor = true;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.configuration;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = StringResolver3.GetResourceString(17607);
            this.superTabItem1.Text = StringResolver3.GetResourceString(17622);
            // 
            // optionTab
            // 
            this.optionTab.Controls.Add(this.lblConversionTitle);
            this.optionTab.Controls.Add(this.pathWordInfo);
            this.optionTab.Controls.Add(this.groupBox2);
            this.optionTab.Dock = DockStyle.Fill;
            this.optionTab.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.optionTab.Name = StringResolver3.GetResourceString(17630);
            this.optionTab.Padding = new System.Windows.Forms.Padding(1);
            this.optionTab.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.optionTab.TabIndex = 5;
            this.optionTab.TabItem = this.tabConfigureFeatures;
            // 
            // lblConversionTitle
            // 
            this.lblConversionTitle.BackColor = Color.Transparent;
            this.lblConversionTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblConversionTitle.Dock = DockStyle.Top;
            this.lblConversionTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblConversionTitle.Location = new Point(1, 1);
            this.lblConversionTitle.Name = StringResolver3.GetResourceString(17838);
            this.lblConversionTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblConversionTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblConversionTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblConversionTitle.TabIndex = EmbeddedTables.GetInt32(23);
            this.lblConversionTitle.Text = StringResolver3.GetResourceString(17846);
            // 
            // pathWordInfo
            // 
            this.pathWordInfo.AntiAlias = false;
            this.pathWordInfo.BackColor = Color.Transparent;
            this.pathWordInfo.BackgroundStyle.CornerType = eCornerType.Square;
            this.pathWordInfo.Location = new Point(EmbeddedTables.GetInt32(11), EmbeddedTables.GetInt32(25));
            this.pathWordInfo.Name = StringResolver3.GetResourceString(17986);
            this.pathWordInfo.Size = new Size(EmbeddedTables.GetInt32(273), EmbeddedTables.GetInt32(34));
            this.pathWordInfo.TabIndex = EmbeddedTables.GetInt32(53);
            this.pathWordInfo.Text = resources.GetString(StringResolver3.GetResourceString(17994));
            this.pathWordInfo.TextAlignment = StringAlignment.Center;
            this.pathWordInfo.TextLineAlignment = StringAlignment.Near;
            // 
            // tabConfigureFeatures
            // 
            this.tabConfigureFeatures.AttachedControl = this.optionTab;
            this.tabConfigureFeatures.GlobalItem = false;
            this.tabConfigureFeatures.Name = StringResolver3.GetResourceString(18015);
            this.tabConfigureFeatures.Text = StringResolver3.GetResourceString(18017);
            // 
            // templatePanel
            // 
            this.templatePanel.Controls.Add(this.lblTemplateTitle);
            this.templatePanel.Controls.Add(this.memoryUsage);
            this.templatePanel.Controls.Add(this.groupBox4);
            this.templatePanel.Dock = DockStyle.Fill;
            this.templatePanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.templatePanel.Name = StringResolver3.GetResourceString(16876);
            this.templatePanel.Padding = new System.Windows.Forms.Padding(1);
            this.templatePanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.templatePanel.TabIndex = EmbeddedTables.GetInt32(7);
            this.templatePanel.TabItem = this.templateTab;
            // 
            // lblTemplateTitle
            // 
            this.lblTemplateTitle.BackColor = Color.Transparent;
            this.lblTemplateTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblTemplateTitle.Dock = DockStyle.Top;
            this.lblTemplateTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblTemplateTitle.Location = new Point(1, 1);
            this.lblTemplateTitle.Name = StringResolver3.GetResourceString(16779);
            this.lblTemplateTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblTemplateTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblTemplateTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblTemplateTitle.TabIndex = EmbeddedTables.GetInt32(29);
            this.lblTemplateTitle.Text = StringResolver3.GetResourceString(16784);
            // 
            // memoryUsage
            // 
            this.memoryUsage.AntiAlias = false;
            this.memoryUsage.BackColor = Color.Transparent;
            this.memoryUsage.BackgroundStyle.CornerType = eCornerType.Square;
            this.memoryUsage.Location = new Point(EmbeddedTables.GetInt32(13), EmbeddedTables.GetInt32(32));
            this.memoryUsage.Name = StringResolver3.GetResourceString(16812);
            this.memoryUsage.Size = new Size(EmbeddedTables.GetInt32(273), EmbeddedTables.GetInt32(234));
            this.memoryUsage.TabIndex = EmbeddedTables.GetInt32(53);
            this.memoryUsage.Text = StringResolver3.GetResourceString(16820);
            this.memoryUsage.TextAlignment = StringAlignment.Center;
            this.memoryUsage.TextLineAlignment = StringAlignment.Near;
            // 
            // templateTab
            // 
            this.templateTab.AttachedControl = this.templatePanel;
            this.templateTab.FixedTabSize = new Size(EmbeddedTables.GetInt32(274), 0);
            this.templateTab.GlobalItem = false;
            this.templateTab.Name = StringResolver3.GetResourceString(16940);
            this.templateTab.Text = StringResolver3.GetResourceString(16784);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.lblAboutTitle);
            this.superTabControlPanel1.Controls.Add(this.lbl6dpi);
            this.superTabControlPanel1.Controls.Add(this.btnViewDocument);
            this.superTabControlPanel1.Dock = DockStyle.Fill;
            this.superTabControlPanel1.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.superTabControlPanel1.Name = StringResolver3.GetResourceString(16954);
            this.superTabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.superTabControlPanel1.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.superTabControlPanel1.TabIndex = EmbeddedTables.GetInt32(82);
            this.superTabControlPanel1.TabItem = this.superTabItem2;
            // 
            // lblAboutTitle
            // 
            this.lblAboutTitle.BackColor = Color.Transparent;
            this.lblAboutTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblAboutTitle.Dock = DockStyle.Top;
            this.lblAboutTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblAboutTitle.Location = new Point(1, 1);
            this.lblAboutTitle.Name = StringResolver3.GetResourceString(17105);
            this.lblAboutTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblAboutTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblAboutTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblAboutTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblAboutTitle.Text = StringResolver3.GetResourceString(16568);
            // 
            // lbl6dpi
            // 
            this.lbl6dpi.BackColor = Color.Transparent;
            this.lbl6dpi.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbl6dpi.Location = new Point(EmbeddedTables.GetInt32(87), EmbeddedTables.GetInt32(77));
            this.lbl6dpi.Name = StringResolver3.GetResourceString(16713);
            this.lbl6dpi.Size = new Size(EmbeddedTables.GetInt32(273), EmbeddedTables.GetInt32(275));
            this.lbl6dpi.TabIndex = 2;
            this.lbl6dpi.Text = resources.GetString(StringResolver3.GetResourceString(16721));
            this.lbl6dpi.WordWrap = true;
            // 
            // btnViewDocument
            // 
            this.btnViewDocument.AccessibleRole = AccessibleRole.PushButton;
            this.btnViewDocument.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnViewDocument.Location = new Point(EmbeddedTables.GetInt32(185), EmbeddedTables.GetInt32(234));
            this.btnViewDocument.Name = StringResolver3.GetResourceString(16738);
            this.btnViewDocument.Size = new Size(EmbeddedTables.GetInt32(276), EmbeddedTables.GetInt32(23));
            this.btnViewDocument.Symbol = StringResolver3.GetResourceString(16645);
            this.btnViewDocument.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnViewDocument.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnViewDocument.TabIndex = 0;
            this.btnViewDocument.Text = StringResolver3.GetResourceString(16641);
            this.btnViewDocument.Click += new EventHandler(this.btnViewDocument_Click);
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel1;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = StringResolver3.GetResourceString(16680);
            this.superTabItem2.Text = StringResolver3.GetResourceString(16568);
            // 
            // toolTip1
            // 
            this.toolTip1.DefaultTooltipSettings = new SuperTooltipInfo("", "", "", null, null, (eTooltipColor)EmbeddedTables.GetInt32(11));
            this.toolTip1.LicenseKey = StringResolver3.GetResourceString(16835);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(EmbeddedTables.GetSingle(5), EmbeddedTables.GetSingle(6));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(EmbeddedTables.GetInt32(252), EmbeddedTables.GetInt32(277));
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject(StringResolver3.GetResourceString(47471));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResolver3.GetResourceString(47474);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResolver3.GetResourceString(47367);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((ISupportInitialize)this.optionTabs).EndInit();
            this.optionTabs.ResumeLayout(false);
            this.languagePanel.ResumeLayout(false);
            this.registryPanel.ResumeLayout(false);
            this.configuration.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.optionTab.ResumeLayout(false);
            this.templatePanel.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;

        private TextBox txtDefaultTemplate;

        private ButtonX btnDefTemplate;

        private OpenFileDialog openFileDialog1;

        private ButtonX btnConfig;

        private ButtonX btnExit;

        private GroupBox groupBox2;

        private CheckBox chkKeepImageTransparency;

        private CheckBox chkEnableAdvancedScrubber;

        private CheckBox chkConvertMetafileEMF;

        private CheckBox chkAlwaysPlaceObjects;

        private CheckBox chkAggressiveRemove;

        private CheckBox chkKeepImageFormat;

        private CheckBox chkUseDefaultTemplate;

        private GroupBox groupBox4;

        private PanelEx panelEx1;

        private SuperTabControl optionTabs;

        private SuperTabControlPanel configuration;

        private SuperTabItem superTabItem1;

        private SuperTabControlPanel optionTab;

        private SuperTabItem tabConfigureFeatures;

        private SuperTabControlPanel templatePanel;

        private SuperTabItem templateTab;

        private GroupBox groupBox5;

        private SuperTooltip toolTip1;

        private LabelX pathWordInfo;

        private LabelX memoryUsage;

        private SuperTabControlPanel superTabControlPanel1;

        private SuperTabItem superTabItem2;

        private ButtonX btnViewDocument;

        private CheckBox chkShowMarginIndicators;

        private CheckBox chkKeepImageSize;

        private LabelX lbl6dpi;

        private CheckBox chk3UAMark;

        private SuperTabControlPanel registryPanel;

        private ButtonX btnUninstall;

        private SuperTabItem registryTab;

        private LabelX lblProfile;

        private CheckBox chkOldObjects;

        private CheckBox chkMultipleInstance;

        private LabelX lblGeneralTitle;

        private LabelX lblTemplateTitle;

        private LabelX lblRegistryTitle;

        private LabelX lblConversionTitle;

        private LabelX lblAboutTitle;

        private CheckBox chkEditorRMClick;

        private SuperTabControlPanel languagePanel;

        private LabelX lblLanguageTitle;

        private SuperTabItem languageTab;

        private LabelX lblLanguageInfo;

        private ComboBoxEx cbUIlanguage;

        private ComboItem comboItem10;

        private ComboBoxEx cbTemplateLang;

        private ComboItem comboItem9;

        private ComboBoxEx cbLanguage;

        private ComboItem comboItem8;

        private CheckBox cbForceLandscape;

        private CheckBox chkHonorPrinterMargin;

        private GroupBox groupBox3;

        private TextBox txtWorkLaunchInfo;

        private ButtonX btnFolders;

        private FolderBrowserDialog folderBrowserDialog1;

        private CheckBox chkEmailNotification;
        private CleanupOptions key2 = new CleanupOptions();
        private FileWorkspace sb = SingletonHolder011.feb();
    }
}
