/*
 * Hosts a modal code editor: a caller loads text with ShowCodeEditorForm, reads the returned
 * DialogResult, then fetches the edited text through GetCode. The constructor fills the snippet
 * list from SnippetStore, and choosing an entry inserts that snippet's code into the editor. The
 * test button passes the current text to ReflectionHelper.CompileAssembly and reports the result
 * in a message box. Window state, size and position are restored from application settings on Load
 * and written back on FormClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WordCleaner.Properties;

namespace WordCleaner
{
    public class CodeEditorForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SplitContainer editorSplitContainer;
        private ScintillaNET.Scintilla codeEditor;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnTest;
        private DevComponents.DotNetBar.Controls.ComboBoxEx snippetComboBox;
        private DevComponents.Editors.ComboItem snippetsHeaderItem;
        private SnippetStore snippetStore = new SnippetStore();

        public CodeEditorForm()
        {
            InitializeComponent();
            codeEditor.Margins[0].Width = EmbeddedTables.GetInt32(41);
            codeEditor.ConfigurationManager.Language = "cs";
            codeEditor.LineWrapping.Mode = ScintillaNET.LineWrappingMode.Word;
            codeEditor.LineWrapping.VisualFlags = (ScintillaNET.LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
            // Clearing removes the designer's header item, so combo index i matches CodeList[i],
            // and the selection handler relies on that.
            snippetComboBox.Items.Clear();
            foreach (LanguageOption item in snippetStore.CodeList)
            {
                ComboBoxItem combo = new ComboBoxItem();
                combo.Text = item.Method;
                snippetComboBox.Items.Add(combo);
            }
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so clicking either one closes the dialog, and
        /// that value is returned here.
        /// </summary>
        public DialogResult ShowCodeEditorForm(string code)
        {
            codeEditor.Text = code;
            return ShowDialog();
        }

        private void CodeEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveWindowSettings();
        }

        public string GetCode()
        {
            return codeEditor.Text;
        }

        private void SaveWindowSettings()
        {
            Settings.Default.EditorFormMaximized = WindowState == FormWindowState.Maximized;
            // Bounds are stored only in the normal state, so a maximized or minimized window never
            // overwrites the last restored size and position.
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.EditorFormSize = Size;
                Settings.Default.EditorFormPositon = Location;
            }
            Settings.Default.Save();
        }

        private void CodeEditorForm_Load(object sender, EventArgs e)
        {
            if (Settings.Default.EditorFormMaximized)
            {
                WindowState = FormWindowState.Maximized;
                // Returning here keeps the designer's size and location instead of the saved ones.
                return;
            }
            WindowState = FormWindowState.Normal;
            Size size = Settings.Default.EditorFormSize;
            // A saved size is applied only when both dimensions are positive; an unset 0x0 value
            // keeps the designer size.
            if (size.Width > 0)
            {
                size = Settings.Default.EditorFormSize;
                if (size.Height > 0)
                {
                    Size = Settings.Default.EditorFormSize;
                }
            }
            Point location = Settings.Default.EditorFormPositon;
            // The saved position is used only if both coordinates are non-negative, so a point
            // such as (-8, 100) is ignored.
            if (location.X >= 0)
            {
                location = Settings.Default.EditorFormPositon;
                if (location.Y >= 0)
                {
                    Location = Settings.Default.EditorFormPositon;
                }
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Only CacheException is caught and shown; any other exception from the compile
                // call leaves the click handler.
                ReflectionHelper.CompileAssembly(codeEditor.Text);
                MessageBox.Show("Feito! Volte e clique em 'O código foi alterado' para executar o código.", TextUtilities.ProgramTitle);
            }
            catch (CacheException ex)
            {
                MessageBox.Show(ex.Message, TextUtilities.ErrorTitle);
            }
        }

        private void snippetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (snippetComboBox.SelectedIndex < 0)
            {
                return;
            }
            // An index past the end of the store's list is ignored rather than read.
            if (snippetComboBox.SelectedIndex >= snippetStore.CodeList.Count)
            {
                return;
            }
            LanguageOption snippet = snippetStore.CodeList[snippetComboBox.SelectedIndex] as LanguageOption;
            // Because of Trim, text that is only whitespace counts as empty and is replaced;
            // otherwise the snippet is added after a newline, so "int a;" plus the snippet "int
            // b;" becomes "int a;" and "int b;" on two lines.
            if (codeEditor.Text.Trim().Length > 0)
            {
                codeEditor.Text = codeEditor.Text + Environment.NewLine + snippet.Code;
            }
            else
            {
                codeEditor.Text = snippet.Code;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true, so the form's own cleanup always
            // happens.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeEditorForm));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.editorSplitContainer = new System.Windows.Forms.SplitContainer();
            this.codeEditor = new ScintillaNET.Scintilla();
            this.snippetComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.snippetsHeaderItem = new DevComponents.Editors.ComboItem();
            this.btnTest = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)this.editorSplitContainer).BeginInit();
            this.editorSplitContainer.Panel1.SuspendLayout();
            this.editorSplitContainer.Panel2.SuspendLayout();
            this.editorSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.codeEditor).BeginInit();
            this.SuspendLayout();
            // 
            // editorSplitContainer
            // 
            this.editorSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.editorSplitContainer.Name = StringResolver3.GetResourceString(7882);
            this.editorSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.editorSplitContainer.Panel1.Controls.Add(this.codeEditor);
            this.editorSplitContainer.Panel2.Controls.Add(this.snippetComboBox);
            this.editorSplitContainer.Panel2.Controls.Add(this.btnTest);
            this.editorSplitContainer.Panel2.Controls.Add(this.btnCancel);
            this.editorSplitContainer.Panel2.Controls.Add(this.btnOK);
            this.editorSplitContainer.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(66));
            this.editorSplitContainer.SplitterDistance = EmbeddedTables.GetInt32(67);
            this.editorSplitContainer.TabIndex = 0;
            // 
            // codeEditor
            // 
            this.codeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeEditor.Location = new System.Drawing.Point(0, 0);
            this.codeEditor.Name = StringResolver3.GetResourceString(7735);
            this.codeEditor.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(67));
            this.codeEditor.Styles.BraceBad.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.BraceLight.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.CallTip.FontName = StringResolver3.GetResourceString(7927);
            this.codeEditor.Styles.ControlChar.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.Default.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.IndentGuide.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.LastPredefined.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.LineNumber.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.Styles.Max.FontName = StringResolver3.GetResourceString(7898);
            this.codeEditor.TabIndex = 5;
            // 
            // snippetComboBox
            // 
            this.snippetComboBox.DisplayMember = StringResolver3.GetResourceString(7832);
            this.snippetComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.snippetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.snippetComboBox.ForeColor = System.Drawing.Color.Black;
            this.snippetComboBox.FormattingEnabled = true;
            this.snippetComboBox.ItemHeight = EmbeddedTables.GetInt32(68);
            this.snippetComboBox.Items.AddRange(new object[] { this.snippetsHeaderItem });
            this.snippetComboBox.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(69), EmbeddedTables.GetInt32(3));
            this.snippetComboBox.Name = StringResolver3.GetResourceString(7850);
            this.snippetComboBox.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(70), EmbeddedTables.GetInt32(41));
            this.snippetComboBox.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.snippetComboBox.TabIndex = 3;
            this.snippetComboBox.WatermarkText = StringResolver3.GetResourceString(7703);
            this.snippetComboBox.SelectedIndexChanged += new System.EventHandler(this.snippetComboBox_SelectedIndexChanged);
            // 
            // snippetsHeaderItem
            // 
            this.snippetsHeaderItem.Text = StringResolver3.GetResourceString(7714);
            // 
            // btnTest
            // 
            this.btnTest.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.btnTest.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnTest.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(71), EmbeddedTables.GetInt32(3));
            this.btnTest.Name = StringResolver3.GetResourceString(7808);
            this.btnTest.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(72), EmbeddedTables.GetInt32(23));
            this.btnTest.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = StringResolver3.GetResourceString(7805);
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.btnCancel.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(73), EmbeddedTables.GetInt32(3));
            this.btnCancel.Name = StringResolver3.GetResourceString(7845);
            this.btnCancel.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnCancel.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = StringResolver3.GetResourceString(7775);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.btnOK.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(74), EmbeddedTables.GetInt32(3));
            this.btnOK.Name = StringResolver3.GetResourceString(7694);
            this.btnOK.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.btnOK.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = StringResolver3.GetResourceString(7741);
            // 
            // CodeEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedTables.GetSingle(5), EmbeddedTables.GetSingle(6));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(66));
            this.Controls.Add(this.editorSplitContainer);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject(StringResolver3.GetResourceString(7783));
            this.Name = StringResolver3.GetResourceString(7786);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedTables.GetInt32(39);
            this.Text = StringResolver3.GetResourceString(7737);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CodeEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.CodeEditorForm_Load);
            this.editorSplitContainer.Panel1.ResumeLayout(false);
            this.editorSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.editorSplitContainer).EndInit();
            this.editorSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.codeEditor).EndInit();
            this.ResumeLayout(false);
        }
    }
}
