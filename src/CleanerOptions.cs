/*
 * Holds the settings for one document conversion and runs it. ConvertDocument and
 * ConvertToTextWithWord export the source to an intermediate file through WordDocumentHelper,
 * clean that file with a TextCleaner and pass the result to ProcessFile. The SaveAs entry points
 * first turn their extension argument into text with ReadFileOrEmpty. On the HTML path the
 * exported images are converted and their tags rewritten; when images are embedded, the sizes that
 * ParseEntries collects are written back by UpdateFileReferences. Each conversion replaces
 * CurrentDocument and recomputes the CSS path fields, so these are shared instance state. Clone
 * copies only the top level of the object, so reference-type fields stay shared with the original.
 */
using System;

using System.IO;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Microsoft.Win32;
using log4net;
using WordCleaner;

/// <summary>
/// Holds the document conversion options and runs the conversion steps.
/// </summary>
public partial class CleanerOptions : ICloneable
{
	
	#region VARIABLES

	public int PageWidth;
	public bool EmbedFonts;
	public string Title;
	public string Author;
	public bool SplitOutput;
	public string SplitMarker;
	public bool SplitIndex;
	public int SplitStartNumber;
	public Hashtable Bookmarks;
	public bool FirstPageOnly;
	public ConversionMode CleanMode;
	public string OutputSuffix;
	public WordCleaner.OutputType OutputFormat;
	public WordCleaner.ImageType ImageFormat;
	public int ImageDpi;
	public bool EmbedImages;
	public int ImageScale;
	/// <summary>
	/// With EmbedImages also set, makes ConvertDocument write image dimensions back into the
	/// markup. When set without EmbedImages, the TrimSpacesAroundTags pass is skipped entirely.
	/// </summary>
	public bool KeepIntermediateFiles;
	public string HeaderText;
	/// <summary>
	/// When null, images are converted inside the exporter's own folder beside the intermediate
	/// file. When set, they go to this folder; a rooted value is used as it is, and a relative one
	/// is resolved against the folder that holds the intermediate output.
	/// </summary>
	public string ImagesFolder;
	public string ImagesName;
	public bool Compressed;
	public string CssFile;
	public WordCleaner.CSSType CssMode;
	public string CssFileName;
	public string CssFilePath;
	/// <summary>
	/// Passed to ReadFileOrEmpty when the SaveAs methods read their input, and to CleanMarkup as
	/// the source encoding.
	/// </summary>
	public Encoding InputEncoding;
	public Encoding OutputEncoding;
	public bool DetectInputEncoding;
	public bool DetectOutputEncoding;
	public bool ApplyStyles;
	public bool CleanHtml;
	public bool PrettyPrint;
	public string Indentation;
	public string Keywords;
	public bool OptimizeOutput;
	public bool RemoveEmptyParagraphs;
	public bool AllowOverwrite;
	public bool IsEmbedded;
	public bool ShowHiddenText;
	public bool IsFullDocument;
	public string Template;
	public bool ReuseExistingFiles;
	public EntityConverter.ENTITY_TYPE EntityKind;
	public WordCleaner.EndlineType LineEnding;
	/// <summary>
	/// A non-empty value makes WriteOutput append to the file derived from it, and the path it was
	/// given is ignored.
	/// </summary>
	public string CsvFile;
	public string CsvSeparator;
	public string CsvQuote;
	public string Footnote;
	public bool CsvHeader;
	public bool CreateBackup;
	public string CsvColumns;
	/// <summary>
	/// Replaced with a new PageDocument at the start of each conversion, filled by the exporter
	/// through ref, and then handed to ProcessDocument.
	/// </summary>
	public PageDocument CurrentDocument;
	public bool ShowProgress;
	public bool Verbose;
	private Hashtable ValueCache;
	public string Password;
	public bool DisableCache;
	/// <summary>
	/// Consulted only when WriteOutput writes a file and OutputEncoding has the UTF-8 code page;
	/// AppendOutput never writes a byte order mark.
	/// </summary>
	public bool EmitBom;
	public bool AddBookmarks;
	public bool FlattenLists;
	public bool MergeTables;
	public bool ConvertFootnotes;
	public bool ReplaceFonts;
	public WordCleaner.ApolloListType ListStyle;
	public bool IndentLists;
	public bool ScaleImagesToShapes;
	public bool WrapText;
	public bool HideMarkup;
	public bool ExpandFields;
	public WordCleaner.ApolloMathMode MathMode;
	public WordCleaner.PdfConversionMode PdfMode;
	public WordCleaner.PropertyState ConversionState;
	public WordCleaner.PdfCompliance Compliance;
	public WordCleaner.PdfFontEmbeddingMode FontEmbedding;
	public bool EmbedAllFonts;
	public bool KeepFormFields;
	public bool ExportStructure;
	public bool ShowDocTitle;
	public bool UseCustomMargins;
	public double LeftMarginMm;
	public double TopMarginMm;
	public double BottomMarginMm;
	public double MarginRight;
	public int ColumnCount;
	public WordCleaner.PageOrientation Orientation;
	public bool ScaleToFit;
	public bool CenterPage;
	public bool PrintBackground;
	public bool IncludeHidden;
	public bool SmartQuotes;
	public WordCleaner.FixedHtmlPageAlignment PageAlignment;
	public bool ShowBorders;
	public double BorderWidth;
	public bool ConvertAllPages;
	public double Scale;
	public bool KeepAspect;
	public bool Antialias;
	public bool ConvertEndlines;
	public bool Dithering;
	/// <summary>
	/// Applies only when CsvFile is empty. The text then goes to standard output and no file is
	/// written.
	/// </summary>
	public bool Interactive;
	public WordCleaner.ImagesSaveType ImageSaveMode;
	public string CssToAdd;
	public string CssRemoveProperties;
	public string CssRemoveRules;
	public bool CssRemoveUnusedClasses;
	public WordCleaner.HeadersAndFootersMode HeaderFooterMode;
	public bool ApplyNameCase;
	public string CultureName;
	public bool IsTransformEnabled;
	public WordCleaner.FileNameCase FileNameCasing;
	public bool Sorted;
	private int ChunkSize;
	private Random random;
	private string currentName;
	private string pendingName;
	private int pendingIndex;
	private int currentIndex;
	private ArrayList ProcessedFiles;
	private Hashtable fileMap;
	private ArrayList GeneratedFiles;
		
