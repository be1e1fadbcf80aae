/*
 * Collects input files into a grid for conversion, either from a multi-select file dialog or by
 * scanning a chosen folder for each enabled file type, and can start converting right away. Both
 * routes pass their paths to ProcessFileList. It skips paths already in _settings.Rules, computes
 * each output path, records it in _settings.Aliases and _settings.Exclusions, and adds one grid
 * row per file. Each route first snapshots the row count, so auto-convert can select only the new
 * rows before calling ConvertFiles. The folder routines set baseFolder, keepFolderStructure and
 * includeSubfolders, and ProcessFileList reads them when it builds output paths.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using File = System.IO.File;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        #region private

        /// <summary>
        /// Handles a new selection in the converter combo: skips the placeholder entry,
        /// refreshes the path info and the tooltip of the combo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboSelectionChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, so the handler stops before it reads
            // SelectedItem.
            if (converterBox.SelectedIndex < 0)
                return;

            DevComponents.Editors.ComboItem item = converterBox.SelectedItem as DevComponents.Editors.ComboItem;
            // An item whose Tag equals this resource string is not used as a converter; the
            // handler selects the next entry instead and returns without touching documentPath.
            if ((string)item.Tag == StringResolver3.GetResourceString(5570))
            {
                converterBox.SelectedIndex += 1;
                return;
            }
            documentPath = templateWorkspace.BuildFilePath(item.Text);
            // The combo takes the item's tooltip only when the item has one; otherwise the combo
            // keeps the tooltip it already had.
            DevComponents.DotNetBar.SuperTooltipInfo tooltip = superTooltip.GetSuperTooltip(item);
            if (tooltip != null)
            {
                superTooltip.SetSuperTooltip(converterBox, tooltip);
            }
            UpdateConverters();
        }

        /// <summary>
        /// Lets the user pick files and adds them to the grid for processing
        /// </summary>
        private void SelectInputFiles()
        {
            // This is the row count before any files are added, so that only rows added by this
            // call get selected for auto-conversion.
            int rowsCountOld = 0;
            try
            {
                // Clearing FileName keeps the dialog from pre-filling the previous selection.
                openFileDialog.FileName = "";

                openFileDialog.Filter = MainFormHelpes.GetFilterForOpenFiles();

                openFileDialog.Multiselect = true;

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                // pendingFiles is shared with LoadFilesFromFolder, and each call overwrites it.
                pendingFiles = openFileDialog.FileNames;

                //Store last folder so we can initialize to it next time
                if (pendingFiles.Length != 0)
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(pendingFiles[0]);

                // The user is asked to confirm only when the count is over the table threshold and
                // a transform is enabled; declining returns before any row is added.
                if (pendingFiles.Length > EmbeddedTables.GetInt32(83))
                    if (_converters.IsTransformEnabled)
                        if (!ConfirmManyFiles()) return;
                Cursor = Cursors.WaitCursor;
                rowsCountOld = fileGrid.PrimaryGrid.Rows.Count;
                ProcessFileList(pendingFiles);
                Cursor = Cursors.Default;
                RefreshDisplay();
                // The status shows the total number of entries in _settings.Rules, which counts
                // every file in the list and not only the ones just added.
                SetStatusText(_settings.Rules.Count.ToString() + StringResolver3.GetResourceString(5576), false);

                if (!autoConvertSwitch.Value)
                    return;

                // For example, with 3 rows before and 5 after, SetSelectedRows(3, 2, true) selects
                // rows 3 and 4. If nothing new was added, the selection stays as it was but
                // ConvertFiles still runs.
                int rowsCount = fileGrid.PrimaryGrid.Rows.Count;
                if (rowsCountOld < rowsCount)
                    fileGrid.PrimaryGrid.SetSelectedRows(rowsCountOld, rowsCount - rowsCountOld, true);
                ConvertFiles(true);
            }
            catch (Exception Ex)
            {
                // The error path restores the cursor, logs the full exception text and shows only
                // its message to the user.
                Cursor = Cursors.Default;
                AppSettings.LogError(Ex.ToString());
                ShowMessage(Ex.Message, TextUtilities.ErrorTitle);
            }
        }
        /// <summary>
        /// Returns true only when the dialog result equals the table-defined value; any other
        /// answer returns false.
        /// </summary>
        private bool ConfirmManyFiles()
        {
            if (ShowMessageMainForm(StringResolver3.GetResourceString(5603), TextUtilities.WarningTitle, (MessageBoxButtons)EmbeddedTables.GetInt32(39)) ==
                (DialogResult)EmbeddedTables.GetInt32(4))
                return true;
            return false;
        }
        private void SelectLastRow()
        {
            RefreshDisplay();
            fileGrid.PrimaryGrid.SetSelectedRows(fileGrid.PrimaryGrid.Rows.Count - 1, 1, true);
        }
        /// <summary>
        /// Shows the grid, removes all of its rows and arranges it
        /// </summary>
        private void ResetGridLayout()
        {
            fileGrid.Visible = true;
            // Only the grid is cleared here; _settings.Rules, Aliases and Exclusions keep their
            // entries.
            fileGrid.PrimaryGrid.ClearAll();
            fileGrid.ArrangeGrid();
        }

        /// <summary>
        /// Processes a single file as a list of one
        /// </summary>
        /// <param name="fileName">Path of the file</param>
        private void ProcessSingleFile(string fileName)
        {
            // Wrapping the path in a one-element array sends a single file through the same
            // duplicate checks and row building as a batch.
            string[] files = new string[1];
            files[0] = fileName;
            ProcessFileList(files);
        }

        #endregion

        #region static
        /// <summary>
        /// Helper method to determine if a value is already in the settings list.
        /// </summary>
        /// <param name="propertyName">Value that is checked.</param>
        /// <returns>True if the value is already in the list.</returns>
        private bool IsInSettingsList(string propertyName)
        {
            // A linear scan that compares each rule's ToString() with the path using ordinal,
            // case-sensitive string equality, so the same path written with different casing
            // counts as new.
            for (int a = 0; a < _settings.Rules.Count; a++)
            {
                if (_settings.Rules[a].ToString() == propertyName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Helper method to displaying messages to user
        /// </summary>
        /// <param name="message">The message to be displayed.</param>
        /// <param name="title">The title of the message box.</param>        
        public static void ShowMessage(string message, string title)
        {
            // In console mode, output stops once abortRequested is set, and the title prefix is
            // written only when the title is not empty.
            if (consoleMode)
            {
                if (!abortRequested)
                {
                    if (title.Length > 0)
                    {
                        Console.Write(title + StringResolver3.GetResourceString(6093));
                    }
                    Console.WriteLine(message);
                }
            }
            else
            {
                MessageBoxEx.Show(message, title);
            }
        }

        /// <summary>
        /// Displays a message with the given buttons, or writes it to the console in console mode
        /// </summary>
        public static DialogResult ShowMessage(string message, string title, MessageBoxButtons buttons)
        {            
            // In console mode no question is asked, and the method returns a fixed table-defined
            // result whatever buttons were requested.
            if (consoleMode)
            {
                if (!abortRequested)
                {
                    Console.Write(title + StringResolver3.GetResourceString(6088));
                    Console.WriteLine(message);
                }
                return (DialogResult)EmbeddedTables.GetInt32(2);
            }

            return MessageBoxEx.Show(message, title, buttons);
        }

        /// <summary>
        /// Method for error message to displaying messages to user
        /// </summary>
        /// <param name="message"></param>
        public static void ShowMessage(string message)
        {
            // Passing an empty title means the console output has no title prefix.
            ShowMessage(message, "");
        }
        #endregion
        #region events funcs

        /// <summary>
        /// Clears the selected cells and selects the first row of the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearGridSelection(object sender, EventArgs e)
        {
            fileGrid.PrimaryGrid.ClearSelectedCells();
            fileGrid.PrimaryGrid.SetSelectedRows(0, 1, true);
        }

        /// <summary>
        /// Displays the settings form and reloads the file types when their location changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowSettingsDialog(object sender, EventArgs e)
        {
            settingsDialog = new SettingsForm();
            settingsDialog.ShowSettings(_settings);
            // The flag is read again after the settings dialog so that a changed setting applies
            // to the next conversion.
            showLogWindow = ApplicationRegistry.GetFlag(AppRegistry.ShowLogDuringConversion);
            // When the templates folder has changed, the workspace is rebuilt and the combo
            // refilled. documentPath is cleared so no path from the old folder stays in use, and
            // the combo is opened so the user picks again.
            if (templateWorkspace.CurrentDirectory != ApplicationRegistry.GetValue(AppRegistry.TemplatesFolder))
            {
                templateWorkspace = new FileWorkspace();
                FillTemplates();
                documentPath = "";
                ShowMessage(StringResolver3.GetResourceString(6103), TextUtilities.InformationTitle);
                converterBox.Focus();
                converterBox.DroppedDown = true;
            }
        }
        /// <summary>
        /// Adds files to the grid
        /// </summary>
        /// <param name="fileNames">Selected file pathes</param>
        internal void ProcessFileList(string[] fileNames)
        {
            // Each path, whether it is added or skipped, advances the bar by exactly one step.
            progressBar.Maximum = fileNames.Length;
            progressBar.Value = 1;
            GridRow temp;
            MyGridRadialMenuEditControl control;

            foreach (var file in fileNames)
            {
                // A path that is already listed is reported with an information message and is not
                // added again.
                if (!IsInSettingsList(file))
                {
                    string folder = "";
                    // A base folder is passed only when subfolders are scanned and the structure
                    // is kept; otherwise an empty folder goes to ComputeOutputPath.
                    if (includeSubfolders && keepFolderStructure)
                        folder = baseFolder;
                    string filePath = _converters.ComputeOutputPath(file, _settings, folder);
                    string name = "";
                    try
                    {
                        // Path.GetFileName can throw ArgumentException for an invalid path; the
                        // catch below reports it, and that file gets no row.
                        name = Path.GetFileName(filePath);
                        if (name.Trim().Length > 0)
                        {
                            // A key already in Aliases means another input maps to the same output
                            // path. The log window is shown with an alert, but the file is still
                            // added.
                            if (_settings.Aliases.ContainsKey(filePath))
                            {
                                conversionLog.Show();
                                AddAlertLineToConvertingLog(StringResolver3.GetResourceString(5554) + filePath);
                            }
                            else
                            {
                                _settings.Aliases.Add(filePath, 1);
                            }

                            // Rules holds the input path and drives both the duplicate check and
                            // the status count; Exclusions holds the computed output path.
                            _settings.Exclusions.Add(filePath);
                            _settings.Rules.Add(file);
                            string shortName = Path.GetFileName(file);
                            control = new MyGridRadialMenuEditControl(this);
                            // The cell array length comes from the table. Cell 0 holds the input
                            // file name, cell 1 the output name, and a table-indexed cell holds
                            // the radial menu control.
                            object[] cells = new object[EmbeddedTables.GetInt32(39)];
                            cells[0] = Path.GetFileName(shortName);
                            cells[1] = name;
                            cells[EmbeddedTables.GetInt32(3)] = control;
                            temp = new GridRow(cells);
                            GridCell pathInfoCell = temp.GetCell(0);
                            pathInfoCell.CellStyles.Default.Padding.Left = EmbeddedTables.GetInt32(84);
                            pathInfoCell.CellStyles.Default.Padding.Top = EmbeddedTables.GetInt32(7);
                            // The first cell's info text shows the full input path and the full
                            // output path together.
                            pathInfoCell.InfoText = StringResolver3.GetResourceString(5811) + file +
                                                    StringResolver3.GetResourceString(5956) + filePath;
                            // New rows start selected, so a conversion over the selected rows
                            // includes them.
                            temp.IsSelected = true;
                            temp.RowHeight = 0;
                            temp.InfoText = name;

                            fileGrid.PrimaryGrid.Rows.Add(temp);
                        }
                        else
                        {
                            ShowMessage(StringResolver3.GetResourceString(5972) + filePath +
                                                           StringResolver3.GetResourceString(6000), TextUtilities.ErrorTitle);
                        }
                    }
                    catch (ArgumentException argEx)
                    {
                        ShowMessage(StringResolver3.GetResourceString(5972) + filePath +
                                                       StringResolver3.GetResourceString(5900) + argEx.Message, TextUtilities.ErrorTitle);
                    }
                }
                else
                {
                    ShowMessage(file + StringResolver3.GetResourceString(5913), TextUtilities.InformationTitle);
                }

                progressBar.PerformStep();

                // Application.DoEvents runs only when the progress value is a multiple of the
                // table value, which keeps the UI responsive during long lists without pumping
                // messages on every file.
                if (progressBar.Value % EmbeddedTables.GetInt32(85) == 0)
                    Application.DoEvents();
            }
        }

        #region Handle menu events

        /// <summary>
        /// Lets the user choose a folder and loads its files for each enabled file type
        /// </summary>
        private void BrowseFolder()
        {
            // The dialog opens at the last folder used, and that folder is saved again only after
            // OK.
            folderBrowser.SelectedPath = ApplicationRegistry.GetValue(AppRegistry.LastFolder);

            if (folderBrowser.ShowDialog() != DialogResult.OK)
                return;

            Cursor = Cursors.WaitCursor;
            DateTime startTime = DateTime.Now;
            AddAlertLineToConvertingLog(StringResolver3.GetResourceString(6026) + startTime.ToShortTimeString());
            ApplicationRegistry.SetValue(AppRegistry.LastFolder, folderBrowser.SelectedPath);
            var rowsCountOld = fileGrid.PrimaryGrid.Rows.Count;
            // baseFolder is the chosen folder only when KeepFolderStructure is on; ProcessFileList
            // uses it as the root for mirrored output paths.
            if (ApplicationRegistry.GetFlag(AppRegistry.KeepFolderStructure))
            {
                baseFolder = folderBrowser.SelectedPath;
                keepFolderStructure = true;
            }
            else
            {
                baseFolder = "";
                keepFolderStructure = false;
            }

            try
            {
                // With AddAllFiles on, the folder is scanned in one pass. Otherwise each file type
                // gets its own pass, and LoadFilesFromFolder skips any type whose flag is off.
                if (ApplicationRegistry.GetFlag(AppRegistry.AddAllFiles))
                {
                    LoadFilesFromFolder(AppRegistry.AddAllFiles, StringResolver3.GetResourceString(6052));
                }
                else
                {
                    LoadFilesFromFolder(AppRegistry.AddDocFiles, StringResolver3.GetResourceString(6050));
                    LoadFilesFromFolder(AppRegistry.AddDocxFiles, StringResolver3.GetResourceString(6058));
                    LoadFilesFromFolder(AppRegistry.AddRtfFiles, StringResolver3.GetResourceString(6079));
                    LoadFilesFromFolder(AppRegistry.AddHtmlFiles, StringResolver3.GetResourceString(6067));
                    LoadFilesFromFolder(AppRegistry.AddHtmlFiles, StringResolver3.GetResourceString(6072));
                    LoadFilesFromFolder(AppRegistry.AddPdfFiles, StringResolver3.GetResourceString(2117));
                    LoadFilesFromFolder(AppRegistry.AddTxtFiles, StringResolver3.GetResourceString(6062));
                    LoadFilesFromFolder(AppRegistry.AddXmlFiles, StringResolver3.GetResourceString(6071));
                    LoadFilesFromFolder(AppRegistry.AddOdtFiles, StringResolver3.GetResourceString(2113));
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                ShowMessage(ex.Message, TextUtilities.ErrorTitle);
            }
            Cursor = Cursors.Default;

            RefreshDisplay();
            SetStatusText(_settings.Rules.Count.ToString() + StringResolver3.GetResourceString(2125), false);

            if (!autoConvertSwitch.Value)
                return;

            // As in SelectInputFiles, only the rows added by this scan are selected before
            // auto-conversion.
            var rowsCount = fileGrid.PrimaryGrid.Rows.Count;
            if (rowsCountOld < rowsCount)
                fileGrid.PrimaryGrid.SetSelectedRows(rowsCountOld,
                    rowsCount - rowsCountOld, true);

            ConvertFiles(true);
        }
        #endregion

        /// <summary>
        /// Retrieves file pathes of the selected folder that match the given extension
        /// </summary>
        /// <param name="optionKey">Setting that enables the file type</param>
        /// <param name="extension">File extension</param>
        private void LoadFilesFromFolder(string optionKey,
            string extension)
        {            
            // Each file type is gated by its own registry flag, so a disabled type adds nothing.
            if (!ApplicationRegistry.GetFlag(optionKey))
                return;

            string[] temp = null;
            // Setting includeSubfolders here lets ProcessFileList decide whether baseFolder goes
            // into the output path.
            if (ApplicationRegistry.GetFlag(AppRegistry.IncludeSubfolders))
            {
                includeSubfolders = true;
                temp = Directory.GetFiles(folderBrowser.SelectedPath,
                    StringResolver3.GetResourceString(2148) + extension, SearchOption.AllDirectories);
            }
            else
            {
                temp = Directory.GetFiles(folderBrowser.SelectedPath,
                    StringResolver3.GetResourceString(2148) + extension, SearchOption.TopDirectoryOnly);
            }

            // Directory.GetFiles pattern matching can also return names with longer extensions, so
            // every typed pass except AddAllFiles is narrowed to exact extension matches.
            if (optionKey == AppRegistry.AddAllFiles)
            {
                pendingFiles = temp;
            }
            else
            {
                pendingFiles = MainFormHelpes.GetOnlyExactExtensionFiles(temp, extension);
            }
            // The large-batch confirmation runs once per file type, so one folder can prompt more
            // than once, and declining skips only the current type.
            if (pendingFiles.Length > EmbeddedTables.GetInt32(83))
            {
                if (_converters.IsTransformEnabled)
                    if (!ConfirmManyFiles())
                        return;
            }
            ProcessFileList(pendingFiles);
        }

        private void ShowHelp(object sender, EventArgs e)
        {
            OpenHelpPage();
        }

        private void ShowRegistration(object sender, EventArgs e)
        {
            SingletonHolder088.ShowRegistration(this);
        }

        private void OnConvertButtonClick(object sender, EventArgs e)
        {
            // A manual click passes false, while the auto-convert paths after loading pass true.
            ConvertFiles(false);
        }

        #endregion
    }
}
