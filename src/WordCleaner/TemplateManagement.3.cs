using System;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        private static RegexOptions MatchOptions
        {
            get { return (RegexOptions)EmbeddedTables.GetInt32(14); }
        }

        //Xu ly cho viec Template Management
        private void BrowseTemplateFile(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42141);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ImportNames(openFileDialog.FileName);
        }
        
        private void SaveTemplate(object sender, EventArgs e)
        {
            int index = reportOptionsListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42034), TextUtilities.PrimaryValue);
                return;
            }
            TextReplacer acc = new TextReplacer(TemplateText.EscapeText(reportOptionsTextBox.Text), TemplateText.EscapeText(reportOptionsTextBoxTwo.Text), false);
            reportOptionsListView.Items[reportOptionsListView.SelectedIndices[0]].Text = StringResolver3.GetResourceString(42029) + TextUtilities.SanitizeText(reportOptionsTextBox.Text) + StringResolver3.GetResourceString(42027) + TextUtilities.SanitizeText(reportOptionsTextBoxTwo.Text) + StringResolver3.GetResourceString(42029);
            itemRecords[reportOptionsListView.SelectedIndices[0]] = acc;
        }

        private void RemoveTemplate(object sender, EventArgs e)
        {
            int index = reportOptionsListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42195), TextUtilities.PrimaryValue);
                return;
            }
            itemRecords.RemoveAt(reportOptionsListView.SelectedIndices[0]);//remove item out of collection
            reportOptionsListView.SelectedItems[0].Remove();
        }
        private void ShowSelectedTemplate2(object sender, EventArgs e)
        {
            int index = reportOptionsListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42224), TextUtilities.PrimaryValue);
                return;
            }
            TextReplacer editAction = itemRecords[reportOptionsListView.SelectedIndices[0]] as TextReplacer;
            reportOptionsTextBox.Text = TextUtilities.SanitizeText(editAction.Keyword);
            reportOptionsTextBoxTwo.Text = TextUtilities.SanitizeText(editAction.Replacement);
            applyButton.Enabled = true;
        }

        private void ImportNames(string fileName)
        {
            String readedContent = File.ReadAllText(fileName);
            listCombo.Items.Clear();
            SingletonHolder018.fep().FindCSSRules = new StringCollection();
            readedContent = Regex.Replace(readedContent, StringResolver3.GetResourceString(42304), "", MatchOptions);
            MatchCollection oMatchCollection1 = Regex.Matches(readedContent, StringResolver3.GetResourceString(42164), MatchOptions);
            foreach (Match oMatch1 in oMatchCollection1)
            {
                if (oMatch1.Groups.Count > 1)
                {
                    //group 1 la variable we are looking for
                    String fuctionName = oMatch1.Groups[1].Value.Trim();
                    if (!listCombo.Items.Contains(fuctionName) && !fuctionName.Contains(StringResolver3.GetResourceString(42324)))
                    {
                        listCombo.Items.Add(fuctionName);
                        SingletonHolder018.fep().FindCSSRules.Add(fuctionName);
                    }
                }
            }
            SingletonHolder018.fep().Save();
        }

        private void CopySelectedName(object sender, EventArgs e)
        {
            if (listCombo.SelectedIndex < 0)
            {
                return;
            }
            //chuyen text
            reportOptionsTextBox.Text = listCombo.Text;
        }

        private void BrowseWordList(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42321);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ApplyRegexReplace(openFileDialog.FileName);
        }

        private void ApplyRegexReplace(string fileName)
        {
            string readedContent = File.ReadAllText(fileName);
            listCombo.Items.Clear();
            SingletonHolder018.fep().FindCSSRules = new StringCollection();
            Regex.Replace(readedContent, StringResolver3.GetResourceString(42255), EvaluateNameMatch, MatchOptions);
        }

        private string EvaluateNameMatch(Match m)
        {
            if (m.Groups.Count > 1)
            {
                string matchText = m.Groups[1].Value;
                matchText = Regex.Replace(matchText, StringResolver3.GetResourceString(42277), "", MatchOptions);
                MatchCollection oMatchCollection = Regex.Matches(matchText, StringResolver3.GetResourceString(42281), MatchOptions);
                foreach (Match oMatch in oMatchCollection)
                {
                    if (oMatch.Groups.Count > 1)
                    {
                        //group 1 la variable we are looking for
                        String fuctionName = oMatch.Groups[1].Value.Trim();
                        if (!listCombo.Items.Contains(fuctionName) && !fuctionName.Contains(StringResolver3.GetResourceString(42437)))
                        {
                            listCombo.Items.Add(fuctionName);
                            SingletonHolder018.fep().FindCSSRules.Add(fuctionName);
                        }
                    }
                }
                SingletonHolder018.fep().Save();
            }
            return string.Empty;
        }

        private void LoadPatternItems(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42446);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            String readedContent = File.ReadAllText(openFileDialog.FileName);
            readedContent = Regex.Replace(readedContent, StringResolver3.GetResourceString(42457), "", MatchOptions);
            optionCombo.Items.Clear();
            SingletonHolder018.fep().ReplaceCSSRules = new StringCollection();
            SingletonHolder018.fep().ReplaceCSSRulesWithCode = new StringCollection();
            MatchCollection oMatchCollection1 = Regex.Matches(readedContent, StringResolver3.GetResourceString(42477), MatchOptions);
            foreach (Match oMatch1 in oMatchCollection1)
            {
                if (oMatch1.Groups.Count > 1)
                {
                    ComboBoxItem tempon = new ComboBoxItem();
                    tempon.Text = oMatch1.Groups[1].Value.Trim();
                    tempon.Tag = oMatch1.Value.Trim();
                    tempon.Tooltip = oMatch1.Value.Trim();
                    if (optionCombo.FindStringExact(tempon.Text) < 0 && !tempon.Text.Contains(StringResolver3.GetResourceString(42489)))
                    {
                        SingletonHolder018.fep().ReplaceCSSRules.Add(tempon.Text);
                        SingletonHolder018.fep().ReplaceCSSRulesWithCode.Add(oMatch1.Value.Trim());
                        optionCombo.Items.Add(tempon);
                    }
                }
            }
            SingletonHolder018.fep().Save();
        }

        private void UpdatePatternText(object sender, EventArgs e)
        {
            if (optionCombo.SelectedIndex < 0)
            {
                return;
            }
            ComboBoxItem selectedItem = optionCombo.Items[optionCombo.SelectedIndex] as ComboBoxItem;
            reportOptionsTextBoxTwo.Text = selectedItem.Tag.ToString();
        }

        private void ProcessPatternFile(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42370);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string readedContent = File.ReadAllText(openFileDialog.FileName);
            optionCombo.Items.Clear();
            SingletonHolder018.fep().ReplaceCSSRules = new StringCollection();
            SingletonHolder018.fep().ReplaceCSSRulesWithCode = new StringCollection();
            Regex.Replace(readedContent, StringResolver3.GetResourceString(42416), EvaluatePatternMatch, MatchOptions);
        }

        private string EvaluatePatternMatch(Match m)
        {
            if (m.Groups.Count > 1)
            {
                string matchText = m.Groups[1].Value;
                matchText = Regex.Replace(matchText, StringResolver3.GetResourceString(42594), "", MatchOptions);
                MatchCollection oMatchCollection1 = Regex.Matches(matchText, StringResolver3.GetResourceString(42582), MatchOptions);
                foreach (Match oMatch1 in oMatchCollection1)
                {
                    if (oMatch1.Groups.Count > 1)
                    {
                        ComboBoxItem tempon = new ComboBoxItem();
                        tempon.Text = oMatch1.Groups[1].Value.Trim();
                        tempon.Tag = oMatch1.Value.Trim();
                        tempon.Tooltip = oMatch1.Value.Trim();
                        if (optionCombo.FindStringExact(tempon.Text) < 0 && !tempon.Text.Contains(StringResolver3.GetResourceString(42614)))
                        {
                            SingletonHolder018.fep().ReplaceCSSRules.Add(tempon.Text);
                            SingletonHolder018.fep().ReplaceCSSRulesWithCode.Add(oMatch1.Value.Trim());
                            optionCombo.Items.Add(tempon);
                        }
                    }
                }
                SingletonHolder018.fep().Save();
            }
            return string.Empty;
        }
    }
}