	#endregion

	/// <summary>
	/// Most string options start empty rather than null, so length checks such as the one in
	/// WriteOutput work without null guards. ImagesFolder and Interactive keep their default
	/// values.
	/// </summary>
	public CleanerOptions()
	{
		Title = "";
		Author = "";
		SplitMarker = "";
		SplitStartNumber = 1;
		Bookmarks = new Hashtable();
		// output file extension of the default template (HTML5 output); an empty one makes the temporary file collide with the images folder
		OutputSuffix = ".html";
		// JPEG quality and image resolution (pixels per inch) when a template does not set them
		ImageDpi = 90;
		ImageScale = 96;
		// pictures scaled to their shape's size at the export's resolution, the document library's own default
		ScaleImagesToShapes = true;
		CssFile = "";
		CssFileName = "";
		CssFilePath = "";
		InputEncoding = Encoding.UTF8;
		// Output starts as UTF-8 without a byte order mark. WriteOutput still decides the mark for
		// any UTF-8 output from EmitBom, not from this object's own preamble.
		OutputEncoding = new UTF8Encoding(false);
		Indentation = "";
		Keywords = "";
		Template = "";
		CsvFile = "";
		CsvSeparator = "";
		CsvQuote = "";
		Footnote = "";
		CsvColumns = "";
		CurrentDocument = new PageDocument();
		ValueCache = new Hashtable();
		Password = "";
		// a negative paper size keeps the document's own
		ColumnCount = -1;
		CssToAdd = "";
		CssRemoveProperties = "";
		CssRemoveRules = "";
		CultureName = "";
		// past the largest run count of ApplyRegexReplacements: one text run in six gets the trial word
		ChunkSize = 6;
		random = new Random();
		currentName = "";
		pendingName = "";
		ProcessedFiles = new ArrayList();
		fileMap = new Hashtable();
		GeneratedFiles = new ArrayList();
	}
	
