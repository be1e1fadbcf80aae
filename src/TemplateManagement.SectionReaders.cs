using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using log4net;
using ScintillaNET;
using System;
using System.Windows.Forms;

namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        private void AddHtmlInsertLine(string text, ImportMode mode)
        {
            text = text.Replace(StringResolver3.GetResourceString(48394), StringResolver3.GetResourceString(48393));
            string[] parts = text.Split(new char[1] { (char)EmbeddedTables.GetInt32(262) });
            if (parts.Length != 5)
            {
                LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(48415) + text);
                return;
            }

            string name = TextUtilities.UnescapeArgument(parts[1]);
            string value = TextUtilities.UnescapeArgument(parts[3]);
            DocumentSetting setting = new DocumentSetting(value, name, mode);
            htmlInserts.Add(setting);
            ListViewItem item = new ListViewItem();
            item.Text = setting.Describe();
            item.ToolTipText = item.Text;
            htmlInsertsListView.Items.Add(item);
        }

        private void LoadCodeBlock(string key, CodeLevel level, ref Scintilla editor)
        {
            CommentBlock block = templateStore.Find(key, level);
            if (block == null)
            {
                return;
            }

            string content = block.Body;
            string[] entries = content.Split(new char[1] { (char)EmbeddedTables.GetInt32(19) });
            for (int i = 0; i < entries.Length; i++)
            {
                string entry = entries[i];
                string trimmed = entry.Trim();
                string lower = entry.Trim().ToLower();
                if (lower.Length <= 5 || lower.StartsWith(StringResolver3.GetResourceString(48430)))
                {
                    continue;
                }

                if (lower.StartsWith(StringResolver3.GetResourceString(48429)))
                {
                    SetEditorTextFromLine(trimmed, ref editor, 5);
                    continue;
                }

                if (lower.StartsWith(StringResolver3.GetResourceString(48583)) || lower.StartsWith(StringResolver3.GetResourceString(48595)))
                {
                    SetEditorTextFromLine(trimmed, ref editor, 3);
                }
            }
        }

        private void SetEditorTextFromLine(string text, ref Scintilla editor, int expectedParts = 5)
        {
            text = text.Replace(StringResolver3.GetResourceString(48623), StringResolver3.GetResourceString(48618));
            string[] parts = text.Split(new char[1] { (char)EmbeddedTables.GetInt32(262) });
            if (parts.Length == expectedParts)
            {
                editor.Text = TextUtilities.UnescapeArgument(parts[expectedParts - 2]);
                return;
            }

            LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(48624) + text);
        }

        private void LoadCssRules(string key)
        {
            cssRules.Clear();
            cssRulesListView.Items.Clear();
            CommentBlock block = templateStore.Find(key, (CodeLevel)EmbeddedTables.GetInt32(6));
            if (block == null)
            {
                return;
            }

            string content = block.Body;
            string[] entries = content.Split(new char[1] { (char)EmbeddedTables.GetInt32(19) });
            for (int i = 0; i < entries.Length; i++)
            {
                string entry = entries[i];
                string trimmed = entry.Trim();
                string lower = entry.Trim().ToLower();
                if (lower.Length <= 5 || lower.StartsWith(StringResolver3.GetResourceString(48515)))
                {
                    continue;
                }

                if (lower.StartsWith(StringResolver3.GetResourceString(48526)))
                {
                    AddCssRuleLine(trimmed, false);
                }
            }
        }

        private void AddCssRuleLine(string text, bool isChecked)
        {
            text = text.Replace(StringResolver3.GetResourceString(48541), StringResolver3.GetResourceString(48536));
            string[] parts = text.Split(new char[1] { (char)EmbeddedTables.GetInt32(262) });
            if (parts.Length != 5)
            {
                LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(48567) + text);
                return;
            }

            string search = TextUtilities.UnescapeArgument(parts[1]);
            string replacement = TextUtilities.UnescapeArgument(parts[3]);
            TextReplacer replacer = new TextReplacer(search, replacement, isChecked);
            cssRules.Add(replacer);
            ListViewItem item = new ListViewItem();
            item.Checked = isChecked;
            item.Text = string.Concat(new string[5]
            {
                StringResolver3.GetResourceString(48558),
                TextUtilities.UnescapeArgument(search),
                StringResolver3.GetResourceString(48556),
                TextUtilities.UnescapeArgument(replacement),
                StringResolver3.GetResourceString(48558)
            });
            item.ToolTipText = item.Text;
            cssRulesListView.Items.Add(item);
        }

        private void LoadKeptCssStyles(string key)
        {
            keepCssStylesTextBox.Text = "";
            CommentBlock block = templateStore.Find(key, (CodeLevel)EmbeddedTables.GetInt32(7));
            if (block == null)
            {
                return;
            }

            string content = block.Body;
            string[] entries = content.Split(new char[1] { (char)EmbeddedTables.GetInt32(19) });
            for (int i = 0; i < entries.Length; i++)
            {
                string entry = entries[i];
                string trimmed = entry.Trim();
                string lower = entry.Trim().ToLower();
                if (lower.Length <= 5 || lower.StartsWith(StringResolver3.GetResourceString(48710)))
                {
                    continue;
                }

                if (lower.StartsWith(StringResolver3.GetResourceString(48709)))
                {
                    AddKeptCssStyle(trimmed);
                }
            }
        }

        private void AddKeptCssStyle(string text)
        {
            text = text.Replace(StringResolver3.GetResourceString(48743), StringResolver3.GetResourceString(48738));
            string[] parts = text.Split(new char[1] { (char)EmbeddedTables.GetInt32(262) });
            if (parts.Length != 5)
            {
                LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(48650) + text);
                return;
            }

            string path = parts[3].Replace(StringResolver3.GetResourceString(48738), StringResolver3.GetResourceString(48743));
            path = path.Replace(StringResolver3.GetResourceString(48641), StringResolver3.GetResourceString(48652));
            path = path.Replace(StringResolver3.GetResourceString(48759), StringResolver3.GetResourceString(48754));
            string result = TextCleaner.MatchGroup(path, StringResolver3.GetResourceString(48752), new int?(1));
            keepCssStylesTextBox.Text = keepCssStylesTextBox.Text + result + StringResolver3.GetResourceString(48744);
        }

        private string BuildKeptCssStylesText()
        {
            string summary = "";
            string[] textLines = keepCssStylesTextBox.Lines;
            for (int i = 0; i < textLines.Length; i++)
            {
                string line = textLines[i];
                if (line.Trim().Length <= 0)
                {
                    continue;
                }

                summary = string.Concat(new string[6]
                {
                    summary,
                    StringResolver3.GetResourceString(48669),
                    line.Trim(),
                    StringResolver3.GetResourceString(48875),
                    GetPropertySeparator(),
                    StringResolver3.GetResourceString(48873)
                });
            }

            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(7), summary);
        }

        private void LoadRuleBlock(string key, CodeLevel level, ref CheckBoxX checkBox)
        {
            CommentBlock block = templateStore.Find(key, level);
            if (block == null)
            {
                checkBox.Checked = false;
                settings.IsEmbedded = false;
                return;
            }

            ruleBlocks.Add(block);
            checkBox.Checked = true;
            settings.IsEmbedded = true;
        }

        private void LoadTagAttributes(string key)
        {
            tagAttributes.Clear();
            tagAttributesListView.Items.Clear();
            CommentBlock block = templateStore.Find(key, (CodeLevel)EmbeddedTables.GetInt32(28));
            if (block == null)
            {
                return;
            }

            string content = block.Body;
            string[] entries = content.Split(new char[1] { (char)EmbeddedTables.GetInt32(19) });
            for (int i = 0; i < entries.Length; i++)
            {
                string entry = entries[i];
                string lower = entry.Trim().ToLower();
                if (lower.Length <= 5 || lower.StartsWith(StringResolver3.GetResourceString(48895)))
                {
                    continue;
                }

                if (!lower.StartsWith(StringResolver3.GetResourceString(48890)))
                {
                    continue;
                }

                string text = entry.Trim().Replace(StringResolver3.GetResourceString(48790), StringResolver3.GetResourceString(48789));
                string[] parts = text.Split(new char[1] { (char)EmbeddedTables.GetInt32(262) });
                if (parts.Length != 5)
                {
                    LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(48800) + text);
                    continue;
                }

                string name = TextUtilities.UnescapeArgument(parts[1]);
                string value = TextUtilities.UnescapeArgument(parts[3]);
                NameValuePair pair = new NameValuePair(name, value);
                tagAttributes.Add(pair);
                ListViewItem item = new ListViewItem();
                item.Text = string.Concat(new string[5]
                {
                    StringResolver3.GetResourceString(48795),
                    TextUtilities.UnescapeArgument(name),
                    StringResolver3.GetResourceString(48793),
                    TextUtilities.UnescapeArgument(value),
                    StringResolver3.GetResourceString(48795)
                });
                item.ToolTipText = item.Text;
                tagAttributesListView.Items.Add(item);
            }
        }
    }
}
