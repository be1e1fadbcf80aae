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
		private void LoadTemplateLists(string filename)
		{
			// first remove all existing items
			TemplateItems.Clear();
			ExcludeNames.Clear();
			BodyNames.Clear();
			DefaultNames.Clear();
			TemplateListView.Items.Clear();
			ExcludeListView.Items.Clear();
			BodyListView.Items.Clear();
			DefaultListView.Items.Clear();

			CommentBlock titleFile = templateStore.Find(filename, (CodeLevel)EmbeddedTables.GetInt32(39));
			if (null == titleFile)
				return;

			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = titleFile.Body.Split(separator);

			foreach (string l in lines)
			{
				string trim_l_lower = l.Trim().ToLower();
				if (trim_l_lower.Length <= EmbeddedTables.GetInt32(5) || trim_l_lower.StartsWith(StringResolver3.GetResourceString(48819)))
					continue;

				if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(48830)))
				{
					AutoSaveCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(48983)))
				{
					string s = GetQuotedValue(trim_l_lower);
					if (s == string.Empty)
						continue;
					DefaultListView.Items.Add(s);
					DefaultNames.Add(s);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(48994)))
				{
					string s = GetQuotedValue(trim_l_lower);
					if (s == string.Empty)
						continue;

					ListViewItem item = new ListViewItem();
					item.Checked = EmbeddedTables.GetInt32(1) != 0;
					item.Text = s;

					TemplateListView.Items.Add(item);

					TextFlagPair entry = new TextFlagPair(s, EmbeddedTables.GetInt32(1) != 0);

					TemplateItems.Add(entry);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(49016)))
				{
					string s = GetQuotedValue(trim_l_lower);
					if (s == string.Empty)
						continue;

					ListViewItem item = new ListViewItem();
					item.Checked = EmbeddedTables.GetInt32(0) != 0;
					item.Text = s;

					TemplateListView.Items.Add(item);

					TextFlagPair entry = new TextFlagPair(s, EmbeddedTables.GetInt32(0) != 0);

					TemplateItems.Add(entry);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(48909)))
				{
					string s = GetQuotedValue(trim_l_lower);
					if (s == string.Empty)
						continue;

					ExcludeListView.Items.Add(s);
					ExcludeNames.Add(s);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(48920)))
				{
					string s = GetQuotedValue(trim_l_lower);
					if (s == string.Empty)
						continue;

					BodyListView.Items.Add(s);
					BodyNames.Add(s);
				}
			}
		}

		private void ApplyTemplateValues(string filename)
		{
			CommentBlock titleFile = templateStore.Find(filename, (CodeLevel)EmbeddedTables.GetInt32(5));
			if (titleFile == null)
				return;

			string data = titleFile.Body;
			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = data.Split(separator);
			bool applied = EmbeddedTables.GetInt32(0) != 0;

			TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			TitleCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			TitleTextBox.Text = "";
			TitleTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			SignatureEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			SignatureCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			SignatureTextBox.Text = "";
			SignatureTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			PrefixEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			PrefixCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			PrefixTextBox.Text = "";
			PrefixTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			FooterEnabledCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			FooterCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
			FooterTextBox.Text = "";
			FooterTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;

			foreach (string l in lines)
			{
				string trim_l = l.Trim();
				string trim_l_lower = l.Trim().ToLower();
				if (trim_l_lower.Length <= EmbeddedTables.GetInt32(5) || trim_l_lower.StartsWith(StringResolver3.GetResourceString(48956)))
					continue;

				if (!trim_l_lower.StartsWith(StringResolver3.GetResourceString(48955)))
					continue;

				string s2 = string.Empty;
				string s1 = string.Empty;
				ReplaceTemplateTokens(trim_l, ref s1, ref s2);
				if (s1 == string.Empty)
					continue;
				if (s2 == string.Empty)
					continue;

				if (s1 == StringResolver3.GetResourceString(49116))
				{
					if (s2 == StringResolver3.GetResourceString(49126))
					{
						TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleTextBox.Text = s2;
						TitleTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						TitleEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						TitleCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						TitleTextBox.Text = s2;
						TitleTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (s1 == StringResolver3.GetResourceString(49134))
				{
					if (s2 == StringResolver3.GetResourceString(49129))
					{
						SignatureEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SignatureCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SignatureTextBox.Text = s2;
						SignatureTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						SignatureEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						SignatureCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						SignatureTextBox.Text = s2;
						SignatureTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (s1 == StringResolver3.GetResourceString(49150))
				{
					if (s2 == StringResolver3.GetResourceString(49031))
					{
						PrefixEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						PrefixCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						PrefixTextBox.Text = s2;
						PrefixTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						PrefixEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						PrefixCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						PrefixTextBox.Text = s2;
						PrefixTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}

				if (s1 == StringResolver3.GetResourceString(49034))
				{
					if (s2 == StringResolver3.GetResourceString(49054))
					{
						FooterEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						FooterCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						FooterTextBox.Text = s2;
						FooterTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
					}
					else
					{
						FooterEnabledCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
						FooterCheckBox.Checked = EmbeddedTables.GetInt32(0) != 0;
						FooterTextBox.Text = s2;
						FooterTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
					}
					applied = EmbeddedTables.GetInt32(1) != 0;
				}
			}

			ApplyAllCheckBox.Checked = applied;
		}

		private void ReplaceTemplateTokens(string line, ref string s1, ref string s2)
		{
			line = line.Replace(StringResolver3.GetResourceString(49060), StringResolver3.GetResourceString(49059));

			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(262);
			string[] parts = line.Split(separator);

			if (parts.Length != EmbeddedTables.GetInt32(5))
			{
				LogManager.GetLogger(typeof(TemplateManagement)).Warn(StringResolver3.GetResourceString(45074) + line);
				return;
			}

			string kind = parts[EmbeddedTables.GetInt32(1)].Trim().ToUpper();
			if (kind != StringResolver3.GetResourceString(49065))
				return;

			string str = parts[EmbeddedTables.GetInt32(3)].Replace(StringResolver3.GetResourceString(49059), StringResolver3.GetResourceString(49074));
			str = str.Replace(StringResolver3.GetResourceString(45157), StringResolver3.GetResourceString(45152));
			str = str.Replace(StringResolver3.GetResourceString(45166), StringResolver3.GetResourceString(45165));

			s1 = Regex.Replace(str, StringResolver3.GetResourceString(49072) + GetDefaultName() + StringResolver3.GetResourceString(45147), StringResolver3.GetResourceString(45158), (RegexOptions)EmbeddedTables.GetInt32(1));
			s2 = Regex.Replace(str, StringResolver3.GetResourceString(45163) + GetDefaultName() + StringResolver3.GetResourceString(45147), StringResolver3.GetResourceString(45158), (RegexOptions)EmbeddedTables.GetInt32(1));
		}

		private string GetDefaultName()
		{
			string rtn = StringResolver3.GetResourceString(45093);
			return rtn;
		}

		private string BuildTemplateString()
		{
			string rtn = "";

			if (FooterEnabledCheckBox.Checked)
			{
				rtn = rtn + StringResolver3.GetResourceString(45089);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = rtn;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45287);
				parts[EmbeddedTables.GetInt32(2)] = FooterTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetDefaultName();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				rtn = string.Concat(parts);
			}

			if (PrefixEnabledCheckBox.Checked)
			{
				rtn += StringResolver3.GetResourceString(45237);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = rtn;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45420);
				parts[EmbeddedTables.GetInt32(2)] = PrefixTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetDefaultName();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				rtn = string.Concat(parts);
			}

			if (SignatureEnabledCheckBox.Checked)
			{
				rtn += StringResolver3.GetResourceString(45355);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = rtn;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45540);
				parts[EmbeddedTables.GetInt32(2)] = SignatureTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetDefaultName();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				rtn = string.Concat(parts);
			}

			if (TitleEnabledCheckBox.Checked)
			{
				rtn += StringResolver3.GetResourceString(45477);
				string[] parts = new string[EmbeddedTables.GetInt32(4)];
				parts[EmbeddedTables.GetInt32(0)] = rtn;
				parts[EmbeddedTables.GetInt32(1)] = StringResolver3.GetResourceString(45649);
				parts[EmbeddedTables.GetInt32(2)] = TitleTextBox.Text;
				parts[EmbeddedTables.GetInt32(3)] = StringResolver3.GetResourceString(45217);
				parts[EmbeddedTables.GetInt32(39)] = GetDefaultName();
				parts[EmbeddedTables.GetInt32(5)] = StringResolver3.GetResourceString(45231);
				rtn = string.Concat(parts);
			}

			rtn += StringResolver3.GetResourceString(45585);
			return templateStore.LookupUnwrapped((CodeLevel)EmbeddedTables.GetInt32(5), rtn);
		}

		private void ImportTemplate(string filename)
		{
			ReportList.Clear();
			HeaderListView.Items.Clear();

			CommentBlock titleFile = templateStore.Find(filename, (CodeLevel)EmbeddedTables.GetInt32(3));
			if (titleFile == null)
				return;

			string data = titleFile.Body;
			char[] separator = new char[EmbeddedTables.GetInt32(1)];
			separator[EmbeddedTables.GetInt32(0)] = (char)EmbeddedTables.GetInt32(19);
			string[] lines = data.Split(separator);

			foreach (string l in lines)
			{
				string trim_l = l.Trim();
				string trim_l_lower = l.Trim().ToLower();
				if (trim_l_lower.Length <= EmbeddedTables.GetInt32(5) || trim_l_lower.StartsWith(StringResolver3.GetResourceString(45762)))
					continue;

				if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45761)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(0) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45786)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45822)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(1) != 0);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45723)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(0) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45738)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
				else if (trim_l_lower.StartsWith(StringResolver3.GetResourceString(45892)))
				{
					AddSettingRow(trim_l, EmbeddedTables.GetInt32(1) != 0, EmbeddedTables.GetInt32(0) != 0);
				}
			}
		}

	}
}
