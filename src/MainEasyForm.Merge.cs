using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using WordCleaner.Properties;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        public bool MergeFiles(OutputType outputType, string outputFileName, PdfCompliance pdfCompliance = PdfCompliance.PDFA1A, bool isPdfJpg = false, int jpgQuality = 90)
        {
            if (_settings.Rules.Count > 1)
            {
                statusLabel.Text = "";
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                fileGrid.Cursor = Cursors.WaitCursor;
            }
            else
            {
                ShowMessage(StringResolver3.GetResourceString(31202), TextUtilities.ProgramTitle);
                return false;
            }
            try
            {
                anyConverted = false;

                if (showLogWindow)
                {
                    conversionLog.Show();
                }

                fileGrid.ArrangeGrid();

                fileGrid.PrimaryGrid.SelectAll();

                ArrayList selectedRows = this.GetSelectedRowIndexes();

                if (selectedRows.Count <= 0)
                {
                    this.Cursor = Cursors.Default;
                    fileGrid.Cursor = Cursors.Default;
                    return anyConverted;
                }

                progressBar.Value = 0;

                progressBar.Maximum = selectedRows.Count;

                int selectedFiles = selectedRows.Count;

                if (_settings.RegisteredApp == 0 && selectedFiles > 5)
                {
                    SingletonHolder101.ShowError(this, StringResolver3.GetResourceString(31114), TextUtilities.ProgramTitle);
                    selectedFiles = 5;
                }

                // Start counting the conversion time.
                DateTime startTime = DateTime.Now;

                CleanerOptions convertOption = new CleanerOptions();
                convertOption.Compliance = pdfCompliance;
                convertOption.ImageFormat = ImageType.AUTO;
                convertOption.OutputFormat = outputType;

                if (isPdfJpg)
                {
                    convertOption.ImageFormat = ImageType.JPG;
                    convertOption.ImageDpi = jpgQuality;
                }

                string destPath = @Path.GetDirectoryName(_settings.Exclusions[0].ToString()) + Path.DirectorySeparatorChar;

                if (!string.IsNullOrEmpty(outputFileName))
                {
                    string outFileName = Path.GetFileNameWithoutExtension(outputFileName);

                    if (outFileName.Length == 0)
                    {
                        outFileName = Path.GetFileNameWithoutExtension(_settings.Exclusions[0].ToString()) + StringResolver3.GetResourceString(31356);
                    }
                    if (Path.IsPathRooted(outputFileName))
                    {
                        destPath = Path.GetDirectoryName(outputFileName) + Path.DirectorySeparatorChar + outFileName;
                    }
                    else
                    {
                        destPath = destPath + outFileName;
                    }
                }
                else
                {
                    destPath = destPath + Path.GetFileNameWithoutExtension(_settings.Exclusions[0].ToString()) + StringResolver3.GetResourceString(31356);
                }

                if (outputType == OutputType.PDF)
                    destPath = destPath + StringResolver3.GetResourceString(31236);
                else if (outputType == OutputType.Jpeg)
                    destPath = destPath + StringResolver3.GetResourceString(31233);
                else if (outputType == OutputType.Tiff)
                    destPath = destPath + StringResolver3.GetResourceString(31242);
                else if (outputType == OutputType.RTF)
                    destPath = destPath + StringResolver3.GetResourceString(31258);
                else if (outputType == OutputType.DOC)
                    destPath = destPath + StringResolver3.GetResourceString(31249);
                else
                    destPath = destPath + StringResolver3.GetResourceString(31255);
                try
                {
                    ArrayList fileList = new ArrayList();
                    for (int selectedFileIndex = 0; selectedFileIndex < selectedFiles; selectedFileIndex++)
                    {
                        int rowIndex = (int)selectedRows[selectedFileIndex];
                        string d = _settings.Rules[rowIndex].ToString();

                        //  Get the extention of the file.
                        string ext = Path.GetExtension(d).ToLower();

                        //  Validation for SourceFile.
                        if ((ext == StringResolver3.GetResourceString(31255)) ||
                              (ext == StringResolver3.GetResourceString(31236)) ||
                              (ext == StringResolver3.GetResourceString(31242)) ||
                              (ext == StringResolver3.GetResourceString(31249)) ||
                              (ext == StringResolver3.GetResourceString(31258)) ||
                              (ext == StringResolver3.GetResourceString(31268)))
                        {
                            //  Add the file into list.
                            fileList.Add(d);
                        }
                        else
                        {
                            this.AddErrorToLogAndShowIt(Path.GetFileName(d) + StringResolver3.GetResourceString(31265));
                            this.UpdateGridRow(StringResolver3.GetResourceString(31588), startTime, rowIndex);
                        }
                    }

                    if (fileList.Count <= 1)
                    {
                        ShowMessage(StringResolver3.GetResourceString(31598), TextUtilities.ProgramTitle);
                        return false;
                    }
                    convertOption.MergeDocuments(fileList, destPath, SingletonHolder182.GetPdfOptions(_settings));

                    if (!consoleMode)
                    {
                        PlayBeep();

                        this.SetStatusText(fileList.Count.ToString() + StringResolver3.GetResourceString(31712), false);

                        // Display the conversion time.
                        this.UpdateGridRow(StringResolver3.GetResourceString(31701) + destPath, startTime, 0);

                        lastMergedFile = destPath;

                        // Displays balloon tip on operation completion.
                        DesktopAlert.Show(StringResolver3.GetResourceString(31701) + Path.GetFileName(destPath), StringResolver3.GetResourceString(31742), eSymbolSet.Awesome, Color.Empty, eDesktopAlertColor.LightOrange, eAlertPosition.BottomRight, 5, 0, OpenOutputFolder);
                    }
                    anyConverted = true;
                }
                catch (Exception ex)
                {
                    AppSettings.LogError(ex.ToString());
                    this.AddErrorToLogAndShowIt(ex.Message);
                    if (Settings.Default.DisplayErrors)
                    {
                        ShowErrorReport(ex.Message, ex.ToString());
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    fileGrid.Cursor = Cursors.Default;
                }
            }
            catch (CacheException ex)
            {
                this.Cursor = Cursors.Default;
                this.AddErrorToLogAndShowIt(ex.Message);
                if (Settings.Default.DisplayErrors)
                {
                    this.ShowMessageMainForm(ex.Message, StringResolver3.GetResourceString(31588));
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                this.AddErrorToLogAndShowIt(ex.Message);
                AppSettings.LogError(ex.ToString());
                if (Settings.Default.DisplayErrors)
                {
                    ShowErrorReport(ex.Message, ex.ToString());
                }
            }

            this.Cursor = Cursors.Default;
            fileGrid.Cursor = Cursors.Default;

            return anyConverted;
        }

        private void OpenOutputFolder(long id)
        {
            if (!(string.IsNullOrEmpty(lastMergedFile)))
                System.Diagnostics.Process.Start(Path.GetDirectoryName(lastMergedFile));
        }

        private void OnGridRowMoved(object sender, GridRowMovedEventArgs e)
        {
        }

        private void OnGridRowMoving(object sender, GridRowMovingEventArgs e)
        {
            object size = _settings.Exclusions[e.SrcIndex];
            _settings.Exclusions.RemoveAt(e.SrcIndex);
            _settings.Exclusions.Insert(e.DestIndex, size);
            object data = _settings.Rules[e.SrcIndex];
            _settings.Rules.RemoveAt(e.SrcIndex);
            _settings.Rules.Insert(e.DestIndex, data);
        }

        // The end-of-run beep. Mono plays it through ALSA; without a sound device its silent player loops for ever on a pool thread
        private static void PlayBeep()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SystemSounds.Beep.Play();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
