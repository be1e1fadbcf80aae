/*
 * Turns a command-line argument array into settings on the form, on `_settings` and on
 * `_converters`. `ProcessCommandLine` first scans for the option that sets `QuietMode` and
 * `abortRequested`. It then walks the arguments from index 1, matching each against resource
 * strings; options that take a value consume the next argument. On any bad argument it calls
 * `ReportCommandLineError`, which sets exit code 1 and prints usage and the message unless
 * `abortRequested` is set, and returns false. After a successful walk it checks that there is
 * something to process and may choose a default template.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;

#pragma warning disable 1591

namespace WordCleaner
{
	public partial class MainEasyForm : DevComponents.DotNetBar.Metro.MetroAppForm
	{
		/// <summary>
		/// Scans from index 1, so index 0 is never tested, and returns true at the first exact,
		/// case-sensitive "-q"; an empty or one-element array gives false.
		/// </summary>
		public bool IsCommandLineQuietOption(string[] args)
        {
			for (int wordIndex = 1; wordIndex < args.Length; wordIndex++)
			{
				string cmd = args[wordIndex];
				if (cmd == "-q")
					return true;
			}

			return false;
        }

		/// <summary>
		/// Same scan as the method above, matching "-contextmenu" exactly from index 1.
		/// </summary>
		public bool IsCommandLineRightClickMenu(string[] args)
		{
			for (int wordIndex = 1; wordIndex < args.Length; wordIndex++)
			{
				string cmd = args[wordIndex];
				if (cmd == "-contextmenu")
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when every argument was understood and there is input to process. Returns
		/// false after an error or a usage request, with `Environment.ExitCode` set to 1 on the
		/// error path.
		/// </summary>
		public bool ProcessCommandLine(string[] args)
		{
			// Both flags start as console mode; a bare existing file at position 1 clears
			// `consoleMode` again in the positional branch below.
			_settings.ConsoleMode = true;
			consoleMode = true;

			// This pre-scan runs before anything is printed and starts at index 0, so
			// `abortRequested` already silences the blank line, usage and error output for the
			// whole parse.
			for (int wordIndex = 0; wordIndex < args.Length; wordIndex++)
			{
				if (args[wordIndex] == StringResolver3.GetResourceString(30687))
					_settings.QuietMode = abortRequested = true;
			}

			if (_settings.QuietMode == false)
				Console.WriteLine("");

			// skip file name!!!
			for (int i = 1; i < args.Length; i++)
			{
				// Option names are compared exactly and case-sensitively after trimming; option
				// values are lowercased or uppercased only inside their own branches.
				string argVal = args[i].Trim();
				if (argVal != null)
				{
					if (argVal == StringResolver3.GetResourceString(30682))
					{
						isOverwrite = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30690))
					{
						embedFonts = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30687))
					{
						_settings.QuietMode = true;
						abortRequested = true;
						continue;
					}
					// Merge takes one value, compared in lowercase. The XML case uses
					// `StartsWith`, so any value beginning with that resource string selects XML.
					if (argVal == StringResolver3.GetResourceString(30698))
					{
						mergeRequested = true;
						// The check `i < args.Length - 1` guarantees a following argument. For
						// example, with 4 arguments an option at i = 3 has no value and is
						// reported as an error.
						if (i < args.Length - 1)
						{
							string outputTypeName = args[i + 1].ToLower();
							if (outputTypeName == StringResolver3.GetResourceString(26697))
								outputType = OutputType.TXT;
							else if (outputTypeName == StringResolver3.GetResourceString(26709))
								outputType = OutputType.HTML;
							else if (outputTypeName == StringResolver3.GetResourceString(26705))
								outputType = OutputType.XHTML;
							else if (outputTypeName.StartsWith(StringResolver3.GetResourceString(26717)))
								outputType = OutputType.XML;
							else
							{
								ReportCommandLineError(StringResolver3.GetResourceString(26713));
								return false;
							}
							// Skips the consumed value so the loop's own increment lands on the
							// next option.
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(26679));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30697))
					{
						includeSubfolders = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30617))
					{
						keepFolderStructure = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30654))
					{
						useTemplate = false;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30613))
					{
						isLicensed = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30708))
					{
						_converters.SplitOutput = true;
						_converters.SplitMarker = StringResolver3.GetResourceString(26836);
						continue;
					}
					// Unlike the fixed-marker option above, this one takes the marker verbatim
					// from the next argument, without trimming or case change.
					if (argVal == StringResolver3.GetResourceString(26702))
					{
						_converters.SplitOutput = true;
						if (i < args.Length - 1)
						{
							_converters.SplitMarker = args[i + 1];
							i++; //skip parsing next argument (it WAS consumed)
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(26840));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30623))
					{
						_converters.SplitIndex = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30707))
					{
						_converters.CleanMode = ConversionMode.On;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30650))
					{
						if (i < args.Length - 1)
						{
							// Only two uppercased values are accepted; the one matching resource
							// 26757 turns cleaning on and the other turns it off.
							string modeName = args[i + 1].ToUpper();
							if ((modeName != StringResolver3.GetResourceString(26867)) && (modeName != StringResolver3.GetResourceString(26757)))
							{
								ReportCommandLineError(StringResolver3.GetResourceString(26764));
								return false;
							}
							if (modeName == StringResolver3.GetResourceString(26757))
								_converters.CleanMode = ConversionMode.On;
							else
								_converters.CleanMode = ConversionMode.Off;
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(26967));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30718))
					{
						_converters.AllowOverwrite = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30717))
					{
						_converters.IsTransformEnabled = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(26694))
					{
						_converters.ApplyNameCase = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30712))
					{
						_converters.OutputFormat = OutputType.DOCX;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30626))
					{
						_converters.KeepIntermediateFiles = true;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30639))
					{
						if (i < args.Length - 1)
						{
							// The value must match one of four uppercased names; any accepted
							// value not caught by the first three comparisons becomes
							// `InlineCSSClassAttribute`.
							string cssName = args[i + 1].ToUpper();
							if ((cssName != StringResolver3.GetResourceString(26910)) &&
								(cssName != StringResolver3.GetResourceString(26909)) &&
								(cssName != StringResolver3.GetResourceString(26916)) &&
								(cssName != StringResolver3.GetResourceString(26913)))
							{
								ReportCommandLineError(StringResolver3.GetResourceString(26920));
								return false;
							}
							if (cssName == StringResolver3.GetResourceString(26910))
								_converters.CssMode = CSSType.NormalCSS;
							else if (cssName == StringResolver3.GetResourceString(26916))
								_converters.CssMode = CSSType.CSSInSeparateFile;
							else if (cssName == StringResolver3.GetResourceString(26909))
								_converters.CssMode = CSSType.NoCSS;
							else
								_converters.CssMode = CSSType.InlineCSSClassAttribute;
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27116));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30632))
					{
						_settings.Mode = CleanupOptions.CleanupMode.Full;
						continue;
					}
					if (argVal == StringResolver3.GetResourceString(30645))
					{
						if (i < args.Length - 1)
						{
							// `EmbedImages` is set before the value is validated.
							_converters.EmbedImages = true;
							try
							{
								// A parse failure and an out-of-range value both land in the same
								// catch and give the same message; the accepted range is 1 to
								// `EmbeddedTables.GetInt32(135)` inclusive.
								_converters.ImageScale = Int32.Parse(args[i + 1]);
								if ((_converters.ImageScale < 1) || (_converters.ImageScale > EmbeddedTables.GetInt32(135)))
									throw new Exception(StringResolver3.GetResourceString(27040));
							}
							catch (Exception)
							{
								ReportCommandLineError(StringResolver3.GetResourceString(27060));
								return false;
							}
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27242));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30599))
					{
						if (i < args.Length - 1)
						{
							_converters.ImageFormat = ImageFileUtils.ParseImageType(args[i + 1].ToUpper());
							// Only this image format needs a second value, a DPI, read from
							// `args[i + 2]`.
							if ((int)_converters.ImageFormat == EmbeddedTables.GetInt32(39))
							{
								// For example, with args {exe, opt, fmt, 300} and i = 1: 1 < 2
								// passes and DPI is parsed from args[3]. The two increments move i
								// to 3 and the loop ends.
								if (i < args.Length - 2)
								{
									try
									{
										_converters.ImageDpi = Int32.Parse(args[i + 2]);
										if ((_converters.ImageDpi < 1) || (_converters.ImageDpi > EmbeddedTables.GetInt32(95)))
											throw new Exception(StringResolver3.GetResourceString(27183));
										i++;
									}
									catch (Exception e)
									{
										// The reported text starts with the exception message: the
										// resource text thrown for an out-of-range value, or the
										// parser's own message for bad input.
										ReportCommandLineError(e.Message + StringResolver3.GetResourceString(27197));
										return false;
									}
								}
								else
								{
									ReportCommandLineError(StringResolver3.GetResourceString(27376));
									return false;
								}
							}
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27310));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30594))
					{
						if (i < args.Length - 1)
						{
							try
							{
								// Only the extension part of the resource prefix joined with the
								// value is kept; any exception from this is reported together with
								// the value.
								_converters.OutputSuffix = Path.GetExtension(StringResolver3.GetResourceString(27456) + args[i + 1]);
							}
							catch (Exception)
							{
								ReportCommandLineError(StringResolver3.GetResourceString(27469) + args[i + 1]);
								return false;
							}
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27481));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30593))
					{
						if (i < args.Length - 1)
						{
							// A name without an extension is resolved through `templateWorkspace`;
							// a name with one is used as given. Either way the file must exist.
							if (!Path.HasExtension(args[i + 1]))
								commandLineTemplate = templateWorkspace.BuildFilePath(args[i + 1]);
							else
								commandLineTemplate = args[i + 1];
							if (!File.Exists(commandLineTemplate))
							{
								ReportCommandLineError(StringResolver3.GetResourceString(27519) + args[i + 1]);
								return false;
							}
							hasCommandLineTemplate = true;
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27415));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30604))
					{
						if (i < args.Length - 1)
						{
							if (File.Exists(args[i + 1]))
							{
								// Takes consecutive existing files until an argument starts with
								// the resource 27436 prefix or is not a file. For example, {exe,
								// opt, a.doc, b.doc, x} adds both documents and leaves "x" to be
								// parsed as the next option.
								while ((i < args.Length - 1) &&
									!args[i + 1].StartsWith(StringResolver3.GetResourceString(27436)) &&
									File.Exists(args[i + 1]))
								{
									if (!Path.IsPathRooted(args[i + 1]))
									{
										// A relative file is stored as its parent directory text,
										// the resource 27438 string and the file name.
										string relativeFile = Directory.GetParent(args[i + 1]).ToString() + StringResolver3.GetResourceString(27438) +
											Path.GetFileName(args[i + 1]);
										inputFiles.Add(relativeFile);
									}
									else
									{
										inputFiles.Add(args[i + 1]);
									}
									i++;
								}
								// The while loop left i on the last consumed file, so the for
								// loop's increment moves on to the next argument.
								continue;
							}
							// A folder value becomes `baseFolder` instead of filling `inputFiles`;
							// a relative folder is rebuilt through `Directory.GetParent` with the
							// resource 27438 string appended.
							if (Directory.Exists(args[i + 1]))
							{
								if (!Path.IsPathRooted(args[i + 1]))
									baseFolder = Directory.GetParent(args[i + 1] + StringResolver3.GetResourceString(27438)).ToString() + StringResolver3.GetResourceString(27438);
								else
									baseFolder = args[i + 1];
								i++;
								continue;
							}
							ReportCommandLineError(StringResolver3.GetResourceString(27434) + args[i + 1]);
							return false;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27606));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30603))
					{
						if (i < args.Length - 1)
						{
							// An existing directory is stored as given. Otherwise it is created
							// first, announced unless `abortRequested`, and a creation failure
							// ends the parse.
							if (Directory.Exists(args[i + 1]))
							{
								_converters.HeaderText = args[i + 1];
							}
							else
							{
								if (!abortRequested)
									Console.WriteLine(StringResolver3.GetResourceString(27638) + args[i + 1]);
								try
								{
									Directory.CreateDirectory(args[i + 1]);
								}
								catch (Exception ex)
								{
									ReportCommandLineError(ex.Message);
									return false;
								}
								_converters.HeaderText = args[i + 1];
							}
							i++;
							continue;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27555));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(26690))
					{
						if (i < args.Length - 1)
						{
							// `Path.GetFileName` returns an empty string for a value ending in a
							// directory separator, so such values are rejected.
							if (Path.GetFileName(args[i + 1]).Length > 0)
							{
								if (!Path.IsPathRooted(args[i + 1]))
								{
									// The value from the option above is used only if that option
									// came earlier on the command line. Otherwise the relative
									// name is resolved against its own parent directory.
									if (_converters.HeaderText == null)
										inputFolder = Directory.GetParent(args[i + 1]).ToString() + StringResolver3.GetResourceString(27438) + Path.GetFileName(args[i + 1]);
									else
										inputFolder = _converters.HeaderText + StringResolver3.GetResourceString(27438) + Path.GetFileName(args[i + 1]);
								}
								else
								{
									inputFolder = args[i + 1];
								}
								i++;
								continue;
							}
							ReportCommandLineError(StringResolver3.GetResourceString(27719));
							return false;
						}
						ReportCommandLineError(StringResolver3.GetResourceString(27741));
						return false;
					}
					if (argVal == StringResolver3.GetResourceString(30614))
					{
						// Returning false stops the caller even though nothing was wrong.
						CommandLineUsage();
						return false;
					}
				}
				// Unmatched arguments are allowed only at position 1, where they must name an
				// existing file. That file is queued, overwriting is enabled and console mode is
				// cleared; any unmatched argument later on is an ordering error.
				if (i == 1)
                {
					bool fileExists = File.Exists(args[i]);
					if (fileExists)
					{
						bool pathIsRooted = Path.IsPathRooted(args[i]);
						if (!pathIsRooted)
						{
							string relativeFile = Directory.GetParent(args[i]).ToString() + StringResolver3.GetResourceString(27438) +
								Path.GetFileName(args[i]);
							inputFiles.Add(relativeFile);
						}
						else
						{
							inputFiles.Add(args[i]);
						}
						isOverwrite = true;
						consoleMode = false;
					}
					else
					{
						ReportCommandLineError(StringResolver3.GetResourceString(27763) + args[i]);
						return false;
					}
				}
				else
				{
					ReportCommandLineError("Order of command line arguments is invalid:\n");
					return false;
				}
			}

			// Without a base folder from the input option, at least one input file is required.
			if (baseFolder == "")
			{
				if (inputFiles.Count == 0)
				{
					ReportCommandLineError(StringResolver3.GetResourceString(27664));
					CommandLineUsage();
					return false;
				}
			}

			// When no template, overwrite or merge was asked for, the last template recorded in
			// `ApplicationRegistry` is used and a warning is logged.
			if ((!hasCommandLineTemplate) && (!isOverwrite) && (!mergeRequested))
			{
				hasCommandLineTemplate = true;
				commandLineTemplate = templateWorkspace.BuildFilePath(ApplicationRegistry.GetValue(AppRegistry.LastTemplate));
				LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(27846) + commandLineTemplate);
			}

			if (!abortRequested)
				Console.WriteLine("");
			return true;
        }

        /// <summary>
        /// Always sets exit code 1 and calls `CommandLineUsage`, which prints nothing when
        /// `abortRequested` is set. The colored header and the message are also printed only when
        /// it is not set.
        /// </summary>
        private void ReportCommandLineError(string message)
		{
			CommandLineUsage();
			Environment.ExitCode = 1;

			if (abortRequested)
				return;

			ConsoleHost.TextColor = ShortFlags.Highlight;
			Console.WriteLine(StringResolver3.GetResourceString(27871));
			// The color is restored before the message so only the header is highlighted.
			ConsoleHost.TextColor = ShortFlags.Normal;
			Console.WriteLine(message);
        }

		/// <summary>
		/// Prints the fixed usage text from resource strings to the console; it returns at once
		/// when `abortRequested` is set, which the option setting `QuietMode` turns on.
		/// </summary>
		public void CommandLineUsage()
		{
			if (abortRequested)
				return;
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(28070));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(28523));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(28084));
			Console.WriteLine(StringResolver3.GetResourceString(28228));
			Console.WriteLine(StringResolver3.GetResourceString(24584));
			Console.WriteLine(StringResolver3.GetResourceString(24706));
			Console.WriteLine(StringResolver3.GetResourceString(28295));
			Console.WriteLine(StringResolver3.GetResourceString(28486));
			Console.WriteLine(StringResolver3.GetResourceString(25077));
			Console.WriteLine(StringResolver3.GetResourceString(25178));
			Console.WriteLine(StringResolver3.GetResourceString(25236));
			Console.WriteLine(StringResolver3.GetResourceString(25459));
			Console.WriteLine(StringResolver3.GetResourceString(25819));
			Console.WriteLine(StringResolver3.GetResourceString(25737));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(28517));
			Console.WriteLine(StringResolver3.GetResourceString(27912));
			Console.WriteLine(StringResolver3.GetResourceString(28142));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(25685));
			Console.WriteLine(StringResolver3.GetResourceString(25502));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(28645));
			Console.WriteLine(StringResolver3.GetResourceString(24659));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(27900));
			Console.WriteLine(StringResolver3.GetResourceString(24836));
			Console.WriteLine("");
			Console.WriteLine(StringResolver3.GetResourceString(25382));
			Console.WriteLine(StringResolver3.GetResourceString(25571));
			return;
		}
	}

#pragma warning restore 1591
}