	#region METHODS

	/// <summary>
	/// Opens the source and saves the document.
	/// </summary>		
	public void SaveHtmlPages(string sourcePath, string fileOut, string sourceEXT, TextCleaner textCleaner, ref CleanupOptions runState)
	{
		// ReadFileOrEmpty reads sourceEXT with InputEncoding, and the string it returns, not
		// sourceEXT itself, goes on as the third argument.
		string fileToOpenPath = textCleaner.ReadFileOrEmpty(sourceEXT, InputEncoding);
		ConvertHtmlPages(sourcePath, fileOut, fileToOpenPath, textCleaner, ref runState);
	}

	/// <summary>
	/// Detect the CSS writing mode and output folder.
	/// </summary>		
	private void ResolveOutputPath(String sourcePath, String filenameOut)
	{
		// In custom mode, a CssFileName with no file part (empty, or ending in a separator) is
		// treated as a folder prefix. For example, sourcePath C:\out\doc.html, CssFileName styles\
		// and filenameOut doc give C:\out\styles\doc.css, while CssFileName site.css gives
		// C:\out\site.css.
		if (CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile)
		{
			if (Path.GetFileName(CssFileName) == "")
				CssFilePath = Path.GetDirectoryName(sourcePath) + Path.DirectorySeparatorChar + CssFileName + filenameOut + ".css";
			else					
				CssFilePath = Path.GetDirectoryName(sourcePath) + Path.DirectorySeparatorChar + CssFileName;				
	
			// Do not allow bad directories.
			string cssFolder = Path.GetDirectoryName(CssFilePath);

			// Creating the folder here means a CssFileName that names a subfolder does not make
			// the later write to CssFilePath fail.
			if (!Directory.Exists(cssFolder))
				System.IO.Directory.CreateDirectory(cssFolder);
			// Returning early keeps CssFileName exactly as configured. Only the separate-file mode
			// below overwrites it.
			return;
		}

		// Separate-file mode names the sheet after the output, so doc gives doc.css beside the
		// output file. Other CSS modes leave both fields unchanged.
		if (CssMode == WordCleaner.CSSType.CSSInSeparateFile)
		{
			CssFileName = filenameOut + ".css";
			CssFilePath = Path.GetDirectoryName(sourcePath) + Path.DirectorySeparatorChar + filenameOut + ".css";
		}
	}

