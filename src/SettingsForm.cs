/*
 * Builds the tabbed options dialog and moves each setting between its controls and the two stores
 * used here: ApplicationRegistry values and flags, and the user Settings. The constructor copies
 * stored values into the controls, and ShowSettings fills the three template combo boxes, selects
 * the saved names and shows the form modally. BtnOK_Click writes everything back when OK is
 * pressed. A few actions take effect at once instead: the Explorer menu toggle, and the templates
 * folder, which is written to the registry as soon as it is browsed or validated. Because of that,
 * ShowSettings puts the earlier folder value back when the dialog is not confirmed.
 */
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
using WordCleaner.Properties;
namespace WordCleaner
{
    public class SettingsForm : Office2007Form
    {
        public SettingsForm()
        {
            // Control defaults and event wiring come from here, so the stored values below
            // override the designer's checked states. If a stored flag differs from the designer
            // default, the CheckedChanged handlers fire and enable or disable the dependent
            // controls.
            this.InitializeComponent();
            this.txtEditorPath.Text = ApplicationRegistry.GetValue(AppRegistry.ExternalEditor);
            this.chkDoc.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddDocFiles);
            this.chkDocx.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddDocxFiles);
            this.chkRtf.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddRtfFiles);
            this.chkTxt.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddTxtFiles);
            this.chkHtml.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddHtmlFiles);
            this.chkPdf.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddPdfFiles);
            this.chkOdt.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddOdtFiles);
            this.chkXml.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddXmlFiles);
            this.chkAllFiles.Checked = ApplicationRegistry.GetFlag(AppRegistry.AddAllFiles);
            this.chkIncludeSubfolders.Checked = ApplicationRegistry.GetFlag(AppRegistry.IncludeSubfolders);
            // This runs after the include-subfolders line, so the stored value set here is the one
            // that stays, even if that line's handler has just cleared it.
            this.chkKeepFolderStructure.Checked = ApplicationRegistry.GetFlag(AppRegistry.KeepFolderStructure);
            this.chkUseBuiltInEditor.Checked = ApplicationRegistry.GetFlag(AppRegistry.UseBuiltInEditor);
            this.chkRememberFileList.Checked = Settings.Default.RememberFileList;
            this.chkShowConversionLog.Checked = ApplicationRegistry.GetFlag(AppRegistry.ShowLogDuringConversion);
            this.btnExplorerMenu.Checked = Settings.Default.IsShellExMenuEnabled;
            this.chkDisplayErrors.Checked = Settings.Default.DisplayErrors;
            this.chkSingleThreadedConversion.Checked = Settings.Default.SingleThreadedConversion;
            // The designer leaves tab 1 selected, so this forces the first tab, the general tab,
            // each time the form is built.
            this.optionTabs.SelectedTabIndex = 0;
            // Field initializers run before this body, so templatesWorkspace already exists at
            // this point.
            this.txtTemplatesFolder.Text = templatesWorkspace.CurrentDirectory;
        }

        /// <summary>
        /// The options are kept in runOptions for LoadTemplateItems. The combos are filled only
        /// when each still holds just the "none" item added by InitializeComponent. Later calls on
        /// the same instance reuse the loaded list, so a changed options object does not reload it.
        /// </summary>
        public DialogResult ShowSettings(CleanupOptions options)
        {
            this.runOptions = options;
            if (this.cbFirstTemplate.Items.Count == 1)
            {
                this.LoadTemplateItems(new OutputType[0], "");
            }
            this.SelectSavedTemplate(AppRegistry.FirstDefaultTemplate, this.cbFirstTemplate);
            this.SelectSavedTemplate(AppRegistry.SecondDefaultTemplate, this.cbSecondTemplate);
            this.SelectSavedTemplate(AppRegistry.ThirdDefaultTemplate, this.cbThirdTemplate);
            // Browsing or validating the folder writes the registry at once, so the value is
            // captured before the dialog opens to allow rolling it back.
            string folder = ApplicationRegistry.GetValue(AppRegistry.TemplatesFolder);
            DialogResult result = this.ShowDialog();
            if (result != DialogResult.OK)
            {
                // Cancel or close restores the folder captured before the dialog opened. The text
                // box keeps whatever was typed.
                ApplicationRegistry.SetValue(AppRegistry.TemplatesFolder, folder);
            }
            return result;
        }

        /// <summary>
        /// Leaves the current selection untouched when the stored name is blank or no item's Text
        /// matches it exactly, which is a case-sensitive comparison. The first matching item wins.
        /// </summary>
        private void SelectSavedTemplate(string key, ComboBoxEx comboBox)
        {
            string savedTemplate = ApplicationRegistry.GetValue(key).Trim();
            if (savedTemplate.Length > 0)
            {
                foreach (ComboItem templateItem in comboBox.Items)
                {
                    if (templateItem.Text == savedTemplate)
                    {
                        comboBox.SelectedItem = templateItem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one entry per template returned by CollectTemplates. The display text is the
        /// title's file name without extension, so a title of "C:\T\Clean.xml" shows as "Clean".
        /// The value parameter is not read.
        /// </summary>
        private void LoadTemplateItems(OutputType[] outputTypes, string value)
        {
            FileWorkspace workspace = new FileWorkspace();
            ArrayList list = workspace.CollectTemplates(outputTypes, this.runOptions);
            foreach (CleanerOptions option in list)
            {
                string text = Path.GetFileNameWithoutExtension(option.Title);
                ComboItem comboItem = new ComboItem();

                comboItem.Text = text;
                // An image index is assigned only to options with an empty Template: 2 when
                // CleanMode is On, otherwise 0. Options with a template keep the ComboItem's
                // default image.
                if (option.Template == string.Empty)
                {
                    if (option.CleanMode == ConversionMode.On)
                    {
                        comboItem.ImageIndex = 2;
                    }
                    else
                    {
                        comboItem.ImageIndex = 0;
                    }
                }
                // One ComboItem instance goes into all three combo boxes rather than three
                // separate copies.
                this.cbFirstTemplate.Items.Add(comboItem);
                this.cbSecondTemplate.Items.Add(comboItem);
                this.cbThirdTemplate.Items.Add(comboItem);
            }
        }

        private void btnBrowseEditor_Click(object sender, EventArgs e)
        {
            if (this.editorFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtEditorPath.Text = this.editorFileDialog.FileName;
            }
        }

        /// <summary>
        /// btnOK has DialogResult.OK, so the form closes after this handler runs. The Explorer menu
        /// button is not saved here because btnRegistry_Click saves it immediately.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // A path that does not exist is accepted only when it equals the reset text. Any other
            // missing path produces an error message and is replaced by that reset text before it
            // is saved.
            if (!File.Exists(this.txtEditorPath.Text))
            {
                if (this.txtEditorPath.Text != StringResolver3.GetResourceString(20035))
                {

                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(20055), TextUtilities.ErrorTitle);

                    this.txtEditorPath.Text = StringResolver3.GetResourceString(20035);
                }
            }
            ApplicationRegistry.SetValue(AppRegistry.ExternalEditor, this.txtEditorPath.Text);

            ApplicationRegistry.SetFlag(AppRegistry.AddDocFiles, this.chkDoc.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddDocxFiles, this.chkDocx.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddRtfFiles, this.chkRtf.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddTxtFiles, this.chkTxt.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddHtmlFiles, this.chkHtml.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddPdfFiles, this.chkPdf.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddOdtFiles, this.chkOdt.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddXmlFiles, this.chkXml.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.AddAllFiles, this.chkAllFiles.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.IncludeSubfolders, this.chkIncludeSubfolders.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.KeepFolderStructure, this.chkKeepFolderStructure.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.UseBuiltInEditor, this.chkUseBuiltInEditor.Checked);
            ApplicationRegistry.SetFlag(AppRegistry.ShowLogDuringConversion, this.chkShowConversionLog.Checked);
            // A combo with no selection leaves the stored template name unchanged rather than
            // clearing it.
            if (this.cbFirstTemplate.SelectedIndex >= 0)
            {
                ApplicationRegistry.SetValue(AppRegistry.FirstDefaultTemplate, this.cbFirstTemplate.Text);
            }
            if (this.cbSecondTemplate.SelectedIndex >= 0)
            {
                ApplicationRegistry.SetValue(AppRegistry.SecondDefaultTemplate, this.cbSecondTemplate.Text);
            }
            if (this.cbThirdTemplate.SelectedIndex >= 0)
            {
                ApplicationRegistry.SetValue(AppRegistry.ThirdDefaultTemplate, this.cbThirdTemplate.Text);
            }
            Settings.Default.RememberFileList = this.chkRememberFileList.Checked;
            Settings.Default.DisplayErrors = this.chkDisplayErrors.Checked;
            Settings.Default.SingleThreadedConversion = this.chkSingleThreadedConversion.Checked;
            // Only the three Settings values above are persisted by this Save. Registry values
            // were written one by one by the calls before it.
            Settings.Default.Save();
        }

        /// <summary>
        /// The path box and browse button are usable only while the built-in editor is unchecked.
        /// </summary>
        private void chkUseBuiltInEditor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkUseBuiltInEditor.Checked)
            {
                this.txtEditorPath.Enabled = false;
                this.btnBrowseEditor.Enabled = false;
            }
            else
            {
                this.txtEditorPath.Enabled = true;
                this.btnBrowseEditor.Enabled = true;
            }
        }

        private void btnViewDocument_Click(object sender, EventArgs e)
        {
            // The document path is the application start path plus a fixed resource name. If the
            // file is missing, the error message shows the full path that was tried.
            string path = TemplateManagement.AppStartPath + StringResolver3.GetResourceString(19975);
            if (File.Exists(path))
            {
                Process.Start(path);
            }
            else
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(19984) + path + StringResolver3.GetResourceString(20021), TextUtilities.ErrorTitle);
            }
        }

        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// The shell menu can only be switched by an administrator. Each click flips
        /// IsShellExMenuEnabled, launching an external process whose arguments are built from the
        /// executable's folder and a suffix chosen by operating-system bitness. The new state is
        /// saved immediately, and Cancel does not undo it. A non-administrator gets a warning and
        /// nothing changes.
        /// </summary>
        private void btnRegistry_Click(object sender, EventArgs e)
        {
            if (IsAdministrator())
            {
                if (Settings.Default.IsShellExMenuEnabled)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20195) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20204));
                    }
                    else
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20195) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20124));
                    }
                    Settings.Default.IsShellExMenuEnabled = false;
                    Settings.Default.Save();
                }
                else
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20300) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20204));
                    }
                    else
                    {
                        Process.Start(StringResolver3.GetResourceString(20190), StringResolver3.GetResourceString(20300) + Path.GetDirectoryName(Application.ExecutablePath) + StringResolver3.GetResourceString(20124));
                    }
                    Settings.Default.IsShellExMenuEnabled = true;
                    Settings.Default.Save();
                }

                // The button's checked state is synced with the saved setting after the flip.
                this.btnExplorerMenu.Checked = Settings.Default.IsShellExMenuEnabled;
            }
            else
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(20298), TextUtilities.WarningTitle);
            }
        }

        /// <summary>
        /// Keeping the folder structure depends on including subfolders. Unchecking subfolders both
        /// disables that option and clears it.
        /// </summary>
        private void chkIncludeSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            this.chkKeepFolderStructure.Enabled = this.chkIncludeSubfolders.Checked;
            if (!this.chkIncludeSubfolders.Checked)
            {
                this.chkKeepFolderStructure.Checked = false;
            }
        }

        private void btnBrowseTemplatesFolder_Click(object sender, EventArgs e)
        {
            // The dialog is preselected on the workspace's current directory only when that
            // directory still exists.
            if (Directory.Exists(templatesWorkspace.CurrentDirectory))
            {
                this.templatesFolderDialog.SelectedPath = templatesWorkspace.CurrentDirectory;
            }
            if (this.templatesFolderDialog.ShowDialog() == DialogResult.OK)
            {
                if (Directory.Exists(this.templatesFolderDialog.SelectedPath))
                {
                    // A separator is appended so the stored folder always ends with one, for
                    // example "C:\Templates" becomes "C:\Templates\". The registry is written now,
                    // and ShowSettings restores it if the dialog is cancelled.
                    this.txtTemplatesFolder.Text = this.templatesFolderDialog.SelectedPath + Path.DirectorySeparatorChar;
                    ApplicationRegistry.SetValue(AppRegistry.TemplatesFolder, this.txtTemplatesFolder.Text);
                }
                else
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(20392), TextUtilities.ErrorTitle);
                }
            }

        }

        /// <summary>
        /// Setting e.Cancel keeps focus in the box, and the first tab is selected so the failing
        /// field is visible. btnCancel has CausesValidation false, so Cancel can still close the
        /// form with an invalid folder.
        /// </summary>
        private void txtTemplatesFolder_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtTemplatesFolder.Text) || !Directory.Exists(this.txtTemplatesFolder.Text))
            {
                e.Cancel = true;
                this.optionTabs.SelectedTabIndex = 0;
                MessageBoxEx.Show(StringResolver3.GetResourceString(16508), TextUtilities.ErrorTitle);
            }
            else
            {
                // Normalizes the path to a trailing separator, so "D:\Tpl" is saved as "D:\Tpl\".
                if (!this.txtTemplatesFolder.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    this.txtTemplatesFolder.Text += Path.DirectorySeparatorChar;
                }
                ApplicationRegistry.SetValue(AppRegistry.TemplatesFolder, this.txtTemplatesFolder.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the shown code, so this branch runs only if
            // something else sets it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the tab pages and their controls, and attaches the event handlers.
        /// Each template combo starts with exactly one "none" item, which the item-count check in
        /// ShowSettings relies on. OK returns DialogResult.OK, and Cancel returns
        /// DialogResult.Cancel without triggering validation.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            this.txtEditorPath = new TextBox();
            this.btnBrowseEditor = new ButtonX();
            this.editorFileDialog = new OpenFileDialog();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.grpFileTypes = new GroupBox();
            this.chkKeepFolderStructure = new CheckBox();
            this.chkXml = new CheckBox();
            this.chkRtf = new CheckBox();
            this.chkAllFiles = new CheckBox();
            this.chkOdt = new CheckBox();
            this.chkIncludeSubfolders = new CheckBox();
            this.chkHtml = new CheckBox();
            this.chkPdf = new CheckBox();
            this.chkDocx = new CheckBox();
            this.chkTxt = new CheckBox();
            this.chkDoc = new CheckBox();
            this.chkUseBuiltInEditor = new CheckBox();
            this.grpEditor = new GroupBox();
            this.tabsPanel = new PanelEx();
            this.optionTabs = new SuperTabControl();
            this.defaultTemplatesPanel = new SuperTabControlPanel();
            this.cbThirdTemplate = new ComboBoxEx();
            this.thirdTemplateNoneItem = new ComboItem();
            this.cbSecondTemplate = new ComboBoxEx();
            this.secondTemplateNoneItem = new ComboItem();
            this.cbFirstTemplate = new ComboBoxEx();
            this.firstTemplateNoneItem = new ComboItem();
            this.lblLanguageInfo = new LabelX();
            this.lblDefaultTemplatesTitle = new LabelX();
            this.defaultTemplatesTab = new SuperTabItem();
            this.explorerMenuPanel = new SuperTabControlPanel();
            this.lblExplorerMenuTitle = new LabelX();
            this.lblExplorerMenuInfo = new LabelX();
            this.btnExplorerMenu = new ButtonX();
            this.explorerMenuTab = new SuperTabItem();
            this.generalPanel = new SuperTabControlPanel();
            this.lblGeneralTitle = new LabelX();
            this.grpGeneral = new GroupBox();
            this.chkSingleThreadedConversion = new CheckBox();
            this.grpTemplatesFolder = new GroupBox();
            this.txtTemplatesFolder = new TextBox();
            this.btnBrowseTemplatesFolder = new ButtonX();
            this.chkDisplayErrors = new CheckBox();
            this.chkRememberFileList = new CheckBox();
            this.chkShowConversionLog = new CheckBox();
            this.generalTab = new SuperTabItem();
            this.fileTypesPanel = new SuperTabControlPanel();
            this.lblFileTypesTitle = new LabelX();
            this.pathWordInfo = new LabelX();
            this.fileTypesTab = new SuperTabItem();
            this.editorPanel = new SuperTabControlPanel();
            this.lblEditorTitle = new LabelX();
            this.lblEditorInfo = new LabelX();
            this.editorTab = new SuperTabItem();
            this.documentationPanel = new SuperTabControlPanel();
            this.lblDocumentationTitle = new LabelX();
            this.lbl6dpi = new LabelX();
            this.btnViewDocument = new ButtonX();
            this.documentationTab = new SuperTabItem();
            this.toolTip1 = new SuperTooltip();
            this.templatesFolderDialog = new FolderBrowserDialog();
            this.grpFileTypes.SuspendLayout();
            this.grpEditor.SuspendLayout();
            this.tabsPanel.SuspendLayout();
            ((ISupportInitialize)this.optionTabs).BeginInit();
            this.optionTabs.SuspendLayout();
            this.defaultTemplatesPanel.SuspendLayout();
            this.explorerMenuPanel.SuspendLayout();
            this.generalPanel.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.grpTemplatesFolder.SuspendLayout();
            this.fileTypesPanel.SuspendLayout();
            this.editorPanel.SuspendLayout();
            this.documentationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEditorPath
            // 
            this.txtEditorPath.Enabled = false;
            this.txtEditorPath.Location = new Point(6, EmbeddedTables.GetInt32(234));
            this.txtEditorPath.Name = StringResolver3.GetResourceString(18036);
            this.txtEditorPath.Size = new Size(EmbeddedTables.GetInt32(235), EmbeddedTables.GetInt32(41));
            this.txtEditorPath.TabIndex = 1;
            this.txtEditorPath.Text = StringResolver3.GetResourceString(17925);
            // 
            // btnBrowseEditor
            // 
            this.btnBrowseEditor.AccessibleRole = AccessibleRole.PushButton;
            this.btnBrowseEditor.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnBrowseEditor.Enabled = false;
            this.btnBrowseEditor.Location = new Point(EmbeddedTables.GetInt32(236), EmbeddedTables.GetInt32(237));
            this.btnBrowseEditor.Name = StringResolver3.GetResourceString(17929);
            this.btnBrowseEditor.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnBrowseEditor.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnBrowseEditor.Symbol = StringResolver3.GetResourceString(17952);
            this.btnBrowseEditor.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnBrowseEditor.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnBrowseEditor.TabIndex = 2;
            this.btnBrowseEditor.Text = StringResolver3.GetResourceString(17964);
            this.btnBrowseEditor.Click += new EventHandler(this.btnBrowseEditor_Click);
            // 
            // editorFileDialog
            // 
            this.editorFileDialog.Filter = StringResolver3.GetResourceString(17972);
            this.editorFileDialog.RestoreDirectory = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(EmbeddedTables.GetInt32(239), EmbeddedTables.GetInt32(240));
            this.btnOK.Name = StringResolver3.GetResourceString(18116);
            this.btnOK.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnOK.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnOK.Symbol = StringResolver3.GetResourceString(18126);
            this.btnOK.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnOK.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = StringResolver3.GetResourceString(47433);
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(EmbeddedTables.GetInt32(241), EmbeddedTables.GetInt32(242));
            this.btnCancel.Name = StringResolver3.GetResourceString(47445);
            this.btnCancel.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnCancel.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnCancel.Symbol = StringResolver3.GetResourceString(47451);
            this.btnCancel.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnCancel.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = StringResolver3.GetResourceString(47463);
            // 
            // grpFileTypes
            // 
            this.grpFileTypes.BackColor = Color.Transparent;
            this.grpFileTypes.Controls.Add(this.chkKeepFolderStructure);
            this.grpFileTypes.Controls.Add(this.chkXml);
            this.grpFileTypes.Controls.Add(this.chkRtf);
            this.grpFileTypes.Controls.Add(this.chkAllFiles);
            this.grpFileTypes.Controls.Add(this.chkOdt);
            this.grpFileTypes.Controls.Add(this.chkIncludeSubfolders);
            this.grpFileTypes.Controls.Add(this.chkHtml);
            this.grpFileTypes.Controls.Add(this.chkPdf);
            this.grpFileTypes.Controls.Add(this.chkDocx);
            this.grpFileTypes.Controls.Add(this.chkTxt);
            this.grpFileTypes.Controls.Add(this.chkDoc);
            this.grpFileTypes.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(234));
            this.grpFileTypes.Name = StringResolver3.GetResourceString(16581);
            this.grpFileTypes.Size = new Size(EmbeddedTables.GetInt32(243), EmbeddedTables.GetInt32(216));
            this.grpFileTypes.TabIndex = 5;
            this.grpFileTypes.TabStop = false;
            // 
            // chkKeepFolderStructure
            // 
            this.chkKeepFolderStructure.AutoSize = true;
            this.chkKeepFolderStructure.Font = new Font(StringResolver3.GetResourceString(16587), EmbeddedTables.GetSingle(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedTables.GetInt32(40));
            this.chkKeepFolderStructure.Location = new Point(EmbeddedTables.GetInt32(244), EmbeddedTables.GetInt32(245));
            this.chkKeepFolderStructure.Name = StringResolver3.GetResourceString(16612);
            this.chkKeepFolderStructure.Size = new Size(EmbeddedTables.GetInt32(231), EmbeddedTables.GetInt32(11));
            this.chkKeepFolderStructure.TabIndex = EmbeddedTables.GetInt32(87);
            this.chkKeepFolderStructure.Text = StringResolver3.GetResourceString(16518);
            this.chkKeepFolderStructure.UseVisualStyleBackColor = true;
            // 
            // chkXml
            // 
            this.chkXml.AutoSize = true;
            this.chkXml.Location = new Point(EmbeddedTables.GetInt32(246), EmbeddedTables.GetInt32(13));
            this.chkXml.Name = StringResolver3.GetResourceString(16544);
            this.chkXml.Size = new Size(EmbeddedTables.GetInt32(247), EmbeddedTables.GetInt32(11));
            this.chkXml.TabIndex = EmbeddedTables.GetInt32(19);
            this.chkXml.Text = StringResolver3.GetResourceString(16555);
            this.chkXml.UseVisualStyleBackColor = true;
            // 
            // chkRtf
            // 
            this.chkRtf.AutoSize = true;
            this.chkRtf.Location = new Point(EmbeddedTables.GetInt32(246), EmbeddedTables.GetInt32(247));
            this.chkRtf.Name = StringResolver3.GetResourceString(16567);
            this.chkRtf.Size = new Size(EmbeddedTables.GetInt32(102), EmbeddedTables.GetInt32(11));
            this.chkRtf.TabIndex = EmbeddedTables.GetInt32(6);
            this.chkRtf.Text = StringResolver3.GetResourceString(16575);
            this.chkRtf.UseVisualStyleBackColor = true;
            // 
            // chkAllFiles
            // 
            this.chkAllFiles.AutoSize = true;
            this.chkAllFiles.Location = new Point(EmbeddedTables.GetInt32(31), EmbeddedTables.GetInt32(13));
            this.chkAllFiles.Name = StringResolver3.GetResourceString(17881);
            this.chkAllFiles.Size = new Size(EmbeddedTables.GetInt32(248), EmbeddedTables.GetInt32(11));
            this.chkAllFiles.TabIndex = EmbeddedTables.GetInt32(82);
            this.chkAllFiles.Text = StringResolver3.GetResourceString(17900);
            this.chkAllFiles.UseVisualStyleBackColor = true;
            // 
            // chkOdt
            // 
            this.chkOdt.AutoSize = true;
            this.chkOdt.Location = new Point(EmbeddedTables.GetInt32(30), EmbeddedTables.GetInt32(18));
            this.chkOdt.Name = StringResolver3.GetResourceString(17909);
            this.chkOdt.Size = new Size(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(11));
            this.chkOdt.TabIndex = EmbeddedTables.GetInt32(7);
            this.chkOdt.Text = StringResolver3.GetResourceString(17916);
            this.chkOdt.UseVisualStyleBackColor = true;
            // 
            // chkIncludeSubfolders
            // 
            this.chkIncludeSubfolders.AutoSize = true;
            this.chkIncludeSubfolders.Checked = true;
            this.chkIncludeSubfolders.CheckState = CheckState.Checked;
            this.chkIncludeSubfolders.Font = new Font(StringResolver3.GetResourceString(16587), EmbeddedTables.GetSingle(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedTables.GetInt32(40));
            this.chkIncludeSubfolders.Location = new Point(6, EmbeddedTables.GetInt32(245));
            this.chkIncludeSubfolders.Name = StringResolver3.GetResourceString(17912);
            this.chkIncludeSubfolders.Size = new Size(EmbeddedTables.GetInt32(133), EmbeddedTables.GetInt32(11));
            this.chkIncludeSubfolders.TabIndex = 6;
            this.chkIncludeSubfolders.Text = StringResolver3.GetResourceString(17814);
            this.chkIncludeSubfolders.UseVisualStyleBackColor = true;
            this.chkIncludeSubfolders.CheckedChanged += new EventHandler(this.chkIncludeSubfolders_CheckedChanged);
            // 
            // chkHtml
            // 
            this.chkHtml.AutoSize = true;
            this.chkHtml.Location = new Point(EmbeddedTables.GetInt32(30), EmbeddedTables.GetInt32(13));
            this.chkHtml.Name = StringResolver3.GetResourceString(17830);
            this.chkHtml.Size = new Size(EmbeddedTables.GetInt32(249), EmbeddedTables.GetInt32(11));
            this.chkHtml.TabIndex = 2;
            this.chkHtml.Text = StringResolver3.GetResourceString(47338);
            this.chkHtml.UseVisualStyleBackColor = true;
            // 
            // chkPdf
            // 
            this.chkPdf.AutoSize = true;
            this.chkPdf.Location = new Point(EmbeddedTables.GetInt32(250), EmbeddedTables.GetInt32(18));
            this.chkPdf.Name = StringResolver3.GetResourceString(47351);
            this.chkPdf.Size = new Size(EmbeddedTables.GetInt32(56), EmbeddedTables.GetInt32(11));
            this.chkPdf.TabIndex = 4;
            this.chkPdf.Text = StringResolver3.GetResourceString(47358);
            this.chkPdf.UseVisualStyleBackColor = true;
            // 
            // chkDocx
            // 
            this.chkDocx.AutoSize = true;
            this.chkDocx.Location = new Point(EmbeddedTables.GetInt32(250), EmbeddedTables.GetInt32(41));
            this.chkDocx.Name = StringResolver3.GetResourceString(47354);
            this.chkDocx.Size = new Size(EmbeddedTables.GetInt32(140), EmbeddedTables.GetInt32(11));
            this.chkDocx.TabIndex = 1;
            this.chkDocx.Text = StringResolver3.GetResourceString(47234);
            this.chkDocx.UseVisualStyleBackColor = true;
            // 
            // chkTxt
            // 
            this.chkTxt.AutoSize = true;
            this.chkTxt.Checked = true;
            this.chkTxt.CheckState = CheckState.Checked;
            this.chkTxt.Location = new Point(EmbeddedTables.GetInt32(7), EmbeddedTables.GetInt32(18));
            this.chkTxt.Name = StringResolver3.GetResourceString(47247);
            this.chkTxt.Size = new Size(EmbeddedTables.GetInt32(150), EmbeddedTables.GetInt32(11));
            this.chkTxt.TabIndex = 3;
            this.chkTxt.Text = StringResolver3.GetResourceString(47254);
            this.chkTxt.UseVisualStyleBackColor = true;
            // 
            // chkDoc
            // 
            this.chkDoc.AutoSize = true;
            this.chkDoc.Checked = true;
            this.chkDoc.CheckState = CheckState.Checked;
            this.chkDoc.Location = new Point(EmbeddedTables.GetInt32(7), EmbeddedTables.GetInt32(41));
            this.chkDoc.Name = StringResolver3.GetResourceString(47250);
            this.chkDoc.Size = new Size(EmbeddedTables.GetInt32(221), EmbeddedTables.GetInt32(11));
            this.chkDoc.TabIndex = 0;
            this.chkDoc.Text = StringResolver3.GetResourceString(47261);
            this.chkDoc.UseVisualStyleBackColor = true;
            // 
            // chkUseBuiltInEditor
            // 
            this.chkUseBuiltInEditor.AutoSize = true;
            this.chkUseBuiltInEditor.Checked = true;
            this.chkUseBuiltInEditor.CheckState = CheckState.Checked;
            this.chkUseBuiltInEditor.Location = new Point(6, EmbeddedTables.GetInt32(13));
            this.chkUseBuiltInEditor.Name = StringResolver3.GetResourceString(47257);
            this.chkUseBuiltInEditor.Size = new Size(EmbeddedTables.GetInt32(157), EmbeddedTables.GetInt32(11));
            this.chkUseBuiltInEditor.TabIndex = EmbeddedTables.GetInt32(7);
            this.chkUseBuiltInEditor.Text = StringResolver3.GetResourceString(47287);
            this.chkUseBuiltInEditor.UseVisualStyleBackColor = true;
            this.chkUseBuiltInEditor.CheckedChanged += new EventHandler(this.chkUseBuiltInEditor_CheckedChanged);
            // 
            // grpEditor
            // 
            this.grpEditor.BackColor = Color.Transparent;
            this.grpEditor.Controls.Add(this.chkUseBuiltInEditor);
            this.grpEditor.Controls.Add(this.txtEditorPath);
            this.grpEditor.Controls.Add(this.btnBrowseEditor);
            this.grpEditor.Location = new Point(EmbeddedTables.GetInt32(14), EmbeddedTables.GetInt32(234));
            this.grpEditor.Name = StringResolver3.GetResourceString(47427);
            this.grpEditor.Size = new Size(EmbeddedTables.GetInt32(243), EmbeddedTables.GetInt32(251));
            this.grpEditor.TabIndex = EmbeddedTables.GetInt32(6);
            this.grpEditor.TabStop = false;
            // 
            // tabsPanel
            // 
            this.tabsPanel.CanvasColor = SystemColors.Control;
            this.tabsPanel.ColorSchemeStyle = (eDotNetBarStyle)EmbeddedTables.GetInt32(39);
            this.tabsPanel.Controls.Add(this.optionTabs);
            this.tabsPanel.DisabledBackColor = Color.Empty;
            this.tabsPanel.Dock = DockStyle.Top;
            this.tabsPanel.Location = new Point(0, 0);
            this.tabsPanel.Name = StringResolver3.GetResourceString(18122);
            this.tabsPanel.Size = new Size(EmbeddedTables.GetInt32(252), EmbeddedTables.GetInt32(198));
            this.tabsPanel.Style.Alignment = StringAlignment.Center;
            this.tabsPanel.Style.BackColor1.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(140);
            this.tabsPanel.Style.Border = (eBorderType)EmbeddedTables.GetInt32(1);
            this.tabsPanel.Style.BorderColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(141);
            this.tabsPanel.Style.ForeColor.ColorSchemePart = (eColorSchemePart)EmbeddedTables.GetInt32(102);
            this.tabsPanel.Style.GradientAngle = EmbeddedTables.GetInt32(139);
            this.tabsPanel.TabIndex = EmbeddedTables.GetInt32(17);
            this.tabsPanel.Text = StringResolver3.GetResourceString(18130);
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
            this.optionTabs.Controls.Add(this.generalPanel);
            this.optionTabs.Controls.Add(this.defaultTemplatesPanel);
            this.optionTabs.Controls.Add(this.explorerMenuPanel);
            this.optionTabs.Controls.Add(this.fileTypesPanel);
            this.optionTabs.Controls.Add(this.editorPanel);
            this.optionTabs.Controls.Add(this.documentationPanel);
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
                this.generalTab,
                this.fileTypesTab,
                this.editorTab,
                this.documentationTab,
                this.explorerMenuTab,
                this.defaultTemplatesTab
            });
            this.optionTabs.TabStyle = (eSuperTabStyle)EmbeddedTables.GetInt32(1);
            this.optionTabs.TabVerticalSpacing = EmbeddedTables.GetInt32(82);
            // 
            // defaultTemplatesPanel
            // 
            this.defaultTemplatesPanel.Controls.Add(this.cbThirdTemplate);
            this.defaultTemplatesPanel.Controls.Add(this.cbSecondTemplate);
            this.defaultTemplatesPanel.Controls.Add(this.cbFirstTemplate);
            this.defaultTemplatesPanel.Controls.Add(this.lblLanguageInfo);
            this.defaultTemplatesPanel.Controls.Add(this.lblDefaultTemplatesTitle);
            this.defaultTemplatesPanel.Dock = DockStyle.Fill;
            this.defaultTemplatesPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.defaultTemplatesPanel.Name = StringResolver3.GetResourceString(47703);
            this.defaultTemplatesPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.defaultTemplatesPanel.TabIndex = 0;
            this.defaultTemplatesPanel.TabItem = this.defaultTemplatesTab;
            // 
            // cbThirdTemplate
            // 
            this.cbThirdTemplate.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbThirdTemplate.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbThirdTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbThirdTemplate.ForeColor = Color.Black;
            this.cbThirdTemplate.FormattingEnabled = true;
            this.cbThirdTemplate.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbThirdTemplate.Items.AddRange(new object[]
            {
                this.thirdTemplateNoneItem
            });
            this.cbThirdTemplate.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(255));
            this.cbThirdTemplate.Name = StringResolver3.GetResourceString(47560);
            this.cbThirdTemplate.PreventEnterBeep = true;
            this.cbThirdTemplate.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbThirdTemplate.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbThirdTemplate.TabIndex = EmbeddedTables.GetInt32(71);
            this.cbThirdTemplate.WatermarkText = StringResolver3.GetResourceString(47585);
            // 
            // thirdTemplateNoneItem
            // 
            this.thirdTemplateNoneItem.Text = StringResolver3.GetResourceString(47527);
            // 
            // cbSecondTemplate
            // 
            this.cbSecondTemplate.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbSecondTemplate.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSecondTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSecondTemplate.ForeColor = Color.Black;
            this.cbSecondTemplate.FormattingEnabled = true;
            this.cbSecondTemplate.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbSecondTemplate.Items.AddRange(new object[]
            {
                this.secondTemplateNoneItem
            });
            this.cbSecondTemplate.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(256));
            this.cbSecondTemplate.Name = StringResolver3.GetResourceString(47530);
            this.cbSecondTemplate.PreventEnterBeep = true;
            this.cbSecondTemplate.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbSecondTemplate.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbSecondTemplate.TabIndex = EmbeddedTables.GetInt32(15);
            this.cbSecondTemplate.WatermarkText = StringResolver3.GetResourceString(47732);
            // 
            // secondTemplateNoneItem
            // 
            this.secondTemplateNoneItem.Text = StringResolver3.GetResourceString(47527);
            // 
            // cbFirstTemplate
            // 
            this.cbFirstTemplate.DisplayMember = StringResolver3.GetResourceString(47567);
            this.cbFirstTemplate.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFirstTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFirstTemplate.ForeColor = Color.Black;
            this.cbFirstTemplate.FormattingEnabled = true;
            this.cbFirstTemplate.ItemHeight = EmbeddedTables.GetInt32(68);
            this.cbFirstTemplate.Items.AddRange(new object[]
            {
                this.firstTemplateNoneItem
            });
            this.cbFirstTemplate.Location = new Point(EmbeddedTables.GetInt32(36), EmbeddedTables.GetInt32(169));
            this.cbFirstTemplate.Name = StringResolver3.GetResourceString(47659);
            this.cbFirstTemplate.PreventEnterBeep = true;
            this.cbFirstTemplate.Size = new Size(EmbeddedTables.GetInt32(198), EmbeddedTables.GetInt32(41));
            this.cbFirstTemplate.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.cbFirstTemplate.TabIndex = EmbeddedTables.GetInt32(62);
            this.cbFirstTemplate.WatermarkText = StringResolver3.GetResourceString(47808);
            // 
            // firstTemplateNoneItem
            // 
            this.firstTemplateNoneItem.Text = StringResolver3.GetResourceString(47527);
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
            // lblDefaultTemplatesTitle
            // 
            this.lblDefaultTemplatesTitle.BackColor = Color.Transparent;
            this.lblDefaultTemplatesTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDefaultTemplatesTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblDefaultTemplatesTitle.Location = new Point(EmbeddedTables.GetInt32(36), 3);
            this.lblDefaultTemplatesTitle.Name = StringResolver3.GetResourceString(18139);
            this.lblDefaultTemplatesTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblDefaultTemplatesTitle.Size = new Size(EmbeddedTables.GetInt32(259), EmbeddedTables.GetInt32(103));
            this.lblDefaultTemplatesTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblDefaultTemplatesTitle.Text = StringResolver3.GetResourceString(18144);
            // 
            // defaultTemplatesTab
            // 
            this.defaultTemplatesTab.AttachedControl = this.defaultTemplatesPanel;
            this.defaultTemplatesTab.GlobalItem = false;
            this.defaultTemplatesTab.Name = StringResolver3.GetResourceString(18172);
            this.defaultTemplatesTab.Text = StringResolver3.GetResourceString(18144);
            // 
            // explorerMenuPanel
            // 
            this.explorerMenuPanel.Controls.Add(this.lblExplorerMenuTitle);
            this.explorerMenuPanel.Controls.Add(this.lblExplorerMenuInfo);
            this.explorerMenuPanel.Controls.Add(this.btnExplorerMenu);
            this.explorerMenuPanel.Dock = DockStyle.Fill;
            this.explorerMenuPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.explorerMenuPanel.Name = StringResolver3.GetResourceString(18069);
            this.explorerMenuPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.explorerMenuPanel.TabIndex = 0;
            this.explorerMenuPanel.TabItem = this.explorerMenuTab;
            // 
            // lblExplorerMenuTitle
            // 
            this.lblExplorerMenuTitle.BackColor = Color.Transparent;
            this.lblExplorerMenuTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblExplorerMenuTitle.Dock = DockStyle.Top;
            this.lblExplorerMenuTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblExplorerMenuTitle.Location = new Point(0, 0);
            this.lblExplorerMenuTitle.Name = StringResolver3.GetResourceString(18096);
            this.lblExplorerMenuTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblExplorerMenuTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblExplorerMenuTitle.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(118));
            this.lblExplorerMenuTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblExplorerMenuTitle.Text = StringResolver3.GetResourceString(17126);
            // 
            // lblExplorerMenuInfo
            // 
            this.lblExplorerMenuInfo.BackColor = Color.Transparent;
            this.lblExplorerMenuInfo.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblExplorerMenuInfo.Location = new Point(EmbeddedTables.GetInt32(54), EmbeddedTables.GetInt32(260));
            this.lblExplorerMenuInfo.Name = StringResolver3.GetResourceString(17143);
            this.lblExplorerMenuInfo.Size = new Size(EmbeddedTables.GetInt32(261), EmbeddedTables.GetInt32(262));
            this.lblExplorerMenuInfo.TabIndex = EmbeddedTables.GetInt32(7);
            this.lblExplorerMenuInfo.Text = StringResolver3.GetResourceString(17151);
            this.lblExplorerMenuInfo.WordWrap = true;
            // 
            // btnExplorerMenu
            // 
            this.btnExplorerMenu.AccessibleRole = AccessibleRole.PushButton;
            this.btnExplorerMenu.BackColor = Color.White;
            this.btnExplorerMenu.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnExplorerMenu.Location = new Point(EmbeddedTables.GetInt32(263), EmbeddedTables.GetInt32(18));
            this.btnExplorerMenu.Name = StringResolver3.GetResourceString(17220);
            this.btnExplorerMenu.Size = new Size(EmbeddedTables.GetInt32(264), EmbeddedTables.GetInt32(23));
            this.btnExplorerMenu.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnExplorerMenu.Symbol = StringResolver3.GetResourceString(17243);
            this.btnExplorerMenu.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnExplorerMenu.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnExplorerMenu.TabIndex = 6;
            this.btnExplorerMenu.Text = StringResolver3.GetResourceString(17255);
            this.btnExplorerMenu.Click += new EventHandler(this.btnRegistry_Click);
            // 
            // explorerMenuTab
            // 
            this.explorerMenuTab.AttachedControl = this.explorerMenuPanel;
            this.explorerMenuTab.GlobalItem = false;
            this.explorerMenuTab.Name = StringResolver3.GetResourceString(47372);
            this.explorerMenuTab.Text = StringResolver3.GetResourceString(17126);
            // 
            // generalPanel
            // 
            this.generalPanel.Controls.Add(this.lblGeneralTitle);
            this.generalPanel.Controls.Add(this.grpGeneral);
            this.generalPanel.Dock = DockStyle.Fill;
            this.generalPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.generalPanel.Name = StringResolver3.GetResourceString(47390);
            this.generalPanel.Padding = new System.Windows.Forms.Padding(1);
            this.generalPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.generalPanel.TabIndex = 1;
            this.generalPanel.TabItem = this.generalTab;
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
            // grpGeneral
            // 
            this.grpGeneral.BackColor = Color.Transparent;
            this.grpGeneral.Controls.Add(this.chkSingleThreadedConversion);
            this.grpGeneral.Controls.Add(this.grpTemplatesFolder);
            this.grpGeneral.Controls.Add(this.chkDisplayErrors);
            this.grpGeneral.Controls.Add(this.chkRememberFileList);
            this.grpGeneral.Controls.Add(this.chkShowConversionLog);
            this.grpGeneral.Location = new Point(EmbeddedTables.GetInt32(14), EmbeddedTables.GetInt32(115));
            this.grpGeneral.Name = StringResolver3.GetResourceString(17640);
            this.grpGeneral.Size = new Size(EmbeddedTables.GetInt32(266), EmbeddedTables.GetInt32(253));
            this.grpGeneral.TabIndex = 0;
            this.grpGeneral.TabStop = false;
            // 
            // chkSingleThreadedConversion
            // 
            this.chkSingleThreadedConversion.AutoSize = true;
            this.chkSingleThreadedConversion.Location = new Point(6, EmbeddedTables.GetInt32(89));
            this.chkSingleThreadedConversion.Name = StringResolver3.GetResourceString(17662);
            this.chkSingleThreadedConversion.Size = new Size(EmbeddedTables.GetInt32(136), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkSingleThreadedConversion, new SuperTooltipInfo(StringResolver3.GetResourceString(17554), "", StringResolver3.GetResourceString(17577), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkSingleThreadedConversion.TabIndex = EmbeddedTables.GetInt32(23);
            this.chkSingleThreadedConversion.Text = StringResolver3.GetResourceString(17671);
            this.chkSingleThreadedConversion.UseVisualStyleBackColor = true;
            // 
            // grpTemplatesFolder
            // 
            this.grpTemplatesFolder.BackColor = Color.Transparent;
            this.grpTemplatesFolder.Controls.Add(this.txtTemplatesFolder);
            this.grpTemplatesFolder.Controls.Add(this.btnBrowseTemplatesFolder);
            this.grpTemplatesFolder.Location = new Point(1, EmbeddedTables.GetInt32(267));
            this.grpTemplatesFolder.Name = StringResolver3.GetResourceString(17696);
            this.grpTemplatesFolder.Size = new Size(EmbeddedTables.GetInt32(268), EmbeddedTables.GetInt32(248));
            this.grpTemplatesFolder.TabIndex = EmbeddedTables.GetInt32(53);
            this.grpTemplatesFolder.TabStop = false;
            this.grpTemplatesFolder.Text = StringResolver3.GetResourceString(17718);
            // 
            // txtTemplatesFolder
            // 
            this.txtTemplatesFolder.Location = new Point(5, EmbeddedTables.GetInt32(58));
            this.txtTemplatesFolder.Name = StringResolver3.GetResourceString(17857);
            this.txtTemplatesFolder.Size = new Size(EmbeddedTables.GetInt32(269), EmbeddedTables.GetInt32(41));
            this.toolTip1.SetSuperTooltip(this.txtTemplatesFolder, new SuperTooltipInfo(StringResolver3.GetResourceString(18105), "", StringResolver3.GetResourceString(18248), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.txtTemplatesFolder.TabIndex = 1;
            this.txtTemplatesFolder.Text = StringResolver3.GetResourceString(18401);
            this.txtTemplatesFolder.Validating += new CancelEventHandler(this.txtTemplatesFolder_Validating);
            // 
            // btnBrowseTemplatesFolder
            // 
            this.btnBrowseTemplatesFolder.AccessibleRole = AccessibleRole.PushButton;
            this.btnBrowseTemplatesFolder.ColorTable = (eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnBrowseTemplatesFolder.Location = new Point(EmbeddedTables.GetInt32(66), EmbeddedTables.GetInt32(24));
            this.btnBrowseTemplatesFolder.Name = StringResolver3.GetResourceString(18423);
            this.btnBrowseTemplatesFolder.Size = new Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnBrowseTemplatesFolder.Style = (eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnBrowseTemplatesFolder.Symbol = StringResolver3.GetResourceString(17952);
            this.btnBrowseTemplatesFolder.SymbolColor = Color.FromArgb(EmbeddedTables.GetInt32(18), EmbeddedTables.GetInt32(26), EmbeddedTables.GetInt32(238));
            this.btnBrowseTemplatesFolder.SymbolSize = EmbeddedTables.GetSingle(8);
            this.btnBrowseTemplatesFolder.TabIndex = 2;
            this.btnBrowseTemplatesFolder.Text = StringResolver3.GetResourceString(17964);
            this.btnBrowseTemplatesFolder.Click += new EventHandler(this.btnBrowseTemplatesFolder_Click);
            // 
            // chkDisplayErrors
            // 
            this.chkDisplayErrors.AutoSize = true;
            this.chkDisplayErrors.Location = new Point(6, EmbeddedTables.GetInt32(158));
            this.chkDisplayErrors.Name = StringResolver3.GetResourceString(18324);
            this.chkDisplayErrors.Size = new Size(EmbeddedTables.GetInt32(270), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkDisplayErrors, new SuperTooltipInfo(StringResolver3.GetResourceString(18341), "", StringResolver3.GetResourceString(18356), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkDisplayErrors.TabIndex = EmbeddedTables.GetInt32(17);
            this.chkDisplayErrors.Text = StringResolver3.GetResourceString(47166);
            this.chkDisplayErrors.UseVisualStyleBackColor = true;
            // 
            // chkRememberFileList
            // 
            this.chkRememberFileList.AutoSize = true;
            this.chkRememberFileList.Location = new Point(6, EmbeddedTables.GetInt32(247));
            this.chkRememberFileList.Name = StringResolver3.GetResourceString(47312);
            this.chkRememberFileList.Size = new Size(EmbeddedTables.GetInt32(244), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkRememberFileList, new SuperTooltipInfo(StringResolver3.GetResourceString(17166), "", StringResolver3.GetResourceString(17188), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkRememberFileList.TabIndex = EmbeddedTables.GetInt32(41);
            this.chkRememberFileList.Text = StringResolver3.GetResourceString(17166);
            this.chkRememberFileList.UseVisualStyleBackColor = true;
            // 
            // chkShowConversionLog
            // 
            this.chkShowConversionLog.AutoSize = true;
            this.chkShowConversionLog.Location = new Point(6, EmbeddedTables.GetInt32(13));
            this.chkShowConversionLog.Name = StringResolver3.GetResourceString(17291);
            this.chkShowConversionLog.Size = new Size(EmbeddedTables.GetInt32(271), EmbeddedTables.GetInt32(11));
            this.toolTip1.SetSuperTooltip(this.chkShowConversionLog, new SuperTooltipInfo(StringResolver3.GetResourceString(17335), "", StringResolver3.GetResourceString(17473), null, null, (eTooltipColor)EmbeddedTables.GetInt32(11)));
            this.chkShowConversionLog.TabIndex = EmbeddedTables.GetInt32(272);
            this.chkShowConversionLog.Text = StringResolver3.GetResourceString(17435);
            this.chkShowConversionLog.UseVisualStyleBackColor = true;
            // 
            // generalTab
            // 
            this.generalTab.AttachedControl = this.generalPanel;
            this.generalTab.GlobalItem = false;
            this.generalTab.Name = StringResolver3.GetResourceString(17607);
            this.generalTab.Text = StringResolver3.GetResourceString(17622);
            // 
            // fileTypesPanel
            // 
            this.fileTypesPanel.Controls.Add(this.lblFileTypesTitle);
            this.fileTypesPanel.Controls.Add(this.pathWordInfo);
            this.fileTypesPanel.Controls.Add(this.grpFileTypes);
            this.fileTypesPanel.Dock = DockStyle.Fill;
            this.fileTypesPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.fileTypesPanel.Name = StringResolver3.GetResourceString(17630);
            this.fileTypesPanel.Padding = new System.Windows.Forms.Padding(1);
            this.fileTypesPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.fileTypesPanel.TabIndex = 5;
            this.fileTypesPanel.TabItem = this.fileTypesTab;
            // 
            // lblFileTypesTitle
            // 
            this.lblFileTypesTitle.BackColor = Color.Transparent;
            this.lblFileTypesTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblFileTypesTitle.Dock = DockStyle.Top;
            this.lblFileTypesTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblFileTypesTitle.Location = new Point(1, 1);
            this.lblFileTypesTitle.Name = StringResolver3.GetResourceString(17838);
            this.lblFileTypesTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblFileTypesTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblFileTypesTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblFileTypesTitle.TabIndex = EmbeddedTables.GetInt32(23);
            this.lblFileTypesTitle.Text = StringResolver3.GetResourceString(17846);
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
            // fileTypesTab
            // 
            this.fileTypesTab.AttachedControl = this.fileTypesPanel;
            this.fileTypesTab.GlobalItem = false;
            this.fileTypesTab.Name = StringResolver3.GetResourceString(18015);
            this.fileTypesTab.Text = StringResolver3.GetResourceString(18017);
            // 
            // editorPanel
            // 
            this.editorPanel.Controls.Add(this.lblEditorTitle);
            this.editorPanel.Controls.Add(this.lblEditorInfo);
            this.editorPanel.Controls.Add(this.grpEditor);
            this.editorPanel.Dock = DockStyle.Fill;
            this.editorPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.editorPanel.Name = StringResolver3.GetResourceString(16876);
            this.editorPanel.Padding = new System.Windows.Forms.Padding(1);
            this.editorPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.editorPanel.TabIndex = EmbeddedTables.GetInt32(7);
            this.editorPanel.TabItem = this.editorTab;
            // 
            // lblEditorTitle
            // 
            this.lblEditorTitle.BackColor = Color.Transparent;
            this.lblEditorTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblEditorTitle.Dock = DockStyle.Top;
            this.lblEditorTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblEditorTitle.Location = new Point(1, 1);
            this.lblEditorTitle.Name = StringResolver3.GetResourceString(16779);
            this.lblEditorTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblEditorTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblEditorTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblEditorTitle.TabIndex = EmbeddedTables.GetInt32(29);
            this.lblEditorTitle.Text = StringResolver3.GetResourceString(16784);
            // 
            // lblEditorInfo
            // 
            this.lblEditorInfo.AntiAlias = false;
            this.lblEditorInfo.BackColor = Color.Transparent;
            this.lblEditorInfo.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblEditorInfo.Location = new Point(EmbeddedTables.GetInt32(13), EmbeddedTables.GetInt32(32));
            this.lblEditorInfo.Name = StringResolver3.GetResourceString(16812);
            this.lblEditorInfo.Size = new Size(EmbeddedTables.GetInt32(273), EmbeddedTables.GetInt32(234));
            this.lblEditorInfo.TabIndex = EmbeddedTables.GetInt32(53);
            this.lblEditorInfo.Text = StringResolver3.GetResourceString(16820);
            this.lblEditorInfo.TextAlignment = StringAlignment.Center;
            this.lblEditorInfo.TextLineAlignment = StringAlignment.Near;
            // 
            // editorTab
            // 
            this.editorTab.AttachedControl = this.editorPanel;
            this.editorTab.FixedTabSize = new Size(EmbeddedTables.GetInt32(274), 0);
            this.editorTab.GlobalItem = false;
            this.editorTab.Name = StringResolver3.GetResourceString(16940);
            this.editorTab.Text = StringResolver3.GetResourceString(16784);
            // 
            // documentationPanel
            // 
            this.documentationPanel.Controls.Add(this.lblDocumentationTitle);
            this.documentationPanel.Controls.Add(this.lbl6dpi);
            this.documentationPanel.Controls.Add(this.btnViewDocument);
            this.documentationPanel.Dock = DockStyle.Fill;
            this.documentationPanel.Location = new Point(EmbeddedTables.GetInt32(253), 0);
            this.documentationPanel.Name = StringResolver3.GetResourceString(16954);
            this.documentationPanel.Padding = new System.Windows.Forms.Padding(1);
            this.documentationPanel.Size = new Size(EmbeddedTables.GetInt32(254), EmbeddedTables.GetInt32(198));
            this.documentationPanel.TabIndex = EmbeddedTables.GetInt32(82);
            this.documentationPanel.TabItem = this.documentationTab;
            // 
            // lblDocumentationTitle
            // 
            this.lblDocumentationTitle.BackColor = Color.Transparent;
            this.lblDocumentationTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDocumentationTitle.Dock = DockStyle.Top;
            this.lblDocumentationTitle.Font = new Font(StringResolver3.GetResourceString(16770), EmbeddedTables.GetSingle(18));
            this.lblDocumentationTitle.Location = new Point(1, 1);
            this.lblDocumentationTitle.Name = StringResolver3.GetResourceString(17105);
            this.lblDocumentationTitle.PaddingLeft = EmbeddedTables.GetInt32(41);
            this.lblDocumentationTitle.PaddingTop = EmbeddedTables.GetInt32(19);
            this.lblDocumentationTitle.Size = new Size(EmbeddedTables.GetInt32(265), EmbeddedTables.GetInt32(118));
            this.lblDocumentationTitle.TabIndex = EmbeddedTables.GetInt32(58);
            this.lblDocumentationTitle.Text = StringResolver3.GetResourceString(16568);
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
            // documentationTab
            // 
            this.documentationTab.AttachedControl = this.documentationPanel;
            this.documentationTab.GlobalItem = false;
            this.documentationTab.Name = StringResolver3.GetResourceString(16680);
            this.documentationTab.Text = StringResolver3.GetResourceString(16568);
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
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabsPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject(StringResolver3.GetResourceString(47471));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResolver3.GetResourceString(47474);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResolver3.GetResourceString(47367);
            this.grpFileTypes.ResumeLayout(false);
            this.grpFileTypes.PerformLayout();
            this.grpEditor.ResumeLayout(false);
            this.grpEditor.PerformLayout();
            this.tabsPanel.ResumeLayout(false);
            ((ISupportInitialize)this.optionTabs).EndInit();
            this.optionTabs.ResumeLayout(false);
            this.defaultTemplatesPanel.ResumeLayout(false);
            this.explorerMenuPanel.ResumeLayout(false);
            this.generalPanel.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpTemplatesFolder.ResumeLayout(false);
            this.grpTemplatesFolder.PerformLayout();
            this.fileTypesPanel.ResumeLayout(false);
            this.editorPanel.ResumeLayout(false);
            this.documentationPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;

        private TextBox txtEditorPath;

        private ButtonX btnBrowseEditor;

        private OpenFileDialog editorFileDialog;

        private ButtonX btnOK;

        private ButtonX btnCancel;

        private GroupBox grpFileTypes;

        private CheckBox chkHtml;

        private CheckBox chkPdf;

        private CheckBox chkDocx;

        private CheckBox chkTxt;

        private CheckBox chkDoc;

        private CheckBox chkIncludeSubfolders;

        private CheckBox chkUseBuiltInEditor;

        private GroupBox grpEditor;

        private PanelEx tabsPanel;

        private SuperTabControl optionTabs;

        private SuperTabControlPanel generalPanel;

        private SuperTabItem generalTab;

        private SuperTabControlPanel fileTypesPanel;

        private SuperTabItem fileTypesTab;

        private SuperTabControlPanel editorPanel;

        private SuperTabItem editorTab;

        private GroupBox grpGeneral;

        private SuperTooltip toolTip1;

        private LabelX pathWordInfo;

        private LabelX lblEditorInfo;

        private SuperTabControlPanel documentationPanel;

        private SuperTabItem documentationTab;

        private ButtonX btnViewDocument;

        private CheckBox chkShowConversionLog;

        private CheckBox chkRememberFileList;

        private LabelX lbl6dpi;

        private CheckBox chkOdt;

        private SuperTabControlPanel explorerMenuPanel;

        /// <summary>
        /// The Checked state shows whether the shell menu is enabled. The constructor and
        /// btnRegistry_Click set it from Settings.Default.IsShellExMenuEnabled.
        /// </summary>
        private ButtonX btnExplorerMenu;

        private SuperTabItem explorerMenuTab;

        private LabelX lblExplorerMenuInfo;

        private CheckBox chkAllFiles;

        private CheckBox chkDisplayErrors;

        private LabelX lblGeneralTitle;

        private LabelX lblEditorTitle;

        private LabelX lblExplorerMenuTitle;

        private LabelX lblFileTypesTitle;

        private LabelX lblDocumentationTitle;

        private CheckBox chkRtf;

        private SuperTabControlPanel defaultTemplatesPanel;

        private LabelX lblDefaultTemplatesTitle;

        private SuperTabItem defaultTemplatesTab;

        private LabelX lblLanguageInfo;

        private ComboBoxEx cbThirdTemplate;

        private ComboItem thirdTemplateNoneItem;

        private ComboBoxEx cbSecondTemplate;

        private ComboItem secondTemplateNoneItem;

        private ComboBoxEx cbFirstTemplate;

        /// <summary>
        /// This preloaded item makes the combo's count 1 until LoadTemplateItems runs.
        /// </summary>
        private ComboItem firstTemplateNoneItem;

        private CheckBox chkXml;

        private CheckBox chkKeepFolderStructure;

        private GroupBox grpTemplatesFolder;

        /// <summary>
        /// Its Validating handler both checks the folder and persists it, so leaving this box with
        /// a valid folder saves it immediately.
        /// </summary>
        private TextBox txtTemplatesFolder;

        private ButtonX btnBrowseTemplatesFolder;

        private FolderBrowserDialog templatesFolderDialog;

        private CheckBox chkSingleThreadedConversion;
        /// <summary>
        /// This default instance is replaced by the argument to ShowSettings and then passed to
        /// CollectTemplates when the combos are filled.
        /// </summary>
        private CleanupOptions runOptions = new CleanupOptions();
        /// <summary>
        /// Supplies the directory shown in the templates folder box and preselected in the folder
        /// dialog. It is a separate instance from the FileWorkspace that LoadTemplateItems creates.
        /// </summary>
        private FileWorkspace templatesWorkspace = new FileWorkspace();
    }
}
