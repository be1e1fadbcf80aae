/*
 * Reports conversion results in the file grid and in a styled conversion log, and shows messages
 * either as modal message boxes or as console output depending on console mode. Each log writer
 * records the text length, appends, and then styles only the range just added, so every line keeps
 * its own colour. A background worker waits, asks the web service about updates and notices, and
 * stores any text in a shared field that the completion handler then shows. On load the form
 * restores its saved state and builds the converters; in console mode it runs the conversion and
 * closes itself.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;
using DevComponents.DotNetBar.Metro;
using log4net;
using System.ComponentModel;
using WCWebService;
using WordCleaner.Properties;

namespace WordCleaner
{
   /// <summary>
   /// Main from for convert application
   /// </summary>
   public partial class MainEasyForm : MetroAppForm
   {
      /// <summary>
      /// Show one row convert result
      /// </summary>
      private void UpdateGridRow(string statusMessage, DateTime startDate, int rowIndex)
      {
         // Convert time
         string convertTime = "";
         // Elapsed time runs from startDate to now. For example, a start 2.5 s earlier formats
         // with "0,0.00" as 02.50, because the two zero placeholders force at least two integer
         // digits.
         TimeSpan timeSpan = DateTime.Now.Subtract(startDate);
         convertTime = Strings.SuccessfullyMessage + timeSpan.TotalSeconds.ToString("0,0.00") + Strings.Seconds;

         // Columns and text color
         GridCell fileCell = this.fileGrid.GetCell(rowIndex, 1);
         // Fixed column indexes are used: column 1 holds the file name and column 2 the status.
         GridCell statusCell = this.fileGrid.GetCell(rowIndex, 2);
         // Hight!
         statusCell.CellStyles.Default.Padding.Top = 7;
         // The timing goes into the hover InfoText, while the visible value only says success or
         // error.
         statusCell.InfoText = convertTime;
         // The prefix check ignores case. Any other message, including an empty one, counts as
         // success.
         if (statusMessage.ToLower().StartsWith("error"))
         {
            // Error rows get a red file name.
            fileCell.CellStyles.Default.TextColor = Color.FromArgb(180, 50, 48);
            statusCell.Value = Strings.Error_Status;
         }
         else
         {
            // Successful rows get a blue file name.
            fileCell.CellStyles.Default.TextColor = Color.FromArgb(53, 94, 155);
            statusCell.Value = Strings.Success_Status;
         }
      }

      #region Conversion LOGIC

      /// <summary>
      /// Add plain text to converting log
      /// </summary>
      /// <param name="message">Message</param>
      private void AppendToConvertingLog(string message)
      {
         // The length is captured before appending so that the styled range covers only the new
         // text.
         int startIndex = conversionLog.txtLog.TextLength;
         this.conversionLog.txtLog.AppendText(message);
         // A resource string is appended as the terminator after the message.
         this.conversionLog.txtLog.AppendText(StringResolver3.GetResourceString(3378));
         int endIndex = conversionLog.txtLog.TextLength;
         // Style index 0 is applied, so plain lines take the default style rather than the alert
         // or error colours.
         this.conversionLog.txtLog.GetRange(startIndex, endIndex).SetStyle(0);
      }

      /// <summary>
      /// Add string to converting log
      /// </summary>
      /// <param name="message">Message with info</param>
      private delegate void OnCallBack(string message);
      /// <summary>
      /// Also registered as the settings' MessageHandler in HandleFormLoad, so converter messages
      /// arrive here. It writes to the text box directly, without checking InvokeRequired.
      /// </summary>
      public void AddAlertLineToConvertingLog(string message)
      {
         // Call back
         this.conversionLog.txtLog.Styles[(int)TxtLog.MessageTypeStyle.Alert].ForeColor = Color.DarkOrange;
         // The alert colour is set again on every call, just before the range is styled.
         int startIndex = conversionLog.txtLog.TextLength;
         this.conversionLog.txtLog.AppendText(message + Environment.NewLine);
         int endIndex = conversionLog.txtLog.TextLength;
         // The range spans the message and its newline. For example, with 100 characters already
         // present and "Done" added, it covers 100 to 106.
         this.conversionLog.txtLog.GetRange(startIndex, endIndex).SetStyle((int)TxtLog.MessageTypeStyle.Alert);
      }

      /// <summary>
      /// Add error to converting log file
      /// </summary>
      /// <param name="message">Message with error</param>
      public void AddErrorLineToConvertingLog(string message)
      {
         // Call back
         this.conversionLog.txtLog.Styles[(int)TxtLog.MessageTypeStyle.Error].ForeColor = System.Drawing.Color.Red;
         // Same capture, append and style pattern as the alert writer, but using the red error
         // style.
         int startIndex = conversionLog.txtLog.TextLength;
         this.conversionLog.txtLog.AppendText(message + Environment.NewLine);
         int endIndex = conversionLog.txtLog.TextLength;
         this.conversionLog.txtLog.GetRange(startIndex, endIndex).SetStyle((int)TxtLog.MessageTypeStyle.Error);
      }

      /// <summary>
      /// Call back
      /// </summary>
      /// <param name="message">Message</param>
      public void AddErrorToLogAndShowIt(string message)
      {
         // Add error
         if (this.InvokeRequired)
         {
            // From a non-UI thread, Show is queued to the form's thread instead of being called
            // directly.
            this.BeginInvoke(new MethodInvoker(this.conversionLog.Show));
         }
         else
         {
            this.conversionLog.Show();
         }
         // BeginInvoke needs a window handle. Without one, the line is written synchronously on
         // the current thread.
         if (this.IsHandleCreated)
         {
            // The call is queued, so the line appears after this method returns. Queued calls run
            // in the order they were posted.
            this.BeginInvoke(new OnCallBack(AddErrorLineToConvertingLog), new object[] { message });
         }
         else
         {
            // the templates are read in the constructor, before the window has its handle
            AddErrorLineToConvertingLog(message);
         }
      }

      /// <summary>
      /// Results of convertion
      /// </summary>
      /// <param name="countFiles">All files</param>
      /// <param name="CountError">Conwert with error</param>
      /// <param name="startTime">Start time of convertion</param>
      private void ShowConversionSummary(int countFiles, int CountError, DateTime startTime)
      {
         // Summary lines use the alert style. For example, 10 files with 3 errors log 10 processed
         // and 7 completed.
         AddAlertLineToConvertingLog(Strings.totalProcessed + countFiles.ToString());
         AddAlertLineToConvertingLog(Strings.completedSuccessfully + (countFiles - CountError).ToString());

         string lastMessage = string.Empty;
         // The final message is chosen by count: a singular or a plural error text, or a singular
         // or a plural success text.
         if (CountError > 0)
         {
            AddAlertLineToConvertingLog(Strings.filesWithErrors + CountError.ToString() + StringResolver3.GetResourceString(3571));
            if (CountError == 1)
            {
               lastMessage = Strings.filewithError;
            }
            else
            {
               lastMessage = StringResolver3.GetResourceString(3667);
            }
            // The log window is brought up only when at least one file failed.
            this.conversionLog.Show();
         }
         else
         {
            if (countFiles == 1)
            {
               lastMessage = Strings.fileSuccessfullyConverting;
            }
            else
            {
               lastMessage = StringResolver3.GetResourceString(3631);
            }
         }

         // TIme
         TimeSpan timeSpan = DateTime.Now.Subtract(startTime);
         // Below a threshold read from an embedded table, the time is reported in seconds;
         // otherwise it is reported in minutes.
         if (timeSpan.TotalSeconds < EmbeddedTables.GetDouble(0))
         {
            AddAlertLineToConvertingLog(Strings.timeWork + timeSpan.TotalSeconds.ToString("0,0.00") + Strings.Seconds);
            lastMessage = lastMessage + Strings.SuccessfullyMessage + timeSpan.TotalSeconds.ToString("0,0.00") + StringResolver3.GetResourceString(3715);
         }
         else
         {
            AddAlertLineToConvertingLog(Strings.timeWork + timeSpan.TotalMinutes.ToString("0,0.00") + Strings.min);
            lastMessage = lastMessage + Strings.SuccessfullyMessage + timeSpan.TotalMinutes.ToString("0,0.00") + Strings.min;
         }
         // The message is shown through the shared helper, so in console mode it is printed
         // instead of opening a dialog.
         ShowMessageMainForm(lastMessage, Strings.titleNameMessageBox);
      }

      /// <summary>
      /// Result message
      /// </summary>
      /// <param name="message"></param>
      /// <param name="title"></param>
      public void ShowMessageMainForm(string message, string title)
      {
         ShowMessageMainForm(message, title, MessageBoxButtons.OK);
      }

      /// <summary>
      /// Result message in message box or console
      /// </summary>
      /// <param name="message"></param>
      /// <param name="title"></param>
      public DialogResult ShowMessageMainForm(string message, string title, MessageBoxButtons buttons )
      {
         // In console mode nothing is printed after an abort, and the result is always Cancel,
         // whatever buttons were requested.
         if (consoleMode)
         {
            if (!abortRequested)
            {
               Console.Write(title + ": ");
               Console.WriteLine(message);
            }
            return DialogResult.Cancel;
         }
         // The dialog is owned by this form, so it stays modal to it.
         return DevComponents.DotNetBar.MessageBoxEx.Show(this, message, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, true);
      }

      /// <summary>
      /// Check that all paths are valid
      /// </summary>
      /// <returns></returns>
      private bool ValidateOutputPaths()
      {
         // Each exclusion entry is checked in order, and the first malformed one stops the loop
         // with a message.
         for (int cLoop = 0; cLoop < this._settings.Exclusions.Count; cLoop++)
         {
            try
            {
               // The result is discarded. Only the exception from a malformed path matters, and
               // GetFullPath does not check that the path exists.
               System.IO.Path.GetFullPath(this._settings.Exclusions[cLoop].ToString());
            }
            catch
            {
               ShowMessageMainForm(Strings.alertFormatSize + this._settings.Exclusions[cLoop].ToString() + Strings.alertFormatSizeExam, TextUtilities.ErrorTitle);
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Check correct parameters for converting
      /// </summary>
      private bool ValidateSettings()
      {
         // Check formats
         int countFormatsReturn = this._settings.Rules.Count;
         // With no rules configured there is nothing to convert, so validation fails at once.
         if (countFormatsReturn == 0)
         {
            ShowMessageMainForm(StringResolver3.GetResourceString(3934), TextUtilities.ProgramTitle);
            return false;
         }

         // Bin directory
         string binDir = this._converters.HeaderText;
         // A null HeaderText skips this check. A non-null value must name an existing directory.
         if ((binDir != null) && (Directory.Exists(this._converters.HeaderText) == false))
         {
            ShowMessageMainForm(Strings.AlertOutDirectoryFail, TextUtilities.ErrorTitle);
            return false;
         }
         // Test is source fiel exits
         if (this.documentPath.Trim().Length == 0)
         {
            // An empty or whitespace-only document path fails validation with a warning.
            ShowMessageMainForm(Strings.conversionFileNotFound, TextUtilities.WarningTitle);
            this.converterBox.Focus();
            // Opening the drop-down lets the user pick a document straight away.
            this.converterBox.DroppedDown = true;
            return false;
         }
         return true;
      }

      /// <summary>
      /// Show web site
      /// </summary>
      /// <param name="sender">Sender</param>
      /// <param name="e">Link args</param>
      private void OpenMarkupLink(object sender, MarkupLinkClickEventArgs e)
      {
         // Open site from de link
         Process.Start(e.HRef);
      }

      /// <summary>
      /// Check new version
      /// </summary>
      /// <param name="sender">Sender</param>
      /// <param name="e">Event args</param>
      private void RunUpdateCheck(object sender, DoWorkEventArgs e)
      {
         // Wait for 5 seconds need for start application
         try
         {
            // This runs in DoWork on a worker thread, so the five-second wait does not block the
            // UI.
            System.Threading.Thread.Sleep(5000);
            // Check new version
            this.CheckForNewVersion();
         }
         catch (Exception ex)
         {
            // Only the message is logged. The completion handler still runs afterwards.
            AppSettings.LogError(ex.Message);
         }
      }

      /// <summary>
      /// Check new version
      /// </summary>
      private void CheckForNewVersion()
      {
         // Application.Exit does not stop this method, so the checks below still execute.
         if (!ProductVersionInfo.IsValid())
         {
            Application.Exit();
         }
         var webService = new DCPWebServiceWrapper();
         // If the version has no dot, LastIndexOf returns -1, Substring throws, and the exception
         // is caught and logged in RunUpdateCheck.
         String version = ProductVersionInfo.Version();
         // convert 2.0.0.0 to 2.0.0
         string shortVersion = version.Substring(0, version.LastIndexOf(Strings.dot));
         // The service fills updateUrl through the ref parameter when it reports a newer version.
         string updateUrl = "";
         if (webService.IsNewVersionAvailable(shortVersion, (int)_settings.RegisteredApp, ref updateUrl))
         {
            this.updateMessage = updateUrl;
         }
         string message = "";
         if (webService.GetMessage(ref message))
         {
            // A notice is appended after the update text on a new line, or stands alone when no
            // update was found.
            this.updateMessage = this.updateMessage.Length > 0 ? this.updateMessage + Environment.NewLine + message : message;
         }
         // Notify runs only when a file named by a resource string exists.
         if (File.Exists(StringResolver3.GetResourceString(4066)))
         {
            webService.Notify(version, AppSettings.UserSettingsXml);
         }
      }

      /// <summary>
     /// Done work tap. Open messages about new version
     /// </summary>
     /// <param name="sender">Sender</param>
     /// <param name="e">Event args</param>
      private void OnUpdateCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // Any text the worker collected is shown. The completion event is raised on the thread
         // that started the worker.
         if(updateMessage != string.Empty)
         {
            this.ShowMessageMainForm(this.updateMessage, Strings.titleInformationMessageBox);
            // Refresh app
            this.Refresh();
         }
      }

      #endregion

      #region Form events

      /// <summary>
      /// Load settings about form and converters
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void HandleFormLoad(object sender, EventArgs e)
      {
         // Last used path
         string lastTemplate = ApplicationRegistry.GetValue(AppRegistry.LastTemplate);
         // The template name saved in CleanUpOnClose is read back and preselected here.
         this.SetTemplateInTemplatesDropDownList(lastTemplate);
         if (!consoleMode)
         {
            // Window geometry and the saved file list are restored only in GUI mode.
            this.RestoreWindowState(sender, e);
         }
         this.showLogWindow = ApplicationRegistry.GetFlag(AppRegistry.ShowLogDuringConversion);
         // The settings' own ConsoleMode flag is checked here, separately from the form's
         // consoleMode field.
         if (!this._settings.ConsoleMode)
         {
            this._converters = this.CreateConverters(this.documentPath);
         }
         // Converter messages are routed into the log as alert lines from this point on.
         this._settings.MessageHandler = new CleanupOptions.MessageCallback(AddAlertLineToConvertingLog);
         if (consoleMode)
         {
            // In console mode the conversion starts immediately. The program waits for Enter
            // unless the run was aborted or is unlicensed, and then closes the form.
            this.RunConversion();
            if (!abortRequested && isLicensed)
            {
               Console.ReadLine();
            }
            this.Close();
         }
      }

      /// <summary>
      /// Check expiry date of application
      /// </summary>
      /// <param name="date">Date to check</param>
      private void CheckExpiryDate(DateTime date)
      {
         // The cutoff is the first day of a year and month read from embedded table entries. Later
         // dates show a message and exit; earlier dates still show a warning.
         DateTime expiryDate = new DateTime(EmbeddedTables.GetInt32(92), EmbeddedTables.GetInt32(3), 1);
         if (date > expiryDate)
         {
            ShowMessageMainForm(Application.ProductName + StringResolver3.GetResourceString(4086), TextUtilities.WarningTitle);
            Application.Exit();
            return;
         }
         ShowMessageMainForm(StringResolver3.GetResourceString(3973) + Application.ProductName + StringResolver3.GetResourceString(3989), TextUtilities.WarningTitle);
      }

      /// <summary>
      /// Restore last form settings about width, height and grid
      /// </summary>
      /// <param name="sender">Sender</param>
      /// <param name="e">Event args</param>
      private void RestoreWindowState(object sender, EventArgs e)
      {
         if (Settings.Default.MainFormMaximized)
         {
            this.WindowState = FormWindowState.Maximized;
         }
         else
         {
            // Size
            Size size = Settings.Default.MainFormSize;
            // A zero width or height, as in settings never saved, leaves the designer size
            // unchanged.
            if (size.Width > 0 && size.Height > 0)
            {
               this.Size = Settings.Default.MainFormSize;
            }
            // Location
            Point location = Settings.Default.MainFormPosition;
            // A negative coordinate, which can occur on a monitor left of or above the primary
            // one, leaves the default location.
            if (location.X >= 0 && location.Y >= 0)
            {
               this.Location = Settings.Default.MainFormPosition;
            }
         }

         // Grid settings
         if (Settings.Default.RememberFileList && Settings.Default.InputFileList.Count > 0)
         {
            // The saved StringCollection is copied to an array for ProcessFileList, and the grid
            // is refreshed afterwards.
            string[] columns = new string[Settings.Default.InputFileList.Count];
            Settings.Default.InputFileList.CopyTo(columns, 0);
            this.ProcessFileList(columns);
            this.RefreshDisplay();
         }

         // Show grid settings
         this.autoConvertSwitch.Value = Settings.Default.Autoconvert;
      }

      /// <summary>
      /// The method occurs when the form loses focus on closing
      /// </summary>
      /// <param name="sender">Object Sender</param>
      /// <param name="e">Event args</param>
      private void CleanUpOnClose(object sender, FormClosingEventArgs e)
      {
         if (!consoleMode)
         {
            // Save user's history
            if (this.documentPath.Trim().Length > 0)
            {
               string directory = AppRegistry.LastTemplate;
               // Only the file name without its extension is stored under the LastTemplate key.
               ApplicationRegistry.SetValue(directory, Path.GetFileNameWithoutExtension(this.documentPath));
            }
            this.SaveWindowState();
         }

         // Delete file
         if (this._settings.IsTempCopy)
         {
            // When the document was a temporary copy, its path is held in ReplaceText and the file
            // is deleted on close if it still exists.
            if (System.IO.File.Exists(this._settings.ReplaceText))
            {
               System.IO.File.Delete(this._settings.ReplaceText);
            }
         }
      }

      /// <summary>
      /// Save last form settings about width and height
      /// </summary>
      private void SaveWindowState()
      {
         // The maximized flag is saved separately so that it can be restored on the next start.
         Settings.Default.MainFormMaximized = this.WindowState == FormWindowState.Maximized ? true : false;
         // Bounds are saved only while not maximized, so the normal size and position are not
         // overwritten by maximized ones.
         if (this.WindowState != FormWindowState.Maximized)
         {
            // Save size
            Settings.Default.MainFormSize = this.Size;
            // Save location
            Settings.Default.MainFormPosition = this.Location;
         }
         if (Settings.Default.RememberFileList)
         {
            // Save grid settings
            Settings.Default.InputFileList = new System.Collections.Specialized.StringCollection();
            // The list is rebuilt from the settings' Rules on every save, replacing the previous
            // contents.
            Settings.Default.InputFileList.AddRange(MainFormHelpes.ArrayListToStringArray(this._settings.Rules));
         }

         // Save show grid settings
         Settings.Default.Autoconvert = this.autoConvertSwitch.Value;
         // Save persists every setting assigned above in a single write.
         Settings.Default.Save();
      }

      #endregion
   }
}