	/// <summary>
	/// Converts the source document and post-processes the output and its images.
	/// </summary>
	public void ConvertDocument(string source, string fileOut, string sourceEXT, TextCleaner textCleaner, ref CleanupOptions targetGuy)
	{
		string imagesUrl, imagesFolderName;
		string output = "";

		// For fileOut C:\out\report.html, shortName is report. The image folder names and the CSS
		// file name are built from it.
		string shortName = Path.GetFileNameWithoutExtension(fileOut);

		string outputBase = GetOutputDirectory(fileOut);
		// With the default suffix this is the output base plus .html. The exporter writes to this
		// file and ProcessDocument reads it back.
		string tempHtml = outputBase + OutputSuffix;

		// Runs before the export so that CssFilePath and CssFileName are already set when this
		// options object is handed to the converter. It is given the output path, so the sheet
		// lands next to the output rather than the source.
		ResolveOutputPath(fileOut, shortName);

		System.DateTime starting = System.DateTime.Now;

		CurrentDocument = new PageDocument();

		bool floatingImages = false;
		// The returned suffix is appended to outputBase, which from here on names the folder that
		// the image steps read from and that is later deleted.
		string imagesFolderSuffix = WordDocumentHelper.ConvertDocumentToHtml(source, tempHtml, this, ref CurrentDocument, ref floatingImages);
		outputBase += imagesFolderSuffix;

		string wordCleanerTook = StringResolver3.GetResourceString(66200);
		// All three debug timings subtract the same starting time, so each logged figure is
		// cumulative and includes the earlier stages.
		System.DateTime trailing = System.DateTime.Now;
		System.TimeSpan timeConsumed = trailing.Subtract(starting);
		double elapsedSeconds = timeConsumed.TotalSeconds;
		LogManager.GetLogger(typeof(CleanerOptions)).Debug(wordCleanerTook + elapsedSeconds.ToString(StringResolver3.GetResourceString(66235)));

		#region ERRBUGS
		// The warning is sent only when the exporter reported floating images, embedding is on,
		// and a handler object was supplied.
		if (floatingImages)
		{
			if (EmbedImages)
			{
				if (targetGuy != null)
				{					
					targetGuy.MessageHandler(StringResolver3.GetResourceString(66374));
				}
			}
		}
		#endregion

		output = textCleaner.ProcessDocument(tempHtml, sourceEXT, ApplyStyles, CurrentDocument);

		WordCleaner.ImageType tipoDeImagen = ImageFormat;

		int jpegQuality = ImageDpi;
		
		ArrayList imageInfos = new ArrayList();
		// ParseEntries both reads and edits the markup, so it must run before the image tags are
		// rewritten. Without embedding the list stays empty and UpdateFileReferences is never
		// reached.
		if (EmbedImages)
		{
			imageInfos = ParseEntries(ref output);
		}

		if (ImagesFolder != null)
		{
			imagesFolderName = shortName + imagesFolderSuffix;

			ImageFileUtils.ConvertImageFile(outputBase, ImagesFolder, shortName, tipoDeImagen, jpegQuality, ImageScale, EmbedImages, SingletonHolder182.frg(targetGuy), imageInfos);

			imagesUrl = BuildRelativePath(shortName);

			output = textCleaner.ReplaceImageTags(output, imagesFolderName, imagesUrl, tipoDeImagen);

			// A non-recursive Directory.Delete throws an IOException if the folder still holds
			// files or subfolders. This succeeds only once the intermediate folder has been
			// emptied.
			if (Directory.Exists(outputBase))
			{
				System.IO.Directory.Delete(outputBase, false);
			}
        
			// Trimming happens when intermediate files are not kept, or when they are kept and
			// images are embedded. Keeping them without embedding leaves the spacing as
			// ProcessDocument produced it.
			if (KeepIntermediateFiles == false)
				output = textCleaner.TrimSpacesAroundTags(output);
			else
			{
				if (KeepIntermediateFiles)
				{
					if (EmbedImages)
					{
						output = textCleaner.TrimSpacesAroundTags(output);
						string fileIn = ImagesFolder;
						// ReplaceImageDimensions must receive the real folder holding the
						// converted images; a relative ImagesFolder is first resolved against the
						// folder around outputBase.
						if (Path.IsPathRooted(ImagesFolder))
						{
							output = textCleaner.ReplaceImageDimensions(output, fileIn, shortName);
						}
						else
						{
							string outputFolder = Path.GetDirectoryName(outputBase);
							string resolvedFolder = outputFolder + Path.DirectorySeparatorChar + ImagesFolder.Replace("..\\\\", "..");
							fileIn = resolvedFolder;
							output = textCleaner.ReplaceImageDimensions(output, fileIn, shortName);
						}
						if (imageInfos.Count > 0)
						{
							output = UpdateFileReferences(output, fileIn, shortName, imageInfos);
						}
					}
				}
			}
		}
		else
		{
			// Without ImagesFolder the images are converted in place, so outputBase serves as both
			// source and destination and is not deleted.
			ImageFileUtils.ConvertImageFile(outputBase, outputBase, shortName, tipoDeImagen, jpegQuality, ImageScale, EmbedImages, SingletonHolder182.frg(targetGuy), imageInfos);

			imagesFolderName = shortName + imagesFolderSuffix;

			output = textCleaner.ReplaceHtmlImages(output, imagesFolderName, tipoDeImagen);

			if (KeepIntermediateFiles == false)
				output = textCleaner.TrimSpacesAroundTags(output);
			else
			{
				if (KeepIntermediateFiles)
				{
					if (EmbedImages)
					{
						output = textCleaner.TrimSpacesAroundTags(output);
						output = textCleaner.ReplaceImageDimensions(output, outputBase, StringResolver3.GetResourceString(66505));
						if (imageInfos.Count > 0)
						{
							output = UpdateFileReferences(output, outputBase, StringResolver3.GetResourceString(66505), imageInfos);
						}
					}
				}
			}

			#region RENAME INLINE IMAGE DIRECTORY
			// Runs only on the path without an ImagesFolder, after the image tags have been
			// rewritten to imagesFolderName.
			if (OptimizeOutput)
			{									
				output = textCleaner.EmbedDirectoryImages(output, outputBase, imagesFolderName);
			}
			#endregion
		}

		if (File.Exists(tempHtml))
		{
			// In Full cleanup mode the intermediate file is kept on disk for inspection. Every
			// other mode removes it.
			if (targetGuy.Mode != CleanupOptions.CleanupMode.Full)
				File.Delete(tempHtml);
		}

		string cleanupTook = StringResolver3.GetResourceString(66515);
		trailing = System.DateTime.Now;
		timeConsumed = trailing.Subtract(starting);
		elapsedSeconds = timeConsumed.TotalSeconds;
		LogManager.GetLogger(typeof(CleanerOptions)).Debug(cleanupTook + elapsedSeconds.ToString(StringResolver3.GetResourceString(66235)));

		// Tidy runs only on this HTML path, after all image and spacing edits and just before
		// ProcessFile receives the final text.
		output = textCleaner.RunTidy(output, OutputFormat);
		ProcessFile(output, source, fileOut, ref targetGuy);

		string totalTook = StringResolver3.GetResourceString(66557);
		trailing = System.DateTime.Now;
		timeConsumed = trailing.Subtract(starting);
		elapsedSeconds = timeConsumed.TotalSeconds;
		LogManager.GetLogger(typeof(CleanerOptions)).Debug(totalTook + elapsedSeconds.ToString(StringResolver3.GetResourceString(66235)));
	}

