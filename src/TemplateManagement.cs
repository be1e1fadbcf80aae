using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.IO;
using ScintillaNET;
using Scintilla = ScintillaNET.Scintilla;
using Encoding = System.Text.Encoding;
using Aspose.Words;
namespace WordCleaner
{
	public partial class TemplateManagement : Office2007Form
	{
		/// <summary>
		/// Shown as the function combo box's prompt text once the constructor has filled the list.
		/// </summary>
		private string functionPrompt = StringResolver3.GetResourceString(47803);
		/// <summary>
		/// Copied into settings.Title when a template that has a valid generated section is
		/// applied.
		/// </summary>
		private string templatePath = "";
		/// <summary>
		/// Holds the generated settings section of the loaded template, including its start and end
		/// markers.
		/// </summary>
		private string prefixText = "";
		/// <summary>
		/// Holds the template text with the generated section removed, so the settings can be
		/// regenerated and recombined without touching the user's own content.
		/// </summary>
		private string templateBody = "";
		/// <summary>
		/// Parsed entries, one list per category; LoadBlocks clears ruleBlocks before reloading,
		/// and LoadHtmlInserts clears htmlInserts together with its list view so the two stay in
		/// step.
		/// </summary>
		private ArrayList ruleBlocks = new ArrayList();
		private ArrayList replaceRules = new ArrayList();
		private ArrayList deleteTags = new ArrayList();
		private ArrayList deleteAttributes = new ArrayList();
		private ArrayList deleteAllAttributesTags = new ArrayList();
		private ArrayList mappings = new ArrayList();
		private ArrayList emptyTags = new ArrayList();
		private ArrayList tagAttributes = new ArrayList();
		private ArrayList cssRules = new ArrayList();
		private ArrayList htmlInserts = new ArrayList();
		/// <summary>
		/// Starts at -1; ApplyTemplateText resets it on both of its paths, including the fallback
		/// for a file without a valid section.
		/// </summary>
		private int selectedIndex = -1;
		/// <summary>
		/// The constructor replaces this instance with the caller's object, and OpenFile passes it
		/// to TextCleaner to detect the file encoding.
		/// </summary>
		private CleanupOptions converterRef = new CleanupOptions();
		/// <summary>
		/// Rebuilt from a clone of baseTemplate on every ApplyTemplateText, so values from an
		/// earlier template never carry over.
		/// </summary>
		private CleanerOptions settings = new CleanerOptions();
		private ArrayList previewFiles = new ArrayList();
		private string currentFilePath = string.Empty;
		private SaveTemplateWarningForm saveWarningForm = new SaveTemplateWarningForm();
		private string lastSavedPath = "";
		private string selectedColumnCode = "";
		private SnippetStore codeSnippets = new SnippetStore();

