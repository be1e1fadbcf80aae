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
        private void ImportTemplate(object sender, EventArgs e)
        {
            if (this.wordWrapCheckBox.Checked || this.exclusionsMatchCheckBox.Checked)
            {
                SingletonHolder034.ffv(StringResolver3.GetResourceString(42611), TextUtilities.PrimaryValue);
                this.optionTabs.SelectedTabIndex = 4;
                this.logGroupPanel.Focus();
                return;
            }
            this.openFileDialog.Filter = StringResolver3.GetResourceString(42655);
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!File.Exists(this.openFileDialog.FileName))
            {
                SingletonHolder034.ffv(StringResolver3.GetResourceString(42925) + this.openFileDialog.FileName + StringResolver3.GetResourceString(42935), TextUtilities.FallbackValue);
                return;
            }
            bool confirmChecked = this.confirmCheck.Checked;
            if (confirmChecked)
            {
                this.confirmCheck.Checked = false;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (this.tabControl.SelectedTabIndex == 0)
                {
                    this.UpdateTemplateText();
                }
                string text = ConvertEncoding(this.editor.Text, Encoding.UTF8, this.settings.InputEncoding);
                this.currentFilePath = this.GetConvertedFilePathForTemplateCode(this.openFileDialog.FileName, text);
                if (((int)this.settings.CssMode == 4) || ((int)this.settings.CssMode == 3))
                {
                    this.ImportNames(this.settings.OutputPath);
                    if (File.Exists(this.settings.OutputPath))
                    {
                        File.Delete(this.settings.OutputPath);
                    }
                }
                else
                {
                    this.ApplyRegexReplace(this.currentFilePath);
                }
                File.Delete(this.currentFilePath);
            }
            catch (IOException exception)
            {
                this.Cursor = Cursors.Default;
                if (!exception.Message.StartsWith(StringResolver3.GetResourceString(42679)))
                {
                    throw;
                }
                SingletonHolder034.ffv(StringResolver3.GetResourceString(42834), TextUtilities.FallbackValue);
            }
            catch (COMException exception2)
            {
                this.Cursor = Cursors.Default;
                if (!exception2.Message.Contains(StringResolver3.GetResourceString(42958)))
                {
                    throw;
                }
                SingletonHolder034.ffv(StringResolver3.GetResourceString(42967), TextUtilities.FallbackValue);
            }
            catch (CacheException exception3)
            {
                this.Cursor = Cursors.Default;
                SingletonHolder033.fft(exception3.ToString());
                SingletonHolder034.ffv(exception3.Message, TextUtilities.FallbackValue);
            }
            finally
            {
                this.confirmCheck.Checked = confirmChecked;
            }
            this.Cursor = Cursors.Default;
        }

        private void OpenMarkupLink(object sender, MarkupLinkClickEventArgs e)
        {
             Process.Start(e.HRef);
        }

        private void ShowFindDialog(object sender, EventArgs e)
        {
            this.aboutEditor.FindReplace.ShowFind();
        }

        private void SelectAllText(object sender, EventArgs e)
        {
            this.aboutEditor.Selection.SelectAll();
        }

        private void CopySelection(object sender, EventArgs e)
        {
            this.aboutEditor.Clipboard.Copy();
        }

        private void OpenOutputFile(object sender, EventArgs e)
        {
            if (File.Exists(this.currentFilePath))
            {
                Process.Start(this.currentFilePath);
            }
        }

        private void AddEntry2(object sender, EventArgs e)
        {
            if (this.browserComboBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39015), TextUtilities.FallbackValue);
                this.browserComboBox.Focus();
            }
            else if (this.browserEditor.Text.Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(38912), TextUtilities.FallbackValue);
                this.browserEditor.Focus();
            }
            else
            {
                DocumentSetting setting = new DocumentSetting(this.browserEditor.Text, this.browserComboBox.Text);
                ListViewItem item = new ListViewItem();
                if (this.browserCheckBoxFour.Checked)
                {
                    setting.Source = (ImportMode)0;
                }
                else if (this.browserCheckBoxThree.Checked)
                {
                    setting.Source = (ImportMode)1;
                }
                else if (this.browserCheckBoxTwo.Checked)
                {
                    setting.Source = (ImportMode)2;
                }
                else if (this.browserCheckBox.Checked)
                {
                    setting.Source = (ImportMode)3;
                }
                item.Text = setting.Describe();
                item.ToolTipText = item.Text;
                this.browserListView.Items.Add(item);
                this.lines.Add(setting);
                this.browserEditor.Text = "";
            }
        }

        private void RunDefaultAction(object sender, EventArgs e)
        {
             this.LoadSelectedEntry(sender, e);
        }

        private void UpdateEntry(object sender, EventArgs e)
        {
            if (this.browserListView.SelectedItems.Count > 0)
            {
                if (this.browserComboBox.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(38952), TextUtilities.FallbackValue);
                    this.browserComboBox.Focus();
                    return;
                }
                if (this.browserEditor.Text.Length == 0)
                {
                    MessageBoxEx.Show(StringResolver3.GetResourceString(39125), TextUtilities.FallbackValue);
                    this.browserEditor.Focus();
                    return;
                }
                DocumentSetting setting = new DocumentSetting(this.browserEditor.Text, this.browserComboBox.Text);
                ListViewItem item = new ListViewItem();
                if (this.browserCheckBoxFour.Checked)
                {
                    setting.Source = (ImportMode)0;
                }
                else if (this.browserCheckBoxThree.Checked)
                {
                    setting.Source = (ImportMode)1;
                }
                else if (this.browserCheckBoxTwo.Checked)
                {
                    setting.Source = (ImportMode)2;
                }
                else if (this.browserCheckBox.Checked)
                {
                    setting.Source = (ImportMode)3;
                }
                this.lines[this.browserListView.SelectedIndices[0]] = setting;
                item.Text = setting.Describe();
                item.ToolTipText = item.Text;
                this.browserListView.Items[this.browserListView.SelectedIndices[0]] = item;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39165), TextUtilities.PrimaryValue);
        }

        private void RemoveEntry2(object sender, EventArgs e)
        {
            if (this.browserListView.SelectedItems.Count > 0)
            {
                this.lines.RemoveAt(this.browserListView.SelectedIndices[0]);
                this.browserListView.SelectedItems[0].Remove();
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39066), TextUtilities.PrimaryValue);
        }

        private void LoadSelectedEntry(object sender, EventArgs e)
        {
            if (this.browserListView.SelectedItems.Count > 0)
            {
                DocumentSetting setting = this.lines[this.browserListView.SelectedIndices[0]] as DocumentSetting;
                this.browserComboBox.Text = setting.Description;
                this.browserEditor.Text = TextUtilities.SanitizeText(setting.Name);
                if ((int)setting.Source == 0)
                {
                    this.browserCheckBoxFour.Checked = true;
                }
                if ((int)setting.Source == 1)
                {
                    this.browserCheckBoxThree.Checked = true;
                }
                if ((int)setting.Source == 2)
                {
                    this.browserCheckBoxTwo.Checked = true;
                }
                if ((int)setting.Source == 3)
                {
                    this.browserCheckBox.Checked = true;
                }
                this.browserForwardButton.Enabled = true;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39099), TextUtilities.PrimaryValue);
        }

        private void ValidateFields(object sender, EventArgs e)
        {
            if (this.backupCompressCheckBox.Checked && ((this.headerEditor.Text.Length > 0) || (this.footerEditor.Text.Length > 0)))
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39268), TextUtilities.PrimaryValue);
            }
        }

        private void OpenWebsite(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(StringResolver3.GetResourceString(39219));
        }

        private void SyncCadEnabled(object sender, EventArgs e)
        {
            this.browserUrlTextBox.Enabled = this.browserHideCheckBox.Checked;
        }

        private void SyncPanelEnabled(object sender, EventArgs e)
        {
             this.macrosPanel.Enabled = this.confirmCheck.Checked;
        }

        private void AddSecondaryEntry(object sender, EventArgs e)
        {
            if (this.filterBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39386), TextUtilities.FallbackValue);
                this.filterBox.Focus();
                return;
            }
            if (this.snippetsTextBox.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(39423), TextUtilities.FallbackValue);
                this.snippetsTextBox.Focus();
                return;
            }
            ListViewItem item = new ListViewItem();
            item.Checked = false;
            item.Text = StringResolver3.GetResourceString(39315) + TextUtilities.SanitizeText(this.filterBox.Text) + StringResolver3.GetResourceString(39313) + TextUtilities.SanitizeText(this.snippetsTextBox.Text) + StringResolver3.GetResourceString(39315);
            item.ToolTipText = item.Text;
            NameValuePair pair = new NameValuePair(TemplateText.EscapeText(this.filterBox.Text), TemplateText.EscapeText(this.snippetsTextBox.Text));
            this.entryCache.Add(pair);
            this.componentListView.Items.Add(item);
            this.snippetsTextBox.Text = "";
        }

        private void LoadSecondaryEntry(object sender, EventArgs e)
        {
            if (this.componentListView.SelectedItems.Count > 0)
            {
                NameValuePair pair = this.entryCache[this.componentListView.SelectedIndices[0]] as NameValuePair;
                this.filterBox.Text = TextUtilities.SanitizeText(pair.Key);
                this.snippetsTextBox.Text = TextUtilities.SanitizeText(pair.Value);
                this.snippetsRemoveButton.Enabled = true;
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39320), TextUtilities.PrimaryValue);
        }

        private void UpdateSecondaryEntry(object sender, EventArgs e)
        {
            if (this.componentListView.SelectedItems.Count > 0)
            {
                NameValuePair pair = new NameValuePair(TemplateText.EscapeText(this.filterBox.Text), TemplateText.EscapeText(this.snippetsTextBox.Text));
                this.entryCache[this.componentListView.SelectedIndices[0]] = pair;
                ListViewItem item = this.componentListView.Items[this.componentListView.SelectedIndices[0]];
                item.Text = StringResolver3.GetResourceString(39493) + TextUtilities.SanitizeText(this.filterBox.Text) + StringResolver3.GetResourceString(39491) + TextUtilities.SanitizeText(this.snippetsTextBox.Text) + StringResolver3.GetResourceString(39493);
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39498), TextUtilities.PrimaryValue);
        }

        private void RemoveSecondaryEntry(object sender, EventArgs e)
        {
            if (this.componentListView.SelectedItems.Count > 0)
            {
                this.entryCache.RemoveAt(this.componentListView.SelectedIndices[0]);
                this.componentListView.SelectedItems[0].Remove();
                return;
            }
            MessageBoxEx.Show(StringResolver3.GetResourceString(39531), TextUtilities.PrimaryValue);
        }

        private void ForwardKeyAction(object sender, EventArgs e)
        {
            this.AddEntry(sender, e);
        }

        private void EnableOptionWhenFilled(object sender, EventArgs e)
        {
            if (this.nameBox.Text.Length > 0)
            {
                this.matchCaseCheck.Checked = true;
            }
        }
    }
}
