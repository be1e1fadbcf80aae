/*
 * Event handlers for the template management form keep its option controls consistent with each
 * other and edit three lists the form owns: CSV export columns, CSS find-and-replace rules and
 * custom code. Column editing shares two fields. ShowSelectedColumn stores the chosen ListViewItem
 * in selectedColumnItem and its code text in selectedColumnCode. ApplyColumn and EditColumnCode
 * act only on that stored item, so a column must be shown before it can be applied or edited. The
 * other handlers enable, disable, hide or reset controls when a checkbox, radio button, combo box
 * or tab changes, and some of them rewrite the output extension text.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
    public partial class TemplateManagement
    {

        private void OnExportDataChanged(object c, EventArgs e)
        {
            if  (exportDataCheckBox.Checked)
            {
                // The prefix test lowercases the extension first, so it ignores case, but the
                // equality test compares the raw text and so is case-sensitive.
                if  (outputExtensionTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41339)) || outputExtensionTextBox.Text == StringResolver3.GetResourceString(41220))
                {
                    outputExtensionTextBox.Text = StringResolver3.GetResourceString(41217);
                }
            }

            // The data file panel follows the checkbox whether or not the extension was rewritten
            // above.
            dataFileGroupPanel.Enabled = exportDataCheckBox.Checked;
        }

        private void ShowSelectedColumn(object c, EventArgs e)
        {
            if  (csvColumnsListView.SelectedItems.Count > EmbeddedTables.GetInt32(0))
            {
                // Only the first selected item is used. It is also cached in selectedColumnItem so
                // that ApplyColumn and EditColumnCode can reach it after the selection changes.
                ListViewItem item = selectedColumnItem = csvColumnsListView.SelectedItems[EmbeddedTables.GetInt32(0)];

                columnNameTextBox.Text = item.Text;

                // An item with too few subitems is padded, with an error message, so that the
                // value subitem read on the next line exists.
                if  (item.SubItems.Count < EmbeddedTables.GetInt32(2))
                {
                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(41226), TextUtilities.ErrorTitle);
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, StringResolver3.GetResourceString(41436)));
                }

                columnValueComboBox.Text = item.SubItems[EmbeddedTables.GetInt32(1)].Text;

                // A second padding step makes sure the code subitem exists before it is read into
                // selectedColumnCode. Unlike the first step, it shows no message.
                if  (item.SubItems.Count < EmbeddedTables.GetInt32(3))
                {
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, StringResolver3.GetResourceString(36666)));
                }

                selectedColumnCode = item.SubItems[EmbeddedTables.GetInt32(2)].Text;

                // Loading a column is what unlocks the editing controls; RemoveColumn sets them
                // from a different table value.
                bool enabled = EmbeddedTables.GetInt32(1) != 0;
                editColumnCodeButton.Enabled = enabled;
                applyColumnButton.Enabled = enabled;
                columnValueComboBox.Enabled = enabled;
                columnNameTextBox.Enabled = enabled;
            }
        }

        private void AddColumn(object c, EventArgs e)
        {
            ListViewItem newItem = new ListViewItem(StringResolver3.GetResourceString(41441));
            // A new column gets a name, a value subitem and a code subitem, so it already has the
            // layout that ShowSelectedColumn pads older items to.
            newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, StringResolver3.GetResourceString(41461)));
            newItem.SubItems.Add(new ListViewItem.ListViewSubItem(newItem, StringResolver3.GetResourceString(36666)));
            csvColumnsListView.Items.Add(newItem);
            newItem.Selected = EmbeddedTables.GetInt32(1) != 0;
            // Selecting the new item does not load it into the editors by itself, so
            // ShowSelectedColumn is called directly to fill the name, value and code fields.
            ShowSelectedColumn(c, e);
        }

        private void RemoveColumn(object c, EventArgs e)
        {
            if  (csvColumnsListView.SelectedItems.Count > EmbeddedTables.GetInt32(0))
            {
                // Only the first selected item is removed. The editing controls are then reset,
                // even if other items are still selected.
                csvColumnsListView.SelectedItems[EmbeddedTables.GetInt32(0)].Remove();

                bool enabled = EmbeddedTables.GetInt32(0) != 0;
                editColumnCodeButton.Enabled = enabled;
                applyColumnButton.Enabled = enabled;
                columnValueComboBox.Enabled = enabled;
                columnNameTextBox.Enabled = enabled;
            }
        }

        private void ApplyColumn(object c, EventArgs e)
        {
            // The cached item is used, not the current list selection, so Apply writes to the
            // column most recently shown. If none has been shown, it does nothing.
            ListViewItem item = selectedColumnItem;

            if  (item != null)
            {
                // A name that is blank after trimming does not overwrite the stored name.
                if  (columnNameTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
                {
                    item.SubItems[EmbeddedTables.GetInt32(0)].Text = columnNameTextBox.Text;
                }

                if  (item.SubItems.Count > EmbeddedTables.GetInt32(1))
                {
                    // A value is refused and replaced with a fixed resource string, with a
                    // warning, only when the item has a code subitem, the value box is empty and
                    // code is present.
                    if  (item.SubItems.Count > EmbeddedTables.GetInt32(2) && columnValueComboBox.Text.Length == 0 && selectedColumnCode.Length > EmbeddedTables.GetInt32(0))
                    {
                        MessageBoxEx.Show(StringResolver3.GetResourceString(41350), TextUtilities.WarningTitle);
                        item.SubItems[EmbeddedTables.GetInt32(1)].Text = StringResolver3.GetResourceString(41700);
                        columnValueComboBox.Text = StringResolver3.GetResourceString(41700);
                    }
                    else
                    {
                        item.SubItems[EmbeddedTables.GetInt32(1)].Text = columnValueComboBox.Text;
                    }
                }

                if  (item.SubItems.Count > EmbeddedTables.GetInt32(2))
                {
                    // The code subitem is written back from selectedColumnCode, which
                    // EditColumnCode may have changed.
                    item.SubItems[EmbeddedTables.GetInt32(2)].Text = selectedColumnCode;
                }
            }
        }

        private void OnColumnDoubleClick(object c, EventArgs e)
        {
            ShowSelectedColumn(c, e);
        }

        private void EditColumnCode(object c, EventArgs e)
        {
            CodeEditorForm editor;
            ListViewItem item = selectedColumnItem;

            if  (item != null)
            {
                editor = new CodeEditorForm();

                // Before the editor opens, the code is reloaded from the item, so the editor
                // starts from what the list holds rather than a stale cached string.
                if  (item.SubItems.Count > EmbeddedTables.GetInt32(2))
                {
                    selectedColumnCode = item.SubItems[EmbeddedTables.GetInt32(2)].Text;
                }

                // The dialog result is cast to int and compared with a table value. Only on a
                // match is the edited code taken and stored in both the field and the code
                // subitem.
                if  ((int)editor.ShowCodeEditorForm(selectedColumnCode) == EmbeddedTables.GetInt32(1))
                {
                    selectedColumnCode = editor.GetCode();
                    item.SubItems[EmbeddedTables.GetInt32(2)].Text = selectedColumnCode;
                }
            }
        }

        private void OnCleaningOffChanged(object c, EventArgs e)
        {
            wordOptionsGroupPanel.Enabled = cleaningOffRadio.Checked;
        }

        private void CompileCustomCode(object c, EventArgs e)
        {
            try
            {
                // Only CacheException is caught here; any other exception thrown while compiling
                // leaves this handler.
                ReflectionHelper.CompileAssembly(customCodeEditor.Text);
                MessageBox.Show(StringResolver3.GetResourceString(41704), TextUtilities.ProgramTitle);
            }
            catch  (CacheException ex)
            {
                MessageBox.Show(ex.Message, TextUtilities.ErrorTitle);
            }
        }

        private void InsertCodeSnippet(object c, EventArgs e)
        {
            if  (codeSnippetComboBox.SelectedIndex >= EmbeddedTables.GetInt32(0))
            {
                // The index is bounds-checked against CodeList before lookup. The as cast would
                // give null for an entry that is not a LanguageOption.
                if  (codeSnippetComboBox.SelectedIndex < codeSnippets.CodeList.Count)
                {
                    LanguageOption option = codeSnippets.CodeList[codeSnippetComboBox.SelectedIndex] as LanguageOption;

                    // Example: if the editor holds "x", the result is "x", a newline, then the
                    // snippet. A whitespace-only editor is replaced by the snippet instead.
                    if  (customCodeEditor.Text.Trim().Length > EmbeddedTables.GetInt32(0))
                    {
                        customCodeEditor.Text = customCodeEditor.Text + Environment.NewLine + option.Code;
                    }
                    else
                    {
                        customCodeEditor.Text = option.Code;
                    }
                }
            }
        }

        private void OnSuperTabChanged(object c, SuperTabStripSelectedTabChangedEventArgs e)
        {
            MessageBoxDialog dialog;

            if  (optionTabs.SelectedTabIndex >= EmbeddedTables.GetInt32(14))
            {
                // RegisteredApp is an enum cast to int. When it matches, the cleanup, report,
                // report settings and browser panels are set from a table value and a warning
                // dialog is shown.
                if  ((int)converterRef.RegisteredApp == EmbeddedTables.GetInt32(2))
                {
                    cleanupGroupPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    reportTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    reportSettingsTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    browserTabPanel.Enabled = EmbeddedTables.GetInt32(0) != 0;
                    dialog = SingletonHolder428.gkf();
                    SingletonHolder429.gkh(dialog, StringResolver3.GetResourceString(41600), TextUtilities.WarningTitle);
                }
            }
        }

        private void OnOutputEncodingChanged(object c, EventArgs e)
        {
            if  (outputEncodingComboBox.SelectedIndex < EmbeddedTables.GetInt32(2))
            {
                // Encodings whose index is below the table value set the BOM checkbox's Enabled
                // from a table value and leave its Checked state alone. Other encodings also set
                // Checked from a table value.
                emitBomCheckBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
                return;
            }

            emitBomCheckBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
            emitBomCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
        }

        private void OnCompressedChanged(object c, EventArgs e)
        {
            // The checked state becomes 0 or 1 and is compared with a table value, so the panel's
            // Enabled follows one state of the checkbox.
            listsAndMathPanel.Enabled = (compressedCheckBox.Checked ? 1 : 0) == EmbeddedTables.GetInt32(0);
        }

        private void OnImagesOutputChanged(object c, EventArgs e)
        {
            // Choosing image output while cleaning is on shows a warning and moves the selection
            // to the cleaning-off radio button.
            if  (outputImagesRadio.Checked && !cleaningOffRadio.Checked)
            {
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(41862), TextUtilities.WarningTitle);
                cleaningOffRadio.Checked = EmbeddedTables.GetInt32(1) != 0;
            }

            // Both tests lowercase the extension, so here the equality test ignores case as well,
            // unlike in OnExportDataChanged.
            if  (outputExtensionTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(42103)) || outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(42096))
            {
                outputExtensionTextBox.Text = StringResolver3.GetResourceString(42109);
            }

            // The same flag drives the visibility of every HTML-related tab below and the Enabled
            // state of the image folder and cleaning controls further down.
            bool shown = (outputImagesRadio.Checked ? 1 : 0) == EmbeddedTables.GetInt32(0);

            ruleBlocksTabItem.Visible = shown;
            cssTabItem.Visible = shown;
            replaceTabItem.Visible = shown;
            tagsTabItem.Visible = shown;
            conversionTabItem.Visible = shown;
            encodingTabItem.Visible = shown;
            splitTabItem.Visible = shown;
            customCodeTabItem.Visible = shown;
            cssAddTabItem.Visible = shown;
            cssRulesTabItem.Visible = shown;
            insertHtmlTabItem.Visible = shown;
            tagAttributesTabItem.Visible = shown;
            dataExportTabItem.Visible = shown;
            headerFooterTabItem.Visible = shown;
            pdfTabItem.Visible = shown;
            fixedHtmlTabItem.Visible = shown;

            // These resets assign Checked on the checkboxes and radio buttons, which raises their
            // change events when the value changes, so any handlers attached to them run as well.
            logChangesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            applyStylesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            bodyOnlyCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            finalRulesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            extraRulesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            showProgressCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            standardRulesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            SetPropertiesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            noCssRadio.Checked = EmbeddedTables.GetInt32(1) != 0;
            pageTitleNoneRadio.Checked = EmbeddedTables.GetInt32(1) != 0;
            splitAtPageBreaksRadio.Checked = EmbeddedTables.GetInt32(1) != 0;
            ditheringCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            convertEndlinesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            addBookmarksCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            flattenListsCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            mergeTablesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            convertFootnotesCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            replaceFontsCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            exportDataCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
            compressedCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;

            // The image save mode box follows the radio button directly, not the shown flag.
            imageSaveModeComboBox.Visible = outputImagesRadio.Checked;

            imagesFolderGroupPanel.Enabled = shown;
            cleaningOnRadio.Enabled = shown;
            keepIntermediateFilesCheckBox.Enabled = shown;
            optimizeOutputCheckBox.Enabled = shown;
            compressedCheckBox.Enabled = shown;
            testTabItem.Visible = EmbeddedTables.GetInt32(0) != 0;
        }

        private void AddCssRule(object c, EventArgs e)
        {
            // An empty find text is rejected and focus returns to the box. A replace text may be
            // empty.
            if  (cssFindTextBox.Text.Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(41991), TextUtilities.ErrorTitle);
                cssFindTextBox.Focus();
                return;
            }

            ListViewItem newItem = new ListViewItem();
            newItem.Checked = EmbeddedTables.GetInt32(0) != 0;
            // The list shows the unescaped find and replace text framed by resource strings, while
            // the stored TextReplacer holds the escaped forms.
            newItem.Text = StringResolver3.GetResourceString(42020) + TextUtilities.UnescapeArgument(cssFindTextBox.Text) + StringResolver3.GetResourceString(42018) + TextUtilities.UnescapeArgument(cssReplaceTextBox.Text) + StringResolver3.GetResourceString(42020);
            newItem.ToolTipText = newItem.Text;

            TextReplacer record = new TextReplacer(TemplateText.EscapeText(cssFindTextBox.Text), TemplateText.EscapeText(cssReplaceTextBox.Text), EmbeddedTables.GetInt32(0) != 0);
            // The rule is added to cssRules as the row is added to the list view, so rule and row
            // are kept in step.
            cssRules.Add(record);

            cssRulesListView.Items.Add(newItem);
            cssFindTextBox.Text = StringResolver3.GetResourceString(36668);
            cssReplaceTextBox.Text = StringResolver3.GetResourceString(36668);
        }

        private void OnCssRuleDoubleClick(object c, EventArgs e)
        {
            ShowSelectedCssRule(c, e);
        }
    }
}