		/// <summary>
		/// Fills the combo boxes from FileWorkspace and TextCleaner tables, gives three of the
		/// Scintilla editors the same margin and wrapping setup, and lists the PaperSize names;
		/// header and footer editors are not configured here.
		/// </summary>
		public TemplateManagement(ref CleanupOptions wcSettings)
		{
			int i;
			InitializeComponent();
			converterRef = wcSettings;
			functionComboBox.Items.Clear();
			// The bound is the length of one dimension of the two-dimensional TemplateFunctions
			// table, and each row adds its entry at a fixed column.
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.TemplateFunctions.GetLength(EmbeddedTables.GetInt32(0)); i += EmbeddedTables.GetInt32(1))
			{
				functionComboBox.Items.Add(FileWorkspace.TemplateFunctions[i, EmbeddedTables.GetInt32(0)]);
			}
			functionComboBox.Text = functionPrompt;
			jpegQualityComboBox.Items.Clear();
			// Quality values are added as strings, so code reading a choice must parse the text
			// back to a number.
			for (i = EmbeddedTables.GetInt32(5); i <= EmbeddedTables.GetInt32(95); i += EmbeddedTables.GetInt32(5))
			{
				jpegQualityComboBox.Items.Add(i.ToString());
			}
			FillInsertNames();
			FillTagComboBoxes();
			FillAttributeComboBox();
			editor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			editor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			editor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			customCodeEditor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			customCodeEditor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			customCodeEditor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			cssAddEditor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			cssAddEditor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			cssAddEditor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			paperSizeComboBox.Items.Clear();
			// Items are enum names as strings, so a selection has to be mapped back with
			// Enum.Parse.
			foreach (object item in Enum.GetNames(typeof(PaperSize))) paperSizeComboBox.Items.Add(item);
		}
		/// <summary>
		/// All five combo boxes get the same FileWorkspace.TagNames entries; only deleteTagComboBox
		/// has Sorted set, so the others keep array order.
		/// </summary>
		private void FillTagComboBoxes()
		{
			int i;
			deleteTagComboBox.Items.Clear();
			// Sorted is set before the items are added, so when it is on, each entry is inserted
			// in sorted position.
			deleteTagComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			splitTagComboBox.Items.Clear();
			deleteAllAttributesComboBox.Items.Clear();
			emptyTagComboBox.Items.Clear();
			attributeTagComboBox.Items.Clear();
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.TagNames.Length; i += EmbeddedTables.GetInt32(1))
			{
				deleteTagComboBox.Items.Add(FileWorkspace.TagNames[i]);
				splitTagComboBox.Items.Add(FileWorkspace.TagNames[i]);
				deleteAllAttributesComboBox.Items.Add(FileWorkspace.TagNames[i]);
				emptyTagComboBox.Items.Add(FileWorkspace.TagNames[i]);
				attributeTagComboBox.Items.Add(FileWorkspace.TagNames[i]);
			}
		}
		private void FillAttributeComboBox()
		{
			int i;
			deleteAttributeComboBox.Items.Clear();
			deleteAttributeComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.AttributeNames.Length; i += EmbeddedTables.GetInt32(1)) deleteAttributeComboBox.Items.Add(FileWorkspace.AttributeNames[i]);
		}
		private void FillInsertNames()
		{
			int i;
			insertValueComboBox.Items.Clear();
			insertValueComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.InsertableNames.Length; i += EmbeddedTables.GetInt32(1)) insertValueComboBox.Items.Add(FileWorkspace.InsertableNames[i]);
			insertValueComboBox.Text = StringResolver3.GetResourceString(47968);
		}
		/// <summary>
		/// Reuses insertValueComboBox, replacing the insertable names from FillInsertNames with
		/// TextCleaner.OptionNames and a different prompt, so the two methods switch what the combo
		/// offers.
		/// </summary>
		private void FillInsertOptionNames()
		{
			int i;
			insertValueComboBox.Items.Clear();
			insertValueComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < TextCleaner.OptionNames.Length; i += EmbeddedTables.GetInt32(1)) insertValueComboBox.Items.Add(TextCleaner.OptionNames[i]);
			insertValueComboBox.Text = StringResolver3.GetResourceString(47997);
		}
		/// <summary>
		/// Detects the encoding, reads the file, hands the text to the editor and the parser, and
		/// clears the modified flags last so the text set during loading is not taken for user
		/// edits.
		/// </summary>
		internal void OpenFile(string fileName)
		{
			TextCleaner cleaner;
			Encoding enc;
			string stToRead;
			tabControl.SelectedTabIndex = EmbeddedTables.GetInt32(0);
			cleaner = new TextCleaner(ref converterRef);
			enc = cleaner.GetEncoding(fileName);
			// The decoded text is encoded back with the detected encoding and converted to UTF-8
			// bytes before being decoded again; the editor is switched to UTF-8 to match.
			stToRead = ConvertEncoding(File.ReadAllText(fileName, enc), enc, Encoding.UTF8);
			editor.Encoding = Encoding.UTF8;
			editor.Text = stToRead;
			ApplyTemplateText(stToRead);
			ClearModifiedFlags();
		}
		/// <summary>
		/// All five editors get the same Modified value, so a fresh load leaves none of them
		/// marked.
		/// </summary>
		private void ClearModifiedFlags()
		{
			editor.Modified = EmbeddedTables.GetInt32(0) != 0;
			headerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			footerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			customCodeEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			cssAddEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
		}
		/// <summary>
		/// Splits the text into generated section and body; without a valid section it warns,
		/// starts from base defaults and builds fresh section text, loading no blocks; otherwise
		/// settings are read from the section and every block is loaded.
		/// </summary>
		private void ApplyTemplateText(string content)
		{
			CleanupOptions cleanupOptions;
			TextCleaner cleaner;
			prefixText = ExtractGeneratedSection(content);
			templateBody = RemoveGeneratedSection(content, AboutDialog.AssemblyTitle);
			// ExtractGeneratedSection returns empty when a marker is missing or the markers are
			// out of order, and empty text fails this test, so this branch covers every file
			// without a usable section.
			if (!IsGeneratedSection(prefixText))
			{
				MessageBoxEx.Show(StringResolver3.GetResourceString(47884), TextUtilities.WarningTitle);
				settings = (CleanerOptions)baseTemplate.Clone();
				prefixText = BuildTemplateText(settings);
				UpdateEditorText();
				ApplySettings(settings);
				selectedIndex = EmbeddedTables.GetInt32(0);
				return;
			}
			// Cloning keeps baseTemplate unchanged while LoadSettings overrides the defaults with
			// whatever the section text contains.
			settings = (CleanerOptions)baseTemplate.Clone();
			settings.Title = templatePath;
			cleanupOptions = new CleanupOptions();
			// TextCleaner takes settings by ref, so LoadSettings writes into this form's settings
			// field, which ApplySettings then pushes to the controls.
			cleaner = new TextCleaner(ref settings, ref cleanupOptions);
			cleaner.LoadSettings(prefixText);
			ApplySettings(settings);
			LoadBlocks(prefixText);
			UpdateControlStates();
			selectedIndex = EmbeddedTables.GetInt32(0);
		}
		/// <summary>
		/// Strips the old generated section from the current editor text, rebuilds the section from
		/// the controls, then lets UpdateEditorText combine the two.
		/// </summary>
		private void UpdateTemplateText()
		{
			templateBody = RemoveGeneratedSection(editor.Text, AboutDialog.AssemblyTitle);
			prefixText = BuildSettingsText();
			UpdateEditorText();
		}
		private void LoadBlocks(string sectionText)
		{
			ruleBlocks.Clear();
			LoadRuleBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(0), ref standardRulesCheckBox);
			LoadRuleBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(1), ref finalRulesCheckBox);
			LoadRuleBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(2), ref extraRulesCheckBox);
			LoadReplaceRules(sectionText);
			LoadTagLists(sectionText);
			LoadDocumentProperties(sectionText);
			LoadTagAttributes(sectionText);
			// The description box receives the section text with comment markers removed by
			// SnippetFormatter.
			templateDescriptionTextBox.Text = SnippetFormatter.UncommentLines(sectionText);
			LoadKeptCssStyles(sectionText);
			customCodeEditor.Text = SnippetFormatter.ReadBlockText(sectionText, (CodeLevel)EmbeddedTables.GetInt32(82));
			LoadRuleBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(0), ref standardRulesCheckBox);
			LoadCssRules(sectionText);
			LoadCodeBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(19), ref headerEditor);
			LoadCodeBlock(sectionText, (CodeLevel)EmbeddedTables.GetInt32(87), ref footerEditor);
			LoadHtmlInserts(sectionText);
		}
		/// <summary>
		/// Clears the list and view first, so a missing block leaves both empty; each remaining
		/// line is matched by lowercase prefix, but the trimmed original-case line is what
		/// AddHtmlInsertLine receives.
		/// </summary>
		private void LoadHtmlInserts(string sectionText)
		{
			CommentBlock block;
			string[] blockLines;
			string blockLine;
			string trimmedLine;
			string lowerLine;
			int i;
			htmlInserts.Clear();
			htmlInsertsListView.Items.Clear();
			block = templateStore.Find(sectionText, (CodeLevel)EmbeddedTables.GetInt32(36));
			if (block == null) return;
			blockLines = block.Body.Split(new char[] { (char)EmbeddedTables.GetInt32(19) });
			for (i = EmbeddedTables.GetInt32(0); i < blockLines.Length; i += EmbeddedTables.GetInt32(1))
			{
				blockLine = blockLines[i];
				trimmedLine = blockLine.Trim();
				lowerLine = blockLine.Trim().ToLower();
				// Lines no longer than the threshold after trimming are dropped before any prefix
				// test.
				if (lowerLine.Length <= EmbeddedTables.GetInt32(5)) continue;
				// Prefixes are tested in order and the first match wins, so lines with this prefix
				// are skipped even if a later prefix would also match.
				if (lowerLine.StartsWith(StringResolver3.GetResourceString(48277))) continue;
				if (lowerLine.StartsWith(StringResolver3.GetResourceString(48272)))
					AddHtmlInsertLine(trimmedLine, (ImportMode)EmbeddedTables.GetInt32(0));
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48306)))
					AddHtmlInsertLine(trimmedLine, (ImportMode)EmbeddedTables.GetInt32(1));
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48471)))
					AddHtmlInsertLine(trimmedLine, (ImportMode)EmbeddedTables.GetInt32(2));
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48489)))
					AddHtmlInsertLine(trimmedLine, (ImportMode)EmbeddedTables.GetInt32(3));
			}
		}
		/// <summary>
		/// Encodes text with from, converts the bytes to to and decodes them; characters from
		/// cannot represent are replaced by its fallback.
		/// </summary>
		internal static string ConvertEncoding(string text, Encoding from, Encoding to)
		{
			return to.GetString(Encoding.Convert(from, to, from.GetBytes(text)));
		}
		/// <summary>
		/// Takes the first start match and first end match and returns from the start through the
		/// first separator character at or after the end match, or to the end of content; e.g.
		/// start 10, end 50, separator at 60 gives Substring(10, 51), characters 10 to 60.
		/// </summary>
		internal static string ExtractGeneratedSection(string content)
		{
			System.Text.RegularExpressions.Match start = System.Text.RegularExpressions.Regex.Match(content, FileWorkspace.GeneratedStartPattern);
			System.Text.RegularExpressions.Match end = System.Text.RegularExpressions.Regex.Match(content, FileWorkspace.GeneratedEndPattern);
			if (!start.Success || !end.Success || end.Index < start.Index) return string.Empty;
			int stop = content.IndexOf((char)EmbeddedTables.GetInt32(19), end.Index);
			return content.Substring(start.Index, (stop < 0 ? content.Length : stop + 1) - start.Index);
		}
		/// <summary>
		/// Replace removes every occurrence of the extracted section, and content with no valid
		/// section is returned unchanged.
		/// </summary>
		internal static string RemoveGeneratedSection(string content, string title)
		{
			string section = ExtractGeneratedSection(content);
			return section.Length == 0 ? content : content.Replace(section, string.Empty);
		}
		/// <summary>
		/// Checks only that both markers occur somewhere, not their order, unlike
		/// ExtractGeneratedSection.
		/// </summary>
		internal static bool IsGeneratedSection(string prefix)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(prefix, FileWorkspace.GeneratedStartPattern) && System.Text.RegularExpressions.Regex.IsMatch(prefix, FileWorkspace.GeneratedEndPattern);
		}
		/// <summary>
		/// With automatic set the label is "AUTO" whatever encoding is passed.
		/// </summary>
		internal static string GetEncodingName(Encoding encoding, bool automatic)
		{
			return automatic ? "AUTO" : DocumentValidator.GetEncodingLabel(encoding);
		}
		/// <summary>
		/// Returns parts[1], the text between the first and second delimiter, only when the split
		/// yields at least the required number of parts; otherwise empty.
		/// </summary>
		internal static string GetQuotedValue(string line)
		{
			string[] parts = line.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
			return parts.Length >= EmbeddedTables.GetInt32(3) ? parts[1] : string.Empty;
		}
		/// <summary>
		/// Hides the HTML-oriented tabs for document output and shows them otherwise; tabs not
		/// listed here keep their visibility.
		/// </summary>
		internal void ShowDocumentOutputTabs(bool documentOutput)
		{
			splitTabItem.Visible = !documentOutput;
			cssTabItem.Visible = !documentOutput;
			tagsTabItem.Visible = !documentOutput;
			replaceTabItem.Visible = !documentOutput;
			ruleBlocksTabItem.Visible = !documentOutput;
			cssRulesTabItem.Visible = !documentOutput;
			tagAttributesTabItem.Visible = !documentOutput;
			cssAddTabItem.Visible = !documentOutput;
			dataExportTabItem.Visible = !documentOutput;
			customCodeTabItem.Visible = !documentOutput;
			headerFooterTabItem.Visible = !documentOutput;
			insertHtmlTabItem.Visible = !documentOutput;
			fixedHtmlTabItem.Visible = !documentOutput;
		}
	}
}
