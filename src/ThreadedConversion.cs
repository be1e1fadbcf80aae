using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace WordCleaner
{
	public class ThreadedConversion
	{
		private string Error_;

		private bool IsError_;

		private DateTime ConversionStartTime_;

		private string FullFileName_;

		private string OutputFullFileName_;

		private int ConvertedFileIndex_;

		private string TemplateName_;

		private bool RecurseSubDirs_;

		private bool IncludeSubDirsForRecurse_;

		private TextCleaner TemplateProcessor_;

		private CleanerOptions Converters_;

		private CleanupOptions ConversionSettings_;

		private CleanerOptions SourceConverters_;

		private TextCleaner SourceTemplateProcessor_;

		public string Error
		{
			get
			{
				return Error_;
			}
		}

		public bool IsError
		{
			get
			{
				return IsError_;
			}
		}

		public DateTime ConversionStartTime
		{
			get
			{
				return ConversionStartTime_;
			}
		}

		public ThreadedConversion(string fullPathFileName, string fullPathOutFileName, int convertedFileIndex, string templateName, bool recurseSubDirs, bool includeSubDirsForRecurse, CleanerOptions converters, CleanupOptions settings, TextCleaner templateProcessor)
		{
			FullFileName_ = fullPathFileName;
			OutputFullFileName_ = fullPathOutFileName;
			ConvertedFileIndex_ = convertedFileIndex;
			ConversionSettings_ = settings;
			TemplateName_ = templateName;
			RecurseSubDirs_ = recurseSubDirs;
			IncludeSubDirsForRecurse_ = includeSubDirsForRecurse;
			SourceConverters_ = converters;
			SourceTemplateProcessor_ = templateProcessor;
		}

		public void RunThreadedConversion(object threadContext)
		{
			ConversionStartTime_ = DateTime.Now;
			Converters_ = (CleanerOptions)SourceConverters_.Clone();
			Converters_.PageWidth = ConvertedFileIndex_;
			TemplateProcessor_ = (TextCleaner)SourceTemplateProcessor_.Clone();
			TemplateProcessor_.Settings = Converters_;
			try
			{
				if (RecurseSubDirs_ && IncludeSubDirsForRecurse_)
				{
					Converters_.HeaderText = Path.GetDirectoryName(OutputFullFileName_);
				}
				ConvertFile(FullFileName_, OutputFullFileName_, TemplateName_, TemplateProcessor_);
			}
			catch (IOException ex)
			{
				if (ex.Message.StartsWith("Cannot create a file when that file already exists"))
				{
					string fileName = Path.GetDirectoryName(FullFileName_) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(FullFileName_) + ".temp" + Path.GetExtension(FullFileName_);
					File.Copy(FullFileName_, fileName, overwrite: true);
					try
					{
						ConvertFile(fileName, OutputFullFileName_, TemplateName_, TemplateProcessor_);
					}
					catch (Exception retryException)
					{
						IsError_ = true;
						Error_ = retryException.Message;
					}
					finally
					{
						File.Delete(fileName);
					}
					return;
				}
				IsError_ = true;
				Error_ = ex.Message;
			}
			catch (COMException comException)
			{
				if (comException.Message.Contains("The password is incorrect"))
				{
					Error_ = "Incorrect password.";
				}
				else
				{
					Error_ = comException.ToString();
				}
				IsError_ = true;
			}
			catch (CacheException cacheException)
			{
				Error_ = cacheException.Message;
				IsError_ = true;
			}
			catch (Exception convertException)
			{
				IsError_ = true;
				Error_ = convertException.ToString() + Environment.NewLine + FullFileName_ + Environment.NewLine + TemplateName_;
			}
		}

		public void ConvertFile(string fileName, string outFileName, string templateName, TextCleaner template)
		{
			if (ConversionSettings_.ConsoleMode && !ConversionSettings_.QuietMode)
			{
				Console.WriteLine("File being processed: " + fileName);
				Console.WriteLine(string.Concat("Output: ", outFileName));
				Console.WriteLine("");
			}
			if (File.Exists(StringResolver3.GetResourceString(74534)) && !File.Exists(StringResolver3.GetResourceString(74538)))
			{
				Thread.Sleep(TimeSpan.FromSeconds(new Random().Next(3, EmbeddedTables.GetInt32(95))));
			}
			Converters_.BackupFile(fileName, outFileName);
			if (Path.GetExtension(fileName).ToLower().StartsWith(".htm") || !FileHelper.IsDocumentFile(fileName) && !FileHelper.IsImageFile(fileName))
			{
				if (!Converters_.ShowHiddenText)
				{
					Converters_.IsFullDocument = true;
					if (Converters_.OutputFormat == OutputType.TXT)
					{
						if (Path.GetExtension(fileName).ToLower().StartsWith(".htm"))
						{
							ConvertFileSpecial(fileName, outFileName, templateName, template);
							return;
						}
					}
					string inputHtml = template.ProcessText(fileName, templateName, Converters_.ApplyStyles);
					Converters_.ProcessFile(inputHtml, fileName, outFileName, ref ConversionSettings_);
					return;
				}
			}
			Converters_.IsFullDocument = false;
			if (Converters_.OutputFormat == OutputType.TXT)
			{
				ConvertFileSpecial(fileName, outFileName, templateName, template);
				return;
			}
			if (Converters_.OutputFormat == OutputType.PDF)
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SavePdfWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.SavePdf(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_), ConversionSettings_.ConsoleMode);
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(4))
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SaveDocxWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(7))
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SaveDotxWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(82))
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SaveDocWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(6))
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SaveOdtWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(19))
			{
				if (Converters_.CleanMode == ConversionMode.On)
				{
					Converters_.SaveRtfWithWord(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
					return;
				}
				Converters_.MergeDocuments(new ArrayList { fileName }, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(39))
			{
				Converters_.SavePageImages(fileName, outFileName, ref ConversionSettings_);
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(87))
			{
				Converters_.ConvertWithLayout(fileName, outFileName, templateName, template, ref ConversionSettings_);
				return;
			}
			if ((int)Converters_.OutputFormat == EmbeddedTables.GetInt32(36))
			{
				Converters_.SaveEpub(fileName, outFileName, SingletonHolder182.frg(ConversionSettings_));
				return;
			}
			ConvertFileDefault(fileName, outFileName, templateName, template);
		}

		private void ConvertFileSpecial(string fileName, string outFileName, string templateName, TextCleaner template)
		{
			if (Converters_.CleanMode == ConversionMode.On)
			{
				if (Converters_.SplitOutput && Converters_.SplitMarker == StringResolver3.GetResourceString(74692))
				{
					Converters_.ExportPages(fileName, outFileName, templateName, template, ref ConversionSettings_);
					return;
				}
				Converters_.SaveAsText(fileName, outFileName, templateName, template, ref ConversionSettings_);
				return;
			}
			if (Converters_.SplitOutput && Converters_.SplitMarker == StringResolver3.GetResourceString(74692))
			{
				Converters_.ExportPages(fileName, outFileName, templateName, template, ref ConversionSettings_);
				return;
			}
			Converters_.ConvertWithStyles(fileName, outFileName, templateName, template, ref ConversionSettings_);
		}

		private void ConvertFileDefault(string fileName, string outFileName, string templateName, TextCleaner template)
		{
			if (Converters_.CleanMode == ConversionMode.On)
			{
				if (Converters_.SplitOutput && Converters_.SplitMarker == StringResolver3.GetResourceString(74696))
				{
					Converters_.SaveHtmlPages(fileName, outFileName, templateName, template, ref ConversionSettings_);
					return;
				}
				Converters_.SaveAsHtml(fileName, outFileName, templateName, template, ref ConversionSettings_);
				return;
			}
			if (Converters_.SplitOutput && Converters_.SplitMarker == StringResolver3.GetResourceString(74696))
			{
				Converters_.ValidateAndConvert(fileName, outFileName, templateName, template, ref ConversionSettings_);
				return;
			}
			Converters_.ConvertWithFormat(fileName, outFileName, templateName, template, ref ConversionSettings_);
		}
	}
}
