/*
 * Applies one configuration option to the shared settings object: the caller passes a field code
 * and the option's raw text, and the method compares the code with a long run of values read from
 * EmbeddedTables, runs the first branch that matches, and says whether it handled the option.
 * Boolean options go to ParseBoolFlag by reference, enum options are matched by member name with a
 * fallback member, and numeric options are parsed, then replaced by table defaults or clamped when
 * invalid. Path and encoding options get extra checks, and problems are reported through
 * MessageHelper with settings.Title and errorLog. Most branches call value.Trim(), so value has to
 * be non-null for them.
 */
using System;
using System.IO;
using System.Text;
using WordCleaner;

public partial class TextCleaner {
    /// <summary>
    /// Returns true when a branch claims the code. It returns false when none does, and it can also
    /// return false after two branches that fall out without returning: a null culture value and a
    /// start number that does not parse. The codes are tested in order and the first equal one
    /// wins, so the order matters only if two table lookups give the same code.
    /// </summary>
    private bool TryApplyOption (FieldCode code, string value) {
        if (code == (FieldCode)EmbeddedTables.GetInt32(17)) {
            // ParseBoolFlag writes straight into the settings field through the ref, so no
            // assignment follows; every flag branch below uses the same pattern.
            ParseBoolFlag(value, ref settings.IsEmbedded);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(53)) {
            ParseBoolFlag(value, ref settings.ShowHiddenText);
            return true;
        }
        // The output format is the only option tested against a literal zero rather than a table
        // value.
        if (code == 0) {
            // Each candidate is a table value cast to OutputType and turned into its member name
            // by ToString, and the input is compared after trimming and upper-casing. An input of
            // " abc " is compared as "ABC", so it can match only a name that ToString spells the
            // same way.
            if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(3);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(87)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(87);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(39)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(39);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(5)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(5);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(4)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(4);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(7)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(7);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(82)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(82);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(6)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(6);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(19)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(19);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(36)).ToString()) {
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(36);
            } else {
                // Text that matches none of the twelve names falls back to the member for table
                // entry 2 instead of being rejected.
                settings.OutputFormat = (WordCleaner.OutputType)EmbeddedTables.GetInt32(2);
            }
            // The option is reported as handled whatever text was given.
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(14)) {
            ParseBoolFlag(value, ref settings.ApplyStyles);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(3)) {
            // Unlike the flags, the value is trimmed here and ParseOnOff's result is assigned,
            // rather than written through a reference.
            settings.CleanMode = ParseOnOff(value.Trim());
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(28)) {
            ParseBoolFlag(value, ref settings.SplitOutput);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(84)) {
            // Input that equals the resource string after upper-casing is stored in the resource's
            // own spelling. Any other text is kept trimmed but with its original case.
            if (value.Trim().ToUpper() == StringResolver3.GetResourceString(89352)) {
                settings.SplitMarker = StringResolver3.GetResourceString(89352);
            } else {
                settings.SplitMarker = value.Trim();
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(68)) {
            ParseBoolFlag(value, ref settings.SplitIndex);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(5)) {
            // ParseImageType receives the raw, untrimmed value.
            settings.ImageFormat = ImageFileUtils.ParseImageType(value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(7)) {
            ParseBoolFlag(value, ref settings.EmbedImages);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(6)) {
            ParseBoolFlag(value, ref settings.KeepIntermediateFiles);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(272)) {
            ParseBoolFlag(value, ref settings.OptimizeOutput);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(4)) {
            // When parsing fails, int.TryParse has already set ImageDpi to zero, so the table
            // default has to be written back after the error message.
            if (!int.TryParse(value, out settings.ImageDpi)) {
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(89372) + value + StringResolver3.GetResourceString(89556) + settings.Title + StringResolver3.GetResourceString(89561), TextUtilities.ErrorTitle, errorLog);
                settings.ImageDpi = EmbeddedTables.GetInt32(250);
            }
            // This range check runs after any default has been set, so it applies to parsed input
            // and to the default alike. For example "-5" parses, fails the lower bound of 1, is
            // reported with a different closing message and is reset. Anything above the table's
            // upper bound is treated the same way.
            if (settings.ImageDpi < 1 || settings.ImageDpi > EmbeddedTables.GetInt32(95)) {
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(89372) + value + StringResolver3.GetResourceString(89556) + settings.Title + StringResolver3.GetResourceString(89599), TextUtilities.ErrorTitle, errorLog);
                settings.ImageDpi = EmbeddedTables.GetInt32(250);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(82)) {
            // As with the DPI, a failed parse leaves ImageScale at zero until the table default is
            // assigned.
            if (!int.TryParse(value, out settings.ImageScale)) {
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(89517) + value + StringResolver3.GetResourceString(89556) + settings.Title + StringResolver3.GetResourceString(89690), TextUtilities.ErrorTitle, errorLog);
                settings.ImageScale = EmbeddedTables.GetInt32(216);
            }
            // Zero or negative scales fall back to the same default without any message, and there
            // is no upper bound.
            if (settings.ImageScale <= 0) {
                settings.ImageScale = EmbeddedTables.GetInt32(216);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(19)) {
            // CSS mode parsing is left to TextProcessor, which receives the untrimmed value.
            settings.CssMode = TextProcessor.ParseCssType(value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(13)) {
            settings.CssFileName = value.Trim();
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(102)) {
            ParseBoolFlag(value, ref settings.ApplyNameCase);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(215)) {
            // Any non-null string is stored as the culture name unchecked, empty included. For
            // null, an error is shown and the block ends without returning, so the remaining tests
            // run and, unless a later code matches, the method returns false.
            if (value != null) {
                settings.CultureName = value;
                return true;
            }
            MessageHelper.ShowMessage(StringResolver3.GetResourceString(89712) + value + StringResolver3.GetResourceString(89556) + settings.Title, TextUtilities.ErrorTitle, errorLog);
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(205)) {
            // Only two FileNameCase names are recognized, and any other text selects the member
            // for table entry 0.
            if (value.Trim().ToUpper() == ((WordCleaner.FileNameCase)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.FileNameCasing = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(1);
            } else {
                if (value.Trim().ToUpper() == ((WordCleaner.FileNameCase)EmbeddedTables.GetInt32(2)).ToString()) {
                    settings.FileNameCasing = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(2);
                } else {
                    settings.FileNameCasing = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(0);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(110)) {
            ParseBoolFlag(value, ref settings.IsTransformEnabled);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(39)) {
            // The suffix is stored as returned by ValidateFileName, not as typed.
            settings.OutputSuffix = ValidateFileName(value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(1)) {
            // Blank or whitespace-only input leaves HeaderText unchanged but still counts as
            // handled.
            if (value.Trim().Length > 0) {
                settings.HeaderText = value;
                // A missing directory does not reject the value, which is already stored. The
                // warning is appended to settings.Template and also shown, so Template gathers
                // warnings from this branch and the images-folder branch.
                if (!Directory.Exists(value)) {
                    string message = StringResolver3.GetResourceString(89630) + settings.Title + StringResolver3.GetResourceString(89642) + value + StringResolver3.GetResourceString(89811);
                    settings.Template += message;
                    MessageHelper.ShowMessage(message, TextUtilities.WarningTitle, errorLog);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(2)) {
            if (value.Trim().Length > 0) {
                settings.ImagesFolder = value;
                // The raw value is assigned before the try, so if IsPathRooted or ValidatePath
                // throws, ImagesFolder keeps the unvalidated text and only a warning is shown.
                try {
                    // Relative paths are replaced by ValidatePath's result with no existence check
                    // here; only rooted paths are checked against the disk.
                    if (!Path.IsPathRooted(settings.ImagesFolder)) {
                        settings.ImagesFolder = ValidatePath(settings.ImagesFolder);
                    } else {
                        if (!Directory.Exists(value)) {
                            string imagesFolderWarning = StringResolver3.GetResourceString(89748) + settings.Title + StringResolver3.GetResourceString(89642) + value + StringResolver3.GetResourceString(89811);
                            settings.Template += imagesFolderWarning;
                            MessageHelper.ShowMessage(imagesFolderWarning, TextUtilities.WarningTitle, errorLog);
                        }
                    }
                } catch (Exception ex) {
                    // Exceptions become a warning, not an error, and the option is still reported
                    // as handled.
                    MessageHelper.ShowMessage(StringResolver3.GetResourceString(89760) + settings.Title + StringResolver3.GetResourceString(89782) + value + StringResolver3.GetResourceString(89941) + ex.Message, TextUtilities.WarningTitle, errorLog);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(289)) {
            // Like the other plain text options below, this value is stored untrimmed and
            // unchecked.
            settings.CssFile = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(146)) {
            settings.ImagesName = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(87)) {
            // A label the parser does not recognize yields null, and the input falls back to
            // UTF-8.
            settings.InputEncoding = DocumentValidator.ParseEncodingLabel(value);
            if (settings.InputEncoding == null) {
                settings.InputEncoding = Encoding.UTF8;
            }
            // Encoding does not overload ==, so this compares references with the shared UTF-16
            // little-endian instance. Detection is turned on only for that object, and every other
            // encoding turns it off.
            if (settings.InputEncoding == Encoding.Unicode) {
                settings.DetectInputEncoding = true;
            } else {
                settings.DetectInputEncoding = false;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(36)) {
            settings.OutputEncoding = DocumentValidator.ParseEncodingLabel(value);
            if (settings.OutputEncoding == null) {
                // The output fallback is a UTF8Encoding built without a byte order mark, unlike
                // the Encoding.UTF8 used as the input fallback.
                settings.OutputEncoding = new UTF8Encoding(false);
            }
            // Here the match is by code page, so any UTF-16 little-endian instance, not only the
            // shared one, turns on output detection.
            if (settings.OutputEncoding.CodePage == Encoding.Unicode.CodePage) {
                settings.DetectOutputEncoding = true;
            } else {
                settings.DetectOutputEncoding = false;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(11)) {
            settings.Keywords = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(41)) {
            ParseBoolFlag(value, ref settings.AllowOverwrite);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(72)) {
            ParseBoolFlag(value, ref settings.CleanHtml);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(182)) {
            ParseBoolFlag(value, ref settings.PrettyPrint);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(281)) {
            // Indentation text is kept verbatim, so leading or trailing whitespace, which may be
            // the whole point of the value, survives.
            settings.Indentation = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(23)) {
            ParseBoolFlag(value, ref settings.ReuseExistingFiles);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(16)) {
            // A start number that does not parse does not return. TryParse has set
            // SplitStartNumber to zero, the remaining tests run and, unless another code matches,
            // the method returns false.
            if (int.TryParse(value, out settings.SplitStartNumber)) { return true; }
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(24)) {
            // Two ENTITY_TYPE names are matched, and any other text selects the member for table
            // entry 0.
            if (value.Trim().ToUpper() == ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.EntityKind = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2);
            } else if (value.Trim().ToUpper() == ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.EntityKind = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1);
            } else {
                settings.EntityKind = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(29)) {
            // Two line-ending names are matched, and unknown text selects entry 0.
            if (value.Trim().ToUpper() == ((WordCleaner.EndlineType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.LineEnding = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.EndlineType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.LineEnding = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(2);
            } else {
                settings.LineEnding = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(58)) {
            // CSV file, separator and quote are stored without trimming, so a separator that is a
            // single space or tab is kept intact.
            settings.CsvFile = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(33)) {
            settings.CsvSeparator = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(62)) {
            settings.CsvQuote = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(15)) {
            settings.Footnote = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(71)) {
            ParseBoolFlag(value, ref settings.CsvHeader);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(118)) {
            ParseBoolFlag(value, ref settings.CreateBackup);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(47)) {
            settings.CsvColumns = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(290)) {
            ParseBoolFlag(value, ref settings.ShowProgress);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(115)) {
            ParseBoolFlag(value, ref settings.EmitBom);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(237)) {
            ParseBoolFlag(value, ref settings.DisableCache);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(103)) {
            ParseBoolFlag(value, ref settings.Compressed);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(291)) {
            ParseBoolFlag(value, ref settings.AddBookmarks);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(150)) {
            ParseBoolFlag(value, ref settings.FlattenLists);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(56)) {
            ParseBoolFlag(value, ref settings.MergeTables);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(221)) {
            ParseBoolFlag(value, ref settings.ConvertFootnotes);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(249)) {
            ParseBoolFlag(value, ref settings.ReplaceFonts);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(292)) {
            ParseBoolFlag(value, ref settings.IndentLists);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(86)) {
            ParseBoolFlag(value, ref settings.ScaleImagesToShapes);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(358)) {
            ParseBoolFlag(value, ref settings.WrapText);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(140)) {
            ParseBoolFlag(value, ref settings.HideMarkup);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(138)) {
            ParseBoolFlag(value, ref settings.ExpandFields);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(141)) {
            ParseBoolFlag(value, ref settings.Verbose);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(155)) {
            // Two math-mode names are matched, and everything else selects the member for entry 1,
            // not entry 0.
            if (value.Trim().ToUpper() == ((WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.MathMode = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.MathMode = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(2);
            } else {
                settings.MathMode = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(285)) {
            ParseBoolFlag(value, ref settings.ScaleToFit);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(189)) {
            ParseBoolFlag(value, ref settings.CenterPage);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(108)) {
            ParseBoolFlag(value, ref settings.PrintBackground);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(245)) {
            ParseBoolFlag(value, ref settings.IncludeHidden);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(260)) {
            ParseBoolFlag(value, ref settings.SmartQuotes);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(251)) {
            ParseBoolFlag(value, ref settings.ShowBorders);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(286)) {
            // As with the math mode, unknown alignment text selects the member for entry 1.
            if (value.Trim().ToUpper() == ((WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.PageAlignment = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.PageAlignment = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(2);
            } else {
                settings.PageAlignment = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(22)) {
            // double.TryParse uses the current culture's number format. A bad number is reported
            // and replaced with the double from entry 8.
            if (!double.TryParse(value, out settings.BorderWidth)) {
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(89870) + value + StringResolver3.GetResourceString(90051) + settings.Title + StringResolver3.GetResourceString(90069), TextUtilities.ErrorTitle, errorLog);
                settings.BorderWidth = EmbeddedTables.GetDouble(8);
            }
            // Any width below the entry 7 minimum, whether parsed or the default, is raised to
            // that minimum without a message.
            if (settings.BorderWidth < EmbeddedTables.GetDouble(7)) {
                settings.BorderWidth = EmbeddedTables.GetDouble(7);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(287)) {
            // The scale follows the border width's pattern with its own table values: a bad number
            // is reported and replaced with entry 15, then anything below entry 3 is raised to it
            // silently.
            if (!double.TryParse(value, out settings.Scale)) {
                MessageHelper.ShowMessage(StringResolver3.GetResourceString(90102) + value + StringResolver3.GetResourceString(90051) + settings.Title + StringResolver3.GetResourceString(90029), TextUtilities.ErrorTitle, errorLog);
                settings.Scale = EmbeddedTables.GetDouble(15);
            }
            if (settings.Scale < EmbeddedTables.GetDouble(3)) {
                settings.Scale = EmbeddedTables.GetDouble(3);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(288)) {
            ParseBoolFlag(value, ref settings.KeepAspect);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(54)) {
            ParseBoolFlag(value, ref settings.Antialias);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(223)) {
            ParseBoolFlag(value, ref settings.ConvertAllPages);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(282)) {
            ParseBoolFlag(value, ref settings.UseCustomMargins);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(250)) {
            // Failures for all four margins go through ReportInvalidValue and fall back to the
            // same default as the border width. Margins get no range check, so a parsed negative
            // number is kept.
            if (!double.TryParse(value, out settings.TopMarginMm)) {
                ReportInvalidValue(value);
                settings.TopMarginMm = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(283)) {
            if (!double.TryParse(value, out settings.LeftMarginMm)) {
                ReportInvalidValue(value);
                settings.LeftMarginMm = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(26)) {
            if (!double.TryParse(value, out settings.BottomMarginMm)) {
                ReportInvalidValue(value);
                settings.BottomMarginMm = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(89)) {
            if (!double.TryParse(value, out settings.MarginRight)) {
                ReportInvalidValue(value);
                settings.MarginRight = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(172)) {
            // int.TryParse already leaves zero on failure, so this assignment restates it; no
            // message is shown.
            if (!int.TryParse(value, out settings.ColumnCount)) {
                settings.ColumnCount = 0;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(139)) {
            // Only one orientation name is tested, and every other input selects the member for
            // entry 1.
            if (value.Trim().ToUpper() == ((WordCleaner.PageOrientation)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.Orientation = (WordCleaner.PageOrientation)EmbeddedTables.GetInt32(0);
            } else {
                settings.Orientation = (WordCleaner.PageOrientation)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(234)) {
            ParseBoolFlag(value, ref settings.ConvertEndlines);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(262)) {
            ParseBoolFlag(value, ref settings.Dithering);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(247)) {
            // Two save-type names are matched, and unknown text selects the member for entry 1.
            if (value.Trim().ToUpper() == ((WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.ImageSaveMode = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.ImageSaveMode = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(2);
            } else {
                settings.ImageSaveMode = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(18)) {
            // The CSS text to add and the CSS rules and properties to remove are stored raw, with
            // no trimming or validation here.
            settings.CssToAdd = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(275)) {
            settings.CssRemoveRules = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(147)) {
            settings.CssRemoveProperties = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(196)) {
            ParseBoolFlag(value, ref settings.CssRemoveUnusedClasses);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(257)) {
            // Three header and footer modes are matched by name, and all other text selects the
            // member for entry 2.
            if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.HeaderFooterMode = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.HeaderFooterMode = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.HeaderFooterMode = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(3);
            } else {
                settings.HeaderFooterMode = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(159)) {
            // Two list-type names are matched, and other text selects entry 0.
            if (value.Trim().ToUpper() == ((WordCleaner.ApolloListType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.ListStyle = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ApolloListType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.ListStyle = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(2);
            } else {
                settings.ListStyle = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(218)) {
            // Three compliance names are matched, and other text selects the member for entry 2.
            if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.Compliance = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.Compliance = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.Compliance = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(3);
            } else {
                settings.Compliance = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(119)) {
            // Two font-embedding names are matched, and other text selects entry 0.
            if (value.Trim().ToUpper() == ((WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.FontEmbedding = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(2);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.FontEmbedding = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(1);
            } else {
                settings.FontEmbedding = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(284)) {
            ParseBoolFlag(value, ref settings.EmbedAllFonts);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(143)) {
            ParseBoolFlag(value, ref settings.KeepFormFields);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(248)) {
            ParseBoolFlag(value, ref settings.ExportStructure);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(111)) {
            ParseBoolFlag(value, ref settings.ShowDocTitle);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(77)) {
            // Two conversion-mode names are matched, and unknown text selects the member for entry
            // 1.
            if (value.Trim().ToUpper() == ((WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.PdfMode = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.PdfMode = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(2);
            } else {
                settings.PdfMode = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(158)) {
            // Two property-state names are matched, and all other text selects the member for
            // entry 2.
            if (value.Trim().ToUpper() == ((WordCleaner.PropertyState)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.ConversionState = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PropertyState)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.ConversionState = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(1);
            } else {
                settings.ConversionState = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        // Reached when no branch claims the code, or by falling out of the culture or start-number
        // branches.
        return false;
    }
}