	/// <summary>
	/// Collects the image entries found in the markup and strips them from it.
	/// </summary>
	private ArrayList ParseEntries(ref string html)
	{
		ArrayList images = new ArrayList();

		// Each pattern must capture the image path in group 1, the height in group 2 and the width
		// in group 3. Only the file name part of the path is kept, and an image matched twice
		// yields two entries.
		foreach (Match match in Regex.Matches(html, StringResolver3.GetResourceString(66474), (RegexOptions)EmbeddedTables.GetInt32(11)))
		{
			ImageInfo info = new ImageInfo();
			info.FileName = Path.GetFileName(match.Groups[1].Value);
			// int.Parse throws a FormatException or an OverflowException if a captured size is not
			// a plain integer within range, which aborts the whole conversion.
			info.Height = int.Parse(match.Groups[2].Value);
			info.Width = int.Parse(match.Groups[3].Value);
			images.Add(info);
		}

		foreach (Match match in Regex.Matches(html, StringResolver3.GetResourceString(66679), (RegexOptions)EmbeddedTables.GetInt32(11)))
		{
			ImageInfo info = new ImageInfo();
			info.FileName = Path.GetFileName(match.Groups[1].Value);
			info.Height = int.Parse(match.Groups[2].Value);
			info.Width = int.Parse(match.Groups[3].Value);
			images.Add(info);
		}

		// Both removals run after collection, so the matches above are read from the untouched
		// markup. Unlike the matches, these replacements use the default regex options.
		html = Regex.Replace(html, StringResolver3.GetResourceString(66611), StringResolver3.GetResourceString(66769));
		html = Regex.Replace(html, StringResolver3.GetResourceString(66786), "");
		return images;
	}

