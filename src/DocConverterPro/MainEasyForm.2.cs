using System;
using System.IO;
using System.Threading;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace WordCleaner
{
    public partial class MainEasyForm : MetroAppForm
    {
        public void ConvertFile(
            string fileName,
            string outFileName,
            string templateName,
            TextCleaner log)
        {
            if (_settings.StripFormatting && !_settings.ConvertHyphens)
            {
                Console.WriteLine(StringResolver3.GetResourceString(25928) + fileName);
                Console.WriteLine(StringResolver3.GetResourceString(25952) + outFileName);
                Console.WriteLine("");
            }
            if (File.Exists(StringResolver3.GetResourceString(25970)) &&
                !File.Exists(StringResolver3.GetResourceString(25862)))
            {
                Random random = new Random();
                Thread.Sleep(TimeSpan.FromSeconds(random.Next(5, 136)));
            }
            _converters.PageWidth++;
            SingletonHolder193.InitializeVariables(_converters, fileName, outFileName);
            if (Path.GetExtension(fileName).ToLower().StartsWith(StringResolver3.GetResourceString(25879)) ||
                 !SingletonHolder194.CheckFile(fileName) && !FileHelper.IsImageFile(fileName))
            {
                if (!_converters.ShowHiddenText)
                {
                    _converters.IsFullDocument = true;

                    if ((int)_converters.OutputFormat == 3)
                    {
                        if (Path.GetExtension(fileName).ToLower().StartsWith(StringResolver3.GetResourceString(25879)))
                        {
                            SingletonHolder195.ConvertDOCAndDOCXFiles(this, fileName, outFileName, templateName, log);
                            return;
                        }
                    }

                    string htmlWithoutTemplate = SingletonHolder196.CreateInputHTML(log, fileName, templateName, _converters.ApplyStyles);
                    SingletonHolder197.Start(_converters, htmlWithoutTemplate, fileName, outFileName, ref _settings);
                    return;
                }
            }
            _converters.IsFullDocument = false;

            if ((int)_converters.OutputFormat == 3)
            {
                SingletonHolder195.ConvertDOCAndDOCXFiles(this, fileName, outFileName, templateName, log);
            }
            else if ((int)_converters.OutputFormat == 5)
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder198.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder199.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings), _settings.StripFormatting);
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(4))
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder200.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder201.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings), _settings.StripFormatting);
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(7))
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder202.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder203.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings), _settings.StripFormatting);
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(82))
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder204.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder205.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(6))
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder206.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder207.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(19))
            {
                if ((int)_converters.CleanMode == 1)
                {
                    SingletonHolder208.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
                }
                else
                {
                    SingletonHolder209.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings), _settings.StripFormatting);
                }
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(39))
            {
                SingletonHolder210.ConvertFiles(_converters, fileName, outFileName, ref _settings);
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(87))
            {
                SingletonHolder211.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
            }
            else if ((int)_converters.OutputFormat == EmbeddedTables.GetInt32(36))
            {
                SingletonHolder212.ConvertFiles(_converters, fileName, outFileName, SingletonHolder182.CheckIsFileLocked(_settings));
            }
            else 
            {
                SingletonHolder213.ConvertFiles(this, fileName, outFileName, templateName, log);
            }
        }

        internal void DispatchDocumentConversion(string fileName, string outFileName, string templateName, TextCleaner log)
        {
            if ((int)_converters.CleanMode == 1)
            {
                if (_converters.IsSilent && _converters.DateCode == StringResolver3.GetResourceString(25872))
                {
                    SingletonHolder214.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                    return;
                }
                SingletonHolder215.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            if (_converters.IsSilent && _converters.DateCode == StringResolver3.GetResourceString(25872))
            {
                SingletonHolder216.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            SingletonHolder217.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
        }

        internal void DispatchSecondaryConversion(string fileName, string outFileName, string templateName, TextCleaner log)
        {
            if ((int)_converters.CleanMode == 1)
            {
                if (_converters.IsSilent && _converters.DateCode == StringResolver3.GetResourceString(25892))
                {
                    SingletonHolder218.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                    return;
                }
                SingletonHolder219.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            if (_converters.IsSilent && _converters.DateCode == StringResolver3.GetResourceString(25892))
            {
                SingletonHolder220.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
                return;
            }
            SingletonHolder221.ConvertFiles(_converters, fileName, outFileName, templateName, log, ref _settings);
        }

        internal sealed class ConversionContext
        {
            public MainEasyForm OwnerForm;
            public int ItemIndex;
            public int CompletedCount;
            public KeyStateWatcher State;
            public int FileIndex;
        }

        internal sealed class ConversionWorker
        {
            public ThreadedConversion Conversion;
            public string FileLabel;
            public int ItemCount;
            public ConversionContext Context;

            internal void RunConversion(object state)
            {
                try
                {
                    if (!MainEasyForm.consoleMode)
                    {
                        GridFooter footer = Context.OwnerForm.fileGrid.PrimaryGrid.Footer;
                        footer.Text = StringResolver3.GetResourceString(25896) + Context.OwnerForm.progressCount.ToString();
                    }
                    if (Context.CompletedCount == 0)
                    {
                        SingletonHolder222.Run(Conversion, Context.FileIndex);
                        if (SingletonHolder223.HasError(Conversion))
                        {
                            SingletonHolder109.ShowMessage(Context.OwnerForm, SingletonHolder224.GetErrorMessage(Conversion));
                            SingletonHolder107.WriteLog(Context.OwnerForm, StringResolver3.GetResourceString(26048) + FileLabel, SingletonHolder225.GetTime(Conversion), ItemCount);
                            Interlocked.Increment(ref Context.ItemIndex);
                        }
                        if (!SingletonHolder223.HasError(Conversion))
                        {
                            Context.OwnerForm.anyConverted = true;
                            SingletonHolder107.WriteLog(Context.OwnerForm, StringResolver3.GetResourceString(2353), SingletonHolder225.GetTime(Conversion), ItemCount);
                        }
                    }
                    else
                    {
                        SingletonHolder109.ShowMessage(Context.OwnerForm, StringResolver3.GetResourceString(26056));
                        SingletonHolder108.WriteLog(Context.OwnerForm, StringResolver3.GetResourceString(26085) + FileLabel, DateTime.Now, ItemCount);
                        Interlocked.Increment(ref Context.ItemIndex);
                    }
                }
                finally
                {
                    if (!MainEasyForm.consoleMode)
                    {
                        Context.OwnerForm.progressBar.PerformStep();
                        Context.OwnerForm.progressBar.Refresh();
                    }
                    SingletonHolder112.Update(Context.State, (KeyStateWatcher.KeyCode)EmbeddedTables.GetInt32(33));
                    if (Context.State.KeyDown)
                    {
                        Interlocked.Increment(ref Context.CompletedCount);
                    }
                    if (Interlocked.Decrement(ref Context.OwnerForm.progressCount) == 0)
                    {
                        Context.OwnerForm.conversionDoneSignal.Set();
                    }
                }
            }
        }
    }
}
