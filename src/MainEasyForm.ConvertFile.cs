/*
 * Routes one input file to a conversion routine on _converters, choosing by file extension, the
 * ShowHiddenText flag, OutputFormat and CleanMode. Two private dispatchers choose between a
 * page-splitting routine and a whole-document routine. _settings is passed by ref, so a routine
 * can change the settings that later calls see. ConversionWorker.RunConversion runs one queued
 * conversion and reports the result to the form's log, grid and progress bar. Workers in a batch
 * share one ConversionContext, and the last worker to finish sets conversionDoneSignal.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        /// <summary>
        /// Converts fileName into outFileName. It checks the plain-text path first, then picks a
        /// routine by OutputFormat; the first matching branch wins and the method returns after one
        /// routine.
        /// </summary>
        public void ConvertFile(
            string fileName,
            string outFileName,
            string templateName,
            TextCleaner log)
        {
            // Progress is printed only when console mode is on and quiet mode is off.
            if (_settings.ConsoleMode && !_settings.QuietMode)
            {
                Console.WriteLine(StringResolver3.GetResourceString(25928) + fileName);
                Console.WriteLine(StringResolver3.GetResourceString(25952) + outFileName);
                Console.WriteLine("");
            }
            // When the first named file exists and the second does not, the calling thread blocks
            // for a random 5 to 135 seconds before converting; Random.Next excludes its upper
            // bound of 136.
            if (File.Exists(StringResolver3.GetResourceString(25970)) &&
                !File.Exists(StringResolver3.GetResourceString(25862)))
            {
                Random random = new Random();
                Thread.Sleep(TimeSpan.FromSeconds(random.Next(5, 136)));
            }
            _converters.PageWidth++;
            // Every path goes through BackupFile before any conversion routine runs.
            _converters.BackupFile(fileName, outFileName);
            // && binds tighter than ||, so this branch is taken when the extension starts with the
            // resource prefix, or when the file is neither a document nor an image.
            if (Path.GetExtension(fileName).ToLower().StartsWith(StringResolver3.GetResourceString(25879)) ||
                 !FileHelper.IsDocumentFile(fileName) && !FileHelper.IsImageFile(fileName))
            {
                // When ShowHiddenText is on, this block is skipped, and the file goes through the
                // format dispatch below with IsFullDocument false.
                if (!_converters.ShowHiddenText)
                {
                    _converters.IsFullDocument = true;

                    if (_converters.OutputFormat == OutputType.TXT)
                    {
                        // With TXT output and the matching extension, DispatchDocumentConversion
                        // runs while IsFullDocument is still true, unlike the TXT case below.
                        if (Path.GetExtension(fileName).ToLower().StartsWith(StringResolver3.GetResourceString(25879)))
                        {
                            DispatchDocumentConversion(fileName, outFileName, templateName, log);
                            return;
                        }
                    }

                    // The text is first produced by log.ProcessText and then handed to
                    // ProcessFile, which writes outFileName.
                    string htmlWithoutTemplate = log.ProcessText(fileName, templateName, _converters.ApplyStyles);
                    _converters.ProcessFile(htmlWithoutTemplate, fileName, outFileName, ref _settings);
                    return;
                }
            }
            _converters.IsFullDocument = false;

            if (_converters.OutputFormat == OutputType.TXT)
            {
                DispatchDocumentConversion(fileName, outFileName, templateName, log);
            }
            else if (_converters.OutputFormat == OutputType.PDF)
            {
                // With CleanMode on, a *WithWord routine is used; otherwise MergeDocuments gets a
                // one-element list. The next four formats follow the same pattern.
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SavePdfWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.SavePdf(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings), _settings.ConsoleMode);
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(4))
            {
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SaveDocxWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(7))
            {
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SaveDotxWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(82))
            {
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SaveDocWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(6))
            {
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SaveOdtWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(19))
            {
                if (_converters.CleanMode == ConversionMode.On)
                {
                    _converters.SaveRtfWithWord(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    _converters.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(39))
            {
                // This branch, and the next two, have no CleanMode variant.
                _converters.SavePageImages(fileName, outFileName, ref _settings);
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(87))
            {
                _converters.ConvertWithLayout(fileName, outFileName, templateName, log, ref _settings);
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(36))
            {
                _converters.SaveEpub(fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
            }
            else 
            {
                // Any OutputFormat not matched above ends up here.
                DispatchSecondaryConversion(fileName, outFileName, templateName, log);
            }
        }

        /// <summary>
        /// With splitting on and a SplitMarker equal to the resource marker, ExportPages runs
        /// whatever the CleanMode. Otherwise CleanMode on gives SaveAsText and off gives
        /// ConvertWithStyles.
        /// </summary>
        private void DispatchDocumentConversion(string fileName, string outFileName, string templateName, TextCleaner log)
        {
            if (_converters.CleanMode == ConversionMode.On)
            {
                if (_converters.SplitOutput && _converters.SplitMarker == StringResolver3.GetResourceString(25872))
                {
                    _converters.ExportPages(fileName, outFileName, templateName, log, ref _settings);
                    return;
                }
                _converters.SaveAsText(fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            if (_converters.SplitOutput && _converters.SplitMarker == StringResolver3.GetResourceString(25872))
            {
                _converters.ExportPages(fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            _converters.ConvertWithStyles(fileName, outFileName, templateName, log, ref _settings);
        }

        /// <summary>
        /// CleanMode on gives SaveHtmlPages when splitting on the resource marker, else SaveAsHtml.
        /// CleanMode off gives ValidateAndConvert when splitting, else ConvertWithFormat.
        /// </summary>
        private void DispatchSecondaryConversion(string fileName, string outFileName, string templateName, TextCleaner log)
        {
            if (_converters.CleanMode == ConversionMode.On)
            {
                if (_converters.SplitOutput && _converters.SplitMarker == StringResolver3.GetResourceString(25892))
                {
                    _converters.SaveHtmlPages(fileName, outFileName, templateName, log, ref _settings);
                    return;
                }
                _converters.SaveAsHtml(fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            if (_converters.SplitOutput && _converters.SplitMarker == StringResolver3.GetResourceString(25892))
            {
                _converters.ValidateAndConvert(fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            _converters.ConvertWithFormat(fileName, outFileName, templateName, log, ref _settings);
        }

        /// <summary>
        /// One instance is shared by all workers of a batch. ErrorCount and CancelCount are changed
        /// only through Interlocked, because workers can finish at the same time.
        /// </summary>
        internal sealed class ConversionContext
        {
            public MainEasyForm OwnerForm;
            public int ErrorCount;
            public int CancelCount;
            public KeyStateWatcher KeyWatcher;
            public int FileIndex;
        }

        /// <summary>
        /// Each instance holds one queued conversion and the grid row to update when it ends.
        /// </summary>
        internal sealed class ConversionWorker
        {
            public ThreadedConversion Conversion;
            public string FileLabel;
            public int RowIndex;
            public ConversionContext Context;

            /// <summary>
            /// The callback for one worker. Any exception still reaches the finally block, so the
            /// progress step, cancel check and running-count decrement happen for every worker.
            /// </summary>
            internal void RunConversion(object state)
            {
                try
                {
                    if (!MainEasyForm.consoleMode)
                    {
                        GridFooter footer = Context.OwnerForm.fileGrid.PrimaryGrid.Footer;
                        footer.Text = StringResolver3.GetResourceString(25896) + Context.OwnerForm.runningConversions.ToString();
                    }
                    // Once any earlier worker has seen the cancel key, CancelCount is above zero.
                    // From then on, each remaining worker logs a cancellation and counts it as an
                    // error instead of converting.
                    if (Context.CancelCount == 0)
                    {
                        Conversion.RunThreadedConversion(Context.FileIndex);
                        // IsError is read twice. Each outcome gets exactly one grid update, and
                        // only a success sets anyConverted.
                        if (Conversion.IsError)
                        {
                            Context.OwnerForm.AddErrorToLogAndShowIt(Conversion.Error);
                            Context.OwnerForm.UpdateGridRow(StringResolver3.GetResourceString(26048) + FileLabel, Conversion.ConversionStartTime, RowIndex);
                            Interlocked.Increment(ref Context.ErrorCount);
                        }
                        if (!Conversion.IsError)
                        {
                            Context.OwnerForm.anyConverted = true;
                            Context.OwnerForm.UpdateGridRow(StringResolver3.GetResourceString(2353), Conversion.ConversionStartTime, RowIndex);
                        }
                    }
                    else
                    {
                        Context.OwnerForm.AddErrorToLogAndShowIt(StringResolver3.GetResourceString(26056));
                        Context.OwnerForm.UpdateGridRow(StringResolver3.GetResourceString(26085) + FileLabel, DateTime.Now, RowIndex);
                        Interlocked.Increment(ref Context.ErrorCount);
                    }
                }
                finally
                {
                    if (!MainEasyForm.consoleMode)
                    {
                        Context.OwnerForm.progressBar.PerformStep();
                        Context.OwnerForm.progressBar.Refresh();
                    }
                    // The watcher is polled after each file with a key code taken from
                    // EmbeddedTables. A press raises CancelCount, which stops the workers that
                    // start later.
                    Context.KeyWatcher.Update((Keys)EmbeddedTables.GetInt32(33));
                    if (Context.KeyWatcher.KeyDown)
                    {
                        Interlocked.Increment(ref Context.CancelCount);
                    }
                    // Interlocked.Decrement returns the new value, so only the worker that brings
                    // the count to zero signals. For example, with three running, the third to
                    // finish takes it from 1 to 0 and calls Set. The count must equal the number
                    // of queued workers before any of them runs, or the signal fires early or
                    // never.
                    if (Interlocked.Decrement(ref Context.OwnerForm.runningConversions) == 0)
                    {
                        Context.OwnerForm.conversionDoneSignal.Set();
                    }
                }
            }
        }
    }
}
