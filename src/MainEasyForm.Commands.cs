/*
 * Handles the form's commands: clipboard conversion, command-line batch conversion, collecting
 * files from a folder, and assorted menu and button actions. Clipboard text is written to a
 * timestamped file in My Documents. That file is added to the file list unless _settings.Rules
 * already holds it, and ConvertFiles then runs with _settings.Mode set to the caller's mode.
 * RunConversion loads an optional template, takes input either from inputFiles or by scanning
 * baseFolder with CollectFiles, and ends by either merging or converting. The remaining handlers
 * open dialogs, help pages or links, or re-sort the template list and reselect the current
 * template.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Events;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using WordCleaner.Properties;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        /// <summary>
        /// Returns true once a conversion has run on clipboard text, and false after a message when
        /// the clipboard holds neither HTML nor plain text. The mode argument applies only during
        /// the ConvertFiles(true) call and is reset to Off afterwards, so later conversions run
        /// without it.
        /// </summary>
        public bool ConvertClipboard(CleanupOptions.CleanupMode copyBackToClipboard)
        {
            string tempFile = string.Empty;

            if (Clipboard.ContainsText(TextDataFormat.Html) || Clipboard.ContainsText(TextDataFormat.Text))
            {
                string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +
                                         Path.DirectorySeparatorChar;
                string clipboardText = null;

                // The name joins the My Documents path, a resource prefix, DateTime.Now.Ticks and
                // a resource suffix, so each call gets a name that differs from earlier calls.
                tempFile = myDocumentsPath + StringResolver3.GetResourceString(1757) + DateTime.Now.Ticks +
                           StringResolver3.GetResourceString(1768);
                clipboardText = "";
                // Reset first so a value from an earlier call does not carry over when the
                // clipboard holds plain text or the HTML header pattern is not found.
                isWordClipboardHtml = false;

                if (Clipboard.ContainsText(TextDataFormat.Html))
                {
                    clipboardText = ClipboardHelper.GetHtml(Handle);
                    // The pattern's first group must capture a decimal offset, and the text is cut
                    // to start at that offset, dropping the header before it. If there is no
                    // match, the full clipboard text, header included, is written. int.Parse
                    // throws if the captured group is not a number.
                    Match startMatch = Regex.Match(clipboardText, StringResolver3.GetResourceString(1778));

                    if (startMatch.Success)
                    {
                        int startIndex = int.Parse(startMatch.Groups[1].Value);
                        clipboardText = clipboardText.Substring(startIndex, clipboardText.Length - startIndex);

                        // The flag is set only when the text after the offset contains a specific
                        // resource marker.
                        if (clipboardText.Contains(StringResolver3.GetResourceString(1677)))
                        {
                            isWordClipboardHtml = true;
                        }
                    }
                }
                else
                {
                    clipboardText = Clipboard.GetText();
                    // Multiline lets ^ match at the start of any line, so "hello\n<html>" still
                    // matches and keeps the first file name. Text with no line starting with
                    // "<html>" switches to the name with the second suffix.
                    if (Regex.IsMatch(clipboardText, "^<html>",
                            RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled) == false)
                    {
                        tempFile = myDocumentsPath + StringResolver3.GetResourceString(1757) + DateTime.Now.Ticks +
                                   StringResolver3.GetResourceString(1715);
                    }
                }

                // Written as UTF-8, replacing any existing file with the same name.
                File.WriteAllText(tempFile, clipboardText, Encoding.UTF8);
                bool isListed = false;

                // Exact, case-sensitive comparison against each entry in _settings.Rules. The file
                // is passed to ProcessSingleFile only when no entry equals it.
                foreach (string file in _settings.Rules)
                {
                    if (file == tempFile)
                    {
                        isListed = true;
                        break;
                    }
                }

                if (isListed == false)
                {
                    this.ProcessSingleFile(tempFile);
                }

                // The display is refreshed before converting so the list shows the newly added
                // entry.
                RefreshDisplay();
                _settings.Mode = copyBackToClipboard;
                this.ConvertFiles(true);
                _settings.Mode = CleanupOptions.CleanupMode.Off;
                return true;
            }

            this.ShowMessageMainForm("Your clipboard does not contain any text.", TextUtilities.ProgramTitle);

            return false;
        }

        private void ShowContactSupport2(object sender, EventArgs e)
        {
            var contactSupportForm = new ContactSupportForm();
            contactSupportForm.ShowDialog();
        }

        private void ShowHelp(object sender, HelpEventArgs e)
        {
            this.OpenHelpPage();
        }

        /// <summary>
        /// When isOverwrite is set, the command-line input files are added as soon as the form
        /// appears. The update check runs on a background worker only outside console mode, and its
        /// result arrives in OnUpdateCheckCompleted.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            if (isOverwrite == true)
            {
                this.ProcessFileList((string[])inputFiles.ToArray(typeof(string)));
            }

            if (consoleMode == false)
            {
                updateCheckWorker = new BackgroundWorker();
                updateCheckWorker.DoWork += RunUpdateCheck;
                updateCheckWorker.RunWorkerCompleted += OnUpdateCheckCompleted;
                updateCheckWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Steps run in this order: load the template (stop if it is missing), check the output
        /// format, gather input, then either merge and return or call ConvertFiles(false).
        /// </summary>
        private void RunConversion()
        {
            if (!this.LoadCommandLineTemplate()) return;

            // With CleanMode Off and no overwrite, the three listed output formats stop here with
            // the EULA key message. Console.ReadLine waits for input only when the program is
            // unlicensed.
            if (_converters.CleanMode == ConversionMode.Off && isOverwrite == false)
            {
                if (_converters.OutputFormat == ConversionModeType.ToHtml ||
                    _converters.OutputFormat == ConversionModeType.FromPdf ||
                    _converters.OutputFormat == ConversionModeType.FromXls)
                {
                    UtilityHelper.ShowDxMessageBox("Please ensure a EULA key is located in the same folder " +
                                                   "as the application or use the switch " +
                                                   "-EULA:<license-key> before the switch " +
                                                   "-OUTFOLDER");

                    if (isLicensed == false)
                        Console.ReadLine();

                    return;
                }
            }

            if (inputFiles.Count > 0)
            {
                this.ProcessFileList((string[])inputFiles.ToArray(typeof(string)));

                // ProcessFileList has already run on all input files at this point. With an input
                // folder set, more than one input file is rejected unless merging. Otherwise
                // Exclusions is replaced by a single entry holding inputFolder.
                if (inputFolder.Length > 0)
                {
                    if (inputFiles.Count > 1 && mergeRequested == false)
                    {
                        ShowMessage("Please only specify one input filename " +
                                                       "when using the -OUTFOLDER switch.");

                        if (isLicensed == false)
                            Console.ReadLine();

                        return;
                    }

                    _settings.Exclusions.Clear();
                    _settings.Exclusions.Add(inputFolder);
                }
            }
            else
            {
                ShowMessage(Resources.MainEasyForm_StartConversions_No_files_were_saved_to_the_clipboard +
                    baseFolder);

                // When the AddAllFiles flag is set, one scan with a single pattern is done.
                // Otherwise each per-type call checks its own flag inside CollectFiles, so only
                // enabled types are added.
                if (ApplicationRegistry.GetFlag(AppRegistry.AddAllFiles))
                {
                    CollectFiles(AppRegistry.AddAllFiles, StringResolver3.GetResourceString(30895), baseFolder, includeSubfolders);
                }
                else
                {
                    CollectFiles(AppRegistry.AddDocFiles, StringResolver3.GetResourceString(30891), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddDocxFiles, StringResolver3.GetResourceString(31046), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddRtfFiles, StringResolver3.GetResourceString(30911), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddHtmlFiles, StringResolver3.GetResourceString(31058), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddHtmlFiles, StringResolver3.GetResourceString(31041), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddPdfFiles, StringResolver3.GetResourceString(30901), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddTxtFiles, StringResolver3.GetResourceString(31068), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddOdtFiles, StringResolver3.GetResourceString(31048), baseFolder, includeSubfolders);
                    CollectFiles(AppRegistry.AddXmlFiles, StringResolver3.GetResourceString(31078), baseFolder, includeSubfolders);
                }
            }

            if (mergeRequested)
            {
                this.MergeFiles(outputType, inputFolder, Settings.Default.MergePDFCompliance, Settings.Default.MergePDFIsJpg, Settings.Default.MergePDFJpgQuality);
                return;
            }

            this.ConvertFiles(false);
        }

        /// <summary>
        /// Returns true when no template was requested, or when the template file exists; in that
        /// case documentPath is set and the converters are updated. Otherwise it writes a console
        /// message, closes the form and returns false so RunConversion stops.
        /// </summary>
        private bool LoadCommandLineTemplate()
        {
            if (hasCommandLineTemplate == false)
                return true;

            if (File.Exists(commandLineTemplate))
            {
                documentPath = commandLineTemplate;
                this.UpdateConverters();
                ShowMessage(StringResolver3.GetResourceString(31072) + commandLineTemplate);
                return true;
            }

            Console.WriteLine(StringResolver3.GetResourceString(31089) + commandLineTemplate);
            base.Close();
            return false;
        }

        private void CollectFiles(string keyName, string searchPattern, string folder, bool recursive)
        {
            // Patterns shorter than two characters are rejected with a message before the registry
            // flag is checked.
            if (searchPattern.Length < 2)
            {
                ShowMessage(StringResolver3.GetResourceString(30986) + searchPattern);
                return;
            }

            if (!ApplicationRegistry.GetFlag(keyName))
                return;

            string[] files;
            if (recursive)
            {
                files = Directory.GetFiles(folder, searchPattern, SearchOption.AllDirectories);
            }
            else
            {
                files = Directory.GetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly);
            }

            ArrayList matchingFiles = new ArrayList();

            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];

                // One specific resource pattern accepts every file returned. For any other
                // pattern, the extension is the pattern minus its first character. A file is kept
                // only when that text occurs at the very end of the path, ignoring case. Example:
                // pattern "*.abc" gives ".abc"; "x.abc" has position 1 == 5 - 4 and is kept, while
                // "x.abcd" is dropped even if GetFiles returned it. The position > 0 test also
                // excludes a match at index 0.
                if (searchPattern == StringResolver3.GetResourceString(31008))
                {
                    matchingFiles.Add(file);
                }
                else
                {
                    string extension = searchPattern.Substring(1, searchPattern.Length - 1);
                    int position = file.LastIndexOf(extension, StringComparison.CurrentCultureIgnoreCase);

                    if (position > 0 && position == file.Length - extension.Length)
                    {
                        matchingFiles.Add(file);
                    }
                }
            }

            if (matchingFiles.Count > 0)
            {
                // Copied into a string array because ProcessFileList takes string[].
                string[] fileNames = new string[matchingFiles.Count];
                for (int i = 0; i < matchingFiles.Count; i++)
                {
                    fileNames[i] = matchingFiles[i].ToString();
                }

                this.ProcessFileList(fileNames);
            }
        }

        /// <summary>
        /// The regex form is created on first use and reused by later calls.
        /// </summary>
        public void ShowRegExpModalForm(string sourceInput, string findRegExp, string replaceRegExp)
        {
            if (regExForm == null)
            {
                regExForm = new RegExForm();
            }

            regExForm.ShowRegExpModalForm(sourceInput, findRegExp, replaceRegExp);
        }

        /// <summary>
        /// Grid rows and the four settings collections are cleared together so the list and the
        /// settings stay in step.
        /// </summary>
        private void ClearFileList(object sender, EventArgs e)
        {
            this.fileGrid.PrimaryGrid.Rows.Clear();
            _settings.Rules.Clear();
            _settings.Exclusions.Clear();
            _settings.Aliases.Clear();
            _settings.ReplacementMap.Clear();
        }

        private void ShowConversionLog(object sender, EventArgs e)
        {
            conversionLog.Show();
        }

        private void OpenHelpLink(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.support-portal.example");
        }

        internal void ShowRegistration2(object sender, EventArgs e)
        {
            // On OK the display and the form are refreshed so the new registration state is shown.
            RegistrationForm registrationForm = UtilityHelper.GetClass<RegistrationForm>();

            if (registrationForm.ShowDialog() == DialogResult.OK)
            {
                RefreshDisplay();
                this.Refresh();
            }
        }

        /// <summary>
        /// The right-hand limit is the sum of the working-area widths of all screens. If the menu's
        /// screen X plus 94 exceeds it, the menu moves left by 81 plus the overflow and up by 95.
        /// Example: total width 1920 and X 1900 give an overflow of 74, so the new X is 1900 - 81 -
        /// 74 = 1745. Otherwise MenuLocation is set to (0, 0).
        /// </summary>
        private void PositionRadialMenu(object sender, CancelableEventSourceArgs cancelableEventSourceArgs)
        {
            Point sourceLocation = new Point();
            int x = 0;
            Screen[] screens = Screen.AllScreens;

            for (int i = 0; i < screens.Length; i++)
            {
                Screen curScreen = screens[i];
                x += curScreen.WorkingArea.Width;
            }

            RadialMenu radialMenu = (RadialMenu)sender;
            Screen curFormScreen = Screen.FromControl(radialMenu);
            sourceLocation = radialMenu.PointToScreen(Point.Empty);

            if (sourceLocation.X + 94 > x)
            {
                radialMenu.MenuLocation = new Point(sourceLocation.X - 81 - ((sourceLocation.X + 94) - x),
                    sourceLocation.Y - 95);
            }
            else
            {
                radialMenu.MenuLocation = new Point(0, 0);
            }
        }

        private void OpenMarkupLink2(object sender, MarkupLinkClickEventArgs e)
        {
            // Opens the clicked link's HRef through the shell's default handler.
            System.Diagnostics.Process.Start(e.HRef);
        }

        /// <summary>
        /// Each sort handler stores its mode in the settings, refills the list, then reselects the
        /// template whose name matches documentPath without its extension, so the selection
        /// survives re-sorting.
        /// </summary>
        private void SortTemplatesDefault(object sender, EventArgs e)
        {
            Settings.Default.TemplateSortingMode = SORT_TEMPLATES_DEFAULT;
            this.FillTemplates();
            this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(documentPath));
        }

        private void SortTemplatesByName(object sender, EventArgs e)
        {
            Settings.Default.TemplateSortingMode = SORT_TEMPLATES_BY_NAME;
            this.FillTemplates();
            this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(documentPath));
        }

        private void SortTemplatesByDate(object sender, EventArgs e)
        {
            Settings.Default.TemplateSortingMode = SORT_TEMPLATES_BY_MODIFICATION_DATE;
            this.FillTemplates();
            this.SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(documentPath));
        }

        private void ShowHelpOnMouse(object sender, MouseEventArgs e)
        {
            this.OpenHelpPage();
        }

        /// <summary>
        /// Merging happens only on OK, with all five arguments read from the dialog.
        /// </summary>
        private void ShowMergeOptions(object sender, EventArgs e)
        {
            if (mergeOptionsForm.ShowDialog() == DialogResult.OK)
            {
                this.MergeFiles(mergeOptionsForm.GetOutputFormat(), mergeOptionsForm.GetOutputFileName(), mergeOptionsForm.GetPdfCompliance(), mergeOptionsForm.GetIsImageFormatJpg(), mergeOptionsForm.GetJpgImageQuality());
            }
        }
    }
}
