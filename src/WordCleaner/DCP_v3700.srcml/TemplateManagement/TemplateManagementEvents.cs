using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
    public partial class TemplateManagement
    {

        private void UpdateEnableStateFromCheckbox(object c, EventArgs e)
        {
            if  (cleanupBackupCheckBox.Checked)
            {
                if  (backupSuffixTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41339)) || backupSuffixTextBox.Text == StringResolver3.GetResourceString(41220))
                {
                    backupSuffixTextBox.Text = StringResolver3.GetResourceString(41217);
                }
            }

            cleanupGroupPanelTwo.Enabled = cleanupBackupCheckBox.Checked;
        }

        private void LoadSelectedItemDetails(object c, EventArgs e)
        {
            int selectedCount = cleanupListView.SelectedItems.Count;

            if  (selectedCount > EmbeddedTables.GetInt32(0))
            {
                ListViewItem item = selectedListItem = cleanupListView.SelectedItems[EmbeddedTables.GetInt32(0)];

                cleanupLimitTextBox.Text = item.Text;

                if  (item.SubItems.Count < EmbeddedTables.GetInt32(2))
                {
                    SingletonHolder034.ffv(StringResolver3.GetResourceString(41226), TextUtilities.FallbackValue);
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, StringResolver3.GetResourceString(41436)));
                }

                cleanupModeComboBox.Text = item.SubItems[EmbeddedTables.GetInt32(1)].Text;

                if  (item.SubItems.Count < EmbeddedTables.GetInt32(3))
                {
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, StringResolver3.GetResourceString(36666)));
                }

                lastLoadedPath = item.SubItems[EmbeddedTables.GetInt32(2)].Text;

                bool enabled = EmbeddedTables.GetInt32(1) != 0;
                reportPrintButton.Enabled = enabled;
                cleanupOptionsButton.Enabled = enabled;
                cleanupModeComboBox.Enabled = enabled;
                cleanupLimitTextBox.Enabled = enabled;
            }
        }

        private void BuildListItems(object c, EventArgs e)
        {
            ListViewItem newItem = new ListViewItem(StringResolver3.GetResourceString(41441));
            newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, StringResolver3.GetResourceString(41461)));
            newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, StringResolver3.GetResourceString(36666)));
            cleanupListView.Items.Add(newItem);
            newItem.Selected = EmbeddedTables.GetInt32(1) != 0;
            LoadSelectedItemDetails(c, e);
        }

        private void RemoveSelectedItem(object c, EventArgs e)
        {
            int selectedCount = cleanupListView.SelectedItems.Count;

            if  (selectedCount > EmbeddedTables.GetInt32(0))
            {
                cleanupListView.SelectedItems[EmbeddedTables.GetInt32(0)].Remove();

                bool enabled = EmbeddedTables.GetInt32(0) != 0;
                reportPrintButton.Enabled = enabled;
                cleanupOptionsButton.Enabled = enabled;
                cleanupModeComboBox.Enabled = enabled;
                cleanupLimitTextBox.Enabled = enabled;
            }
        }

        private void SaveSelectedItemDetails(object c, EventArgs e)
        {
            ListViewItem item = selectedListItem;

            if  (item != null)
            {
                if  (cleanupLimitTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
                {
                    item.SubItems[EmbeddedTables.GetInt32(0)].Text = cleanupLimitTextBox.Text;
                }

                if  (item.SubItems.Count > EmbeddedTables.GetInt32(1))
                {
                    if  (item.SubItems.Count > EmbeddedTables.GetInt32(2) && cleanupModeComboBox.Text.Length == 0 && lastLoadedPath.Length > EmbeddedTables.GetInt32(0))
                    {
                        MessageBoxEx.Show(StringResolver3.GetResourceString(41350), TextUtilities.PrimaryValue);
                        item.SubItems[EmbeddedTables.GetInt32(1)].Text = StringResolver3.GetResourceString(41700);
                        cleanupModeComboBox.Text = StringResolver3.GetResourceString(41700);
                    }
                    else
                    {
                        item.SubItems[EmbeddedTables.GetInt32(1)].Text = cleanupModeComboBox.Text;
                    }
                }

                if  (item.SubItems.Count > EmbeddedTables.GetInt32(2))
                {
                    item.SubItems[EmbeddedTables.GetInt32(2)].Text = lastLoadedPath;
                }
            }
        }

        private void ForwardClickEvent(object c, EventArgs e)
        {
            LoadSelectedItemDetails(c, e);
        }

        private void ApplyCodeEditorResult(object c, EventArgs e)
        {
            CodeEditorForm editor;
            ListViewItem item = selectedListItem;

            if  (item != null)
            {
                editor = new CodeEditorForm();

                if  (item.SubItems.Count > EmbeddedTables.GetInt32(2))
                {
                    lastLoadedPath = item.SubItems[EmbeddedTables.GetInt32(2)].Text;
                }

                if  ((int)editor.ShowCodeEditorForm(lastLoadedPath) == EmbeddedTables.GetInt32(1))
                {
                    lastLoadedPath = editor.GetCode();
                    item.SubItems[EmbeddedTables.GetInt32(2)].Text = lastLoadedPath;
                }
            }
        }

        private void ToggleDependentControl(object c, EventArgs e)
        {
            cleanupGroupPanelFive.Enabled = scopeDocumentCheckBox.Checked;
        }

        private void RunTextValidation(object c, EventArgs e)
        {
            try
            {
                ReflectionHelper.CompileAssembly(previewEditor.Text);
                MessageBox.Show(StringResolver3.GetResourceString(41704), TextUtilities.DefaultFormat);
            }
            catch  (CacheException ex)
            {
                MessageBox.Show(ex.Message, TextUtilities.FallbackValue);
            }
        }

        private void ShowSelectedEntryText(object c, EventArgs e)
        {
            if  (languageCombo.SelectedIndex >= EmbeddedTables.GetInt32(0))
            {
                int selectedIndex = languageCombo.SelectedIndex;

                if  (selectedIndex < options.CodeList.Count)
                {
                    LanguageOption option = options.CodeList[languageCombo.SelectedIndex] as LanguageOption;

                    if  (previewEditor.Text.Trim().Length > EmbeddedTables.GetInt32(0))
                    {
                        previewEditor.Text = previewEditor.Text + Environment.NewLine + option.Code;
                    }
                    else
                    {
                        previewEditor.Text = option.Code;
                    }
                }
            }
        }

        private void OnSuperTabChanged(object c, SuperTabStripSelectedTabChangedEventArgs e)
        {
            MessageBoxDialog dialog;

            if  (optionTabs.SelectedTabIndex >= EmbeddedTables.GetInt32(14))
            {
                if  ((int)converterRef.RegisteredApp == EmbeddedTables.GetInt32(2))
                {
                    cleanupGroupPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    reportTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    reportSettingsTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    browserTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    dialog = SingletonHolder428.gkf();
                    SingletonHolder429.gkh(dialog, StringResolver3.GetResourceString(41600), TextUtilities.PrimaryValue);
                }
            }
        }

        private void UpdateCheckboxEnabled(object c, EventArgs e)
        {
            int selectedIndex = encodingComboBox.SelectedIndex;

            if  (selectedIndex < EmbeddedTables.GetInt32(2))
            {
                reportIncludeCheckBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
                return;
            }

            reportIncludeCheckBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
            reportIncludeCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
        }

        private void SyncEnabledWithCheckbox(object c, EventArgs e)
        {
            reportPanel.Enabled = (reportTotalsCheckBox.Checked ? 1 : 0) == EmbeddedTables.GetInt32(0);
        }

        private void UpdateOptionVisibility(object c, EventArgs e)
        {
            if  (reportAutoOpenCheckBox.Checked && !scopeDocumentCheckBox.Checked)
            {
                string message = StringResolver3.GetResourceString(41862);
                string caption = TextUtilities.PrimaryValue;
                SingletonHolder034.ffv(message, caption);
                scopeDocumentCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
            }

            if  (backupSuffixTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(42103)) || backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(42096))
            {
                backupSuffixTextBox.Text = StringResolver3.GetResourceString(42109);
            }

            bool shown = (reportAutoOpenCheckBox.Checked ? 1 : 0) == EmbeddedTables.GetInt32(0);

            historyTabItem.Visible = shown;
            editorTabItem.Visible = shown;
            rulesTabItem.Visible = shown;
            logTabItem.Visible = shown;
            securityTabItem.Visible = shown;
            advancedTabItem.Visible = shown;
            previewTabItem.Visible = shown;
            reportTabItem.Visible = shown;
            snippetsDetailTabItem.Visible = shown;
            reportOptionsTabItem.Visible = shown;
            browserTabItem.Visible = shown;
            snippetsTabItem.Visible = shown;
            cleanupTabItem.Visible = shown;
            reportSettingsTabItem.Visible = shown;
            dependentTab.Visible = shown;
            numbersTabItem.Visible = shown;

            autoCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            historyLoggingCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            backupCompressCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            backupOnSaveCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            enableCheck.Checked = EmbeddedTables.GetInt32(0) != 0;
            backupVerifyCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            backupCheck.Checked = EmbeddedTables.GetInt32(0) != 0;
            ApplyAllCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            wordWrapCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
            historyPromptCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
            previewScrollCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
            numbersCheckBoxEleven.Checked = EmbeddedTables.GetInt32(0) != 0;
            reportDetailsCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            reportSummaryCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            reportHeadersCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            browserCheckBoxFive.Checked = EmbeddedTables.GetInt32(0) != 0;
            browserCheckBoxSix.Checked = EmbeddedTables.GetInt32(0) != 0;
            browserCheckBoxSeven.Checked = EmbeddedTables.GetInt32(0) != 0;
            cleanupBackupCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            reportTotalsCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;

            reportFormatComboBox.Visible = reportAutoOpenCheckBox.Checked;

            findOptionsGroupPanel.Enabled = shown;
            masterCheck.Enabled = shown;
            italicCheckBox.Enabled = shown;
            historyTrackCheckBox.Enabled = shown;
            reportTotalsCheckBox.Enabled = shown;
            aboutTabItem.Visible = EmbeddedTables.GetInt32(0) != 0;
        }

        private void AddNewEntryItem(object c, EventArgs e)
        {
            int length = reportOptionsTextBox.Text.Length;

            if  (length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(41991), TextUtilities.FallbackValue);
                reportOptionsTextBox.Focus();
                return;
            }

            ListViewItem newItem = new ListViewItem();
            newItem.Checked = EmbeddedTables.GetInt32(0) != 0;
            newItem.Text = StringResolver3.GetResourceString(42020) + TextUtilities.SanitizeText(reportOptionsTextBox.Text) + StringResolver3.GetResourceString(42018) + TextUtilities.SanitizeText(reportOptionsTextBoxTwo.Text) + StringResolver3.GetResourceString(42020);
            newItem.ToolTipText = newItem.Text;

            TextReplacer record = new TextReplacer(TemplateText.EscapeText(reportOptionsTextBox.Text), TemplateText.EscapeText(reportOptionsTextBoxTwo.Text), EmbeddedTables.GetInt32(0) != 0);
            itemRecords.Add(record);

            reportOptionsListView.Items.Add(newItem);
            reportOptionsTextBox.Text = StringResolver3.GetResourceString(36668);
            reportOptionsTextBoxTwo.Text = StringResolver3.GetResourceString(36668);
        }

        private void ForwardDelegatedEvent(object c, EventArgs e)
        {
            ShowSelectedTemplate2(c, e);
        }
    }
}
