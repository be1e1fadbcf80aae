/*
 * Drives a template editor and preview window. Picking a function fills up to four parameter boxes
 * with hints from FileWorkspace.TemplateFunctions. InsertFunctionCall turns those boxes into a
 * call appended to the editor, and LoadFieldsFromEditor reads the current editor line back into
 * them. PreviewSampleDocument hands the editor text to GetConvertedFilePathForTemplateCode, which
 * runs the main form's conversion on the chosen sample document and shows the output as text and
 * in a browser. Each output path is tracked in previewFiles until the window closes, when those
 * files are deleted and the form is hidden rather than disposed.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WordCleaner.Properties;

namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        /// <summary>
        /// Stores the sample document path and the window layout in application settings. Size and
        /// position are written only when the window is not maximized, so closing while maximized
        /// keeps the last normal bounds for restoring later.
        /// </summary>
        private void SaveWindowState()
        {
            Settings.Default.TemplatePreviewFileName = sampleTextBox.Text;
            Settings.Default.TemplateManagementMaximized = WindowState == FormWindowState.Maximized;
            if (WindowState != FormWindowState.Maximized)
            {
                Settings.Default.TemplateManagementSize = Size;
                Settings.Default.TemplateManagementPosition = Location;
            }
            Settings.Default.Save();
        }

        #region Event Handling for Template Managment
        /// <summary>
        /// Handles every close request: it saves the layout, removes the preview outputs created in
        /// this session, and keeps the form alive for reuse.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveWindowState();
            foreach (string fileLocation in previewFiles)
            {
                if (File.Exists(fileLocation))
                {
                    // A failure on one preview is caught inside the loop, so deletion is still
                    // attempted for the remaining files.
                    try
                    {
                        File.Delete(fileLocation);
                        // The companion folder path is the output file's directory, a resource
                        // string and the file's base name. That folder is deleted recursively once
                        // the file itself is gone.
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

            // The list is replaced so a reopened window starts with no tracked previews.
            previewFiles = new ArrayList();

            // Cancelling the close and hiding keeps this instance and its editor contents, so the
            // same form can be shown again.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Only texts and watermarks are reset, not visibility. With SelectedIndex at -1,
        /// ShowFunctionParameters returns early and InsertFunctionCall does nothing until a
        /// function is chosen again.
        /// </summary>
        private void ClearInputs(object sender, EventArgs e)
        {
            functionComboBox.SelectedIndex = -1;
            firstParameterTextBox.Text = "";
            firstParameterTextBox.WatermarkText = "";
            secondParameterTextBox.Text = "";
            secondParameterTextBox.WatermarkText = "";
            thirdParameterTextBox.Text = "";
            thirdParameterTextBox.WatermarkText = "";
            fourthParameterTextBox.Text = "";
            fourthParameterTextBox.WatermarkText = "";
        }

        /// <summary>
        /// Combo index i matches row i of TemplateFunctions. Column 0 holds the function name and
        /// later columns hold hint text. An empty hint hides both the box and its label, which also
        /// keeps that parameter out of InsertFunctionCall, since that method checks Visible.
        /// </summary>
        private void ShowFunctionParameters(object sender, EventArgs e)
        {
            if (functionComboBox.SelectedIndex < 0)
            {
                return;
            }

            // Index 0 fills the insert list with option names, and every other function gets the
            // general insert names.
            if (functionComboBox.SelectedIndex == 0)
            {
                this.FillInsertOptionNames();
            }
            else
            {
                this.FillInsertNames();
            }

            string pathHint = FileWorkspace.TemplateFunctions[functionComboBox.SelectedIndex, 1];
            hintToolTip.SetToolTip(firstParameterTextBox, pathHint);
            firstParameterTextBox.WatermarkText = pathHint;
            bool visible = pathHint.Length > 0;
            firstParameterTextBox.Visible = visible;
            firstParameterLabel.Visible = visible;

            string descriptionHint = FileWorkspace.TemplateFunctions[functionComboBox.SelectedIndex, 2];
            hintToolTip.SetToolTip(secondParameterTextBox, descriptionHint);
            secondParameterTextBox.WatermarkText = descriptionHint;
            visible = descriptionHint.Length > 0;
            secondParameterTextBox.Visible = visible;
            secondParameterLabel.Visible = visible;

            // The column for this hint comes from EmbeddedTables rather than a literal index.
            string firstHint = FileWorkspace.TemplateFunctions[functionComboBox.SelectedIndex, EmbeddedTables.GetInt32(3)];
            hintToolTip.SetToolTip(thirdParameterTextBox, firstHint);
            thirdParameterTextBox.WatermarkText = firstHint;
            visible = firstHint.Length > 0;
            thirdParameterTextBox.Visible = visible;
            thirdParameterLabel.Visible = visible;

            string fourthHint = FileWorkspace.TemplateFunctions[functionComboBox.SelectedIndex, EmbeddedTables.GetInt32(39)];
            hintToolTip.SetToolTip(fourthParameterTextBox, fourthHint);
            fourthParameterTextBox.WatermarkText = fourthHint;
            visible = fourthHint.Length > 0;
            fourthParameterTextBox.Visible = visible;
            fourthParameterLabel.Visible = visible;
        }

        /// <summary>
        /// Clears the prompt text so it is not kept as part of what the user types or selects.
        /// </summary>
        private void ResetComboText(object sender, EventArgs e)
        {
            if (functionComboBox.Text == functionPrompt)
            {
                functionComboBox.Text = "";
            }
        }

        /// <summary>
        /// Marking every key as handled stops the attached control from acting on keyboard input.
        /// </summary>
        private void SwallowKeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        #region Event Handling for Insert Buttons

        /// <summary>
        /// Appends rather than replaces, so several insert values can be chained into one
        /// parameter.
        /// </summary>
        private void AppendInsertToFirstParameter(object sender, EventArgs e)
        {
            firstParameterTextBox.Text += insertValueComboBox.Text;
        }

        private void AppendInsertToSecondParameter(object sender, EventArgs e)
        {
            secondParameterTextBox.Text += insertValueComboBox.Text;
        }

        private void AppendInsertToThirdParameter(object sender, EventArgs e)
        {
            thirdParameterTextBox.Text += insertValueComboBox.Text;
        }
        #endregion

        #region Event Handling for Template Body Editing
        /// <summary>
        /// Builds one call as the item text, an opening piece, each visible parameter wrapped in
        /// resource separators, and a closing piece. The first parameter is preceded by a different
        /// piece than the later ones. Hidden boxes add nothing, so a function with two hints
        /// produces a call with two arguments.
        /// </summary>
        private void InsertFunctionCall(object sender, EventArgs e)
        {
            if (functionComboBox.SelectedIndex < 0)
            {
                return;
            }

            string templateSourceCode = functionComboBox.Items[functionComboBox.SelectedIndex].ToString() + StringResolver3.GetResourceString(43174);
            if (firstParameterTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43172) + firstParameterTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (secondParameterTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + secondParameterTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (thirdParameterTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + thirdParameterTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            if (fourthParameterTextBox.Visible)
            {
                templateSourceCode = templateSourceCode + StringResolver3.GetResourceString(43170) + fourthParameterTextBox.Text + StringResolver3.GetResourceString(43172);
            }
            templateSourceCode += StringResolver3.GetResourceString(43169);

            editor.AppendText(templateSourceCode);
            editor.Focus();
            // Scrolling to the last line brings the appended call into view.
            editor.Scrolling.ScrollToLine(editor.Lines.Count - 1);
        }

        private void CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Scans the rows in order and stops at the first function whose name plus a resource
        /// suffix starts the current editor line. It selects that function, rewrites the line with
        /// a resource replacement, splits it on a single character and copies selected parts into
        /// the boxes.
        /// </summary>
        internal void LoadFieldsFromEditor()
        {
            string templateCode = editor.Lines.Current.Text;
            for (int i = 0; i < FileWorkspace.TemplateFunctions.GetLength(0); i++)
            {
                if (!templateCode.StartsWith(FileWorkspace.TemplateFunctions[i, 0] + StringResolver3.GetResourceString(43178)))
                {
                    continue;
                }

                functionComboBox.SelectedIndex = i;
                templateCode = templateCode.Replace(StringResolver3.GetResourceString(43176), StringResolver3.GetResourceString(43191));
                string[] parts = templateCode.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
                if (parts.Length > 1)
                {
                    // Each extracted part gets a second replacement before it is shown. Boxes
                    // whose part index is beyond the split result keep their previous text.
                    firstParameterTextBox.Text = parts[1].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(3))
                {
                    secondParameterTextBox.Text = parts[EmbeddedTables.GetInt32(3)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(5))
                {
                    thirdParameterTextBox.Text = parts[EmbeddedTables.GetInt32(5)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                if (parts.Length > EmbeddedTables.GetInt32(7))
                {
                    fourthParameterTextBox.Text = parts[EmbeddedTables.GetInt32(7)].Replace(StringResolver3.GetResourceString(43191), StringResolver3.GetResourceString(43197));
                }
                // A part count above this bound shows an information message. Parts past the
                // fourth box are not placed anywhere.
                if (parts.Length > EmbeddedTables.GetInt32(6))
                {
                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43195), TextUtilities.InformationTitle);
                }
                // Returning here means later rows are never tested, even if they also match.
                return;
            }
        }

        /// <summary>
        /// Removes the current line only when it starts with a known function name plus a resource
        /// suffix. Other lines are left unchanged.
        /// </summary>
        private void DeleteFunctionLine(object sender, EventArgs e)
        {
            string templateCode = editor.Lines.Current.Text;
            for (int i = 0; i < FileWorkspace.TemplateFunctions.GetLength(0); i++)
            {
                if (templateCode.StartsWith(FileWorkspace.TemplateFunctions[i, 0] + StringResolver3.GetResourceString(43272)))
                {
                    editor.Lines.Current.Select();
                    editor.Selection.Clear();
                    return;
                }
            }
        }

        /// <summary>
        /// Opens help with a path taken from the resource table.
        /// </summary>
        private void ShowHelpTopic(object sender, EventArgs e)
        {
            Help.ShowHelp(this, StringResolver3.GetResourceString(43286));
        }
        #endregion

        #region Event Handling for Select File Button
        /// <summary>
        /// Clearing FileName keeps a previous choice from being preselected. The sample path
        /// changes only when the dialog returns OK.
        /// </summary>
        private void BrowseSampleDocument(object sender, EventArgs e)
        {
            openFileDialog.FileName = "";
            openFileDialog.Filter = MainFormHelpes.GetFilterForOpenFiles();
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                sampleTextBox.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Previewing is refused while split output is checked or when the sample file does not
        /// exist. Both cases show a message and return before any conversion starts.
        /// </summary>
        private void PreviewSampleDocument(object sender, EventArgs e)
        {
            if (splitOutputCheckBox.Checked)
            {
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43471), TextUtilities.WarningTitle);
                return;
            }

            if (!File.Exists(sampleTextBox.Text))
            {
                MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43679), TextUtilities.ErrorTitle);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // UpdateTemplateText runs before editor.Text is read for conversion.
                this.UpdateTemplateText();
                // The editor text is converted from UTF-8 to the configured input encoding before
                // it is used as template code.
                string convertedCode = ConvertEncoding(editor.Text, Encoding.UTF8, settings.InputEncoding);
                currentFilePath = this.GetConvertedFilePathForTemplateCode(sampleTextBox.Text, convertedCode);
                // Previewing the same sample again yields the same temp path, so Contains keeps it
                // from being tracked twice.
                if (!previewFiles.Contains(currentFilePath))
                {
                    previewFiles.Add(currentFilePath);
                }
                // The result is read with the configured output encoding, and the browser loads
                // the same file.
                string output = File.ReadAllText(currentFilePath, settings.OutputEncoding);
                outputEditor.Text = output;
                previewBrowser.Navigate(currentFilePath);
                openOutputButton.Enabled = true;
            }
            catch (IOException ex)
            {
                this.Cursor = Cursors.Default;
                if (ex.Message.StartsWith(StringResolver3.GetResourceString(43417)))
                {
                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43588), TextUtilities.ErrorTitle);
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
                    MainEasyForm.ShowMessage(StringResolver3.GetResourceString(43577), TextUtilities.ErrorTitle);
                }
                else
                {
                    throw;
                }
            }
            catch (CacheException ex)
            {
                this.Cursor = Cursors.Default;
                AppSettings.LogError(ex.ToString());
                MainEasyForm.ShowMessage(ex.Message, TextUtilities.ErrorTitle);
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Builds a fresh TextCleaner whose new CleanerOptions are loaded from the template code.
        /// It then converts the file into the temp directory and returns that output path.
        /// </summary>
        public string GetConvertedFilePathForTemplateCode(string fileName, string templateSourceCode)
        {
            CleanerOptions previousConverters = mainForm._converters;

            TextCleaner cleaner = new TextCleaner(ref converterRef);
            cleaner.Settings = new CleanerOptions();
            cleaner.LoadSettings(templateSourceCode);

            string baseName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            string outputPath = System.IO.Path.GetTempPath() + baseName;
            // The extension is chosen in priority order: text output first, then exported data,
            // then the default. For example, a sample named report.docx becomes the temp path plus
            // report plus the chosen suffix. Samples with the same base name in different folders
            // map to the same output.
            if (outputTextRadio.Checked)
            {
                outputPath += StringResolver3.GetResourceString(43861);
            }
            else if (exportDataCheckBox.Checked)
            {
                outputPath += StringResolver3.GetResourceString(43870);
            }
            else
            {
                outputPath += StringResolver3.GetResourceString(43867);
            }

            FileWorkspace workspace = new FileWorkspace();
            // The template is written to a randomly named file in the workspace directory, using
            // the cleaner's output encoding.
            string tempFile = workspace.CurrentDirectory + System.IO.Path.GetRandomFileName();
            File.WriteAllText(tempFile, templateSourceCode, cleaner.Settings.OutputEncoding);
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // mainForm._converters is replaced only for this ConvertFile call. The finally
                // block deletes the temp template and restores the previous options even if
                // conversion throws.
                mainForm._converters = cleaner.Settings;
                mainForm.ConvertFile(fileName, outputPath, tempFile, cleaner);
            }
            finally
            {
                File.Delete(tempFile);
                mainForm._converters = previousConverters;
                this.Cursor = Cursors.Default;
            }
            // Reached only when conversion succeeds. Any exception propagates to
            // PreviewSampleDocument after cleanup.
            return outputPath;
        }
    }
}
