/*
 * Loads and saves the tag, attribute, document-property and replace-rule sections of the template
 * editor form. Each loader takes a template's full text and asks templateStore for the comment
 * block of one section level. It splits that block's body into lines on one separator character,
 * then routes each trimmed line by its leading keyword into backing lists, list views or check
 * boxes. ReadPropertyLine and GetPropertySeparator break one property line into a key and a value.
 * BuildDocumentPropertiesText goes the other way, turning the enabled property fields back into
 * section text that templateStore wraps.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Text.RegularExpressions;
using log4net;

namespace WordCleaner
{
	public partial class TemplateManagement : Office2007Form
	{
		/// <summary>
		/// Rebuilds the four tag and attribute collections and their list views from the matching
		/// section of sectionText. Everything is cleared before the lookup, so a template without
		/// this section shows empty lists rather than the previous template's entries.
		/// </summary>
		private void LoadTagLists(string sectionText)
		{
			// first remove all existing items
			deleteTags.Clear();
			deleteAttributes.Clear();
			deleteAllAttributesTags.Clear();
			emptyTags.Clear();
			deleteTagsListView.Items.Clear();
			deleteAttributesListView.Items.Clear();
			deleteAllAttributesListView.Items.Clear();
			emptyTagsListView.Items.Clear();

			// Find returning null is the only early exit here; the lists are already empty by
			// then.
			CommentBlock sectionBlock = templateStore.Find(sectionText, (CodeLevel)EmbeddedTables.GetInt32(39));
			if (null == sectionBlock)
				return;

			// A one-element separator array means Split breaks the body only at that single
			// character. Consecutive separators therefore yield empty entries, which reach the
			// length test below.
			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = sectionBlock.Body.Split(separator);

			foreach (string l in lines)
			{
				// Keywords are matched on the trimmed, lower-cased line, so case and surrounding
				// whitespace don't matter. Values are then read by GetQuotedValue from that
				// lower-cased text, not the original.
				string lowerLine = l.Trim().ToLower();
				// Lines too short to hold a keyword, and lines starting with the first resource
				// prefix, are dropped before any keyword test.
				if (lowerLine.Length <= EmbeddedTables.GetInt32(5) || lowerLine.StartsWith(StringResolver3.GetResourceString(48819)))
					continue;

				// The tests form an else-if chain, so a line is handled only by the first prefix
				// it starts with. If one keyword were a prefix of a later one, the later branch
				// would never run.
				if (lowerLine.StartsWith(StringResolver3.GetResourceString(48830)))
				{
					// This keyword sets the check box directly and takes no value. The box is not
					// reset along with the lists above, so a template without this line keeps the
					// box's previous state.
					deleteAllEmptyTagsCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48983)))
				{
					string s = GetQuotedValue(lowerLine);
					// An empty result from GetQuotedValue means there is no usable value, so the
					// line adds nothing; the same check guards every valued branch below.
					if (s == string.Empty)
						continue;
					emptyTagsListView.Items.Add(s);
					emptyTags.Add(s);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48994)))
				{
					string s = GetQuotedValue(lowerLine);
					if (s == string.Empty)
						continue;

					// Delete-tag entries are kept twice: as a checkable row in the list view and
					// as a TextFlagPair in deleteTags. Both are built from the same table flag so
					// the view and the list start out in step.
					ListViewItem item = new ListViewItem();
					item.Checked = EmbeddedTables.GetInt32(1) != 0;
					item.Text = s;

					deleteTagsListView.Items.Add(item);

					TextFlagPair entry = new TextFlagPair(s, EmbeddedTables.GetInt32(1) != 0);

					deleteTags.Add(entry);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(49016)))
				{
					string s = GetQuotedValue(lowerLine);
					if (s == string.Empty)
						continue;

					// This prefix feeds the same deleteTags list and view as the branch above,
					// differing only in the table flag given to the row and the pair.
					ListViewItem item = new ListViewItem();
					item.Checked = EmbeddedTables.GetInt32(0) != 0;
					item.Text = s;

					deleteTagsListView.Items.Add(item);

					TextFlagPair entry = new TextFlagPair(s, EmbeddedTables.GetInt32(0) != 0);

					deleteTags.Add(entry);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48909)))
				{
					string s = GetQuotedValue(lowerLine);
					if (s == string.Empty)
						continue;

					// Attribute names are stored as plain strings with no flag, in both the view
					// and deleteAttributes.
					deleteAttributesListView.Items.Add(s);
					deleteAttributes.Add(s);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(48920)))
				{
					string s = GetQuotedValue(lowerLine);
					if (s == string.Empty)
						continue;

					// Tags whose attributes are all to be removed are kept the same way, in
					// deleteAllAttributesTags and its view.
					deleteAllAttributesListView.Items.Add(s);
					deleteAllAttributesTags.Add(s);
				}
			}
		}

		/// <summary>
		/// Applies the property lines of one section to the title, author, subject and comments
		/// controls, then sets SetPropertiesCheckBox from whether a recognised key was met.
		/// </summary>
		private void LoadDocumentProperties(string sectionText)
		{
			CommentBlock sectionBlock = templateStore.Find(sectionText, (CodeLevel)EmbeddedTables.GetInt32(5));
			// Unlike LoadTagLists, this returns before any reset, so a template without this
			// section leaves all property controls as they were.
			if (sectionBlock == null)
				return;

			string data = sectionBlock.Body;
			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = data.Split(separator);
			bool applied = EmbeddedTables.GetInt32(0) != 0;

			// Every group is reset before parsing, so a property missing from this section keeps
			// its reset state rather than a value from an earlier template.
			TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			TitleAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			TitleTextBox.Text = "";
			TitleTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			AuthorEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			AuthorAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			AuthorTextBox.Text = "";
			AuthorTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			SubjectEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			SubjectAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			SubjectTextBox.Text = "";
			SubjectTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			CommentsEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			CommentsAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			CommentsTextBox.Text = "";
			CommentsTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;

			foreach (string l in lines)
			{
				string trimmedLine = l.Trim();
				// Keyword tests use the lower-cased copy, but ReadPropertyLine receives the
				// trimmed original so the key and value keep their case.
				string lowerLine = l.Trim().ToLower();
				if (lowerLine.Length <= EmbeddedTables.GetInt32(5) || lowerLine.StartsWith(StringResolver3.GetResourceString(48956)))
					continue;

				// Only lines starting with this prefix are property lines; every other line is
				// ignored.
				if (!lowerLine.StartsWith(StringResolver3.GetResourceString(48955)))
					continue;

				string propertyValue = string.Empty;
				string propertyKey = string.Empty;
				// ReadPropertyLine leaves both ref strings untouched when a line is malformed or
				// of another kind. Since both start empty here, the two checks below skip such
				// lines.
				ReadPropertyLine(trimmedLine, ref propertyKey, ref propertyValue);
				if (propertyKey == string.Empty)
					continue;
				if (propertyValue == string.Empty)
					continue;

				// Keys are compared exactly and case-sensitively. A value equal to one fixed
				// resource string and any other value set the Automatic check box and the text
				// box's Enabled state from different table flags, but the text box receives the
				// value in both cases.
				if (propertyKey == StringResolver3.GetResourceString(49116))
				{
					if (propertyValue == StringResolver3.GetResourceString(49126))
					{
						TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleTextBox.Text = propertyValue;
						TitleTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						TitleTextBox.Text = propertyValue;
						TitleTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					// Any recognised key changes applied, whichever of the two value cases was
					// taken.
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (propertyKey == StringResolver3.GetResourceString(49134))
				{
					if (propertyValue == StringResolver3.GetResourceString(49129))
					{
						AuthorEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						AuthorAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						AuthorTextBox.Text = propertyValue;
						AuthorTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						AuthorEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						AuthorAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						AuthorTextBox.Text = propertyValue;
						AuthorTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (propertyKey == StringResolver3.GetResourceString(49150))
				{
					if (propertyValue == StringResolver3.GetResourceString(49031))
					{
						SubjectEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SubjectAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SubjectTextBox.Text = propertyValue;
						SubjectTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						SubjectEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SubjectAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						SubjectTextBox.Text = propertyValue;
						SubjectTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (propertyKey == StringResolver3.GetResourceString(49034))
				{
					if (propertyValue == StringResolver3.GetResourceString(49054))
					{
						CommentsEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						CommentsAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						CommentsTextBox.Text = propertyValue;
						CommentsTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						CommentsEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						CommentsAutomaticCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						CommentsTextBox.Text = propertyValue;
						CommentsTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}
			}

			// This is written once after the loop, so the box reflects the whole section rather
			// than the last line.
			SetPropertiesCheckBox.Checked = applied;
		}

		/// <summary>
		/// Splits one property line into fields and fills propertyKey and propertyValue only when
		/// the line has the expected field count and its kind field matches. Otherwise the caller's
		/// values are left as they were.
		/// </summary>
		private void ReadPropertyLine(string line, ref string propertyKey, ref string propertyValue)
		{
			// A substring is replaced before splitting, and that replacement text is rewritten
			// again in the content field further down, so these two steps must stay paired.
			line = line.Replace(StringResolver3.GetResourceString(49060), StringResolver3.GetResourceString(49059));

			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(262);
			string[] parts = line.Split(separator);

			// A line that does not split into exactly the expected number of fields is logged as a
			// warning, with the full line, and skipped.
			if (parts.Length != EmbeddedTables.GetInt32(5))
			{
				LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(45074) + line);
				return;
			}

			string kind = parts[EmbeddedTables.GetInt32(1)].Trim().ToUpper();
			// The kind field is upper-cased before the comparison, so it matches in any case.
			if (kind != StringResolver3.GetResourceString(49065))
				return;

			string str = parts[EmbeddedTables.GetInt32(3)].Replace(StringResolver3.GetResourceString(49059), StringResolver3.GetResourceString(49074));
			str = str.Replace(StringResolver3.GetResourceString(45157), StringResolver3.GetResourceString(45152));
			str = str.Replace(StringResolver3.GetResourceString(45166), StringResolver3.GetResourceString(45165));

			// Key and value both come from the same cleaned string. Each pattern combines a
			// different leading part with the separator text and a shared tail, using the same
			// replacement and options, so changing the separator affects both.
			propertyKey = Regex.Replace(str, StringResolver3.GetResourceString(49072) + GetPropertySeparator() + StringResolver3.GetResourceString(45147), StringResolver3.GetResourceString(45158), (RegexOptions)EmbeddedTables.GetInt32(1));
			propertyValue = Regex.Replace(str, StringResolver3.GetResourceString(45163) + GetPropertySeparator() + StringResolver3.GetResourceString(45147), StringResolver3.GetResourceString(45158), (RegexOptions)EmbeddedTables.GetInt32(1));
		}

		/// <summary>
		/// The single source of the separator text, used both when property lines are parsed and
		/// when BuildDocumentPropertiesText writes them, so the read and write formats agree.
		/// </summary>
		private string GetPropertySeparator()
		{
			return StringResolver3.GetResourceString(45093);
		}

		/// <summary>
		/// Builds the property section from each group whose Enabled box is ticked, in the order
		/// comments, subject, author, title. The result is wrapped at the same level
		/// LoadDocumentProperties reads, and unticked groups are left out, so reloading leaves them
		/// at their reset state.
		/// </summary>
		private string BuildDocumentPropertiesText()
		{
			string propertiesText = "";

			if (CommentsEnabledCheckBox.Checked)
			{
				propertiesText = propertiesText + StringResolver3.GetResourceString(45089);
				// Each group appends a prefix, then rebuilds the text by concatenating the
				// accumulated text, a property name, the text box contents, a closing piece, the
				// separator and a final piece.
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = propertiesText;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45287);
				parts[EmbeddedTables.GetInt32(2)] = CommentsTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetPropertySeparator();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				propertiesText = string.Concat(parts);
			}

			if (SubjectEnabledCheckBox.Checked)
			{
				propertiesText += StringResolver3.GetResourceString(45237);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = propertiesText;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45420);
				parts[EmbeddedTables.GetInt32(2)] = SubjectTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetPropertySeparator();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				propertiesText = string.Concat(parts);
			}

			if (AuthorEnabledCheckBox.Checked)
			{
				propertiesText += StringResolver3.GetResourceString(45355);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = propertiesText;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45540);
				parts[EmbeddedTables.GetInt32(2)] = AuthorTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetPropertySeparator();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				propertiesText = string.Concat(parts);
			}

			if (TitleEnabledCheckBox.Checked)
			{
				propertiesText += StringResolver3.GetResourceString(45477);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = propertiesText;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45649);
				parts[EmbeddedTables.GetInt32(2)] = TitleTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetPropertySeparator();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				propertiesText = string.Concat(parts);
			}

			// A closing string is appended even when no group is enabled, so a wrapped section is
			// always returned.
			propertiesText += StringResolver3.GetResourceString(45585);
			return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(5), propertiesText);
		}

		/// <summary>
		/// Clears replaceRules and its view, then passes each rule line to AddSettingRow with two
		/// flags chosen by the line's prefix. A missing section leaves both empty.
		/// </summary>
		private void LoadReplaceRules(string sectionText)
		{
			replaceRules.Clear();
			replaceRulesListView.Items.Clear();

			CommentBlock sectionBlock = templateStore.Find(sectionText, (CodeLevel)EmbeddedTables.GetInt32(3));
			if (sectionBlock == null)
				return;

			string data = sectionBlock.Body;
			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = data.Split(separator);

			foreach (string l in lines)
			{
				string trimmedLine = l.Trim();
				string lowerLine = l.Trim().ToLower();
				if (lowerLine.Length <= EmbeddedTables.GetInt32(5) || lowerLine.StartsWith(StringResolver3.GetResourceString(45762)))
					continue;

				// Prefixes are tested in order as an else-if chain. The six branches differ only
				// in the pair of table flags they pass, and each passes the whole trimmed line
				// with its case kept, not an extracted value.
				if (lowerLine.StartsWith(StringResolver3.GetResourceString(45761)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(0) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(45786)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(45822)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(45723)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(0) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(45738)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
				else if (lowerLine.StartsWith(StringResolver3.GetResourceString(45892)))
				{
					AddSettingRow(trimmedLine, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
			}
		}

	}
}
