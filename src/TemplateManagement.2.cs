using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        private void SaveWindowState()
        {
            SingletonHolder018.fep().TemplatePreviewFileName = aboutTextBox.Text;
            SingletonHolder018.fep().TemplateManagementMaximized = WindowState == FormWindowState.Maximized;
            if (WindowState != FormWindowState.Maximized)
            {
                SingletonHolder018.fep().TemplateManagementSize = Size;
                SingletonHolder018.fep().TemplateManagementPosition = Location;
            }
            SingletonHolder018.fep().Save();
        }

        #region Event Handling for Template Managment
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveWindowState();
            foreach (string fileLocation in pendingItems)
            {
                if (File.Exists(fileLocation))
                {
                    try
                    {
                        File.Delete(fileLocation);
                        var templateResourcesDirectory = System.IO.Path.GetDirectoryName(fileLocation) + StringResolver3.GetResourceString(43160) + System.IO.Path.GetFileNameWithoutExtension(fileLocation);
                        if (Directory.Exists(templateResourcesDirectory))
                        {
                            Directory.Delete(templateResourcesDirectory, true);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            pendingItems = new ArrayList();

            e.Cancel = true;
            this.Hide();
        }

        private void ClearInputs(object sender, EventArgs e)
        {
            sortComboBox.SelectedIndex = -1;
            pathTextBox.Text = "";
            pathTextBox.WatermarkText = "";
            descriptionTextBox.Text = "";
            descriptionTextBox.WatermarkText = "";
            firstTextBox.Text = "";
            firstTextBox.WatermarkText = "";
            fourthTextBox.Text = "";
            fourthTextBox.WatermarkText = "";
        }

        private void ShowTemplateFields(object sender, EventArgs e)
        {
            if (sortComboBox.SelectedIndex < 0)
            {
                return;
            }

            if (sortComboBox.SelectedIndex == 0)
            {
                this.PopulateStyles();
            }
            else
            {
                this.PopulateCategories();
            }

            string pathHint = FileWorkspace.ConversionTable[sortComboBox.SelectedIndex, 1];
            hintToolTip.SetToolTip(pathTextBox, pathHint);
            pathTextBox.WatermarkText = pathHint;
            bool visible = pathHint.Length > 0;
            pathTextBox.Visible = visible;
            descriptionLabel.Visible = visible;

            string descriptionHint = FileWorkspace.ConversionTable[sortComboBox.SelectedIndex, 2];
            hintToolTip.SetToolTip(descriptionTextBox, descriptionHint);
            descriptionTextBox.WatermarkText = descriptionHint;
            visible = descriptionHint.Length > 0;
            descriptionTextBox.Visible = visible;
            categoryLabel.Visible = visible;

            string firstHint = FileWorkspace.ConversionTable[sortComboBox.SelectedIndex, EmbeddedTables.GetInt32(3)];
            hintToolTip.SetToolTip(firstTextBox, firstHint);
            firstTextBox.WatermarkText = firstHint;
            visible = firstHint.Length > 0;
            firstTextBox.Visible = visible;
            pathLabel.Visible = visible;

            string fourthHint = FileWorkspace.ConversionTable[sortComboBox.SelectedIndex, EmbeddedTables.GetInt32(39)];
            hintToolTip.SetToolTip(fourthTextBox, fourthHint);
            fourthTextBox.WatermarkText = fourthHint;
            visible = fourthHint.Length > 0;
            fourthTextBox.Visible = visible;
            fourthLabel.Visible = visible;
        }

        private void ResetComboText(object sender, EventArgs e)
        {
            if (sortComboBox.Text == defaultStyleName)
            {
                sortComboBox.Text = "";
            }
        }

        private void SwallowKeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        #region Event Handling for Insert Buttons

        private void AppendInsertToThirdBox(object sender, EventArgs e)
        {
            pathTextBox.Text += categoryBox.Text;
        }

        private void AppendInsertToSecondBox(object sender, EventArgs e)
        {
            descriptionTextBox.Text += categoryBox.Text;
        }

        private void AppendInsertToFirstBox(object sender, EventArgs e)
        {
            firstTextBox.Text += categoryBox.Text;
        }
        #endregion

        #region Event Handling for Template Body Editing
        private void CopyTemplateToEditor(object sender, EventArgs e)
        {
            if (sortComboBox.SelectedIndex < 0)
            {
                return;
            }

            string templateSourceCode = sortComboBox.Items[sortComboBox.SelectedIndex].ToString() + StringResolver3.GetResourceString(43174);
            if (pathTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43172) + pathTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (descriptionTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + descriptionTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (firstTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + firstTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (fourthTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + fourthTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            templateSourceCode += StringResolver3.GetResourceString(43169);

            editor.AppendText(templateSourceCode);
            editor.Focus();
            editor.Scrolling.ScrollToLine(editor.Lines.Count - 1);
        }

        private void CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        internal void LoadFieldsFromEditor()
        {
            string templateCode = editor.Lines.Current.Text;
            for (int i = 0; i < FileWorkspace.ConversionTable.GetLength(0); i++)
            {
                if (!templateCode.StartsWith(FileWorkspace.ConversionTable[i, 0] + StringResolver3.GetResourceString(43178)))
                {
                    continue;
                }

                sortComboBox.SelectedIndex = i;
                templateCode = templateCode.Replace(StringResolver3.GetResourceString(43176), StringResolver3.GetResourceString(43191));
                string[] parts = templateCode.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
                if (parts.Length > 1)
                {
                    pathTextBox.Text = parts[1].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(3))
                {
                    descriptionTextBox.Text = parts[EmbeddedTables.GetInt32(3)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(5))
                {
                    firstTextBox.Text = parts[EmbeddedTables.GetInt32(5)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(7))
                {
                    fourthTextBox.Text = parts[EmbeddedTables.GetInt32(7)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(6))
                {
                    SingletonHolder034.ffv(StringResolver3.GetResourceString(43195), TextUtilities.SecondaryValue);
                }
                return;
            }
        }

        private void ClearEditorSelection(object sender, EventArgs e)
        {
            string templateCode = editor.Lines.Current.Text;
            for (int i = 0; i < FileWorkspace.ConversionTable.GetLength(0); i++)
            {
                if (templateCode.StartsWith(FileWorkspace.ConversionTable[i, 0] + StringResolver3.GetResourceString(43272)))
                {
                    editor.Lines.Current.Select();
                    editor.Selection.Clear();
                    return;
                }
            }
        }

        private void ShowHelpTopic(object sender, EventArgs e)
        {
            Help.ShowHelp(this, StringResolver3.GetResourceString(43286));
        }
        #endregion

        #region Event Handling for Select File Button
        private void BrowseForFile(object sender, EventArgs e)
        {
            openFileDialog.FileName = "";
            openFileDialog.Filter = SingletonHolder070.fip();
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                aboutTextBox.Text = openFileDialog.FileName;
            }
        }

        private void LoadFileIntoPreview(object sender, EventArgs e)
        {
            if (confirmCheck.Checked)
            {
                SingletonHolder034.ffv(StringResolver3.GetResourceString(43471), TextUtilities.PrimaryValue);
                return;
            }

            if (!File.Exists(aboutTextBox.Text))
            {
                SingletonHolder034.ffv(StringResolver3.GetResourceString(43679), TextUtilities.FallbackValue);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.UpdateTemplateText();
                string convertedCode = ConvertEncoding(editor.Text, Encoding.UTF8, settings.InputEncoding);
                currentFilePath = this.GetConvertedFilePathForTemplateCode(aboutTextBox.Text, convertedCode);
                if (!pendingItems.Contains(currentFilePath))
                {
                    pendingItems.Add(currentFilePath);
                }
                string output = File.ReadAllText(currentFilePath, settings.OutputEncoding);
                aboutEditor.Text = output;
                previewBrowser.Navigate(currentFilePath);
                aboutOkButton.Enabled = true;
            }
            catch (IOException ex)
            {
                this.Cursor = Cursors.Default;
                if (ex.Message.StartsWith(StringResolver3.GetResourceString(43417)))
                {
                    SingletonHolder034.ffv(StringResolver3.GetResourceString(43588), TextUtilities.FallbackValue);
                }
                else
                {
                    throw;
                }
            }
            catch (COMException ex)
            {
                this.Cursor = Cursors.Default;
                if (ex.Message.Contains(StringResolver3.GetResourceString(43568)))
                {
                    SingletonHolder034.ffv(StringResolver3.GetResourceString(43577), TextUtilities.FallbackValue);
                }
                else
                {
                    throw;
                }
            }
            catch (CacheException ex)
            {
                this.Cursor = Cursors.Default;
                SingletonHolder033.fft(ex.ToString());
                SingletonHolder034.ffv(ex.Message, TextUtilities.FallbackValue);
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        public string GetConvertedFilePathForTemplateCode(string fileName, string templateSourceCode)
        {
            CleanerOptions previousConverters = mainForm._converters;

            TextCleaner cleaner = SingletonHolder055.fhl(ref converterRef);
            SingletonHolder407.gip(cleaner, SingletonHolder041.fgj());
            cleaner.LoadSettings(templateSourceCode);

            string baseName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            string outputPath = System.IO.Path.GetTempPath() + baseName;
            if (historyIncludeCheckBox.Checked)
            {
                outputPath += StringResolver3.GetResourceString(43861);
            }
            else if (cleanupBackupCheckBox.Checked)
            {
                outputPath += StringResolver3.GetResourceString(43870);
            }
            else
            {
                outputPath += StringResolver3.GetResourceString(43867);
            }

            FileWorkspace workspace = SingletonHolder011.feb();
            string tempFile = SingletonHolder012.fed(workspace) + System.IO.Path.GetRandomFileName();
            File.WriteAllText(tempFile, templateSourceCode, SingletonHolder100.fkx(cleaner).OutputEncoding);
            this.Cursor = Cursors.WaitCursor;
            try
            {
                mainForm._converters = SingletonHolder100.fkx(cleaner);
                mainForm.ConvertFile(fileName, outputPath, tempFile, cleaner);
            }
            finally
            {
                File.Delete(tempFile);
                mainForm._converters = previousConverters;
                this.Cursor = Cursors.Default;
            }
            return outputPath;
        }
    }
}