	/// <summary>
	/// Writes the image sizes into the references of the files found in the folder.
	/// </summary>
	internal string UpdateFileReferences(string html, string folder, string name, ArrayList images)
	{
		// A missing folder returns the markup unchanged rather than letting Directory.GetFiles
		// throw.
		if (!Directory.Exists(folder))
			return html;

		string[] files = Directory.GetFiles(folder, name + StringResolver3.GetResourceString(66815));

		for (int i = 0; i < files.Length; i++)
		{
			string file = files[i];
			// Only files whose extension FileHelper accepts as an image are considered; others
			// sharing the name prefix are skipped.
			if (FileHelper.IsImageFile(Path.GetExtension(file)))
			{
				foreach (ImageInfo info in images)
				{
					// This is a prefix test on the base name, so a file doc_1.png also matches an
					// entry doc_10.png. When several entries match one file, each applies its
					// replacements in turn.
					if (info.FileName.StartsWith(Path.GetFileNameWithoutExtension(file)))
					{
						// Height and width are replaced separately, each anchored on the escaped
						// file name so that dots in the name match literally.
						html = Regex.Replace(html, StringResolver3.GetResourceString(66811) + Regex.Escape(Path.GetFileName(file)) + StringResolver3.GetResourceString(66719), StringResolver3.GetResourceString(66729) + info.Height.ToString(), (RegexOptions)EmbeddedTables.GetInt32(11));
						html = Regex.Replace(html, StringResolver3.GetResourceString(66811) + Regex.Escape(Path.GetFileName(file)) + StringResolver3.GetResourceString(66741), StringResolver3.GetResourceString(66729) + info.Width.ToString(), (RegexOptions)EmbeddedTables.GetInt32(11));
					}
				}
			}
		}

		return html;
	}

	/// <summary>
	/// Opens the source and saves it as HTML.
	/// </summary>
	public void SaveAsHtml(string source, string fileOut, string sourceEXT, TextCleaner textCleaner, ref CleanupOptions targetGuy)
	{
		string fileToOpen = textCleaner.ReadFileOrEmpty(sourceEXT, InputEncoding);
		// As in SaveHtmlPages, the text read from sourceEXT stands in for the extension argument
		// of ConvertDocument.
		ConvertDocument(source, fileOut, fileToOpen, textCleaner, ref targetGuy);
	}

	/// <summary>
	/// Converts the source through the intermediate file and saves the document.
	/// </summary>
	public void ConvertToTextWithWord(string source, string fileOut, string sourceEXT, TextCleaner textCleaner, ref CleanupOptions targetGuy)
	{
		// The text path has no CSS resolution, image handling or Tidy pass. It only exports,
		// cleans and hands the result to ProcessFile.
		string tempHtml = GetOutputDirectory(fileOut) + OutputSuffix;

		CurrentDocument = new PageDocument();

		// CurrentDocument is replaced first so that ExportText fills a new page model rather than
		// adding to the previous conversion's.
		WordDocumentHelper.ExportText(source, tempHtml, ref CurrentDocument);

		string output = textCleaner.ProcessDocument(tempHtml, sourceEXT, ApplyStyles, CurrentDocument);

		if (File.Exists(tempHtml))
		{
			if (targetGuy.Mode != CleanupOptions.CleanupMode.Full)
				File.Delete(tempHtml);
		}

		ProcessFile(output, source, fileOut, ref targetGuy);
	}

	/// <summary>
	/// Opens the source and saves it as Markdown.
	/// </summary>
	public void SaveAsText(string source, string fileOut, string sourceEXT, TextCleaner textCleaner, ref CleanupOptions targetGuy)
	{
		string fileToOpen = textCleaner.ReadFileOrEmpty(sourceEXT, InputEncoding);
		// ReadFileOrEmpty is read with InputEncoding, and its result goes on in place of the
		// extension argument.
		ConvertToTextWithWord(source, fileOut, fileToOpen, textCleaner, ref targetGuy);
	}

	public void SaveDocxWithWord(string source, string fileOut, bool flag)
	{
		// Each Save...WithWord method passes this whole options object, so the exporter takes its
		// settings from these fields rather than from separate arguments.
		WordDocumentHelper.ExportDocx(source, fileOut, flag, this);
	}

