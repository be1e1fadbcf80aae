/*
 * Fills the template-management form from stored settings. AddSettingRow splits one delimited
 * replacement-rule line, stores the result as a ListItem in replaceRules and shows it as a checked
 * row in replaceRulesListView. ApplySettings copies the fields of a CleanerOptions object onto the
 * form's checkboxes, radio buttons, text boxes, numeric inputs and combo boxes, and rebuilds the
 * CSV column list from one packed string. Both methods take their separators, part counts and
 * display wrappers from StringResolver3.GetResourceString and EmbeddedTables.GetInt32 lookups, so
 * the exact text formats come from those tables. Enumerated settings are matched against known
 * values in order, and any value that does not match lands on a fallback control.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.Text.RegularExpressions;


using System.Text;
using log4net;


namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        /// <summary>
        /// Accepts two line shapes, told apart only by how many parts the split yields: a plain
        /// find/replace pair and a keyed rule with an extra leading key. When hasIndex is true,
        /// each shape may carry one more trailing part that is parsed as an integer. A line that
        /// fits neither shape is logged and skipped, so replaceRules and the list view gain nothing
        /// for it.
        /// </summary>
        private void AddSettingRow(string line, bool isChecked, bool hasIndex = false)
        {
            // Rewrites one resource string to another before splitting, so the separator check
            // below sees the line in its rewritten form. The warning at the end also logs this
            // rewritten form.
            line = line.Replace(StringResolver3.GetResourceString(45927), StringResolver3.GetResourceString(45922));

            // Splits on a single character taken from the table, and the branch is then chosen
            // purely from the resulting part count.
            string[] parts = line.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
            // Stays null unless an index part is present and parsed, and the nullable value is
            // passed unchanged into the ListItem constructor.
            int? g = null;

            // This condition is tested first. When hasIndex is true and the count equals
            // EmbeddedTables.GetInt32(7), the line goes here as a plain rule with an index, even
            // though the keyed branch below also tests that count.
            if (parts.Length == EmbeddedTables.GetInt32(5) || (hasIndex == true && parts.Length == EmbeddedTables.GetInt32(7)))
            {
                // The find and replacement stay in their escaped form for the stored rule. Only
                // the display text below unescapes them.
                string plainFind = parts[1], plainReplacement = parts[3];

                // When hasIndex is true, the count is either EmbeddedTables.GetInt32(5) or
                // GetInt32(7), so this test parses the index only for the longer form. int.Parse
                // throws FormatException if the unescaped part is not an integer.
                if (hasIndex == true && parts.Length > EmbeddedTables.GetInt32(5))
                    g = int.Parse(Uri.UnescapeDataString(parts[EmbeddedTables.GetInt32(5)]));

                var plainRule = new ListItem(plainFind, plainReplacement, isChecked,  g);

                replaceRules.Add(plainRule);

                var ruleListItem = new ListViewItem();

                // The visible row wraps the unescaped find and replacement in fixed resource
                // strings, while replaceRules keeps the raw parts.
                ruleListItem.Text = StringResolver3.GetResourceString(45928) + TextUtilities.UnescapeArgument(plainFind) + StringResolver3.GetResourceString(45942) + TextUtilities.UnescapeArgument(plainReplacement) + StringResolver3.GetResourceString(45928);
                ruleListItem.Checked = isChecked;

                // If g is still null here, Nullable<int>.ToString returns an empty string, so the
                // index suffix is appended with nothing between its wrappers.
                if (hasIndex == true)
                    ruleListItem.Text += StringResolver3.GetResourceString(45937) + g.ToString() + StringResolver3.GetResourceString(45948);

                // The tooltip repeats the full text, including any index suffix.
                ruleListItem.ToolTipText = ruleListItem.Text;

                this.replaceRulesListView.Items.Add(ruleListItem);

            }
            else if (parts.Length == EmbeddedTables.GetInt32(7) || (hasIndex == true && parts.Length == EmbeddedTables.GetInt32(6)))
            {
                // The key, find and replacement sit at positions 1, 3 and the position given by
                // EmbeddedTables.GetInt32(5), and they stay escaped for storage.
                string ruleKey = parts[1], keyedFind = parts[3], keyedReplacement = parts[EmbeddedTables.GetInt32(5)];

                // Unlike the plain branch, this parses the index whenever hasIndex is true. The
                // index part is read from the position given by EmbeddedTables.GetInt32(7).
                if (hasIndex == true)
                    g = int.Parse(Uri.UnescapeDataString(parts[EmbeddedTables.GetInt32(7)]));

                var keyedRule = new ListItem(ruleKey, keyedFind, keyedReplacement, isChecked,  g);

                replaceRules.Add(keyedRule);

                ListViewItem item = new ListViewItem();

                // The display text joins the unescaped key, find and replacement with separators
                // taken from resource strings.
                item.Text = StringResolver3.GetResourceString(45946) + TextUtilities.UnescapeArgument(ruleKey) + StringResolver3.GetResourceString(45944) + TextUtilities.UnescapeArgument(keyedFind) + StringResolver3.GetResourceString(45942) + TextUtilities.UnescapeArgument(keyedReplacement) + StringResolver3.GetResourceString(45928);

                if (hasIndex == true)
                    item.Text += StringResolver3.GetResourceString(45937) + g.ToString() + StringResolver3.GetResourceString(45948);

                item.Checked = isChecked;

                item.ToolTipText = item.Text;

                this.replaceRulesListView.Items.Add(item);

            } else
            {


                // A malformed line is only logged as a warning and does not throw, so rule loading
                // carries on with the next line.
                LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(45827) + line);
            }

        }

        /// <summary>
        /// Does nothing when options is null. Otherwise it assigns controls in a fixed order, and
        /// some later steps read controls that earlier steps have already set.
        /// </summary>
        private void ApplySettings(CleanerOptions options)
        {

            if (options != null)
            {

                // Raised before any control is touched, and cleared again further down.
                this.hasChanges = true;

                this.removeEmptyParagraphsCheckBox.Checked = options.RemoveEmptyParagraphs;
                this.applyStylesCheckBox.Checked = options.ApplyStyles;

                // Any CleanMode other than On selects the Off radio.
                if (options.CleanMode == ConversionMode.On)
                    this.cleaningOnRadio.Checked = true;
                else
                    this.cleaningOffRadio.Checked = true;

                {
                    // The enum is compared as an int against literals and table values. A value
                    // that matches none of them selects the XHTML radio.
                    int format = (int)options.OutputFormat;

                    if (format == 1)
                        this.outputHtmlRadio.Checked = true;
                    else if (format == 0)
                        this.outputHtml5Radio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(87))
                        this.outputFixedHtmlRadio.Checked = true;
                    else if (format == 3)
                        this.outputTextRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(39))
                        this.outputImagesRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(5))
                        this.outputPdfRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(4))
                        this.outputDocxRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(7))
                        this.outputDotxRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(82))
                        this.outputDocRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(6))
                        this.outputOdtRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(19))
                        this.outputRtfRadio.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(36))
                        this.outputEpubRadio.Checked = true;
                    else
                        this.outputXhtmlRadio.Checked = true;
                }

                // PrettyPrint takes precedence over CleanHtml. When both are false, the
                // leave-as-is radio is selected.
                if (options.PrettyPrint)
                    this.prettyPrintRadio.Checked = true;
                else if (options.CleanHtml)
                    this.cleanHtmlRadio.Checked = true;
                else
                    this.leaveHtmlRadio.Checked = true;

                this.indentationTextBox.Text = TextUtilities.UnescapeArgument(options.Indentation);

                this.splitOutputCheckBox.Checked = options.SplitOutput;
                // The split options panel is enabled only when splitting is on, matching the
                // checkbox.
                this.splitOptionsPanel.Enabled = options.SplitOutput;

                if (options.SplitOutput)
                {
                    // A marker equal to the resource string means "split at page breaks". Any
                    // other marker is treated as a tag name, and only in that case are the tag
                    // text and the reuse flag loaded.
                    if (options.SplitMarker != StringResolver3.GetResourceString(45842))
                    {
                        this.splitAtTagRadio.Checked = true;
                        this.splitTagComboBox.Text = options.SplitMarker;
                        this.reuseExistingFilesCheckBox.Checked = options.ReuseExistingFiles;
                    }
                    else
                    {
                        this.splitAtPageBreaksRadio.Checked = true;
                    }
                    // The start number is loaded only when splitting is on. Otherwise the input
                    // keeps its previous value.
                    this.splitStartNumberInput.Value = options.SplitStartNumber;
                }

                this.splitIndexCheckBox.Checked = options.SplitIndex;

                {
                    // Same int-cast matching as the output format. An unmatched CSS mode selects
                    // the separate-file radio, and only the custom-file case fills the file name
                    // box.
                    int cssMode = (int)options.CssMode;

                    if (cssMode == 1)
                        this.normalCssRadio.Checked = true;
                    else if (cssMode == 0)
                        this.inlineCssRadio.Checked = true;
                    else if (cssMode == EmbeddedTables.GetInt32(39))
                    {
                        this.customCssFileRadio.Checked = true;
                        this.customCssFileTextBox.Text = options.CssFileName;
                    }
                    else if (cssMode == 2)
                        this.noCssRadio.Checked = true;
                    else
                        this.separateCssFileRadio.Checked = true;
                }

                // The CSS to add is stored URI-escaped and shown unescaped. Uri.UnescapeDataString
                // throws ArgumentNullException if CssToAdd is null.
                this.cssAddEditor.Text = Uri.UnescapeDataString(options.CssToAdd);

                this.cssRemoveRulesTextBox.Text = options.CssRemoveRules;
                this.cssRemovePropertiesTextBox.Text = options.CssRemoveProperties;
                this.removeUnusedClassesCheckBox.Checked = options.CssRemoveUnusedClasses;
                this.keepIntermediateFilesCheckBox.Checked = options.KeepIntermediateFiles;
                this.embedImagesCheckBox.Checked = options.EmbedImages;
                // The resolution combo box is usable only when images are embedded.
                this.imageResolutionComboBox.Enabled = options.EmbedImages;
                this.optimizeOutputCheckBox.Checked = options.OptimizeOutput;

                {
                    // FindStringExact returns -1 when no item matches the extension text. In that
                    // case the first format in the list is selected instead.
                    int index = this.imageFormatComboBox.FindStringExact(ImageFileUtils.GetImageExtension(options.ImageFormat));

                    if (index < 0)
                        this.imageFormatComboBox.SelectedIndex = 0;
                    else
                        this.imageFormatComboBox.SelectedIndex = index;
                }

                // The resolution combo box shows ImageScale, while the quality box shows ImageDpi.
                // ImageDpi is also copied into two more inputs further down.
                this.imageResolutionComboBox.Text = options.ImageScale.ToString();
                this.jpegQualityComboBox.Text = options.ImageDpi.ToString();

                // Detection wins over any stored encoding. Code page 1252 maps to index 2 and
                // ASCII to index 3, and all other encodings map to index 1. This input check uses
                // ==, which for Encoding compares the object with the shared Encoding.ASCII
                // instance by reference.
                if (options.DetectInputEncoding)
                    this.inputEncodingComboBox.SelectedIndex = 0;
                else if (options.InputEncoding.CodePage == 1252)
                    this.inputEncodingComboBox.SelectedIndex = 2;
                else if (options.InputEncoding == Encoding.ASCII)
                    this.inputEncodingComboBox.SelectedIndex = 3;
                else
                    this.inputEncodingComboBox.SelectedIndex = 1;

                // Same layout as the input encoding, except that ASCII is recognised by comparing
                // code pages rather than instances.
                if (options.DetectOutputEncoding)
                    this.outputEncodingComboBox.SelectedIndex = 0;
                else if (options.OutputEncoding.CodePage == 1252)
                    this.outputEncodingComboBox.SelectedIndex = 2;
                else if (options.OutputEncoding.CodePage == Encoding.ASCII.CodePage)
                    this.outputEncodingComboBox.SelectedIndex = 3;
                else
                    this.outputEncodingComboBox.SelectedIndex = 1;

                this.emitBomCheckBox.Checked = options.EmitBom;

                // UNIX maps to index 1 and MAC to index 2. Any other line-ending value falls back
                // to index 0.
                if (options.LineEnding == EndlineType.UNIX)
                    this.lineEndingComboBox.SelectedIndex = 1;
                else if (options.LineEnding == EndlineType.MAC)
                    this.lineEndingComboBox.SelectedIndex = 2;
                else
                    this.lineEndingComboBox.SelectedIndex = 0;

                // HeaderText decides the output folder. Null means the same folder as the input,
                // and any non-null value, including an empty string, selects the folder radio and
                // is shown in the box.
                if (options.HeaderText == null)
                {
                    this.outputSameFolderRadio.Checked = true;
                }
                else
                {
                    this.outputFolderRadio.Checked = true;
                    this.outputFolderTextBox.Text = options.HeaderText;
                }

                // Null means the default image folder. For example, a path such as "C:\img" is
                // rooted and goes to the absolute box, while "img" is relative and goes to the
                // relative box.
                if (options.ImagesFolder == null)
                {
                    this.imagesDefaultFolderRadio.Checked = true;
                }
                else if (Path.IsPathRooted(options.ImagesFolder))
                {
                    this.imagesAbsoluteFolderRadio.Checked = true;
                    this.imagesAbsoluteFolderTextBox.Text = options.ImagesFolder;
                }
                else
                {
                    this.imagesRelativeFolderRadio.Checked = true;
                    this.imagesRelativeFolderTextBox.Text = options.ImagesFolder;
                }

                this.imagesNameTextBox.Text = options.ImagesName;
                this.cssLinkFileTextBox.Text = options.CssFile;

                // Keywords drives the page title. Empty means none, the two resource strings
                // select the document-title and file-name choices, and anything else is a custom
                // title. Keywords must not be null, because its Length is read here.
                this.pageTitleTextBox.Text = options.Keywords;
                if (options.Keywords.Length == 0)
                    this.pageTitleNoneRadio.Checked = true;
                else if (options.Keywords == StringResolver3.GetResourceString(45862))
                    this.pageTitleDocumentTitleRadio.Checked = true;
                else if (options.Keywords == StringResolver3.GetResourceString(45870))
                    this.pageTitleFileNameRadio.Checked = true;
                else
                {
                    this.pageTitleCustomRadio.Checked = true;
                    this.pageTitleTextBox.Text = options.Keywords;
                }

                this.applyNameCaseCheckBox.Checked = options.ApplyNameCase;
                this.cultureNameTextBox.Text = options.CultureName;

                // Casings other than lower and upper select the unchanged radio.
                if (options.FileNameCasing == FileNameCase.LOWER_CASE)
                    this.nameCaseLowerRadio.Checked = true;
                else if (options.FileNameCasing == FileNameCase.UPPER_CASE)
                    this.nameCaseUpperRadio.Checked = true;
                else
                    this.nameCaseUnchangedRadio.Checked = true;

                this.transformNamesCheckBox.Checked = options.IsTransformEnabled;
                this.outputExtensionTextBox.Text = options.OutputSuffix;
                this.allowOverwriteCheckBox.Checked = options.AllowOverwrite;
                this.bodyOnlyCheckBox.Checked = options.IsEmbedded;
                this.showHiddenTextCheckBox.Checked = options.ShowHiddenText;

                // Cleared here, after the name and overwrite controls. The assignments below this
                // point run with the flag already false.
                this.hasChanges = false;

                // Entity kinds other than NUMERIC and NAMED select the none radio.
                if (options.EntityKind == EntityConverter.ENTITY_TYPE.NUMERIC)
                    this.entitiesNumericRadio.Checked = true;
                else if (options.EntityKind == EntityConverter.ENTITY_TYPE.NAMED)
                    this.entitiesNamedRadio.Checked = true;
                else
                    this.entitiesNoneRadio.Checked = true;

                // A non-empty CSV file name checks the export box, but an empty name leaves the
                // box as it was rather than clearing it.
                if (options.CsvFile.Length > 0)
                    this.exportDataCheckBox.Checked = true;

                // The file name is passed through TemplateText.EscapeText for display, while the
                // emptiness test above uses the raw value.
                this.dataFileTextBox.Text = TemplateText.EscapeText(options.CsvFile);

                this.csvSeparatorTextBox.Text = options.CsvSeparator;
                this.csvQuoteTextBox.Text = options.CsvQuote;
                this.csvEscapeTextBox.Text = options.Footnote;
                this.csvHeaderCheckBox.Checked = options.CsvHeader;
                this.createBackupCheckBox.Checked = options.CreateBackup;

                // Cleared first so that loading settings again replaces the column rows rather
                // than adding to them.
                this.csvColumnsListView.Items.Clear();

                {
                    // The regex options come from a table value cast to the enum, and the same
                    // options are used for every split below.
                    RegexOptions regexOptions = (RegexOptions)EmbeddedTables.GetInt32(14);

                    // CsvColumns is split with a pattern built from resource strings, and its
                    // middle part is escaped so it is matched literally. Regex.Split returns at
                    // least one element, namely the whole input when nothing matches.
                    string[] entries = Regex.Split(options.CsvColumns, StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45887), regexOptions);

                    if (entries.Length != 0)
                    {
                        // Each pass consumes two entries, because the body increments i as well as
                        // the loop header. For example, five entries give the pairs 0+1 and 2+3,
                        // and entry 4 is handled alone.
                        for (int i = 0; i < entries.Length; i++)
                        {
                            string[] fields = null;

                            // Two neighbouring entries are joined and then split again with the
                            // second pattern. The final unpaired entry is split by itself.
                            if (i + 1 < entries.Length)
                                fields = Regex.Split(entries[i] + entries[i + 1], StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45883), regexOptions);
                            else
                                fields = Regex.Split(entries[i], StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45883), regexOptions);

                            i++;

                            // Pieces that yield fewer than three fields are dropped without a
                            // message.
                            if (fields.Length >= 3)
                            {
                                // A row needs a non-blank name built from the first two fields. A
                                // blank name produces a warning box instead of a row, and the loop
                                // continues.
                                if (fields[0].Trim().Length + fields[1].Trim().Length > 0)
                                {
                                    ListViewItem entryItem = new ListViewItem(fields[0] + fields[1]);

                                    // When the field count equals the table value, the second
                                    // column joins fields 2 and 3 and the third column comes from
                                    // a table-indexed field. Otherwise the second column uses
                                    // field 2 alone and the third column is left empty.
                                    if (fields.Length == EmbeddedTables.GetInt32(5))
                                    {
                                        entryItem.SubItems.Add(new ListViewItem.ListViewSubItem(entryItem, Uri.UnescapeDataString(fields[2] + fields[3])));
                                        entryItem.SubItems.Add(new ListViewItem.ListViewSubItem(entryItem, Uri.UnescapeDataString(fields[EmbeddedTables.GetInt32(39)])));
                                    }
                                    else
                                    {
                                        entryItem.SubItems.Add(new ListViewItem.ListViewSubItem(entryItem, Uri.UnescapeDataString(fields[2])));
                                        entryItem.SubItems.Add(new ListViewItem.ListViewSubItem(entryItem, ""));
                                    }

                                    this.csvColumnsListView.Items.Add(entryItem);
                                }
                                else
                                {
                                    MessageBoxEx.Show(StringResolver3.GetResourceString(46023), TextUtilities.WarningTitle);
                                }
                            }
                        }
                    }
                }

                this.showProgressCheckBox.Checked = options.ShowProgress;

                this.customCodeEditor.Text = options.Password;
                this.disableCacheCheckBox.Checked = options.DisableCache;
                this.compressedCheckBox.Checked = options.Compressed;
                this.useBreaksCheckBox.Checked = options.ScaleImagesToShapes;
                this.addBookmarksCheckBox.Checked = options.AddBookmarks;
                this.flattenListsCheckBox.Checked = options.FlattenLists;
                this.mergeTablesCheckBox.Checked = options.MergeTables;
                this.convertFootnotesCheckBox.Checked = options.ConvertFootnotes;
                this.replaceFontsCheckBox.Checked = options.ReplaceFonts;
                this.indentListsCheckBox.Checked = options.IndentLists;
                this.hideMarkupCheckBox.Checked = options.HideMarkup;
                this.expandFieldsCheckBox.Checked = options.ExpandFields;
                this.verboseCheckBox.Checked = options.Verbose;
                this.enableMarginsCheck.Checked = options.UseCustomMargins;

                // Reads the checkbox that was just set, so the margins are loaded only when custom
                // margins are enabled and otherwise keep their current values.
                if (this.enableMarginsCheck.Checked)
                {
                    this.marginTopInput.Value = options.TopMarginMm;
                    this.marginLeftInput.Value = options.LeftMarginMm;
                    this.marginBottomInput.Value = options.BottomMarginMm;
                    this.marginRightInput.Value = options.MarginRight;
                }

                // A negative ColumnCount leaves the paper size selection untouched. A value beyond
                // the combo box's item count makes SelectedIndex throw
                // ArgumentOutOfRangeException.
                if (options.ColumnCount >= 0)
                    this.paperSizeComboBox.SelectedIndex = options.ColumnCount;

                // Any orientation other than PORTRAIT selects landscape.
                if (options.Orientation == PageOrientation.PORTRAIT)
                    this.portraitRadio.Checked = true;
                else
                    this.landscapeRadio.Checked = true;

                // List styles other than HTML_TAGS and AS_TEXT select automatic lists.
                if (options.ListStyle == ApolloListType.HTML_TAGS)
                    this.listsHtmlRadio.Checked = true;
                else if (options.ListStyle == ApolloListType.AS_TEXT)
                    this.listsTextRadio.Checked = true;
                else
                    this.listsAutoRadio.Checked = true;

                // Math modes other than IMAGES and TEXT select MathML.
                if (options.MathMode == ApolloMathMode.IMAGES)
                    this.mathImagesRadio.Checked = true;
                else if (options.MathMode == ApolloMathMode.TEXT)
                    this.mathTextRadio.Checked = true;
                else
                    this.mathMlRadio.Checked = true;

                this.ditheringCheckBox.Checked = options.Dithering;
                this.convertEndlinesCheckBox.Checked = options.ConvertEndlines;

                // Save modes other than the two named ones map to index 2.
                if (options.ImageSaveMode == ImagesSaveType.JUST_IMAGES)
                    this.imageSaveModeComboBox.SelectedIndex = 0;
                else if (options.ImageSaveMode == ImagesSaveType.SINGLE_HTML_FILE)
                    this.imageSaveModeComboBox.SelectedIndex = 1;
                else
                    this.imageSaveModeComboBox.SelectedIndex = 2;

                // Each named header and footer mode has its own radio. Any other value selects the
                // first-section radio.
                if (options.HeaderFooterMode == HeadersAndFootersMode.NONE)
                    this.headersFootersNoneRadio.Checked = true;
                else if (options.HeaderFooterMode == HeadersAndFootersMode.PER_SECTION)
                    this.headersFootersPerSectionRadio.Checked = true;
                else if (options.HeaderFooterMode == HeadersAndFootersMode.FIRST_PAGE_HEADER_LAST_PAGE_FOOTER)
                    this.headersFootersFirstPageRadio.Checked = true;
                else
                    this.headersFootersFirstSectionRadio.Checked = true;

                // Compliance levels other than the three named ones select the PDF 1.7 radio.
                if (options.Compliance == PdfCompliance.PDFA1A)
                    this.pdfA1aRadio.Checked = true;
                else if (options.Compliance == PdfCompliance.PDFA1B)
                    this.pdfA1bRadio.Checked = true;
                else if (options.Compliance == PdfCompliance.PDFUA1)
                    this.pdfUaRadio.Checked = true;
                else
                    this.pdf17Radio.Checked = true;

                // Font embedding modes other than NON and NON_STANDARD select embedding of all
                // fonts.
                if (options.FontEmbedding == PdfFontEmbeddingMode.NON)
                    this.fontsNoneRadio.Checked = true;
                else if (options.FontEmbedding == PdfFontEmbeddingMode.NON_STANDARD)
                    this.fontsNonStandardRadio.Checked = true;
                else
                    this.fontsAllRadio.Checked = true;

                this.embedAllFontsCheckBox.Checked = options.EmbedAllFonts;
                this.keepFootersCheckBox.Checked = options.KeepFormFields;
                this.collapseSpacesCheckBox.Checked = options.ExportStructure;
                this.showDocTitleCheckBox.Checked = options.ShowDocTitle;
                // The same ImageDpi value feeds this PDF input, the earlier quality combo box and
                // the fixed-HTML input below.
                this.pdfJpegQualityInput.Text = options.ImageDpi.ToString();

                // The image format is compared as an int with a table value. A match selects JPEG,
                // and any other format selects automatic.
                if ((int)options.ImageFormat == EmbeddedTables.GetInt32(39))
                    this.pdfImagesJpegRadio.Checked = true;
                else
                    this.pdfImagesAutoRadio.Checked = true;

                // PDF modes other than EXACT and FLOWING select continuous.
                if (options.PdfMode == PdfConversionMode.EXACT)
                    this.pdfExactRadio.Checked = true;
                else if (options.PdfMode == PdfConversionMode.FLOWING)
                    this.pdfFlowingRadio.Checked = true;
                else
                    this.pdfContinuousRadio.Checked = true;

                // States other than ENABLED and DISABLED select the automatic radio.
                if (options.ConversionState == PropertyState.ENABLED)
                    this.propertiesEnabledRadio.Checked = true;
                else if (options.ConversionState == PropertyState.DISABLED)
                    this.propertiesDisabledRadio.Checked = true;
                else
                    this.propertiesAutoRadio.Checked = true;

                this.scaleToFitCheckBox.Checked = options.ScaleToFit;
                this.centerPageCheckBox.Checked = options.CenterPage;
                this.printBackgroundCheckBox.Checked = options.PrintBackground;
                this.includeHiddenCheckBox.Checked = options.IncludeHidden;
                this.smartQuotesCheckBox.Checked = options.SmartQuotes;
                this.showBordersCheckBox.Checked = options.ShowBorders;

                // Alignments other than LEFT and RIGHT select center.
                if (options.PageAlignment == FixedHtmlPageAlignment.LEFT)
                    this.alignLeftRadio.Checked = true;
                else if (options.PageAlignment == FixedHtmlPageAlignment.RIGHT)
                    this.alignRightRadio.Checked = true;
                else
                    this.alignCenterRadio.Checked = true;

                // The border width, quality and scale are assigned directly to the numeric inputs,
                // so the stored values must fit the ranges those inputs accept.
                this.borderWidthInput.Value = options.BorderWidth;
                this.fixedHtmlJpegQualityInput.Value = options.ImageDpi;
                this.scaleInput.Value = options.Scale;
                this.convertAllPagesCheckBox.Checked = options.ConvertAllPages;
                this.keepAspectCheckBox.Checked = options.KeepAspect;
                this.antialiasCheckBox.Checked = options.Antialias;

            }

        }

    }
}
