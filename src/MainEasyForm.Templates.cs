/*
 * Manages template files for the main form. A radial menu click is matched against localized
 * resource strings and dispatched to one of seven actions: create, edit, import, copy, rename,
 * open the template folder, or delete. The create, copy and rename actions build the target path
 * through templateWorkspace.BuildFilePath and refuse to overwrite an existing file. Every action
 * that changes files then calls FillTemplates and reselects the affected entry in the drop-down.
 * The current template is documentPath and _converters holds the options read from it, which
 * AfterSaveTemplate and UpdateConverters rebuild. Errors go through ShowErrorDialog, which writes
 * to the console instead of showing a form when consoleMode is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System.Diagnostics;
using System.Collections.Specialized;
using DevComponents.DotNetBar.SuperGrid;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        /// <summary>
        /// Copies each entry of _settings.Rules, in order and duplicates included, into a new
        /// StringCollection, so adding to the result leaves Rules untouched; empty Rules gives an
        /// empty collection.
        /// </summary>
        private System.Collections.Specialized.StringCollection GetStringList()
        {
            StringCollection stringCollection = new StringCollection();

            foreach (string entry in this._settings.Rules)
            {
                stringCollection.Add(entry);
            }

            return stringCollection;
        }

     
        /// <summary>
        /// Dispatches by comparing the item's Text with resource strings, so a match depends on the
        /// menu text coming from the same resources. A sender that is not a RadialMenuItem, or has
        /// empty text, is ignored, only the first matching branch runs, and unmatched text does
        /// nothing.
        /// </summary>
        private void HandleMenuItemClick(object sender, EventArgs e)
        {
            RadialMenuItem menu = sender as RadialMenuItem;

            if (menu == null)
                return;

            if (string.IsNullOrEmpty(menu.Text))
                return;

            // Resolved once up front because both the create and the edit branch can show it.
            string notRegisteredMessage = StringResolver3.GetResourceString(93);

            if (menu.Text == StringResolver3.GetResourceString(225))
            {
                // When RegisteredApp equals 1 the warning is shown instead of creating; any other
                // value goes on to CreateNewTemplate.
                if ((int)_settings.RegisteredApp == 1)
                    SingletonHolder034.ShowMessage(notRegisteredMessage, TextUtilities.WarningTitle);
                else
                    CreateNewTemplate();
            }
            else if (menu.Text == StringResolver3.GetResourceString(232))
            {
                // Same check guarding the editor; both flags false edits documentPath with the
                // existing _converters.
                if ((int)_settings.RegisteredApp == 1)
                    SingletonHolder034.ShowMessage(notRegisteredMessage, TextUtilities.WarningTitle);
                else
                    OpenTemplateEditor(false, false);
            }
            else if (menu.Text == StringResolver3.GetResourceString(245))
            {
                ImportTemplateFiles();
            }
            else if (menu.Text == StringResolver3.GetResourceString(251))
            {
                CopyTemplate();
            }
            else if (menu.Text == StringResolver3.GetResourceString(130))
            {
                RenameTemplateFile();
            }
            else if (menu.Text == StringResolver3.GetResourceString(141))
            {
                // Passing the directory path to Process.Start lets the shell open the template
                // folder.
                Process.Start(templateWorkspace.CurrentDirectory);
            }
            else if (menu.Text == StringResolver3.GetResourceString(148))
            {
                DeleteTemplateFile();
            }
        }

        /// <summary>
        /// save template
        /// </summary>
        private void CreateNewTemplate()
        {
            string newTplName = "";

            // Asks for a name with an empty default; cancelling leaves everything unchanged.
            InputBoxDialog dlg = new InputBoxDialog(StringResolver3.GetResourceString(159), StringResolver3.GetResourceString(188), "");

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            newTplName = dlg.InputText;

            // Blank or whitespace-only names are rejected before any path is built.
            if (newTplName.Trim().Length == 0)
            {
                ShowMessage(StringResolver3.GetResourceString(326), StringResolver3.GetResourceString(337));
                return;
            }

            // The result of BuildFilePath is the path used both for the existence check and for
            // writing.
            newTplName = templateWorkspace.BuildFilePath(newTplName);

            // An existing file at that path stops creation, so nothing is overwritten.
            if (File.Exists(newTplName))
            {
                ShowMessage(StringResolver3.GetResourceString(347), StringResolver3.GetResourceString(337));
                return;
            }

            try
            {
                // The new file gets one line of starting text from a resource string and is closed
                // before the list is refreshed and the entry selected.
                StreamWriter file = new StreamWriter(newTplName);
                file.WriteLine(StringResolver3.GetResourceString(281));
                file.Close();

                this.FillTemplates();
                // The new entry is selected before the editor opens with pInit true and again
                // afterward, because that editor mode calls FillTemplates, which rebuilds the
                // list.
                this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(newTplName));
                OpenTemplateEditor(false, true);
                this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(newTplName));
            }
            catch (System.Exception _ex)
            {
                // Any failure while writing, refreshing or editing is shown with the exception
                // message appended.
                ShowMessage(StringResolver3.GetResourceString(486) + _ex.Message, StringResolver3.GetResourceString(337));
            }
        }

        /// <summary>
        /// import template files
        /// </summary>
        private void ImportTemplateFiles()
        {
            string filter;
            string importedFile;

            // Clearing FileName keeps an earlier selection out of the dialog's name box.
            openFileDialog.FileName = "";

            // The filter is three resource strings joined in order.
            filter = StringResolver3.GetResourceString(504);
            filter += StringResolver3.GetResourceString(506);
            filter += StringResolver3.GetResourceString(405);
            openFileDialog.Filter = filter;
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // CopyFiles receives every chosen path and returns a single file path, whose name is
            // selected after the list is rebuilt.
            importedFile = templateWorkspace.CopyFiles(openFileDialog.FileNames, _settings);
            this.FillTemplates();
            this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(importedFile));
        }

        /// <summary>
        /// copy current template under a new name
        /// </summary>
        private void CopyTemplate()
        {
            string newTplName;

            // An empty documentPath means no template is current, so there is nothing to copy.
            if (documentPath.Length <= 0)
            {
                ShowMessage(StringResolver3.GetResourceString(747), TextUtilities.InformationTitle);
                return;
            }

            // The current name is offered as the default, which is why an unchanged name is
            // rejected below.
            InputBoxDialog dlg = new InputBoxDialog(StringResolver3.GetResourceString(413), StringResolver3.GetResourceString(442), Path.GetFileNameWithoutExtension(documentPath));

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            newTplName = dlg.InputText;

            if (newTplName.Trim().Length == 0)
            {
                ShowMessage(StringResolver3.GetResourceString(580), TextUtilities.ErrorTitle);
                return;
            }

            // Compares the trimmed input with the current name without extension; a template whose
            // file name is Report plus an extension, with input " Report ", is rejected.
            if (newTplName.Trim() == Path.GetFileNameWithoutExtension(documentPath))
            {
                ShowMessage(StringResolver3.GetResourceString(607), TextUtilities.ErrorTitle);
                return;
            }

            newTplName = templateWorkspace.BuildFilePath(newTplName);

            if (File.Exists(newTplName))
            {
                ShowMessage(StringResolver3.GetResourceString(521), TextUtilities.ErrorTitle);
                return;
            }

            try
            {
                // File.Copy runs without overwrite; afterwards the list is refreshed, the copy
                // selected, and the editor opened on documentPath.
                File.Copy(documentPath, newTplName);
                this.FillTemplates();
                this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(newTplName));
                OpenTemplateEditor(false, false);
            }
            catch (System.Exception _ex)
            {
                ShowMessage(StringResolver3.GetResourceString(727) + _ex.Message, TextUtilities.ErrorTitle);
            }
        }

        /// <summary>
        /// move current template file
        /// </summary>
        private void RenameTemplateFile()
        {
            string newTplName;

            // Returns without a message when no template is current, unlike CopyTemplate.
            if (documentPath.Length <= 0)
                return;

            string sourceFile = documentPath;

            // A missing source file is reported with its full path placed before the message.
            if (!File.Exists(sourceFile))
            {
                ShowMessage(sourceFile + StringResolver3.GetResourceString(985), TextUtilities.InformationTitle);
                return;
            }

            InputBoxDialog dlg = new InputBoxDialog(StringResolver3.GetResourceString(651), StringResolver3.GetResourceString(680), Path.GetFileNameWithoutExtension(documentPath));

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            newTplName = dlg.InputText;

            if (newTplName.Trim().Length == 0)
            {
                ShowMessage(StringResolver3.GetResourceString(690), TextUtilities.ErrorTitle);
                return;
            }

            if (newTplName.Trim() == Path.GetFileNameWithoutExtension(documentPath))
            {
                ShowMessage(StringResolver3.GetResourceString(845), TextUtilities.ErrorTitle);
                return;
            }

            newTplName = templateWorkspace.BuildFilePath(newTplName);

            if (File.Exists(newTplName))
            {
                ShowMessage(StringResolver3.GetResourceString(775), TextUtilities.ErrorTitle);
                return;
            }

            try
            {
                // After the move the list is rebuilt and the entry is reselected using the text
                // typed in the dialog rather than the built path.
                File.Move(sourceFile, newTplName);
                this.FillTemplates();
                this.SetTemplateInTemplatesDropDownList(dlg.InputText);
            }
            catch (System.Exception _ex)
            {
                ShowMessage(StringResolver3.GetResourceString(965) + _ex.Message, TextUtilities.ErrorTitle);
            }
        }

        /// <summary>
        /// delete current template file
        /// </summary>
        private void DeleteTemplateFile()
        {
            if (!File.Exists(documentPath))
            {
                ShowMessage(documentPath + StringResolver3.GetResourceString(934), TextUtilities.InformationTitle);
                return;
            }

            // OK/Cancel confirmation naming the file with its extension; anything but OK aborts.
            DialogResult answer = MessageBoxEx.Show(
                StringResolver3.GetResourceString(1010) + Path.GetFileName(documentPath) + StringResolver3.GetResourceString(915),
                TextUtilities.ProgramTitle,
                MessageBoxButtons.OKCancel);

            if (answer != DialogResult.OK)
                return;

            // The index above the current entry is captured before the list is rebuilt; deleting
            // the entry at index 3 selects index 2, clamped to the last item if the list is
            // shorter.
            int newIndex = converterBox.SelectedIndex - 1;
            string fileToDelete = documentPath;

            // Checked again after confirmation, since the file can vanish while the dialog is
            // open.
            if (!File.Exists(fileToDelete))
                return;

            File.Delete(fileToDelete);
            this.FillTemplates();

            // Deleting the first entry gives -1, so the selection is left as FillTemplates set it.
            if (newIndex >= 0)
            {
                converterBox.SelectedIndex = Math.Min(newIndex, converterBox.Items.Count - 1);
            }
        }

        /// <summary>
        /// Runs after a template is saved: rereads the LogTemplateChanges flag into settings and
        /// rebuilds the converters from documentPath. Only CacheException is caught; other
        /// exceptions reach the caller.
        /// </summary>
        public void AfterSaveTemplate()
        {
            try
            {
                _settings.LogChanges = ApplicationRegistry.GetFlag(AppRegistry.LogTemplateChanges);
                this.UpdateConverters();
            }
            catch (CacheException ex)
            {
                ShowErrorReport(ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// recreate and show the template page
        /// </summary>
        private void OpenTemplateEditor(bool pStore, bool pInit)
        {
            try
            {
                // A previous editor is closed if visible and disposed before a new one replaces it
                // in templateManagement.
                if (templateManagement != null)
                {
                    bool visible = templateManagement.Visible;
                    if (visible)
                    {
                        templateManagement.Close();
                    }
                    templateManagement.Dispose();
                }

                // Settings go by ref, so the constructor can assign a different object to
                // _settings.
                templateManagement = new TemplateManagement(ref _settings);

                // pInit true starts from fresh CleanerOptions for a new template and refreshes the
                // list afterward; otherwise the current _converters are edited.
                if (pInit == true)
                {
                    _converters = new CleanerOptions();
                    templateManagement.ShowDialogNewTemplate(documentPath, pStore, _converters, this);
                    this.FillTemplates();
                }
                else
                {
                    templateManagement.ShowDialog(documentPath, pStore, _converters, this);
                }

                templateManagement.Focus();
            }
            catch (CacheException ex)
            {
                ShowErrorReport(ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// rebuild converters from the current document
        /// </summary>
        private void UpdateConverters()
        {
            // HeaderText is saved before _converters is replaced; in console mode a non-null value
            // is carried over, otherwise the template's own value wins.
            string outputFolder = _converters.HeaderText;

            _converters = CreateConverters(documentPath);

            if (consoleMode && outputFolder != null)
            {
                _converters.HeaderText = outputFolder;
            }

            // Output names are rebuilt before the grid's file-name column is refreshed.
            this.BuildOutputNames();
            this.UpdateFileNames();
        }

        /// <summary>
        /// update file names within grid
        /// </summary>
        private void UpdateFileNames()
        {
            // Row i shows the file name of Exclusions[i], so this relies on grid rows and
            // Exclusions matching by index.
            for (int i = 0; i < this.fileGrid.PrimaryGrid.Rows.Count; i += 1)
            {
                GridRow row = (GridRow)this.fileGrid.PrimaryGrid.Rows[i];

                row.Cells[1].Value = Path.GetFileName((this._settings.Exclusions[i].ToString()));
            }
        }

        /// <summary>
        /// A new TextCleaner reads the template at path and its Settings become the converter
        /// options; settings go by ref, so the cleaner may replace _settings.
        /// </summary>
        private CleanerOptions CreateConverters(string path)
        {
            TextCleaner cleaner = new TextCleaner(ref _settings);
            cleaner.ReadTemplate(path);
            return cleaner.Settings;
        }

        /// <summary>
        /// DialogResult with a warning
        /// </summary>
        /// <param name="text">warning text</param>
        /// <param name="caption">warning title</param>
        /// <returns></returns>
        private static DialogResult ShowErrorReport(string text, string caption)
        {
            // Shows text under the given caption with no details or stack; callers in this file
            // pass the exception's full text as caption.
            return ShowErrorDialog(text, caption, null, null);
        }

        /// <summary>
        /// In console mode the text is written to the console,
        /// otherwise the error report dialog is shown
        /// </summary>
        /// <param name="text">warning text</param>
        /// <param name="caption">warning title</param>
        /// <param name="details">specific error</param>
        /// <param name="stack">calls stack</param>
        /// <returns></returns>
        internal static DialogResult ShowErrorDialog(string text, string caption, string details, string stack)
        {
            // In console mode no dialog is shown: text goes to standard output unless an abort was
            // requested, and OK is returned either way.
            if (consoleMode == true)
            {
                if (!abortRequested)
                {
                    Console.WriteLine(text);
                }
                return DialogResult.OK;
            }
            else
            {
                ReportErrorForm reportForm = new ReportErrorForm(text, caption, details, stack);
                return reportForm.ShowDialog();
            }
        }

        public void EditFileInEditor()
        {
            // A selected row is required even when a CSV file will be edited instead.
            if (fileGrid.GetSelectedRows().Count <= 0)
            {
                ShowMessage(StringResolver3.GetResourceString(1113), TextUtilities.ProgramTitle);
                return;
            }

            string filePath = "";

            // A set CsvFile takes precedence; otherwise the first selected row's index picks the
            // entry in Exclusions.
            if (string.IsNullOrEmpty(_converters.CsvFile))
            {
                GridRow row = fileGrid.GetSelectedRows()[0] as GridRow;
                int index = row.Index;
                filePath = _settings.Exclusions[index].ToString();
            }
            else
            {
                filePath = _converters.CsvFile;
            }

            if (!File.Exists(filePath))
            {
                ShowMessage(filePath + StringResolver3.GetResourceString(947), TextUtilities.ProgramTitle);
                return;
            }

            // Unless the built-in editor flag is set, the path is quoted and passed to the editor
            // named in the registry, so a path with spaces stays one argument.
            if (!ApplicationRegistry.GetFlag(AppRegistry.UseBuiltInEditor))
            {
                Process.Start(ApplicationRegistry.GetValue(AppRegistry.ExternalEditor), "\"" + filePath + "\"");
                return;
            }

            EditorForm editor = new EditorForm();
            // The built-in editor opens the file with the options' input and output encodings and
            // runs modally.
            editor.OpenFile(filePath, _converters.InputEncoding, _converters.OutputEncoding);
            editor.ShowDialog();
        }
    }
}
