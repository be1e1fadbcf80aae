using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace WordCleaner
{
    public partial class TemplateManagement : DevComponents.DotNetBar.Office2007Form
    {
        #region Private Methods

        private bool RenameTemplate()
        {
            if (Path.GetFileNameWithoutExtension(templatePath) != fileNameBox.Text)
            {
                string newPath = Path.GetDirectoryName(templatePath) + Path.DirectorySeparatorChar.ToString()
                                    + fileNameBox.Text + FileWorkspace.FileExtension;

                if (File.Exists(newPath))
                {
                    //Warn the user
                    SingletonHolder034.Invoke(StringResolver3.GetResourceString(43877), TextUtilities.FallbackValue);

                    tabControl.SelectedTabIndex = 0;
                    optionTabs.SelectedTabIndex = 0;
                    fileNameBox.Focus();
                    return false;
                }

                File.Move(templatePath, newPath);
                templatePath = newPath;
                mainForm.FillTemplates();
                mainForm.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(templatePath));
            }

            return true;
        }

        private void UndoEdit(object sender, EventArgs e)
        {
            if (editor.UndoRedo.CanUndo)
                editor.UndoRedo.Undo();
        }

        private void OnEditorChanged(object sender, EventArgs e)
        {

        }

        private void SaveTemplate()
        {
            if (SingletonHolder082.Invoke(AppRegistry.KeyName18))
            {
                if (saveWarningForm.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }
            }

            string text = ConvertEncoding(editor.Text, Encoding.UTF8, settings.InputEncoding);

            //Alter existing file
            File.WriteAllText(templatePath, text,
                                settings.InputEncoding);

            ApplyModifiedFlags();
            mainForm.AfterSaveTemplate();
        }

        private void OpenHelp(object sender, EventArgs e)
        {
            Close();
        }

        private void BrowseSourceFolder(object sender, EventArgs e)
        {
            if (Directory.Exists(folderTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = folderTextBox.Text;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                folderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void BrowseTargetFolder(object sender, EventArgs e)
        {
            if (Directory.Exists(backupFolderTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = backupFolderTextBox.Text;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                backupFolderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void AddRuleItem(object sender, EventArgs e)
        {
            if (fileTypeBox.Text.Trim().Length > 0)
            {
                System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem();
                listItem.Checked = presetDefaultCheckBox.Checked;
                listItem.Text = fileTypeBox.Text;
                TemplateListView.Items.Add(listItem);

                TextFlagPair phrase = new TextFlagPair(listItem.Text, listItem.Checked);
                TemplateItems.Add(phrase);
            }
        }

        private void RemoveRuleItem(object sender, EventArgs e)
        {
            if (TemplateListView.SelectedItems.Count > 0)
            {
                TemplateItems.RemoveAt(TemplateListView.SelectedIndices[0]);
                TemplateListView.SelectedItems[0].Remove();
            }
        }

        private void AddWordItem(object sender, EventArgs e)
        {
            if (presetComboBox.Text.Trim().Length > 0)
            {
                ExcludeListView.Items.Add(presetComboBox.Text.Trim());
                ExcludeNames.Add(presetComboBox.Text.Trim());
            }
        }

        private void RemoveWordItem(object sender, EventArgs e)
        {
            if (ExcludeListView.SelectedItems.Count > 0)
            {
                ExcludeNames.RemoveAt(ExcludeListView.SelectedIndices[0]);
                ExcludeListView.SelectedItems[0].Remove();
            }
        }

        private void AddEntry(object sender, EventArgs e)
        {
            if (patternBox.Text.Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(43817), TextUtilities.FallbackValue);
                patternBox.Focus();
                return;
            }

            ListViewItem listItem = new ListViewItem();
            listItem.Checked = matchCaseCheck.Checked;

            if (nameBox.Text.Length > 0)
            {
                listItem.Text = string.Concat(new string[]
                {
                    StringResolver3.GetResourceString(43990),
                    TextUtilities.SanitizeText(nameBox.Text),
                    StringResolver3.GetResourceString(43988),
                    TextUtilities.SanitizeText(patternBox.Text),
                    StringResolver3.GetResourceString(43999),
                    TextUtilities.SanitizeText(ruleNameTextBox.Text),
                    StringResolver3.GetResourceString(44006)
                });
            }
            else
            {
                listItem.Text = string.Concat(new string[]
                {
                    StringResolver3.GetResourceString(44006),
                    TextUtilities.SanitizeText(patternBox.Text),
                    StringResolver3.GetResourceString(43999),
                    TextUtilities.SanitizeText(ruleNameTextBox.Text),
                    StringResolver3.GetResourceString(44006)
                });
            }

            int? count = null;
            if (countInput.LockUpdateChecked)
            {
                listItem.Text = listItem.Text + StringResolver3.GetResourceString(44004)
                                + countInput.Value.ToString() + StringResolver3.GetResourceString(44003);
                count = countInput.Value;
            }

            listItem.ToolTipText = listItem.Text;

            ListItem entry = new ListItem(
                TemplateText.EscapeText(nameBox.Text),
                TemplateText.EscapeText(patternBox.Text),
                TemplateText.EscapeText(ruleNameTextBox.Text),
                matchCaseCheck.Checked, count);

            ReportList.Add(entry);
            HeaderListView.Items.Add(listItem);

            patternBox.Text = "";
            ruleNameTextBox.Text = "";
            nameBox.Text = "";
            countInput.LockUpdateChecked = false;
        }

        private void RemoveEntry(object sender, EventArgs e)
        {
            if (HeaderListView.SelectedItems.Count > 0)
            {
                ReportList.RemoveAt(HeaderListView.SelectedIndices[0]);
                HeaderListView.SelectedItems[0].Remove();
                return;
            }

            MessageBoxEx.Show(StringResolver3.GetResourceString(44001), TextUtilities.PrimaryValue);
        }

        private void OpenOptions(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            if (!masterCheck.Checked && backupCheck.Checked)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(43918), TextUtilities.SecondaryValue);
            }
            else if (masterCheck.Checked && !backupCheck.Checked)
            {
                if (replaceAllCheckBox.Checked || lastOptionCheck.Checked || autoSaveCheckBox.Checked)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(44227), TextUtilities.SecondaryValue);
                    optionTabs.SelectedTab = historyTabItem;
                }
            }

            LoadFieldsFromEditor();

            backupCheck.Enabled = masterCheck.Checked;
            extraOptionCheck.Enabled = !masterCheck.Checked;
            hiddenBox.Visible = !masterCheck.Checked;

            if (!extraCheck.Checked)
            {
                cleanupGroupPanelFive.Enabled = !masterCheck.Checked;
            }

            if (dependentTabCheck.Checked)
            {
                dependentTab.Visible = !masterCheck.Checked;
            }

            if (!masterCheck.Checked)
            {
                backupCheck.Checked = false;
            }
        }

        private void OnAdvancedCheckChanged(object sender, EventArgs e)
        {
            advancedPanel.Enabled = ApplyAllCheckBox.Checked;
        }

        private void OnExtraOneCheckChanged(object sender, EventArgs e)
        {
            if (TitleCheckBox.Checked)
            {
                TitleTextBox.Text = StringResolver3.GetResourceString(44305);
                TitleTextBox.Enabled = false;
                return;
            }

            TitleTextBox.Enabled = true;
        }

        private void OnExtraTwoCheckChanged(object sender, EventArgs e)
        {
            if (SignatureCheckBox.Checked)
            {
                SignatureTextBox.Text = StringResolver3.GetResourceString(44313);
                SignatureTextBox.Enabled = false;
                return;
            }

            SignatureTextBox.Enabled = true;
        }

        private void OnExtraThreeCheckChanged(object sender, EventArgs e)
        {
            if (FooterCheckBox.Checked)
            {
                FooterTextBox.Text = StringResolver3.GetResourceString(44334);
                FooterTextBox.Enabled = false;
                return;
            }

            FooterTextBox.Enabled = true;
        }

        private void OnSecondaryToggleChanged(object sender, EventArgs e)
        {
            if (PrefixCheckBox.Checked)
            {
                PrefixTextBox.Text = StringResolver3.GetResourceString(44340);
                PrefixTextBox.Enabled = false;
                return;
            }

            PrefixTextBox.Enabled = true;
        }

        private void RuleItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Index < ReportList.Count)
            {
                ListItem item = ReportList[e.Item.Index] as ListItem;
                item.IsPinned = e.Item.Checked;
            }
        }

        private void WordItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Index < TemplateItems.Count)
            {
                TextFlagPair item = TemplateItems[e.Item.Index] as TextFlagPair;
                item.Enabled = e.Item.Checked;
            }
        }
        #endregion
    }
}
