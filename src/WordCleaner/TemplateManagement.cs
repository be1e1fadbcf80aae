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
		private string defaultStyleName = StringResolver3.GetResourceString(47803);
		private string templatePath = "";
		private string prefixText = "";
		private string outputText = "";
		private ArrayList fileTypes = new ArrayList();
		private ArrayList ReportList = new ArrayList();
		private ArrayList TemplateItems = new ArrayList();
		private ArrayList ExcludeNames = new ArrayList();
		private ArrayList BodyNames = new ArrayList();
		private ArrayList mappings = new ArrayList();
		private ArrayList DefaultNames = new ArrayList();
		private ArrayList entryCache = new ArrayList();
		private ArrayList itemRecords = new ArrayList();
		private ArrayList lines = new ArrayList();
		private int selectedIndex = -1;
		private CleanupOptions converterRef = new CleanupOptions();
		private CleanerOptions settings = SingletonHolder041.CreateCleanerOptions();
		private ArrayList pendingItems = new ArrayList();
		private string currentFilePath = string.Empty;
		private SaveTemplateWarningForm saveWarningForm = new SaveTemplateWarningForm();
		private string lastSavedPath = "";
		private string lastLoadedPath = "";
		private SnippetStore options = new SnippetStore();

		public TemplateManagement(ref CleanupOptions wcSettings)
		{
			int i;
			InitializeComponent();
			converterRef = wcSettings;
			sortComboBox.Items.Clear();
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.ConversionTable.GetLength(EmbeddedTables.GetInt32(0)); i += EmbeddedTables.GetInt32(1))
			{
				sortComboBox.Items.Add(FileWorkspace.ConversionTable[i, EmbeddedTables.GetInt32(0)]);
			}
			sortComboBox.Text = defaultStyleName;
			ruleTypeComboBox.Items.Clear();
			for (i = EmbeddedTables.GetInt32(5); i <= EmbeddedTables.GetInt32(95); i += EmbeddedTables.GetInt32(5))
			{
				ruleTypeComboBox.Items.Add(i.ToString());
			}
			PopulateCategories();
			PopulateFileTypes();
			PopulateSources();
			editor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			editor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			editor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			previewEditor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			previewEditor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			previewEditor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			bodyEditor.Margins[EmbeddedTables.GetInt32(0)].Width = EmbeddedTables.GetInt32(71);
			bodyEditor.LineWrapping.Mode = (LineWrappingMode)EmbeddedTables.GetInt32(2);
			bodyEditor.LineWrapping.VisualFlags = (LineWrappingVisualFlags)EmbeddedTables.GetInt32(3);
			measureComboBox.Items.Clear();
			foreach (object item in Enum.GetNames(typeof(PaperSize))) measureComboBox.Items.Add(item);
		}
		private void PopulateFileTypes()
		{
			int i;
			fileTypeBox.Items.Clear();
			fileTypeBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			mappingBox.Items.Clear();
			outputFormatComboBox.Items.Clear();
			exclusionsComboBox.Items.Clear();
			filterBox.Items.Clear();
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.WordList.Length; i += EmbeddedTables.GetInt32(1))
			{
				fileTypeBox.Items.Add(FileWorkspace.WordList[i]);
				mappingBox.Items.Add(FileWorkspace.WordList[i]);
				outputFormatComboBox.Items.Add(FileWorkspace.WordList[i]);
				exclusionsComboBox.Items.Add(FileWorkspace.WordList[i]);
				filterBox.Items.Add(FileWorkspace.WordList[i]);
			}
		}
		private void PopulateSources()
		{
			int i;
			presetComboBox.Items.Clear();
			presetComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.FormatList.Length; i += EmbeddedTables.GetInt32(1)) presetComboBox.Items.Add(FileWorkspace.FormatList[i]);
		}
		private void PopulateCategories()
		{
			int i;
			categoryBox.Items.Clear();
			categoryBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.ExtensionMap.Length; i += EmbeddedTables.GetInt32(1)) categoryBox.Items.Add(FileWorkspace.ExtensionMap[i]);
			categoryBox.Text = StringResolver3.GetResourceString(47968);
		}
		private void PopulateStyles()
		{
			int i;
			categoryBox.Items.Clear();
			categoryBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < TextCleaner.KnownLanguages.Length; i += EmbeddedTables.GetInt32(1)) categoryBox.Items.Add(TextCleaner.KnownLanguages[i]);
			categoryBox.Text = StringResolver3.GetResourceString(47997);
		}
		internal void OpenFile(string fileName)
		{
			TextCleaner cleaner;
			Encoding enc;
			string stToRead;
			tabControl.SelectedTabIndex = EmbeddedTables.GetInt32(0);
			cleaner = SingletonHolder055.CreateTextCleaner(ref converterRef);
			enc = cleaner.GetEncoding(fileName);
			stToRead = ConvertEncoding(File.ReadAllText(fileName, enc), enc, Encoding.UTF8);
			editor.Encoding = Encoding.UTF8;
			editor.Text = stToRead;
			SaveTemplate(stToRead);
			ApplyModifiedFlags();
		}
		private void ApplyModifiedFlags()
		{
			editor.Modified = EmbeddedTables.GetInt32(0) != 0;
			headerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			footerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			previewEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			bodyEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
		}
		private void SaveTemplate(string content)
		{
			CleanupOptions cleanupOptions;
			TextCleaner cleaner;
			prefixText = ExtractGeneratedSection(content);
			outputText = RemoveGeneratedSection(content, AboutDialog.AssemblyTitle);
			if (!IsGeneratedSection(prefixText))
			{
				MessageBoxEx.Show(StringResolver3.GetResourceString(47884), TextUtilities.PrimaryValue);
				settings = (CleanerOptions)baseTemplate.Clone();
				prefixText = BuildTemplateText(settings);
				UpdateEditorText();
				ApplySettings(settings);
				selectedIndex = EmbeddedTables.GetInt32(0);
				return;
			}
			settings = (CleanerOptions)baseTemplate.Clone();
			settings.Title = templatePath;
			cleanupOptions = new CleanupOptions();
			cleaner = new TextCleaner(ref settings, ref cleanupOptions);
			cleaner.LoadSettings(prefixText);
			ApplySettings(settings);
			LoadSettings(prefixText);
			UpdateControlStates();
			selectedIndex = EmbeddedTables.GetInt32(0);
		}
		private void UpdateTemplateText()
		{
			outputText = RemoveGeneratedSection(editor.Text, AboutDialog.AssemblyTitle);
			prefixText = BuildSettingsText();
			UpdateEditorText();
		}
		private void LoadSettings(string stTag)
		{
			fileTypes.Clear();
			LoadCheckBoxState(stTag, (CodeLevel)EmbeddedTables.GetInt32(0), ref backupCheck);
			LoadCheckBoxState(stTag, (CodeLevel)EmbeddedTables.GetInt32(1), ref backupOnSaveCheckBox);
			LoadCheckBoxState(stTag, (CodeLevel)EmbeddedTables.GetInt32(2), ref enableCheck);
			ImportTemplate(stTag);
			LoadTemplateLists(stTag);
			ApplyTemplateValues(stTag);
			PopulateComponentList(stTag);
			backupPrefixTextBox.Text = SingletonHolder332.ReadBackupPrefix(stTag);
			ParseTemplateText(stTag);
			previewEditor.Text = SingletonHolder334.ReadSection(stTag, (CodeLevel)EmbeddedTables.GetInt32(82));
			LoadCheckBoxState(stTag, (CodeLevel)EmbeddedTables.GetInt32(0), ref backupCheck);
			LoadTemplateEntries(stTag);
			ApplyTemplateToEditor(stTag, (CodeLevel)EmbeddedTables.GetInt32(19), ref headerEditor);
			ApplyTemplateToEditor(stTag, (CodeLevel)EmbeddedTables.GetInt32(87), ref footerEditor);
			ParseTemplateLines(stTag);
		}
		private void ParseTemplateLines(string stTag)
		{
			CommentBlock block;
			string[] stLines;
			string stLine;
			string stTrimmed;
			string stLower;
			int i;
			lines.Clear();
			browserListView.Items.Clear();
			block = templateStore.Find(stTag, (CodeLevel)EmbeddedTables.GetInt32(36));
			if (block == null) return;
			stLines = block.Body.Split(new char[] { (char)EmbeddedTables.GetInt32(19) });
			for (i = EmbeddedTables.GetInt32(0); i < stLines.Length; i += EmbeddedTables.GetInt32(1))
			{
				stLine = stLines[i];
				stTrimmed = stLine.Trim();
				stLower = stLine.Trim().ToLower();
				if (stLower.Length <= EmbeddedTables.GetInt32(5)) continue;
				if (stLower.StartsWith(StringResolver3.GetResourceString(48277))) continue;
				if (stLower.StartsWith(StringResolver3.GetResourceString(48272)))
					PopulateTemplateList(stTrimmed, (ImportMode)EmbeddedTables.GetInt32(0));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48306)))
					PopulateTemplateList(stTrimmed, (ImportMode)EmbeddedTables.GetInt32(1));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48471)))
					PopulateTemplateList(stTrimmed, (ImportMode)EmbeddedTables.GetInt32(2));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48489)))
					PopulateTemplateList(stTrimmed, (ImportMode)EmbeddedTables.GetInt32(3));
			}
		}
		internal static string ConvertEncoding(string text, Encoding from, Encoding to)
		{
			return to.GetString(Encoding.Convert(from, to, from.GetBytes(text)));
		}
		internal static string ExtractGeneratedSection(string content)
		{
			System.Text.RegularExpressions.Match start = System.Text.RegularExpressions.Regex.Match(content, FileWorkspace.GeneratedStartPattern);
			System.Text.RegularExpressions.Match end = System.Text.RegularExpressions.Regex.Match(content, FileWorkspace.GeneratedEndPattern);
			if (!start.Success || !end.Success || end.Index < start.Index) return string.Empty;
			int stop = content.IndexOf((char)EmbeddedTables.GetInt32(19), end.Index);
			return content.Substring(start.Index, (stop < 0 ? content.Length : stop + 1) - start.Index);
		}
		internal static string RemoveGeneratedSection(string content, string title)
		{
			string section = ExtractGeneratedSection(content);
			return section.Length == 0 ? content : content.Replace(section, string.Empty);
		}
		internal static bool IsGeneratedSection(string prefix)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(prefix, FileWorkspace.GeneratedStartPattern) && System.Text.RegularExpressions.Regex.IsMatch(prefix, FileWorkspace.GeneratedEndPattern);
		}
		internal static string GetEncodingName(Encoding encoding, bool automatic)
		{
			return automatic ? "AUTO" : DocumentValidator.GetEncodingLabel(encoding);
		}
		internal static string GetQuotedValue(string line)
		{
			string[] parts = line.Split(new char[] { (char)EmbeddedTables.GetInt32(262) });
			return parts.Length >= EmbeddedTables.GetInt32(3) ? parts[1] : string.Empty;
		}
		internal void ShowDocumentOutputTabs(bool documentOutput)
		{
			previewTabItem.Visible = !documentOutput;
			editorTabItem.Visible = !documentOutput;
			logTabItem.Visible = !documentOutput;
			rulesTabItem.Visible = !documentOutput;
			historyTabItem.Visible = !documentOutput;
			reportOptionsTabItem.Visible = !documentOutput;
			snippetsTabItem.Visible = !documentOutput;
			snippetsDetailTabItem.Visible = !documentOutput;
			cleanupTabItem.Visible = !documentOutput;
			reportTabItem.Visible = !documentOutput;
			reportSettingsTabItem.Visible = !documentOutput;
			browserTabItem.Visible = !documentOutput;
			numbersTabItem.Visible = !documentOutput;
		}
	}
}