	public void SaveDotxWithWord(string source, string fileOut, bool flag)
	{
		WordDocumentHelper.ExportDotx(source, fileOut, flag, this);
	}

	public void SaveDocWithWord(string source, string fileOut, bool flag)
	{
		WordDocumentHelper.ExportDoc(source, fileOut, flag, this);
	}

	public void SaveRtfWithWord(string source, string fileOut, bool flag)
	{
		WordDocumentHelper.ExportRtf(source, fileOut, flag, this);
	}

	public void SaveOdtWithWord(string source, string fileOut, bool flag)
	{
		WordDocumentHelper.ExportOdt(source, fileOut, flag, this);
	}

	public void SavePdfWithWord(string source, string fileOut, bool flag)
	{
		WordDocumentHelper.ExportPdf(source, fileOut, flag, this);
	}

	public object Clone()
	{
		// MemberwiseClone copies only the top level, so Bookmarks, ValueCache, CurrentDocument,
		// the lists, the Random and the Encoding objects are shared between the original and the
		// clone.
		return MemberwiseClone();
	}

	/// <summary>
	/// Gets the name relative to the folder.
	/// </summary>
	public string GetRelativeName(string folder, string name)
	{
		string result = "";

		// For folder C:\out\images, a null name or a rooted name such as C:\pics gives images,
		// while a relative name such as pics is kept as given. The replacement below applies in
		// every case.
		if (name != null)
		{
			result = name;
			if (Path.IsPathRooted(name))
				result = new DirectoryInfo(folder).Name;
		}
		else
		{
			result = new DirectoryInfo(folder).Name;
		}

		return result.Replace(StringResolver3.GetResourceString(66993), StringResolver3.GetResourceString(67007));
	}

	/// <summary>
	/// Strips the root from a rooted path.
	/// </summary>
	public string NormalizePath(string path)
	{
		// Relative paths return at once and skip the replacement below.
		if (!Path.IsPathRooted(path))
			return path;

		string fullPath = Path.GetFullPath(path);
		string result = "";

		// Dropping three characters removes a drive root. C:\data\img becomes data\img, and a bare
		// C:\ of length three becomes an empty string.
		if (fullPath.Length > 3)
			result = fullPath.Substring(3, fullPath.Length - 3);

		return result.Replace(StringResolver3.GetResourceString(67005), StringResolver3.GetResourceString(67003));
	}

	/// <summary>
	/// Writes the converted content to the file, the console or the input handler.
	/// </summary>
	private void WriteOutput(string path, string content)
	{
		// Every destination receives the CleanMarkup result. The checks below are taken in order:
		// a non-empty CsvFile wins over Interactive, which wins over writing to path.
		string text = CleanMarkup(content, InputEncoding, OutputEncoding);

		if (CsvFile != null)
		{
			if (CsvFile.Length > 0)
			{
				AppendOutput(text);
				return;
			}
		}

		if (Interactive)
		{
			Console.Out.WriteLine(text);
			return;
		}

		// A non-UTF-8 encoding is used as it is. For UTF-8, the byte order mark is decided by
		// EmitBom alone.
		if (OutputEncoding.CodePage != Encoding.UTF8.CodePage)
			File.WriteAllText(path, text, OutputEncoding);
		else
			File.WriteAllText(path, text, new UTF8Encoding(EmitBom));
	}

	/// <summary>
	/// Appends the converted content to the file derived from the input path.
	/// </summary>
	private void AppendOutput(string content)
	{
		string text = FormatLines(content);
		// The target file comes from CsvFile through EscapeText. File.AppendAllText creates the
		// file if it does not exist, so repeated conversions accumulate in one file.
		string targetFile = TemplateText.EscapeText(CsvFile);

		// UTF-8 appends always use an encoding without a byte order mark, so no mark is ever added
		// in the middle of the accumulated file.
		if (OutputEncoding.CodePage != Encoding.UTF8.CodePage)
			File.AppendAllText(targetFile, text, OutputEncoding);
		else
			File.AppendAllText(targetFile, text, new UTF8Encoding(false));
	}

	#endregion
}
