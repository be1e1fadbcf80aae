/*
 * Converts the files listed in the grid by their rules and reports the outcome in the log, the
 * grid rows, desktop alerts and dialogs. ConvertFiles runs the whole batch. When output names need
 * rebuilding, BuildOutputNames fills _settings.Exclusions so that its positions line up with
 * _settings.Rules; the conversion loops then read a row's output path by that same index. Files
 * are converted one by one on the UI thread, or each is handed to a thread-pool worker while the
 * UI thread waits for conversionDoneSignal. _converters is cloned before the run and restored
 * afterwards, so per-run changes to it do not outlast the call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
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
		#region Methods
		
		#region Private Methods
		
		/// <summary>
		/// Turns the grid's current selection into a list of row indexes. ConvertFiles uses these
		/// as positions into _settings.Rules and _settings.Exclusions, so grid row order must match
		/// the order of those lists.
		/// </summary>
		private ArrayList GetSelectedRowIndexes()
		{
			ArrayList arrayList = new ArrayList();
			foreach (GridRow gridRow in fileGrid.PrimaryGrid.SelectedRows)
			{
				arrayList.Add(gridRow.Index);
			}
			return arrayList;
		}
		
		/// <summary>
		/// Rebuilds the output path for every rule. Exclusions receives one entry per rule, in rule
		/// order, so that index n in Rules and in Exclusions refers to the same file. Aliases is
		/// keyed by the same paths.
		/// </summary>
		private void BuildOutputNames()
		{
			_settings.Aliases.Clear();
			_settings.Exclusions.Clear();
			int num = EmbeddedTables.GetInt32(0);
			while (num < _settings.Rules.Count)
			{
				try
				{
					// An empty mirror folder means outputs are not placed in a copy of the input
					// folder layout. Passing baseFolder keeps the subfolder structure under the
					// output location.
					string mirrorFolder = "";
					if (includeSubfolders && keepFolderStructure)
					{
						mirrorFolder = baseFolder;
					}
					string text = _converters.ComputeOutputPath(_settings.Rules[num].ToString(), _settings, mirrorFolder);
					// An explicit entry in ReplacementMap for this input replaces the computed
					// path entirely.
					if (_settings.ReplacementMap.ContainsKey(_settings.Rules[num].ToString()))
					{
						text = (_settings.ReplacementMap[_settings.Rules[num].ToString()] as string);
					}
					_settings.Exclusions.Add(text);
					_settings.Aliases.Add(text, EmbeddedTables.GetInt32(1));
				}
				catch
				{
					ShowMessage(StringResolver3.GetResourceString(3259) + _settings.Rules[num].ToString() + StringResolver3.GetResourceString(3423), TextUtilities.ErrorTitle);
					// an empty name keeps the list in step with the files; ValidateOutputPaths refuses it before a conversion
					_settings.Exclusions.Add("");
				}
				num += EmbeddedTables.GetInt32(1);
			}
		}
		
		/// <summary>
		/// Appends the file path and the seconds elapsed since startTime, using a resource format
		/// string, to the log window. It then passes the same arguments on to UpdateGridRow.
		/// </summary>
		private void AppendLog(string filePath, DateTime startTime, int count)
		{
			conversionLog.txtLog.AppendText(filePath + StringResolver3.GetResourceString(3435) + DateTime.Now.Subtract(startTime).TotalSeconds.ToString(StringResolver3.GetResourceString(3334)) + StringResolver3.GetResourceString(3333));
			conversionLog.txtLog.AppendText(StringResolver3.GetResourceString(3338));
			UpdateGridRow(filePath, startTime, count);
		}
		
		#endregion
		
		#region Conversion
		
		public bool ConvertFiles(bool selectedOnly)
		{
			ConversionContext context = new ConversionContext();
			context.OwnerForm = this;
			if (!ValidateSettings())
			{
				return EmbeddedTables.GetInt32(0) != 0;
			}
			statusLabel.Text = "";
			Application.DoEvents();
			Cursor = Cursors.WaitCursor;
			fileGrid.Cursor = Cursors.WaitCursor;
			// Snapshot used to undo per-run changes to _converters, such as PageWidth, EmbedFonts,
			// ShowHiddenText and HeaderText.
			CleanerOptions appConvertersSettings = (CleanerOptions)_converters.Clone();
			context.ErrorCount = EmbeddedTables.GetInt32(0);
			try
			{
				_settings.Patterns = new ArrayList();
				_converters.PageWidth = EmbeddedTables.GetInt32(0);
				TextCleaner cleaner = new TextCleaner(ref _converters, ref _settings);
				// The template is read in GUI mode always, and in console mode only when
				// useTemplate is set.
				if (!consoleMode || useTemplate)
				{
					cleaner.ReadTemplate(documentPath);
				}
				if (consoleMode && embedFonts)
				{
					_converters.EmbedFonts = (EmbeddedTables.GetInt32(1) != 0);
				}
				anyConverted = (EmbeddedTables.GetInt32(0) != 0);
				if (isWordClipboardHtml)
				{
					_converters.ShowHiddenText = (EmbeddedTables.GetInt32(1) != 0);
				}
				if (showLogWindow)
				{
					conversionLog.Show();
				}
				context.KeyWatcher = new KeyStateWatcher();
				// Selecting every row here makes GetSelectedRowIndexes return all files when
				// selectedOnly is false.
				if (!selectedOnly)
				{
					fileGrid.ArrangeGrid();
					fileGrid.PrimaryGrid.SelectAll();
				}
				ArrayList arrayList = GetSelectedRowIndexes();
				DateTime now = DateTime.Now;
				context.CancelCount = EmbeddedTables.GetInt32(0);
				if (arrayList.Count > EmbeddedTables.GetInt32(0))
				{
					// Output names are only recomputed in GUI mode, and only when no input folder
					// is set or a transform is active. Otherwise the existing Exclusions entries
					// are used as they stand.
					if (!consoleMode && (inputFolder.Length == 0 || _converters.IsTransformEnabled))
					{
						BuildOutputNames();
						UpdateFileNames();
					}
					if (!ValidateOutputPaths())
					{
						Cursor = Cursors.Default;
						fileGrid.Cursor = Cursors.Default;
						_converters = appConvertersSettings;
						return EmbeddedTables.GetInt32(0) != 0;
					}
					progressBar.Value = EmbeddedTables.GetInt32(0);
					progressBar.Maximum = arrayList.Count;
					cleaner.ClearTempFiles();
					// An existing CSV output is removed before the run only when no backup is
					// requested, so results are not appended to an old file.
					if (cleaner.Settings.CsvFile.Length > EmbeddedTables.GetInt32(0) && !cleaner.Settings.CreateBackup && File.Exists(cleaner.Settings.CsvFile))
					{
						File.Delete(cleaner.Settings.CsvFile);
					}
					// One-shot flag. The index file is deleted in the first file's output
					// directory only, and the flag is then cleared in both loops.
					bool flag = (byte)EmbeddedTables.GetInt32(1) != 0;
					int num2 = arrayList.Count;
					// When RegisteredApp is zero and more files are selected than the slot-19
					// table bound allows, a message is shown and only that many files are
					// processed. arrayList itself is not trimmed.
					if ((int)_settings.RegisteredApp == 0 && num2 > EmbeddedTables.GetInt32(19))
					{
						SingletonHolder101.fkz(this, StringResolver3.GetResourceString(2147), TextUtilities.ProgramTitle);
						num2 = EmbeddedTables.GetInt32(19);
					}
					// For these output formats, the selection is scanned for the first file with
					// the resource-listed extension. One warning is shown, as a desktop alert in
					// GUI mode or as console text unless an abort was requested, and the scan then
					// stops.
					if (_converters.OutputFormat == OutputType.HTML5 || (int)_converters.OutputFormat == EmbeddedTables.GetInt32(1) || (int)_converters.OutputFormat == EmbeddedTables.GetInt32(2))
					{
						for (int i = EmbeddedTables.GetInt32(0); i < arrayList.Count; i += EmbeddedTables.GetInt32(1))
						{
							int index = (int)arrayList[i];
							string text2 = _settings.Rules[index].ToString();
							if (Path.GetExtension(text2).ToLower() == StringResolver3.GetResourceString(2256))
							{
								string text3 = StringResolver3.GetResourceString(2269);
								if (!consoleMode)
								{
									DesktopAlert.Show(text3, StringResolver3.GetResourceString(2305), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(4), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(19), EmbeddedTables.GetInt32(0), null);
									break;
								}
								if (abortRequested)
								{
									break;
								}
								Console.WriteLine("");
								Console.WriteLine(text3);
								Console.WriteLine("");
								break;
							}
						}
					}
					// Sequential conversion is forced whenever cleanup mode is not Off or
					// SingleThreadedConversion is set. The file count and the registration state
					// can also force it.
					bool runInParallel = num2 != EmbeddedTables.GetInt32(1)
						&& (int)_settings.RegisteredApp != EmbeddedTables.GetInt32(2)
						&& _settings.Mode == CleanupOptions.CleanupMode.Off
						&& !Settings.Default.SingleThreadedConversion;
					if (!runInParallel)
					{
						for (int i = EmbeddedTables.GetInt32(0); i < num2; i += EmbeddedTables.GetInt32(1))
						{
							int index = (int)arrayList[i];
							DateTime fileStartTime = DateTime.Now;
							// The footer shows files left, counting the current one. For example,
							// with 5 selected rows it shows 5 when i is 0 and 1 when i is 4.
							fileGrid.PrimaryGrid.Footer.Text = StringResolver3.GetResourceString(2317) + (arrayList.Count - i).ToString();
							string text4 = _settings.Rules[index].ToString();
							string outputFilePath = _settings.Exclusions[index].ToString();
							if (flag)
							{
								cleaner.DeleteIndexFile(Path.GetDirectoryName(outputFilePath));
								flag = ((byte)EmbeddedTables.GetInt32(0) != 0);
							}
							try
							{
								Random random = new Random();
								if (SingletonHolder104.flf() && random.Next(EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(19)) > EmbeddedTables.GetInt32(5))
								{
									Thread.Sleep(TimeSpan.FromSeconds((double)random.Next(EmbeddedTables.GetInt32(86), EmbeddedTables.GetInt32(83))));
								}
								// Detailed start lines are logged only for runs within the same
								// slot-19 bound used for the registration cap.
								if (num2 <= EmbeddedTables.GetInt32(19))
								{
									AppendToConvertingLog(string.Concat(new string[]
									{
										(i + EmbeddedTables.GetInt32(1)).ToString(),
										StringResolver3.GetResourceString(2341),
										arrayList.Count.ToString(),
										StringResolver3.GetResourceString(2350),
										DateTime.Now.ToShortDateString(),
										StringResolver3.GetResourceString(2346),
										DateTime.Now.ToShortTimeString(),
										StringResolver3.GetResourceString(2344),
										text4,
										StringResolver3.GetResourceString(2356),
										outputFilePath
									}));
								}
								// When the folder layout is mirrored, the header text carries the
								// output file's directory.
								if (includeSubfolders && keepFolderStructure)
								{
									_converters.HeaderText = Path.GetDirectoryName(outputFilePath);
								}
								ConvertFile(text4, outputFilePath, documentPath, cleaner);
								anyConverted = (EmbeddedTables.GetInt32(1) != 0);
								if (num2 <= EmbeddedTables.GetInt32(19))
								{
									UpdateGridRow(StringResolver3.GetResourceString(2353), fileStartTime, index);
								}
								else
								{
									UpdateGridRow(StringResolver3.GetResourceString(2353), fileStartTime, index);
								}
							}
							catch (IOException ex)
							{
								// IOExceptions whose message starts with this resource prefix are
								// retried on a copy of the source. Any other IOException counts as
								// one error.
								if (ex.Message.StartsWith(StringResolver3.GetResourceString(2503)))
								{
									AddAlertLineToConvertingLog(ex.Message);
									AddAlertLineToConvertingLog(StringResolver3.GetResourceString(2548));
									AppSettings.LogError(ex.ToString());
									// The copy sits next to the source. For report.docx, its name
									// is built from the directory, a resource prefix, report, a
									// resource suffix and .docx.
									string text = Path.GetDirectoryName(text4) + StringResolver3.GetResourceString(2530) + Path.GetFileNameWithoutExtension(text4) + StringResolver3.GetResourceString(2528) + Path.GetExtension(text4);
									File.Copy(text4, text, EmbeddedTables.GetInt32(1) != 0);
									AppendToConvertingLog(string.Concat(new string[]
									{
										(i + EmbeddedTables.GetInt32(1)).ToString(),
										StringResolver3.GetResourceString(2341),
										arrayList.Count.ToString(),
										StringResolver3.GetResourceString(2350),
										DateTime.Now.ToShortDateString(),
										StringResolver3.GetResourceString(2346),
										DateTime.Now.ToShortTimeString(),
										StringResolver3.GetResourceString(2344),
										text,
										StringResolver3.GetResourceString(2356),
										outputFilePath
									}));
									// The retry converts the copy into the same output path. The
									// finally block deletes the copy whether the retry succeeds or
									// fails.
									try
									{
										ConvertFile(text, outputFilePath, documentPath, cleaner);
										UpdateGridRow(StringResolver3.GetResourceString(2353), fileStartTime, index);
										anyConverted = (EmbeddedTables.GetInt32(1) != 0);
									}
									catch (Exception retryException)
									{
										AddErrorToLogAndShowIt(retryException.Message);
										UpdateGridRow(StringResolver3.GetResourceString(2562), fileStartTime, index);
										context.ErrorCount = context.ErrorCount + EmbeddedTables.GetInt32(1);
									}
									finally
									{
										File.Delete(text);
									}
								}
								else
								{
									AddErrorToLogAndShowIt(ex.Message);
									UpdateGridRow(StringResolver3.GetResourceString(2562), fileStartTime, index);
									context.ErrorCount = context.ErrorCount + EmbeddedTables.GetInt32(1);
								}
							}
							catch (COMException comException)
							{
								AppSettings.LogError(comException.ToString());
								// A COM failure whose message contains this resource text is
								// reported with a fixed resource message instead of the raw one.
								if (comException.Message.Contains(StringResolver3.GetResourceString(2572)))
								{
									AddErrorToLogAndShowIt(StringResolver3.GetResourceString(2581));
								}
								else
								{
									AddErrorToLogAndShowIt(comException.Message);
								}
								UpdateGridRow(StringResolver3.GetResourceString(2562), fileStartTime, index);
								context.ErrorCount = context.ErrorCount + EmbeddedTables.GetInt32(1);
							}
							catch (CacheException cacheException)
							{
								AddErrorToLogAndShowIt(cacheException.Message);
								UpdateGridRow(StringResolver3.GetResourceString(2562), fileStartTime, index);
								context.ErrorCount = context.ErrorCount + EmbeddedTables.GetInt32(1);
							}
							catch (Exception convertException)
							{
								// The normal cursor is restored while the log and any error dialog
								// are shown. The wait cursor is set again afterwards because the
								// loop continues with the next file.
								Cursor = Cursors.Default;
								fileGrid.Cursor = Cursors.Default;
								AppSettings.LogError(convertException.ToString());
								context.ErrorCount = context.ErrorCount + EmbeddedTables.GetInt32(1);
								if (convertException.Message.Contains(StringResolver3.GetResourceString(2795)))
								{
									string errorMessage = StringResolver3.GetResourceString(2716);
									AddErrorToLogAndShowIt(errorMessage);
									if (Settings.Default.DisplayErrors)
									{
										ShowErrorDialog(errorMessage, convertException.ToString(), text4, documentPath);
									}
								}
								else
								{
									AddErrorToLogAndShowIt(convertException.Message);
									UpdateGridRow(StringResolver3.GetResourceString(2562), fileStartTime, index);
									if (Settings.Default.DisplayErrors)
									{
										ShowErrorDialog(convertException.Message, convertException.ToString(), text4, documentPath);
									}
								}
								Cursor = Cursors.WaitCursor;
								fileGrid.Cursor = Cursors.WaitCursor;
							}
							// After each file, unless an abort was requested, the progress bar
							// advances. UI messages are pumped when i is a multiple of the slot-19
							// bound, and the key watcher is polled for a cancel key.
							if (!abortRequested)
							{
								progressBar.PerformStep();
								if (i % EmbeddedTables.GetInt32(19) == 0)
								{
									Application.DoEvents();
								}
								context.KeyWatcher.Update((Keys)EmbeddedTables.GetInt32(33));
								if (context.KeyWatcher.KeyDown)
								{
									AddErrorToLogAndShowIt(StringResolver3.GetResourceString(2968));
									// On cancel, the loop moves to the next row if one remains.
									// All files from that position to the end are added to
									// ErrorCount, that row is marked as cancelled, and CancelCount
									// is set so the summaries below are skipped.
									if (i < num2 - EmbeddedTables.GetInt32(1))
									{
										index = (int)arrayList[++i];
									}
									context.ErrorCount = context.ErrorCount + (num2 - i);
									UpdateGridRow(StringResolver3.GetResourceString(2997) + _settings.Rules[index].ToString(), DateTime.Now, index);
									context.CancelCount = EmbeddedTables.GetInt32(1);
									break;
								}
							}
						}
					}
					else
					{
						// The signal is replaced for each parallel run. runningConversions starts
						// at the number of files queued.
						conversionDoneSignal.Dispose();
						conversionDoneSignal = new ManualResetEvent(EmbeddedTables.GetInt32(0) != 0);
						runningConversions = num2;
						AppendToConvertingLog(StringResolver3.GetResourceString(3156) + runningConversions.ToString() + StringResolver3.GetResourceString(3171) + DateTime.Now.ToShortDateString() + StringResolver3.GetResourceString(2346) + DateTime.Now.ToShortTimeString());
						// All workers share one context, whose FileIndex keeps advancing in this
						// loop. For that reason the row index, label and output path are copied
						// into each worker and its ThreadedConversion before queuing. After
						// queuing, the UI thread waits in short timed intervals, pumping messages
						// between them, until conversionDoneSignal is set.
						for (context.FileIndex = EmbeddedTables.GetInt32(0); context.FileIndex < num2; context.FileIndex += EmbeddedTables.GetInt32(1))
						{
							ConversionWorker worker = new ConversionWorker();
							worker.Context = context;
							worker.RowIndex = (int)arrayList[worker.Context.FileIndex];
							worker.FileLabel = _settings.Rules[worker.RowIndex].ToString();
							string outputFilePath = _settings.Exclusions[worker.RowIndex].ToString();
							if (flag)
							{
								cleaner.DeleteIndexFile(Path.GetDirectoryName(outputFilePath));
								flag = ((byte)EmbeddedTables.GetInt32(0) != 0);
							}
							worker.Conversion = new ThreadedConversion(worker.FileLabel, outputFilePath, worker.Context.FileIndex + EmbeddedTables.GetInt32(1), documentPath, includeSubfolders, keepFolderStructure, _converters, _settings, cleaner);
							ThreadPool.QueueUserWorkItem(new WaitCallback(worker.RunConversion), worker.Context.FileIndex);
						}
						while (!conversionDoneSignal.WaitOne(EmbeddedTables.GetInt32(95))) Application.DoEvents();
					}
				}
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				fileGrid.PrimaryGrid.Footer.Text = "";
				// Completion alerts appear only in GUI mode and only when at least one file
				// converted. A cancelled run gets its own alert, and otherwise the text is chosen
				// by selection size.
				if (anyConverted && !consoleMode)
				{
					PlayBeep();
					if (context.CancelCount > EmbeddedTables.GetInt32(0))
					{
						DesktopAlert.Show(StringResolver3.GetResourceString(3186), StringResolver3.GetResourceString(3084), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(1), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
					else
					{
						DesktopAlert.Show((arrayList.Count > EmbeddedTables.GetInt32(1)) ? StringResolver3.GetResourceString(3108) : StringResolver3.GetResourceString(3080), StringResolver3.GetResourceString(3121), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(5), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
				}
				// Error summaries are skipped after a cancel. With DisplayErrors off, a modal
				// message reports errors or that nothing was converted. With it on, a desktop
				// alert reports errors.
				if (context.CancelCount == 0)
				{
					string errorSummary = StringResolver3.GetResourceString(3133);
					if (!Settings.Default.DisplayErrors)
					{
						if (context.ErrorCount > EmbeddedTables.GetInt32(0))
						{
							ShowMessageMainForm(errorSummary, TextUtilities.ProgramTitle);
						}
						else if (!anyConverted)
						{
							ShowMessageMainForm(StringResolver3.GetResourceString(3226), TextUtilities.ProgramTitle);
						}
					}
					else if (context.ErrorCount > EmbeddedTables.GetInt32(0))
					{
						DesktopAlert.Show(errorSummary, StringResolver3.GetResourceString(3084), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(1), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
				}
				// The summary uses the full selection count, not the capped count, along with the
				// run's start time.
				ShowConversionSummary(arrayList.Count, context.ErrorCount, now);
			}
			catch (CacheException cacheException)
			{
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				AddErrorToLogAndShowIt(cacheException.Message);
				if (!Settings.Default.DisplayErrors)
				{
					ShowMessageMainForm(cacheException.Message, StringResolver3.GetResourceString(2562));
				}
			}
			catch (Exception generalException)
			{
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				AddErrorToLogAndShowIt(generalException.Message);
				AppSettings.LogError(generalException.ToString());
				if (Settings.Default.DisplayErrors)
				{
					ShowErrorReport(generalException.Message, generalException.ToString());
				}
			}
			Cursor = Cursors.Default;
			// The snapshot is restored, but the SplitOutput value from this run is kept.
			bool result = _converters.SplitOutput;
			_converters = appConvertersSettings;
			_converters.SplitOutput = result;
			return anyConverted;
		}
		#endregion
		#endregion
	}

}
