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

namespace WordCleaner
{
	public partial class MainEasyForm : MetroAppForm
	{
		#region Methods
		
		#region Private Methods
		
		internal ArrayList GetSelectedRowIndexes()
		{
			ArrayList arrayList = new ArrayList();
			foreach (GridRow gridRow in fileGrid.PrimaryGrid.SelectedRows)
			{
				arrayList.Add(gridRow.Index);
			}
			return arrayList;
		}
		
		internal void BuildOutputNames()
		{
			_settings.Aliases.Clear();
			_settings.Exclusions.Clear();
			int num = EmbeddedTables.GetInt32(0);
			while (num < _settings.Rules.Count)
			{
				try
				{
					string valueBookmarkName = "";
					if (isLoaded && isDirty)
					{
						valueBookmarkName = baseFolder;
					}
					string text = SingletonHolder077.fjd(_converters, _settings.Rules[num].ToString(), _settings, valueBookmarkName);
					if (_settings.ReplacementMap.ContainsKey(_settings.Rules[num].ToString()))
					{
						text = (_settings.ReplacementMap[_settings.Rules[num].ToString()] as string);
					}
					_settings.Exclusions.Add(text);
					_settings.Aliases.Add(text, EmbeddedTables.GetInt32(1));
				}
				catch
				{
					SingletonHolder034.ffv(StringResolver3.GetResourceString(3259) + _settings.Rules[num].ToString() + StringResolver3.GetResourceString(3423), TextUtilities.FallbackValue);
					// an empty name keeps the list in step with the files; ValidateInputPaths refuses it before a conversion
					_settings.Exclusions.Add("");
				}
				num += EmbeddedTables.GetInt32(1);
			}
		}
		
		private void AppendLog(string filePath, DateTime startTime, int count)
		{
			SingletonHolder116.fmd(conversionLog).AppendText(filePath + StringResolver3.GetResourceString(3435) + DateTime.Now.Subtract(startTime).TotalSeconds.ToString(StringResolver3.GetResourceString(3334)) + StringResolver3.GetResourceString(3333));
			SingletonHolder116.fmd(conversionLog).AppendText(StringResolver3.GetResourceString(3338));
			SingletonHolder108.fln(this, filePath, startTime, count);
		}
		
		#endregion
		
		#region Methods Referenced From Unknown
		
