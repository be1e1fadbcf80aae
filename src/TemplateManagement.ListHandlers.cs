/*
 * Event handlers for a template management form. One handler runs the current template over a
 * document the user picks and collects class names, from either a separate CSS file or the
 * converted HTML. It then deletes the files it read. The other handlers edit two lists, HTML
 * inserts and tag attributes, turn dependent controls on or off, and run small editor and link
 * actions. Each list keeps a backing collection (htmlInserts, tagAttributes) and a ListView
 * aligned by index, so every add, update and remove must change both at the same position.
 */
namespace WordCleaner
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    public partial class TemplateManagement : Office2007Form
    {
        /// <summary>
        /// Class names can only be collected when CSS is emitted as style content, so the no-CSS
        /// and inline-CSS modes are refused. In that case the user is sent to the fifth options tab
        /// and the CSS mode panel gets focus, before any file dialog opens.
        /// </summary>
        private void ImportClassNamesFromDocument(object sender, EventArgs e)
        {
            if (this.noCssRadio.Checked || this.inlineCssRadio.Checked)
            {
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(42611), TextUtilities.WarningTitle);
                this.optionTabs.SelectedTabIndex = 4;
                this.cssModeGroupPanel.Focus();
                return;
            }
            this.openFileDialog.Filter = StringResolver3.GetResourceString(42655);
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The dialog result alone is not relied on; a missing file produces an error message
            // that wraps the chosen path between two resource strings.
            if (!File.Exists(this.openFileDialog.FileName))
            {
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(42925) + this.openFileDialog.FileName + StringResolver3.GetResourceString(42935), TextUtilities.ErrorTitle);
                return;
            }
            // The split-output option is cleared for the duration of the conversion and restored
            // in the finally block. This keeps the user's choice whether the conversion succeeds,
            // is handled below, or rethrows.
            bool confirmChecked = this.splitOutputCheckBox.Checked;
            if (confirmChecked)
            {
                this.splitOutputCheckBox.Checked = false;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // When the first tab is selected, UpdateTemplateText runs before the editor text
                // is read, so the conversion uses the refreshed text.
                if (this.tabControl.SelectedTabIndex == 0)
                {
                    this.UpdateTemplateText();
                }
                // The editor text is re-encoded from UTF-8 into the configured input encoding
                // before conversion. The returned path is stored in currentFilePath, which
                // OpenOutputFile also reads.
                string text = ConvertEncoding(this.editor.Text, Encoding.UTF8, this.settings.InputEncoding);
                this.currentFilePath = this.GetConvertedFilePathForTemplateCode(this.openFileDialog.FileName, text);
                // In both separate-file modes the class names come from the file at
                // settings.CssFilePath, which is deleted afterwards if it exists. In every other
                // mode that reaches here, they are read from the converted HTML.
                if ((this.settings.CssMode == CSSType.CSSInSeparateCustomFile) || (this.settings.CssMode == CSSType.CSSInSeparateFile))
                {
                    this.ReadClassNamesFromCss(this.settings.CssFilePath);
                    if (File.Exists(this.settings.CssFilePath))
                    {
                        File.Delete(this.settings.CssFilePath);
                    }
                }
                else
                {
                    this.ReadClassNamesFromHtml(this.currentFilePath);
                }
                // The converted output is deleted in both branches once its class names have been
                // read.
                File.Delete(this.currentFilePath);
            }
            catch (IOException exception)
            {
                // The cursor is reset before a possible rethrow, because the reset after the try
                // block is skipped when an exception propagates.
                this.Cursor = Cursors.Default;
                // Only IOExceptions whose message starts with the resource prefix get the friendly
                // message; any other IOException is rethrown to the caller.
                if (!exception.Message.StartsWith(StringResolver3.GetResourceString(42679)))
                {
                    throw;
                }
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(42834), TextUtilities.ErrorTitle);
            }
            catch (COMException exception2)
            {
                this.Cursor = Cursors.Default;
                // COMExceptions are filtered the same way, but with a substring match on the
                // message instead of a prefix match.
                if (!exception2.Message.Contains(StringResolver3.GetResourceString(42958)))
                {
                    throw;
                }
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(42967), TextUtilities.ErrorTitle);
            }
            catch (CacheException exception3)
            {
                // CacheExceptions are never rethrown: the full exception text goes to the error
                // log and only its message is shown to the user.
                this.Cursor = Cursors.Default;
                AppSettings.LogError(exception3.ToString());
                MainEasyForm.ShowMessage(exception3.Message, TextUtilities.ErrorTitle);
            }
            finally
            {
                this.splitOutputCheckBox.Checked = confirmChecked;
            }
            // This is reached after success or after a handled exception, so the cursor is reset
            // even where a catch block already did it.
            this.Cursor = Cursors.Default;
        }

        private void OpenMarkupLink(object sender, MarkupLinkClickEventArgs e)
        {
             // The link's HRef is started through the shell, so its default handler opens it.
             Process.Start(e.HRef);
        }

        private void ShowFindDialog(object sender, EventArgs e)
        {
            this.outputEditor.FindReplace.ShowFind();
        }

        private void SelectAllText(object sender, EventArgs e)
        {
            this.outputEditor.Selection.SelectAll();
        }

        private void CopySelection(object sender, EventArgs e)
        {
            this.outputEditor.Clipboard.Copy();
        }

        private void OpenOutputFile(object sender, EventArgs e)
        {
            // Nothing happens, and no message appears, when the last converted file no longer
            // exists.
            if (File.Exists(this.currentFilePath))
            {
                Process.Start(this.currentFilePath);
            }
        }

        private void AddHtmlInsert(object sender, EventArgs e)
        {
            // The tag must be non-blank after trimming, but the code is only checked for zero
            // length, so code made only of whitespace is accepted.
            if (this.insertTagComboBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39015), TextUtilities.ErrorTitle);
                this.insertTagComboBox.Focus();
            }
            else if (this.insertCodeEditor.Text.Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(38912), TextUtilities.ErrorTitle);
                this.insertCodeEditor.Focus();
            }
            else
            {
                DocumentSetting setting = new DocumentSetting(this.insertCodeEditor.Text, this.insertTagComboBox.Text);
                ListViewItem item = new ListViewItem();
                // If no position radio is checked, InsertPosition keeps whatever value the
                // DocumentSetting constructor gave it.
                if (this.afterOpeningTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.AfterOpeningTag;
                }
                else if (this.beforeOpeningTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.BeforeOpeningTag;
                }
                else if (this.afterClosingTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.AfterClosingTag;
                }
                else if (this.beforeClosingTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.BeforeClosingTag;
                }
                // The list text and tooltip both come from Describe, so they change whenever the
                // setting's description format changes.
                item.Text = setting.Describe();
                item.ToolTipText = item.Text;
                // Appending to the ListView and to htmlInserts together keeps the two aligned by
                // index for the update and remove handlers.
                this.htmlInsertsListView.Items.Add(item);
                this.htmlInserts.Add(setting);
                // Only the code is cleared; the tag stays so more inserts for the same tag can be
                // added quickly.
                this.insertCodeEditor.Text = "";
            }
        }

        /// <summary>
        /// Editing only loads the selection into the fields; UpdateHtmlInsert writes the changes
        /// back.
        /// </summary>
        private void EditSelectedHtmlInsert(object sender, EventArgs e)
        {
             this.ShowSelectedHtmlInsert(sender, e);
        }

        private void UpdateHtmlInsert(object sender, EventArgs e)
        {
            // The same validation as AddHtmlInsert applies, but each failure returns early so
            // nothing is replaced.
            if (this.htmlInsertsListView.SelectedItems.Count > 0)
            {
                if (this.insertTagComboBox.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(38952), TextUtilities.ErrorTitle);
                    this.insertTagComboBox.Focus();
                    return;
                }
                if (this.insertCodeEditor.Text.Length == 0)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(39125), TextUtilities.ErrorTitle);
                    this.insertCodeEditor.Focus();
                    return;
                }
                DocumentSetting setting = new DocumentSetting(this.insertCodeEditor.Text, this.insertTagComboBox.Text);
                ListViewItem item = new ListViewItem();
                if (this.afterOpeningTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.AfterOpeningTag;
                }
                else if (this.beforeOpeningTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.BeforeOpeningTag;
                }
                else if (this.afterClosingTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.AfterClosingTag;
                }
                else if (this.beforeClosingTagRadio.Checked)
                {
                    setting.InsertPosition = ImportMode.BeforeClosingTag;
                }
                // The first selected index picks the slot in both collections. For example, with
                // the third row selected, htmlInserts[2] and Items[2] are both replaced by the new
                // setting and item.
                this.htmlInserts[this.htmlInsertsListView.SelectedIndices[0]] = setting;
                item.Text = setting.Describe();
                item.ToolTipText = item.Text;
                this.htmlInsertsListView.Items[this.htmlInsertsListView.SelectedIndices[0]] = item;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39165), TextUtilities.WarningTitle);
        }

        private void RemoveHtmlInsert(object sender, EventArgs e)
        {
            if (this.htmlInsertsListView.SelectedItems.Count > 0)
            {
                // The backing entry is removed by index before the ListView item, while the
                // selection that supplies the index still exists.
                this.htmlInserts.RemoveAt(this.htmlInsertsListView.SelectedIndices[0]);
                this.htmlInsertsListView.SelectedItems[0].Remove();
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39066), TextUtilities.WarningTitle);
        }

        private void ShowSelectedHtmlInsert(object sender, EventArgs e)
        {
            if (this.htmlInsertsListView.SelectedItems.Count > 0)
            {
                DocumentSetting setting = this.htmlInserts[this.htmlInsertsListView.SelectedIndices[0]] as DocumentSetting;
                this.insertTagComboBox.Text = setting.TagName;
                // The stored HTML is unescaped for display; the escaped form stays in the setting.
                this.insertCodeEditor.Text = TextUtilities.UnescapeArgument(setting.HtmlCode);
                // Separate if statements are enough because a setting has one position, so at most
                // one radio is checked here.
                if (setting.InsertPosition == ImportMode.AfterOpeningTag)
                {
                    this.afterOpeningTagRadio.Checked = true;
                }
                if (setting.InsertPosition == ImportMode.BeforeOpeningTag)
                {
                    this.beforeOpeningTagRadio.Checked = true;
                }
                if (setting.InsertPosition == ImportMode.AfterClosingTag)
                {
                    this.afterClosingTagRadio.Checked = true;
                }
                if (setting.InsertPosition == ImportMode.BeforeClosingTag)
                {
                    this.beforeClosingTagRadio.Checked = true;
                }
                // The update button is only enabled once a selection has been loaded, so an update
                // always follows a load.
                this.updateInsertButton.Enabled = true;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39099), TextUtilities.WarningTitle);
        }

        private void OnBodyOnlyChanged(object sender, EventArgs e)
        {
            // This only warns when a header or footer is already filled in; the checkbox stays
            // checked.
            if (this.bodyOnlyCheckBox.Checked && ((this.headerEditor.Text.Length > 0) || (this.footerEditor.Text.Length > 0)))
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39268), TextUtilities.WarningTitle);
            }
        }

        private void OpenWebsite(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(StringResolver3.GetResourceString(39219));
        }

        private void OnApplyNameCaseChanged(object sender, EventArgs e)
        {
            // The culture name box can be edited only while name-case handling is enabled.
            this.cultureNameTextBox.Enabled = this.applyNameCaseCheckBox.Checked;
        }

        private void OnSplitOutputChanged(object sender, EventArgs e)
        {
             // The split options panel follows the checkbox, including when
             // ImportClassNamesFromDocument clears and restores it.
             this.splitOptionsPanel.Enabled = this.splitOutputCheckBox.Checked;
        }

        private void AddTagAttributeEntry(object sender, EventArgs e)
        {
            if (this.attributeTagComboBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39386), TextUtilities.ErrorTitle);
                this.attributeTagComboBox.Focus();
                return;
            }
            if (this.attributeNameTextBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39423), TextUtilities.ErrorTitle);
                this.attributeNameTextBox.Focus();
                return;
            }
            ListViewItem item = new ListViewItem();
            item.Checked = false;
            // The visible text uses unescaped values wrapped in resource strings, while the stored
            // pair below holds EscapeText values. The list shows readable text but the collection
            // keeps the escaped form.
            item.Text = StringResolver3.GetResourceString(39315) + TextUtilities.UnescapeArgument(this.attributeTagComboBox.Text) + StringResolver3.GetResourceString(39313) + TextUtilities.UnescapeArgument(this.attributeNameTextBox.Text) + StringResolver3.GetResourceString(39315);
            item.ToolTipText = item.Text;
            NameValuePair pair = new NameValuePair(TemplateText.EscapeText(this.attributeTagComboBox.Text), TemplateText.EscapeText(this.attributeNameTextBox.Text));
            // The pair and the ListView item are added together so their indexes stay aligned;
            // only the attribute name is cleared, and the tag stays for the next entry.
            this.tagAttributes.Add(pair);
            this.tagAttributesListView.Items.Add(item);
            this.attributeNameTextBox.Text = "";
        }

        private void ShowSelectedTagAttribute(object sender, EventArgs e)
        {
            if (this.tagAttributesListView.SelectedItems.Count > 0)
            {
                NameValuePair pair = this.tagAttributes[this.tagAttributesListView.SelectedIndices[0]] as NameValuePair;
                // Stored values are unescaped back into the fields, which mirrors the escaping
                // done when entries are added or updated.
                this.attributeTagComboBox.Text = TextUtilities.UnescapeArgument(pair.Key);
                this.attributeNameTextBox.Text = TextUtilities.UnescapeArgument(pair.Value);
                // The remove button is enabled only after a selection has been loaded.
                this.removeTagAttributeButton.Enabled = true;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39320), TextUtilities.WarningTitle);
        }

        private void UpdateTagAttributeEntry(object sender, EventArgs e)
        {
            if (this.tagAttributesListView.SelectedItems.Count > 0)
            {
                // The backing pair is replaced at the first selected index, and the existing
                // ListView item's text is changed in place rather than replaced.
                NameValuePair pair = new NameValuePair(TemplateText.EscapeText(this.attributeTagComboBox.Text), TemplateText.EscapeText(this.attributeNameTextBox.Text));
                this.tagAttributes[this.tagAttributesListView.SelectedIndices[0]] = pair;
                ListViewItem item = this.tagAttributesListView.Items[this.tagAttributesListView.SelectedIndices[0]];
                item.Text = StringResolver3.GetResourceString(39493) + TextUtilities.UnescapeArgument(this.attributeTagComboBox.Text) + StringResolver3.GetResourceString(39491) + TextUtilities.UnescapeArgument(this.attributeNameTextBox.Text) + StringResolver3.GetResourceString(39493);
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39498), TextUtilities.WarningTitle);
        }

        private void RemoveTagAttributeEntry(object sender, EventArgs e)
        {
            if (this.tagAttributesListView.SelectedItems.Count > 0)
            {
                // As with HTML inserts, the backing entry goes first while the selected index is
                // still valid, then the ListView item itself.
                this.tagAttributes.RemoveAt(this.tagAttributesListView.SelectedIndices[0]);
                this.tagAttributesListView.SelectedItems[0].Remove();
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39531), TextUtilities.WarningTitle);
        }

        private void OnAddRuleClick(object sender, EventArgs e)
        {
            // This delegates to AddReplaceRule, which does the real work.
            this.AddReplaceRule(sender, e);
        }

        private void OnRuleKeyChanged(object sender, EventArgs e)
        {
            // Entering any key text turns on the regex option, but clearing the text leaves that
            // option checked.
            if (this.ruleKeyTextBox.Text.Length > 0)
            {
                this.ruleRegexCheckBox.Checked = true;
            }
        }
    }
}
