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
		private CleanupOptions converterRef = SingletonHolder040.CreateCleanupOptions();
		private CleanerOptions settings = SingletonHolder041.CreateCleanerOptions();
		private ArrayList pendingItems = new ArrayList();
		private string currentFilePath = string.Empty;
		private SaveTemplateWarningForm saveWarningForm = SingletonHolder307.CreateWarningForm();
		private string lastSavedPath = "";
		private string lastLoadedPath = "";
		private SnippetStore options = SingletonHolder015.CreateSnippetStore();

		public TemplateManagement(ref CleanupOptions wcSettings)
		{
			int i;
			SingletonHolder308.InitializeForm(this);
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
			SingletonHolder309.PrepareEditors(this);
			SingletonHolder310.PrepareLists(this);
			SingletonHolder311.PrepareOptions(this);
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
			foreach (object item in SingletonHolder312.GetMeasures()) measureComboBox.Items.Add(item);
		}
		internal void PopulateFileTypes()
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
		internal void PopulateSources()
		{
			int i;
			presetComboBox.Items.Clear();
			presetComboBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.FormatList.Length; i += EmbeddedTables.GetInt32(1)) presetComboBox.Items.Add(FileWorkspace.FormatList[i]);
		}
		internal void PopulateCategories()
		{
			int i;
			categoryBox.Items.Clear();
			categoryBox.Sorted = EmbeddedTables.GetInt32(1) != 0;
			for (i = EmbeddedTables.GetInt32(0); i < FileWorkspace.ExtensionMap.Length; i += EmbeddedTables.GetInt32(1)) categoryBox.Items.Add(FileWorkspace.ExtensionMap[i]);
			categoryBox.Text = StringResolver3.GetResourceString(47968);
		}
		internal void PopulateStyles()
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
			enc = SingletonHolder313.DetectEncoding(cleaner, fileName);
			stToRead = SingletonHolder314.ConvertText(System.IO.File.ReadAllText(fileName, enc), enc, Encoding.UTF8);
			editor.Encoding = Encoding.UTF8;
			editor.Text = stToRead;
			SingletonHolder315.ShowText(this, stToRead);
			SingletonHolder316.RefreshState(this);
		}
		internal void ApplyModifiedFlags()
		{
			editor.Modified = EmbeddedTables.GetInt32(0) != 0;
			headerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			footerEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			previewEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
			bodyEditor.Modified = EmbeddedTables.GetInt32(0) != 0;
		}
		internal void SaveTemplate(string content)
		{
			CleanupOptions cleanupOptions;
			TextCleaner cleaner;
			prefixText = SingletonHolder317.ExtractPrefix(content);
			outputText = SingletonHolder318.FormatText(content, SingletonHolder002.GetDefault());
			if (!SingletonHolder319.IsValid(prefixText))
			{
				MessageBoxEx.Show(StringResolver3.GetResourceString(47884), TextUtilities.PrimaryValue);
				settings = (CleanerOptions)SingletonHolder091.Clone(baseTemplate);
				prefixText = SingletonHolder320.BuildPrefix(this, settings);
				SingletonHolder321.RefreshPreview(this);
				SingletonHolder322.ApplySettings(this, settings);
				selectedIndex = EmbeddedTables.GetInt32(0);
				return;
			}
			settings = (CleanerOptions)SingletonHolder091.Clone(baseTemplate);
			settings.Title = templatePath;
			cleanupOptions = SingletonHolder040.CreateCleanupOptions();
			cleaner = SingletonHolder092.CreateTextCleaner(ref settings, ref cleanupOptions);
			SingletonHolder323.ApplyPrefix(cleaner, prefixText);
			SingletonHolder322.ApplySettings(this, settings);
			SingletonHolder324.ShowPrefix(this, prefixText);
			SingletonHolder325.RefreshControls(this);
			selectedIndex = EmbeddedTables.GetInt32(0);
		}
		internal void UpdateTemplateText()
		{
			outputText = SingletonHolder318.FormatText(editor.Text, SingletonHolder002.GetDefault());
			prefixText = SingletonHolder326.ReadPrefix(this);
			SingletonHolder321.RefreshPreview(this);
		}
		internal void LoadSettings(string stTag)
		{
			fileTypes.Clear();
			SingletonHolder327.LoadCheckBox(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(0), ref backupCheck);
			SingletonHolder327.LoadCheckBox(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(1), ref backupOnSaveCheckBox);
			SingletonHolder327.LoadCheckBox(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(2), ref enableCheck);
			SingletonHolder328.LoadGeneral(this, stTag);
			SingletonHolder329.LoadRules(this, stTag);
			SingletonHolder330.LoadFormats(this, stTag);
			SingletonHolder331.LoadFilters(this, stTag);
			backupPrefixTextBox.Text = SingletonHolder332.ReadBackupPrefix(stTag);
			SingletonHolder333.LoadStyles(this, stTag);
			previewEditor.Text = SingletonHolder334.ReadSection(stTag, (CodeLevel)EmbeddedTables.GetInt32(82));
			SingletonHolder327.LoadCheckBox(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(0), ref backupCheck);
			SingletonHolder335.LoadMappings(this, stTag);
			SingletonHolder336.LoadEditor(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(19), ref headerEditor);
			SingletonHolder336.LoadEditor(this, stTag, (CodeLevel)EmbeddedTables.GetInt32(87), ref footerEditor);
			SingletonHolder337.LoadExclusions(this, stTag);
		}
		internal void ParseTemplateLines(string stTag)
		{
			CommentBlock block;
			string[] stLines;
			string stLine;
			string stTrimmed;
			string stLower;
			int i;
			lines.Clear();
			browserListView.Items.Clear();
			block = SingletonHolder338.FindBlock(templateStore, stTag, (CodeLevel)EmbeddedTables.GetInt32(36));
			if (block == null) return;
			stLines = SingletonHolder339.GetText(block).Split(new char[] { (char)EmbeddedTables.GetInt32(19) });
			for (i = EmbeddedTables.GetInt32(0); i < stLines.Length; i += EmbeddedTables.GetInt32(1))
			{
				stLine = stLines[i];
				stTrimmed = stLine.Trim();
				stLower = stLine.Trim().ToLower();
				if (stLower.Length <= EmbeddedTables.GetInt32(5)) continue;
				if (stLower.StartsWith(StringResolver3.GetResourceString(48277))) continue;
				if (stLower.StartsWith(StringResolver3.GetResourceString(48272)))
					SingletonHolder340.AddEntry(this, stTrimmed, (ImportMode)EmbeddedTables.GetInt32(0));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48306)))
					SingletonHolder340.AddEntry(this, stTrimmed, (ImportMode)EmbeddedTables.GetInt32(1));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48471)))
					SingletonHolder340.AddEntry(this, stTrimmed, (ImportMode)EmbeddedTables.GetInt32(2));
				else if (stLower.StartsWith(StringResolver3.GetResourceString(48489)))
					SingletonHolder340.AddEntry(this, stTrimmed, (ImportMode)EmbeddedTables.GetInt32(3));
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