		public bool ConvertFiles(bool selectdFileOnly)
		{
			ConversionContext context = SingletonHolder089.fkb();
			context.OwnerForm = this;
			if (!SingletonHolder090.fkd(this))
			{
				return EmbeddedTables.GetInt32(0) != 0;
			}
			statusLabel.Text = "";
			Application.DoEvents();
			Cursor = Cursors.WaitCursor;
			fileGrid.Cursor = Cursors.WaitCursor;
			CleanerOptions appConvertersSettings = (CleanerOptions)_converters.Clone();
			context.ItemIndex = EmbeddedTables.GetInt32(0);
			try
			{
				_settings.Patterns = new ArrayList();
				_converters.PageWidth = EmbeddedTables.GetInt32(0);
				TextCleaner cleaner = new TextCleaner(ref _converters, ref _settings);
				if (!consoleMode || isAutoSave)
				{
					SingletonHolder093.fkj(cleaner, documentPath);
				}
				if (consoleMode && isFirstRun2)
				{
					_converters.EmbedFonts = (EmbeddedTables.GetInt32(1) != 0);
				}
				anyConverted = (EmbeddedTables.GetInt32(0) != 0);
				if (hasPendingPaste)
				{
					_converters.ShowHiddenText = (EmbeddedTables.GetInt32(1) != 0);
				}
				if (isFirstRun)
				{
					conversionLog.Show();
				}
				context.State = SingletonHolder094.fkl();
				if (!selectdFileOnly)
				{
					fileGrid.ArrangeGrid();
					fileGrid.PrimaryGrid.SelectAll();
				}
				ArrayList arrayList = SingletonHolder095.fkn(this);
				DateTime now = DateTime.Now;
				context.CompletedCount = EmbeddedTables.GetInt32(0);
				if (arrayList.Count > EmbeddedTables.GetInt32(0))
				{
					if (!consoleMode && (inputFolder.Length == 0 || _converters.IsTransformEnabled))
					{
						SingletonHolder096.fkp(this);
						SingletonHolder097.fkr(this);
					}
					if (!SingletonHolder098.fkt(this))
					{
						Cursor = Cursors.Default;
						fileGrid.Cursor = Cursors.Default;
						_converters = appConvertersSettings;
						return EmbeddedTables.GetInt32(0) != 0;
					}
					progressBar.Value = EmbeddedTables.GetInt32(0);
					progressBar.Maximum = arrayList.Count;
					SingletonHolder099.fkv(cleaner);
					if (SingletonHolder100.fkx(cleaner).InputFilePath.Length > EmbeddedTables.GetInt32(0) && !SingletonHolder100.fkx(cleaner).CreateBackup && File.Exists(SingletonHolder100.fkx(cleaner).InputFilePath))
					{
						File.Delete(SingletonHolder100.fkx(cleaner).InputFilePath);
					}
					bool flag = (byte)EmbeddedTables.GetInt32(1) != 0;
					int num2 = arrayList.Count;
					if ((int)_settings.RegisteredApp == 0 && num2 > EmbeddedTables.GetInt32(19))
					{
						SingletonHolder101.fkz(this, StringResolver3.GetResourceString(2147), TextUtilities.DefaultFormat);
						num2 = EmbeddedTables.GetInt32(19);
					}
					if ((int)_converters.OutputFormat == 0 || (int)_converters.OutputFormat == EmbeddedTables.GetInt32(1) || (int)_converters.OutputFormat == EmbeddedTables.GetInt32(2))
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
					bool runInParallel = num2 != EmbeddedTables.GetInt32(1)
						&& (int)_settings.RegisteredApp != EmbeddedTables.GetInt32(2)
						&& (int)_settings.Mode == 0
						&& !SingletonHolder102.flb(SingletonHolder018.fep());
					if (!runInParallel)
					{
						for (int i = EmbeddedTables.GetInt32(0); i < num2; i += EmbeddedTables.GetInt32(1))
						{
							int index = (int)arrayList[i];
							DateTime now3 = DateTime.Now;
							fileGrid.PrimaryGrid.Footer.Text = StringResolver3.GetResourceString(2317) + (arrayList.Count - i).ToString();
							string text4 = _settings.Rules[index].ToString();
							string text5 = _settings.Exclusions[index].ToString();
							if (flag)
							{
								SingletonHolder103.fld(cleaner, text5);
								flag = ((byte)EmbeddedTables.GetInt32(0) != 0);
							}
							try
							{
								Random random = new Random();
								if (SingletonHolder104.flf() && random.Next(EmbeddedTables.GetInt32(1), EmbeddedTables.GetInt32(19)) > EmbeddedTables.GetInt32(5))
								{
									Thread.Sleep(TimeSpan.FromSeconds((double)random.Next(EmbeddedTables.GetInt32(86), EmbeddedTables.GetInt32(83))));
								}
								if (num2 <= EmbeddedTables.GetInt32(19))
								{
									SingletonHolder105.flh(this, string.Concat(new string[]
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
										text5
									}));
								}
								if (isLoaded && isDirty)
								{
									_converters.HeaderText = Path.GetDirectoryName(text5);
								}
								SingletonHolder106.flj(this, text4, text5, documentPath, cleaner);
								anyConverted = (EmbeddedTables.GetInt32(1) != 0);
								if (num2 <= EmbeddedTables.GetInt32(19))
								{
									SingletonHolder107.fll(this, StringResolver3.GetResourceString(2353), now3, index);
								}
								else
								{
									SingletonHolder108.fln(this, StringResolver3.GetResourceString(2353), now3, index);
								}
							}
							catch (IOException ex)
							{
								if (ex.Message.StartsWith(StringResolver3.GetResourceString(2503)))
								{
									SingletonHolder078.fjf(this, ex.Message);
									SingletonHolder078.fjf(this, StringResolver3.GetResourceString(2548));
									SingletonHolder033.fft(ex.ToString());
									string text = Path.GetDirectoryName(text4) + StringResolver3.GetResourceString(2530) + Path.GetFileNameWithoutExtension(text4) + StringResolver3.GetResourceString(2528) + Path.GetExtension(text4);
									File.Copy(text4, text, EmbeddedTables.GetInt32(1) != 0);
									SingletonHolder105.flh(this, string.Concat(new string[]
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
										text5
									}));
									try
									{
										SingletonHolder106.flj(this, text, text5, documentPath, cleaner);
										SingletonHolder107.fll(this, StringResolver3.GetResourceString(2353), now3, index);
										anyConverted = (EmbeddedTables.GetInt32(1) != 0);
									}
									catch (Exception ex7)
									{
										SingletonHolder109.flp(this, ex7.Message);
										SingletonHolder107.fll(this, StringResolver3.GetResourceString(2562), now3, index);
										context.ItemIndex = context.ItemIndex + EmbeddedTables.GetInt32(1);
									}
									finally
									{
										File.Delete(text);
									}
								}
								else
								{
									SingletonHolder109.flp(this, ex.Message);
									SingletonHolder107.fll(this, StringResolver3.GetResourceString(2562), now3, index);
									context.ItemIndex = context.ItemIndex + EmbeddedTables.GetInt32(1);
								}
							}
							catch (COMException ex2)
							{
								SingletonHolder033.fft(ex2.ToString());
								if (ex2.Message.Contains(StringResolver3.GetResourceString(2572)))
								{
									SingletonHolder109.flp(this, StringResolver3.GetResourceString(2581));
								}
								else
								{
									SingletonHolder109.flp(this, ex2.Message);
								}
								SingletonHolder107.fll(this, StringResolver3.GetResourceString(2562), now3, index);
								context.ItemIndex = context.ItemIndex + EmbeddedTables.GetInt32(1);
							}
							catch (CacheException ex3)
							{
								SingletonHolder109.flp(this, ex3.Message);
								SingletonHolder107.fll(this, StringResolver3.GetResourceString(2562), now3, index);
								context.ItemIndex = context.ItemIndex + EmbeddedTables.GetInt32(1);
							}
							catch (Exception ex4)
							{
								Cursor = Cursors.Default;
								fileGrid.Cursor = Cursors.Default;
								SingletonHolder033.fft(ex4.ToString());
								context.ItemIndex = context.ItemIndex + EmbeddedTables.GetInt32(1);
								if (ex4.Message.Contains(StringResolver3.GetResourceString(2795)))
								{
									string text6 = StringResolver3.GetResourceString(2716);
									SingletonHolder109.flp(this, text6);
									if (SingletonHolder110.flr(SingletonHolder018.fep()))
									{
										SingletonHolder111.flt(text6, ex4.ToString(), text4, documentPath);
									}
								}
								else
								{
									SingletonHolder109.flp(this, ex4.Message);
									SingletonHolder107.fll(this, StringResolver3.GetResourceString(2562), now3, index);
									if (SingletonHolder110.flr(SingletonHolder018.fep()))
									{
										SingletonHolder111.flt(ex4.Message, ex4.ToString(), text4, documentPath);
									}
								}
								Cursor = Cursors.WaitCursor;
								fileGrid.Cursor = Cursors.WaitCursor;
							}
							if (!abortRequested)
							{
								progressBar.PerformStep();
								if (i % EmbeddedTables.GetInt32(19) == 0)
								{
									Application.DoEvents();
								}
								SingletonHolder112.flv(context.State, (KeyStateWatcher.KeyCode)EmbeddedTables.GetInt32(33));
								if (context.State.KeyDown)
								{
									SingletonHolder109.flp(this, StringResolver3.GetResourceString(2968));
									if (i < num2 - EmbeddedTables.GetInt32(1))
									{
										index = (int)arrayList[++i];
									}
									context.ItemIndex = context.ItemIndex + (num2 - i);
									SingletonHolder107.fll(this, StringResolver3.GetResourceString(2997) + _settings.Rules[index].ToString(), DateTime.Now, index);
									context.CompletedCount = EmbeddedTables.GetInt32(1);
									break;
								}
							}
						}
					}
					else
					{
						conversionDoneSignal.Dispose();
						conversionDoneSignal = new ManualResetEvent(EmbeddedTables.GetInt32(0) != 0);
						progressCount = num2;
						SingletonHolder105.flh(this, StringResolver3.GetResourceString(3156) + progressCount.ToString() + StringResolver3.GetResourceString(3171) + DateTime.Now.ToShortDateString() + StringResolver3.GetResourceString(2346) + DateTime.Now.ToShortTimeString());
						for (context.FileIndex = EmbeddedTables.GetInt32(0); context.FileIndex < num2; context.FileIndex += EmbeddedTables.GetInt32(1))
						{
							ConversionWorker worker = SingletonHolder113.flx();
							worker.Context = context;
							worker.ItemCount = (int)arrayList[worker.Context.FileIndex];
							worker.FileLabel = _settings.Rules[worker.ItemCount].ToString();
							string text8 = _settings.Exclusions[worker.ItemCount].ToString();
							if (flag)
							{
								SingletonHolder103.fld(cleaner, text8);
								flag = ((byte)EmbeddedTables.GetInt32(0) != 0);
							}
							worker.Conversion = SingletonHolder114.flz(worker.FileLabel, text8, worker.Context.FileIndex + EmbeddedTables.GetInt32(1), documentPath, isLoaded, isDirty, _converters, _settings, cleaner);
							ThreadPool.QueueUserWorkItem(new WaitCallback(worker.RunConversion), worker.Context.FileIndex);
						}
						while (!conversionDoneSignal.WaitOne(EmbeddedTables.GetInt32(95))) Application.DoEvents();
					}
				}
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				fileGrid.PrimaryGrid.Footer.Text = "";
				if (anyConverted && !consoleMode)
				{
					PlayBeep();
					if (context.CompletedCount > EmbeddedTables.GetInt32(0))
					{
						DesktopAlert.Show(StringResolver3.GetResourceString(3186), StringResolver3.GetResourceString(3084), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(1), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
					else
					{
						DesktopAlert.Show((arrayList.Count > EmbeddedTables.GetInt32(1)) ? StringResolver3.GetResourceString(3108) : StringResolver3.GetResourceString(3080), StringResolver3.GetResourceString(3121), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(5), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
				}
				if (context.CompletedCount == 0)
				{
					string text9 = StringResolver3.GetResourceString(3133);
					if (!SingletonHolder110.flr(SingletonHolder018.fep()))
					{
						if (context.ItemIndex > EmbeddedTables.GetInt32(0))
						{
							SingletonHolder101.fkz(this, text9, TextUtilities.DefaultFormat);
						}
						else if (!anyConverted)
						{
							SingletonHolder101.fkz(this, StringResolver3.GetResourceString(3226), TextUtilities.DefaultFormat);
						}
					}
					else if (context.ItemIndex > EmbeddedTables.GetInt32(0))
					{
						DesktopAlert.Show(text9, StringResolver3.GetResourceString(3084), (eSymbolSet)EmbeddedTables.GetInt32(0), Color.Empty, (eDesktopAlertColor)EmbeddedTables.GetInt32(1), (eAlertPosition)EmbeddedTables.GetInt32(2), EmbeddedTables.GetInt32(5), EmbeddedTables.GetInt32(0), null);
					}
				}
				SingletonHolder115.fmb(this, arrayList.Count, context.ItemIndex, now);
			}
			catch (CacheException ex5)
			{
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				SingletonHolder109.flp(this, ex5.Message);
				if (!SingletonHolder110.flr(SingletonHolder018.fep()))
				{
					SingletonHolder101.fkz(this, ex5.Message, StringResolver3.GetResourceString(2562));
				}
			}
			catch (Exception ex6)
			{
				Cursor = Cursors.Default;
				fileGrid.Cursor = Cursors.Default;
				SingletonHolder109.flp(this, ex6.Message);
				SingletonHolder033.fft(ex6.ToString());
				if (SingletonHolder110.flr(SingletonHolder018.fep()))
				{
					SingletonHolder039.fgf(ex6.Message, ex6.ToString());
				}
			}
			Cursor = Cursors.Default;
			bool result = _converters.IsSilent;
			_converters = appConvertersSettings;
			_converters.IsSilent = result;
			return anyConverted;
		}
		#endregion
		#endregion
	}

}
