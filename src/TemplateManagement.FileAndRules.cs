/*
 * Edits a single template file and its cleaning settings through form controls. Renaming moves the
 * file on disk and refreshes the template list on mainForm, and saving re-encodes the editor text
 * before writing it to templatePath. Delete tags, delete attributes and replace rules are each
 * held twice, as list view rows and as entries in deleteTags, deleteAttributes and replaceRules.
 * The row and entry at each index must match, because removal and checkbox handlers look up the
 * entry by the row's index. UpdateControlStates ties the cleaning and output radio buttons to
 * which option groups are enabled or visible.
 */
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

        /// <summary>
        /// Returns false only when the target name is already taken, so the caller can stop and
        /// leave the user on the name field. When the name is unchanged it returns true without
        /// touching the disk.
        /// </summary>
        private bool RenameTemplate()
        {
            // The comparison is an exact string match, so a change in letter case alone counts as
            // a rename.
            if (Path.GetFileNameWithoutExtension(templatePath) != fileNameBox.Text)
            {
                // The new path keeps the old folder and the workspace extension, so only the base
                // name changes. For example, a template at folder\old with "new" typed becomes
                // folder\new plus FileWorkspace.FileExtension.
                string newPath = Path.GetDirectoryName(templatePath) + Path.DirectorySeparatorChar.ToString()
                                    + fileNameBox.Text + FileWorkspace.FileExtension;

                if (File.Exists(newPath))
                {
                    //Warn the user
                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43877), TextUtilities.ErrorTitle);

                    // Switches to the first tab of both tab controls so that the focused name box
                    // is actually visible.
                    tabControl.SelectedTabIndex = 0;
                    optionTabs.SelectedTabIndex = 0;
                    fileNameBox.Focus();
                    return false;
                }

                File.Move(templatePath, newPath);
                // templatePath must follow the move before FillTemplates runs, because later saves
                // write to this field.
                templatePath = newPath;
                mainForm.FillTemplates();
                mainForm.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(templatePath));
            }

            return true;
        }

        private void UndoEdit(object sender, EventArgs e)
        {
            // CanUndo is checked first so an empty history does nothing.
            if (editor.UndoRedo.CanUndo)
                editor.UndoRedo.Undo();
        }

        private void OnEditorChanged(object sender, EventArgs e)
        {

        }

        private void SaveTemplate()
        {
            // The confirmation dialog appears only when the registry flag is set. Any answer other
            // than Yes leaves the file and the modified flags untouched.
            if (ApplicationRegistry.GetFlag(AppRegistry.WarnBeforeTemplateSave))
            {
                if (saveWarningForm.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }
            }

            // The editor text is converted from UTF-8 to the template's input encoding, and the
            // file is written in that same encoding.
            string text = ConvertEncoding(editor.Text, Encoding.UTF8, settings.InputEncoding);

            //Alter existing file
            File.WriteAllText(templatePath, text,
                                settings.InputEncoding);

            // If the write throws, these two calls are skipped, so the form stays marked as
            // modified and mainForm is not told of a save.
            ClearModifiedFlags();
            mainForm.AfterSaveTemplate();
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            Close();
        }

        private void BrowseOutputFolder(object sender, EventArgs e)
        {
            // The dialog is pre-set only from an existing folder. Otherwise it keeps whatever path
            // it last held, which can be the one chosen by BrowseImagesFolder, since both share
            // folderBrowserDialog. Cancelling leaves the text box as it was.
            if (Directory.Exists(outputFolderTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = outputFolderTextBox.Text;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                outputFolderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void BrowseImagesFolder(object sender, EventArgs e)
        {
            if (Directory.Exists(imagesAbsoluteFolderTextBox.Text))
            {
                folderBrowserDialog.SelectedPath = imagesAbsoluteFolderTextBox.Text;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                imagesAbsoluteFolderTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void AddDeleteTag(object sender, EventArgs e)
        {
            // Whitespace-only input is ignored, but the untrimmed text is stored. For example, " p
            // " is kept with its spaces, unlike attributes, which are trimmed.
            if (deleteTagComboBox.Text.Trim().Length > 0)
            {
                System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem();
                listItem.Checked = withContentCheckBox.Checked;
                listItem.Text = deleteTagComboBox.Text;
                // The row is added before its deleteTags entry exists. DeleteTagChecked's bounds
                // check skips any check event raised for it at that moment.
                deleteTagsListView.Items.Add(listItem);

                TextFlagPair phrase = new TextFlagPair(listItem.Text, listItem.Checked);
                deleteTags.Add(phrase);
            }
        }

        private void RemoveDeleteTag(object sender, EventArgs e)
        {
            if (deleteTagsListView.SelectedItems.Count > 0)
            {
                // Only the first selected row is removed. Its index is read before the row is
                // removed, so the entry and the row at the same position go together.
                deleteTags.RemoveAt(deleteTagsListView.SelectedIndices[0]);
                deleteTagsListView.SelectedItems[0].Remove();
            }
        }

        private void AddDeleteAttribute(object sender, EventArgs e)
        {
            if (deleteAttributeComboBox.Text.Trim().Length > 0)
            {
                deleteAttributesListView.Items.Add(deleteAttributeComboBox.Text.Trim());
                deleteAttributes.Add(deleteAttributeComboBox.Text.Trim());
            }
        }

        private void RemoveDeleteAttribute(object sender, EventArgs e)
        {
            if (deleteAttributesListView.SelectedItems.Count > 0)
            {
                deleteAttributes.RemoveAt(deleteAttributesListView.SelectedIndices[0]);
                deleteAttributesListView.SelectedItems[0].Remove();
            }
        }

        private void AddReplaceRule(object sender, EventArgs e)
        {
            // Only the find text is required. The key and replacement may be empty.
            if (ruleFindTextBox.Text.Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(43817), TextUtilities.ErrorTitle);
                ruleFindTextBox.Focus();
                return;
            }

            ListViewItem listItem = new ListViewItem();
            listItem.Checked = ruleRegexCheckBox.Checked;

            // The row caption wraps the unescaped key, find and replace texts between resource
            // separators. The key and its leading separator are left out when no key is given.
            if (ruleKeyTextBox.Text.Length > 0)
            {
                listItem.Text = string.Concat(new string[]
                {
                    StringResolver3.GetResourceString(43990),
                    TextUtilities.UnescapeArgument(ruleKeyTextBox.Text),
                    StringResolver3.GetResourceString(43988),
                    TextUtilities.UnescapeArgument(ruleFindTextBox.Text),
                    StringResolver3.GetResourceString(43999),
                    TextUtilities.UnescapeArgument(ruleReplaceTextBox.Text),
                    StringResolver3.GetResourceString(44006)
                });
            }
            else
            {
                listItem.Text = string.Concat(new string[]
                {
                    StringResolver3.GetResourceString(44006),
                    TextUtilities.UnescapeArgument(ruleFindTextBox.Text),
                    StringResolver3.GetResourceString(43999),
                    TextUtilities.UnescapeArgument(ruleReplaceTextBox.Text),
                    StringResolver3.GetResourceString(44006)
                });
            }

            // count stays null unless the count input is switched on, so a rule without a limit
            // stores null rather than a number.
            int? count = null;
            if (ruleCountInput.LockUpdateChecked)
            {
                listItem.Text = listItem.Text + StringResolver3.GetResourceString(44004)
                                + ruleCountInput.Value.ToString() + StringResolver3.GetResourceString(44003);
                count = ruleCountInput.Value;
            }

            listItem.ToolTipText = listItem.Text;

            // The stored rule uses escaped text, while the caption above shows the unescaped form.
            ListItem entry = new ListItem(
                TemplateText.EscapeText(ruleKeyTextBox.Text),
                TemplateText.EscapeText(ruleFindTextBox.Text),
                TemplateText.EscapeText(ruleReplaceTextBox.Text),
                ruleRegexCheckBox.Checked, count);

            // Rule and row are appended together so their indexes stay aligned for
            // RemoveReplaceRule and ReplaceRuleChecked.
            replaceRules.Add(entry);
            replaceRulesListView.Items.Add(listItem);

            // Clears the inputs so the next rule starts empty, including turning off the count
            // limit.
            ruleFindTextBox.Text = "";
            ruleReplaceTextBox.Text = "";
            ruleKeyTextBox.Text = "";
            ruleCountInput.LockUpdateChecked = false;
        }

        private void RemoveReplaceRule(object sender, EventArgs e)
        {
            if (replaceRulesListView.SelectedItems.Count > 0)
            {
                replaceRules.RemoveAt(replaceRulesListView.SelectedIndices[0]);
                replaceRulesListView.SelectedItems[0].Remove();
                return;
            }

            // Reached only when no row is selected.
            MessageBoxEx.Show(StringResolver3.GetResourceString(44001), TextUtilities.WarningTitle);
        }

        private void OnCleanModeChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            // Each notice depends on the combination at the moment of the change. Turning cleaning
            // off while standard rules are on shows one notice, and that box is then unchecked at
            // the end of this method.
            if (!cleaningOnRadio.Checked && standardRulesCheckBox.Checked)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(43918), TextUtilities.InformationTitle);
            }
            else if (cleaningOnRadio.Checked && !standardRulesCheckBox.Checked)
            {
                if (outputHtml5Radio.Checked || outputHtmlRadio.Checked || outputXhtmlRadio.Checked)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(44227), TextUtilities.InformationTitle);
                    optionTabs.SelectedTab = ruleBlocksTabItem;
                }
            }

            // Fields are reloaded from the editor before the controls are enabled or hidden below.
            LoadFieldsFromEditor();

            standardRulesCheckBox.Enabled = cleaningOnRadio.Checked;
            useBreaksCheckBox.Enabled = !cleaningOnRadio.Checked;
            imagesNameTextBox.Visible = !cleaningOnRadio.Checked;

            // The Word options panel is left as it is while fixed HTML output is selected, and the
            // PDF tab is changed only while PDF output is selected.
            if (!outputFixedHtmlRadio.Checked)
            {
                wordOptionsGroupPanel.Enabled = !cleaningOnRadio.Checked;
            }

            if (outputPdfRadio.Checked)
            {
                pdfTabItem.Visible = !cleaningOnRadio.Checked;
            }

            if (!cleaningOnRadio.Checked)
            {
                standardRulesCheckBox.Checked = false;
            }
        }

        private void OnSetPropertiesChanged(object sender, EventArgs e)
        {
            propertiesGroupPanel.Enabled = SetPropertiesCheckBox.Checked;
        }

        private void OnTitleAutomaticChanged(object sender, EventArgs e)
        {
            // Checking the box fills in a fixed resource text and locks the field. Unchecking it
            // re-enables the field but keeps that text. The Author, Comments and Subject handlers
            // below follow the same pattern.
            if (TitleAutomaticCheckBox.Checked)
            {
                TitleTextBox.Text = StringResolver3.GetResourceString(44305);
                TitleTextBox.Enabled = false;
                return;
            }

            TitleTextBox.Enabled = true;
        }

        private void OnAuthorAutomaticChanged(object sender, EventArgs e)
        {
            if (AuthorAutomaticCheckBox.Checked)
            {
                AuthorTextBox.Text = StringResolver3.GetResourceString(44313);
                AuthorTextBox.Enabled = false;
                return;
            }

            AuthorTextBox.Enabled = true;
        }

        private void OnCommentsAutomaticChanged(object sender, EventArgs e)
        {
            if (CommentsAutomaticCheckBox.Checked)
            {
                CommentsTextBox.Text = StringResolver3.GetResourceString(44334);
                CommentsTextBox.Enabled = false;
                return;
            }

            CommentsTextBox.Enabled = true;
        }

        private void OnSubjectAutomaticChanged(object sender, EventArgs e)
        {
            if (SubjectAutomaticCheckBox.Checked)
            {
                SubjectTextBox.Text = StringResolver3.GetResourceString(44340);
                SubjectTextBox.Enabled = false;
                return;
            }

            SubjectTextBox.Enabled = true;
        }

        private void ReplaceRuleChecked(object sender, ItemCheckedEventArgs e)
        {
            // Skips check events for rows that have no matching rule entry yet, which keeps the
            // lookup within range.
            if (e.Item.Index < replaceRules.Count)
            {
                ListItem item = replaceRules[e.Item.Index] as ListItem;
                item.IsActive = e.Item.Checked;
            }
        }

        private void DeleteTagChecked(object sender, ItemCheckedEventArgs e)
        {
            // A row added by AddDeleteTag appears before its entry, so its index can equal
            // deleteTags.Count and the flag update is skipped.
            if (e.Item.Index < deleteTags.Count)
            {
                TextFlagPair item = deleteTags[e.Item.Index] as TextFlagPair;
                item.Enabled = e.Item.Checked;
            }
        }
        #endregion
    }
}
