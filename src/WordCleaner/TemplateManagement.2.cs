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
        private void AddSettingRow(string line, bool isChecked, bool hasIndex = false)
        {
            line = line.Replace(StringResolver3.GetResourceString(45927), StringResolver3.GetResourceString(45922));

            string[] parts = line.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
            int? g = null;

            if (parts.Length == EmbeddedTables.GetInt32(5) || (hasIndex == true && parts.Length == EmbeddedTables.GetInt32(7)))
            {
                string atom = parts[1], val = parts[3];

                if (hasIndex == true && parts.Length > EmbeddedTables.GetInt32(5))
                    g = int.Parse(Uri.UnescapeDataString(parts[EmbeddedTables.GetInt32(5)]));

                var vitem = Get.NewGridRow(atom, val, isChecked, g);

                ReportList.Add(vitem);

                var itemm = new ListViewItem();

                itemm.Text = StringResolver3.GetResourceString(45928) + TextUtilities.SanitizeText(atom) + StringResolver3.GetResourceString(45942) + TextUtilities.SanitizeText(val) + StringResolver3.GetResourceString(45928);
                itemm.Checked = isChecked;

                if (hasIndex == true)
                    itemm.Text += StringResolver3.GetResourceString(45937) + g.ToString() + StringResolver3.GetResourceString(45948);

                itemm.ToolTipText = itemm.Text;

                this.HeaderListView.Items.Add(itemm);

            }
            else if (parts.Length == EmbeddedTables.GetInt32(7) || (hasIndex == true && parts.Length == EmbeddedTables.GetInt32(6)))
            {
                string searchText = parts[1], replaceText = parts[3], SearchType = parts[EmbeddedTables.GetInt32(5)];

                if (hasIndex == true)
                    g = int.Parse(Uri.UnescapeDataString(parts[EmbeddedTables.GetInt32(7)]));

                var newf = Get.NewSearchGridRow(searchText, replaceText, SearchType, isChecked, g);

                ReportList.Add(newf);

                ListViewItem item = new ListViewItem();

                item.Text = StringResolver3.GetResourceString(45946) + TextUtilities.SanitizeText(searchText) + StringResolver3.GetResourceString(45944) + TextUtilities.SanitizeText(replaceText) + StringResolver3.GetResourceString(45942) + TextUtilities.SanitizeText(SearchType) + StringResolver3.GetResourceString(45928);

                if (hasIndex == true)
                    item.Text += StringResolver3.GetResourceString(45937) + g.ToString() + StringResolver3.GetResourceString(45948);

                item.Checked = isChecked;

                item.ToolTipText = item.Text;

                this.HeaderListView.Items.Add(item);

            } else
            {


                LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(45827) + line);
            }

        }

        private void ApplySettings(CleanerOptions options)
        {

            if (options != null)
            {

                this.hasChanges = true;

                this.backupRotateCheckBox.Checked = options.RemoveEmptyParagraphs;
                this.historyLoggingCheckBox.Checked = options.ApplyStyles;

                if ((int)options.CleanMode == 1)
                    this.masterCheck.Checked = true;
                else
                    this.scopeDocumentCheckBox.Checked = true;

                {
                    int format = (int)options.OutputFormat;

                    if (format == 1)
                        this.lastOptionCheck.Checked = true;
                    else if (format == 0)
                        this.replaceAllCheckBox.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(87))
                        this.extraCheck.Checked = true;
                    else if (format == 3)
                        this.historyIncludeCheckBox.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(39))
                        this.reportAutoOpenCheckBox.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(5))
                        this.dependentTabCheck.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(4))
                        this.snippetsOptionsCheckBoxTwelve.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(7))
                        this.autoSaveCheck.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(82))
                        this.snippetsOptionsCheckBoxFifteen.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(6))
                        this.snippetsOptionsCheckBoxFourteen.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(19))
                        this.snippetsOptionsCheckBoxThirteen.Checked = true;
                    else if (format == EmbeddedTables.GetInt32(36))
                        this.lockCheck.Checked = true;
                    else
                        this.autoSaveCheckBox.Checked = true;
                }

                if (options.PrettyPrint)
                    this.measureCheckBoxFour.Checked = true;
                else if (options.CleanHtml)
                    this.measureCheckBoxFive.Checked = true;
                else
                    this.measureCheckBoxSix.Checked = true;

                this.measureTextBoxTwo.Text = TextUtilities.SanitizeText(options.Indentation);

                this.confirmCheck.Checked = options.IsSilent;
                this.macrosPanel.Enabled = options.IsSilent;

                if (options.IsSilent)
                {
                    if (options.DateCode != StringResolver3.GetResourceString(45842))
                    {
                        this.previewEnabledCheckBox.Checked = true;
                        this.mappingBox.Text = options.DateCode;
                        this.exclusionsIgnoreCheckBox.Checked = options.ReuseExistingFiles;
                    }
                    else
                    {
                        this.previewScrollCheckBox.Checked = true;
                    }
                    this.browserRetryCount.Value = options.Dpi;
                }

                this.reportChartsCheckBox.Checked = options.LogEnabled;

                {
                    int cssMode = (int)options.CssMode;

                    if (cssMode == 1)
                        this.highlightCheckBox.Checked = true;
                    else if (cssMode == 0)
                        this.exclusionsMatchCheckBox.Checked = true;
                    else if (cssMode == EmbeddedTables.GetInt32(39))
                    {
                        this.logEnabledCheckBox.Checked = true;
                        this.logPathTextBox.Text = options.BaseName;
                    }
                    else if (cssMode == 2)
                        this.wordWrapCheckBox.Checked = true;
                    else
                        this.lineNumbersCheckBox.Checked = true;
                }

                this.bodyEditor.Text = Uri.UnescapeDataString(options.ImagePrefix);

                this.numbersTextBoxThree.Text = options.NamePattern;
                this.commentBox.Text = options.ImageSuffix;
                this.reportOptionsCheckBox.Checked = options.ReplaceNames;
                this.italicCheckBox.Checked = options.KeepIntermediateFiles;
                this.boldCheckBox.Checked = options.EmbedImages;
                this.colorComboBox.Enabled = options.EmbedImages;
                this.historyTrackCheckBox.Checked = options.OptimizeOutput;

                {
                    int index = this.fontComboBox.FindStringExact(ImageFileUtils.GetImageExtension(options.ImageFormat));

                    if (index < 0)
                        this.fontComboBox.SelectedIndex = 0;
                    else
                        this.fontComboBox.SelectedIndex = index;
                }

                this.colorComboBox.Text = options.ImageScale.ToString();
                this.ruleTypeComboBox.Text = options.ImageDpi.ToString();

                if (options.UseNumbering)
                    this.themeComboBox.SelectedIndex = 0;
                else if (options.InputEncoding.CodePage == 1252)
                    this.themeComboBox.SelectedIndex = 2;
                else if (options.InputEncoding == Encoding.ASCII)
                    this.themeComboBox.SelectedIndex = 3;
                else
                    this.themeComboBox.SelectedIndex = 1;

                if (options.KeepComments)
                    this.encodingComboBox.SelectedIndex = 0;
                else if (options.OutputEncoding.CodePage == 1252)
                    this.encodingComboBox.SelectedIndex = 2;
                else if (options.OutputEncoding.CodePage == Encoding.ASCII.CodePage)
                    this.encodingComboBox.SelectedIndex = 3;
                else
                    this.encodingComboBox.SelectedIndex = 1;

                this.reportIncludeCheckBox.Checked = options.EmitBom;

                if ((int)options.LineEnding == 1)
                    this.exclusionsModeComboBox.SelectedIndex = 1;
                else if ((int)options.LineEnding == 2)
                    this.exclusionsModeComboBox.SelectedIndex = 2;
                else
                    this.exclusionsModeComboBox.SelectedIndex = 0;

                if (options.HeaderText == null)
                {
                    this.includeHeadersCheckBox.Checked = true;
                }
                else
                {
                    this.wholeWordCheckBox.Checked = true;
                    this.folderTextBox.Text = options.HeaderText;
                }

                if (options.ImagesFolder == null)
                {
                    this.selectionOnlyCheckBox.Checked = true;
                }
                else if (Path.IsPathRooted(options.ImagesFolder))
                {
                    this.caseSensitiveCheckBox.Checked = true;
                    this.backupFolderTextBox.Text = options.ImagesFolder;
                }
                else
                {
                    this.regexCheckBox.Checked = true;
                    this.findTextBox.Text = options.ImagesFolder;
                }

                this.hiddenBox.Text = options.FooterText;
                this.numbersTextBoxFour.Text = options.CssFile;

                this.historyPathTextBox.Text = options.Keywords;
                if (options.Keywords.Length == 0)
                    this.historyPromptCheckBox.Checked = true;
                else if (options.Keywords == StringResolver3.GetResourceString(45862))
                    this.historyCompressCheckBox.Checked = true;
                else if (options.Keywords == StringResolver3.GetResourceString(45870))
                    this.historyClearOnExitCheckBox.Checked = true;
                else
                {
                    this.historyEnabledCheckBox.Checked = true;
                    this.historyPathTextBox.Text = options.Keywords;
                }

                this.browserHideCheckBox.Checked = options.ApplyNameCase;
                this.browserUrlTextBox.Text = options.CultureName;

                if ((int)options.FileNameCasing == 1)
                    this.browserScriptCheckBox.Checked = true;
                else if ((int)options.FileNameCasing == 2)
                    this.browserSecureCheckBox.Checked = true;
                else
                    this.browserCookieCheckBox.Checked = true;

                this.browserShowCheckBox.Checked = options.IsTransformEnabled;
                this.backupSuffixTextBox.Text = options.OutputSuffix;
                this.loggingVerboseCheckBox.Checked = options.AllowOverwrite;
                this.backupCompressCheckBox.Checked = options.IsEmbedded;
                this.exclusionsCaseCheckBox.Checked = options.ShowHiddenText;

                this.hasChanges = false;

                if ((int)options.EntityKind == 1)
                    this.cleanupConfirmCheckBox.Checked = true;
                else if ((int)options.EntityKind == 2)
                    this.cleanupSkipCheckBox.Checked = true;
                else
                    this.exclusionsPartialCheckBox.Checked = true;

                if (options.InputFilePath.Length > 0)
                    this.cleanupBackupCheckBox.Checked = true;

                this.cleanupTextBox.Text = TemplateText.EscapeText(options.InputFilePath);

                this.cleanupExtensionTextBox.Text = options.LineSeparator;
                this.cleanupSuffixTextBox.Text = options.Caption;
                this.cleanupPrefixTextBox.Text = options.Footnote;
                this.cleanupCheckBox.Checked = options.AllowOverwrite2;
                this.cleanupRecursiveCheckBox.Checked = options.CreateBackup;

                this.cleanupListView.Items.Clear();

                {
                    RegexOptions regexOptions = (RegexOptions)EmbeddedTables.GetInt32(14);

                    string[] entries = Regex.Split(options.LogPath, StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45887), regexOptions);

                    if (entries.Length != 0)
                    {
                        for (int i = 0; i < entries.Length; i++)
                        {
                            string[] fields = null;

                            if (i + 1 < entries.Length)
                                fields = Regex.Split(entries[i] + entries[i + 1], StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45883), regexOptions);
                            else
                                fields = Regex.Split(entries[i], StringResolver3.GetResourceString(45877) + Regex.Escape(StringResolver3.GetResourceString(45873)) + StringResolver3.GetResourceString(45883), regexOptions);

                            i++;

                            if (fields.Length >= 3)
                            {
                                if (fields[0].Trim().Length + fields[1].Trim().Length > 0)
                                {
                                    ListViewItem entryItem = new ListViewItem(fields[0] + fields[1]);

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

                                    this.cleanupListView.Items.Add(entryItem);
                                }
                                else
                                {
                                    MessageBoxEx.Show(StringResolver3.GetResourceString(46023), TextUtilities.PrimaryValue);
                                }
                            }
                        }
                    }
                }

                this.backupVerifyCheckBox.Checked = options.ShowProgress;

                this.previewEditor.Text = options.Password;
                this.reportShowCheckBox.Checked = options.DisableCache;
                this.reportTotalsCheckBox.Checked = options.Compressed;
                this.extraOptionCheck.Checked = options.UseBreaks;
                this.reportSummaryCheckBox.Checked = options.AddBookmarks;
                this.reportHeadersCheckBox.Checked = options.FlattenLists;
                this.browserCheckBoxFive.Checked = options.MergeTables;
                this.browserCheckBoxSix.Checked = options.ConvertFootnotes;
                this.browserCheckBoxSeven.Checked = options.ReplaceFonts;
                this.snippetsEnabledCheckBox.Checked = options.IndentLists;
                this.snippetsAutoExpandCheckBox.Checked = options.HideMarkup;
                this.snippetsCaseCheckBox.Checked = options.ExpandFields;
                this.measureCheckBoxTwenty.Checked = options.Verbose;
                this.enableMarginsCheck.Checked = options.AutoLink;

                if (this.enableMarginsCheck.Checked)
                {
                    this.leftMarginInput.Value = options.MarginBottom;
                    this.measureDoubleInputFour.Value = options.LeftMarginMm;
                    this.measureDoubleInputTwo.Value = options.BottomMarginMm;
                    this.bottomMarginInput.Value = options.MarginRight;
                }

                if (options.ColumnCount >= 0)
                    this.measureComboBox.SelectedIndex = options.ColumnCount;

                if ((int)options.Orientation == 0)
                    this.measureCheckBoxThree.Checked = true;
                else
                    this.measureCheckBoxTwo.Checked = true;

                if ((int)options.ListStyle == 1)
                    this.browserCheckBoxNine.Checked = true;
                else if ((int)options.ListStyle == 2)
                    this.browserCheckBoxEight.Checked = true;
                else
                    this.browserCheckBoxTen.Checked = true;

                if ((int)options.MathMode == 0)
                    this.snippetsOptionsCheckBoxEighteen.Checked = true;
                else if ((int)options.MathMode == 2)
                    this.snippetsOptionsCheckBoxSixteen.Checked = true;
                else
                    this.snippetsOptionsCheckBoxSeventeen.Checked = true;

                this.numbersCheckBoxEleven.Checked = options.Dithering;
                this.reportDetailsCheckBox.Checked = options.ConvertEndlines;

                if ((int)options.ImageSaveMode == 0)
                    this.reportFormatComboBox.SelectedIndex = 0;
                else if ((int)options.ImageSaveMode == 1)
                    this.reportFormatComboBox.SelectedIndex = 1;
                else
                    this.reportFormatComboBox.SelectedIndex = 2;

                if ((int)options.HeaderFooterMode == 0)
                    this.reportOptionsCheckBoxFour.Checked = true;
                else if ((int)options.HeaderFooterMode == 1)
                    this.reportOptionsCheckBoxThree.Checked = true;
                else if ((int)options.HeaderFooterMode == 3)
                    this.measureCheckBoxTwentyOne.Checked = true;
                else
                    this.reportOptionsCheckBoxTwo.Checked = true;

                if ((int)options.Compliance == 0)
                    this.snippetsOptionsCheckBoxTen.Checked = true;
                else if ((int)options.Compliance == 1)
                    this.snippetsOptionsCheckBoxNine.Checked = true;
                else if ((int)options.Compliance == 3)
                    this.measureCheckBoxSeventeen.Checked = true;
                else
                    this.snippetsOptionsCheckBoxEleven.Checked = true;

                if ((int)options.FontEmbedding == 2)
                    this.snippetsOptionsCheckBox.Checked = true;
                else if ((int)options.FontEmbedding == 1)
                    this.snippetsOptionsCheckBoxTwo.Checked = true;
                else
                    this.snippetsOptionsCheckBoxThree.Checked = true;

                this.snippetsOptionsCheckBoxEight.Checked = options.EmbedAllFonts;
                this.snippetsOptionsCheckBoxSeven.Checked = options.KeepFooters;
                this.snippetsOptionsCheckBoxSix.Checked = options.CollapseSpaces;
                this.measureCheckBoxEighteen.Checked = options.ShowDocTitle;
                this.snippetsDelayInput.Text = options.ImageDpi.ToString();

                if ((int)options.ImageFormat == EmbeddedTables.GetInt32(39))
                    this.snippetsOptionsCheckBoxFour.Checked = true;
                else
                    this.snippetsOptionsCheckBoxFive.Checked = true;

                if ((int)options.PdfMode == 2)
                    this.measureCheckBoxNine.Checked = true;
                else if ((int)options.PdfMode == 0)
                    this.measureCheckBoxEight.Checked = true;
                else
                    this.measureCheckBoxTen.Checked = true;

                if ((int)options.ConversionState == 1)
                    this.measureCheckBoxTwelve.Checked = true;
                else if ((int)options.ConversionState == 0)
                    this.measureCheckBoxThirteen.Checked = true;
                else
                    this.measureCheckBoxEleven.Checked = true;

                this.numbersCheckBoxNine.Checked = options.ScaleToFit;
                this.numbersCheckBoxEight.Checked = options.CenterPage;
                this.numbersCheckBoxSeven.Checked = options.PrintBackground;
                this.numbersCheckBoxSix.Checked = options.IncludeHidden;
                this.numbersCheckBoxFive.Checked = options.SmartQuotes;
                this.numbersCheckBoxFour.Checked = options.ShowBorders;

                if ((int)options.PageAlignment == 0)
                    this.numbersCheckBoxThree.Checked = true;
                else if ((int)options.PageAlignment == 2)
                    this.numbersCheckBox.Checked = true;
                else
                    this.numbersCheckBoxTwo.Checked = true;

                this.numbersDecimalInput.Value = options.BorderWidth;
                this.numbersIntegerInput.Value = options.ImageDpi;
                this.linkSpacingInput.Value = options.Scale;
                this.enableLinksCheck.Checked = options.ConvertAllPages;
                this.linkOptionOneCheck.Checked = options.KeepAspect;
                this.linkOptionTwoCheck.Checked = options.Antialias;

            }

        }

    }
}
