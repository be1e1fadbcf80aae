using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
    public class CodeEditorForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ScintillaNET.Scintilla scintilla1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.Editors.ComboItem comboItem1;
        private SnippetStore arq = new SnippetStore();

        public CodeEditorForm()
        {
            InitializeComponent();
            scintilla1.Margins[0].Width = EmbeddedTables.GetInt32(41);
            scintilla1.ConfigurationManager.Language = "cs";
            scintilla1.LineWrapping.Mode = ScintillaNET.LineWrappingMode.Word;
            scintilla1.LineWrapping.VisualFlags = (ScintillaNET.LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
            comboBoxEx1.Items.Clear();
            foreach (LanguageOption item in arq.CodeList)
            {
                ComboBoxItem combo = new ComboBoxItem();
                combo.Text = item.Method;
                comboBoxEx1.Items.Add(combo);
            }
        }

        public DialogResult ShowCodeEditorForm(string code)
        {
            scintilla1.Text = code;
            return ShowDialog();
        }

        private void Escolha_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveWindowSettings();
        }

        public string GetCode()
        {
            return scintilla1.Text;
        }

        private void SaveWindowSettings()
        {
            SingletonHolder019.SetMaximized(SingletonHolder018.GetSettings(), WindowState == FormWindowState.Maximized);
            if (WindowState == FormWindowState.Normal)
            {
                SingletonHolder020.SetSize(SingletonHolder018.GetSettings(), Size);
                SingletonHolder021.SetLocation(SingletonHolder018.GetSettings(), Location);
            }
            SingletonHolder018.GetSettings().Save();
        }

        private void CodeEditorForm_Load(object sender, EventArgs e)
        {
            if (SingletonHolder022.GetMaximized(SingletonHolder018.GetSettings()))
            {
                WindowState = FormWindowState.Maximized;
                return;
            }
            WindowState = FormWindowState.Normal;
            Size size = SingletonHolder023.GetSize(SingletonHolder018.GetSettings());
            if (size.Width > 0)
            {
                size = SingletonHolder023.GetSize(SingletonHolder018.GetSettings());
                if (size.Height > 0)
                {
                    Size = SingletonHolder023.GetSize(SingletonHolder018.GetSettings());
                }
            }
            Point location = SingletonHolder024.GetLocation(SingletonHolder018.GetSettings());
            if (location.X >= 0)
            {
                location = SingletonHolder024.GetLocation(SingletonHolder018.GetSettings());
                if (location.Y >= 0)
                {
                    Location = SingletonHolder024.GetLocation(SingletonHolder018.GetSettings());
                }
            }
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            try
            {
                ReflectionHelper.CompileAssembly(scintilla1.Text);
                MessageBox.Show("Feito! Volte e clique em 'O código foi alterado' para executar o código.", TextUtilities.DefaultFormat);
            }
            catch (CacheException ex)
            {
                MessageBox.Show(ex.Message, TextUtilities.FallbackValue);
            }
        }

        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEx1.SelectedIndex < 0)
            {
                return;
            }
            if (comboBoxEx1.SelectedIndex >= arq.CodeList.Count)
            {
                return;
            }
            LanguageOption op = arq.CodeList[comboBoxEx1.SelectedIndex] as LanguageOption;
            if (scintilla1.Text.Trim().Length > 0)
            {
                Control last = scintilla1;
                last.Text = last.Text + Environment.NewLine + op.Code;
            }
            else
            {
                scintilla1.Text = op.Code;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeEditorForm));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scintilla1 = new ScintillaNET.Scintilla();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.scintilla1).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = StringResolver3.GetResourceString(7882);
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.scintilla1);
            this.splitContainer1.Panel2.Controls.Add(this.comboBoxEx1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonX4);
            this.splitContainer1.Panel2.Controls.Add(this.buttonX1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonX2);
            this.splitContainer1.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(66));
            this.splitContainer1.SplitterDistance = EmbeddedTables.GetInt32(67);
            this.splitContainer1.TabIndex = 0;
            // 
            // scintilla1
            // 
            this.scintilla1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scintilla1.Location = new System.Drawing.Point(0, 0);
            this.scintilla1.Name = StringResolver3.GetResourceString(7735);
            this.scintilla1.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(67));
            this.scintilla1.Styles.BraceBad.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.BraceLight.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.CallTip.FontName = StringResolver3.GetResourceString(7927);
            this.scintilla1.Styles.ControlChar.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.Default.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.IndentGuide.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.LastPredefined.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.LineNumber.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.Styles.Max.FontName = StringResolver3.GetResourceString(7898);
            this.scintilla1.TabIndex = 5;
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = StringResolver3.GetResourceString(7832);
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = EmbeddedTables.GetInt32(68);
            this.comboBoxEx1.Items.AddRange(new object[] { this.comboItem1 });
            this.comboBoxEx1.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(69), EmbeddedTables.GetInt32(3));
            this.comboBoxEx1.Name = StringResolver3.GetResourceString(7850);
            this.comboBoxEx1.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(70), EmbeddedTables.GetInt32(41));
            this.comboBoxEx1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.comboBoxEx1.TabIndex = 3;
            this.comboBoxEx1.WatermarkText = StringResolver3.GetResourceString(7703);
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = StringResolver3.GetResourceString(7714);
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.buttonX4.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.buttonX4.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(71), EmbeddedTables.GetInt32(3));
            this.buttonX4.Name = StringResolver3.GetResourceString(7808);
            this.buttonX4.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(72), EmbeddedTables.GetInt32(23));
            this.buttonX4.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.buttonX4.TabIndex = 2;
            this.buttonX4.Text = StringResolver3.GetResourceString(7805);
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.buttonX1.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(73), EmbeddedTables.GetInt32(3));
            this.buttonX1.Name = StringResolver3.GetResourceString(7845);
            this.buttonX1.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.buttonX1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Text = StringResolver3.GetResourceString(7775);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = (System.Windows.Forms.AccessibleRole)EmbeddedTables.GetInt32(18);
            this.buttonX2.ColorTable = (DevComponents.DotNetBar.eButtonColor)EmbeddedTables.GetInt32(3);
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonX2.Location = new System.Drawing.Point(EmbeddedTables.GetInt32(74), EmbeddedTables.GetInt32(3));
            this.buttonX2.Name = StringResolver3.GetResourceString(7694);
            this.buttonX2.Size = new System.Drawing.Size(EmbeddedTables.GetInt32(22), EmbeddedTables.GetInt32(23));
            this.buttonX2.Style = (DevComponents.DotNetBar.eDotNetBarStyle)EmbeddedTables.GetInt32(6);
            this.buttonX2.TabIndex = 0;
            this.buttonX2.Text = StringResolver3.GetResourceString(7741);
            // 
            // CodeEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedTables.GetSingle(5), EmbeddedTables.GetSingle(6));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(EmbeddedTables.GetInt32(65), EmbeddedTables.GetInt32(66));
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)resources.GetObject(StringResolver3.GetResourceString(7783));
            this.Name = StringResolver3.GetResourceString(7786);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)EmbeddedTables.GetInt32(39);
            this.Text = StringResolver3.GetResourceString(7737);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Escolha_FormClosing);
            this.Load += new System.EventHandler(this.CodeEditorForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.scintilla1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
