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
        private void ImportClassNamesFromCss(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42141);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ReadClassNamesFromCss(openFileDialog.FileName);
        }
        
        private void UpdateCssRule(object sender, EventArgs e)
        {
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42034), TextUtilities.PrimaryValue);
                return;
            }
            TextReplacer acc = new TextReplacer(TemplateText.EscapeText(cssFindTextBox.Text), TemplateText.EscapeText(cssReplaceTextBox.Text), false);
            cssRulesListView.Items[cssRulesListView.SelectedIndices[0]].Text = StringResolver3.GetResourceString(42029) + TextUtilities.SanitizeText(cssFindTextBox.Text) + StringResolver3.GetResourceString(42027) + TextUtilities.SanitizeText(cssReplaceTextBox.Text) + StringResolver3.GetResourceString(42029);
            cssRules[cssRulesListView.SelectedIndices[0]] = acc;
        }

        private void RemoveCssRule(object sender, EventArgs e)
        {
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42195), TextUtilities.PrimaryValue);
                return;
            }
            cssRules.RemoveAt(cssRulesListView.SelectedIndices[0]);//remove item out of collection
            cssRulesListView.SelectedItems[0].Remove();
        }
        private void ShowSelectedCssRule(object sender, EventArgs e)
        {
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42224), TextUtilities.PrimaryValue);
                return;
            }
            TextReplacer editAction = cssRules[cssRulesListView.SelectedIndices[0]] as TextReplacer;
            cssFindTextBox.Text = TextUtilities.SanitizeText(editAction.Keyword);
            cssReplaceTextBox.Text = TextUtilities.SanitizeText(editAction.Replacement);
            updateCssRuleButton.Enabled = true;
        }

        private void ReadClassNamesFromCss(string fileName)
        {
            String readedContent = File.ReadAllText(fileName);
            cssClassComboBox.Items.Clear();
            SingletonHolder018.fep().FindCSSRules = new StringCollection();
            readedContent = Regex.Replace(readedContent, StringResolver3.GetResourceString(42304), "", MatchOptions);
            MatchCollection oMatchCollection1 = Regex.Matches(readedContent, StringResolver3.GetResourceString(42164), MatchOptions);
            foreach (Match oMatch1 in oMatchCollection1)
            {
                if (oMatch1.Groups.Count > 1)
                {
                    //group 1 la variable we are looking for
                    String fuctionName = oMatch1.Groups[1].Value.Trim();
                    if (!cssClassComboBox.Items.Contains(fuctionName) && !fuctionName.Contains(StringResolver3.GetResourceString(42324)))
                    {
                        cssClassComboBox.Items.Add(fuctionName);
                        SingletonHolder018.fep().FindCSSRules.Add(fuctionName);
                    }
                }
            }
            SingletonHolder018.fep().Save();
        }

        private void CopySelectedName(object sender, EventArgs e)
        {
            if (cssClassComboBox.SelectedIndex < 0)
            {
                return;
            }
            //chuyen text
            cssFindTextBox.Text = cssClassComboBox.Text;
        }

        private void ImportClassNamesFromHtml(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42321);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ReadClassNamesFromHtml(openFileDialog.FileName);
        }

        private void ReadClassNamesFromHtml(string fileName)
        {
            string readedContent = File.ReadAllText(fileName);
            cssClassComboBox.Items.Clear();
            SingletonHolder018.fep().FindCSSRules = new StringCollection();
            Regex.Replace(readedContent, StringResolver3.GetResourceString(42255), AddClassNamesOfStyleBlock, MatchOptions);
        }

        private string AddClassNamesOfStyleBlock(Match m)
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
                        if (!cssClassComboBox.Items.Contains(fuctionName) && !fuctionName.Contains(StringResolver3.GetResourceString(42437)))
                        {
                            cssClassComboBox.Items.Add(fuctionName);
                            SingletonHolder018.fep().FindCSSRules.Add(fuctionName);
                        }
                    }
                }
                SingletonHolder018.fep().Save();
            }
            return string.Empty;
        }

        private void ImportRulesFromCss(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42446);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            String readedContent = File.ReadAllText(openFileDialog.FileName);
            readedContent = Regex.Replace(readedContent, StringResolver3.GetResourceString(42457), "", MatchOptions);
            cssRuleComboBox.Items.Clear();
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
                    if (cssRuleComboBox.FindStringExact(tempon.Text) < 0 && !tempon.Text.Contains(StringResolver3.GetResourceString(42489)))
                    {
                        SingletonHolder018.fep().ReplaceCSSRules.Add(tempon.Text);
                        SingletonHolder018.fep().ReplaceCSSRulesWithCode.Add(oMatch1.Value.Trim());
                        cssRuleComboBox.Items.Add(tempon);
                    }
                }
            }
            SingletonHolder018.fep().Save();
        }

        private void CopySelectedRule(object sender, EventArgs e)
        {
            if (cssRuleComboBox.SelectedIndex < 0)
            {
                return;
            }
            ComboBoxItem selectedItem = cssRuleComboBox.Items[cssRuleComboBox.SelectedIndex] as ComboBoxItem;
            cssReplaceTextBox.Text = selectedItem.Tag.ToString();
        }

        private void ImportRulesFromHtml(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42370);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string readedContent = File.ReadAllText(openFileDialog.FileName);
            cssRuleComboBox.Items.Clear();
            SingletonHolder018.fep().ReplaceCSSRules = new StringCollection();
            SingletonHolder018.fep().ReplaceCSSRulesWithCode = new StringCollection();
            Regex.Replace(readedContent, StringResolver3.GetResourceString(42416), AddRulesOfStyleBlock, MatchOptions);
        }

        private string AddRulesOfStyleBlock(Match m)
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
                        if (cssRuleComboBox.FindStringExact(tempon.Text) < 0 && !tempon.Text.Contains(StringResolver3.GetResourceString(42614)))
                        {
                            SingletonHolder018.fep().ReplaceCSSRules.Add(tempon.Text);
                            SingletonHolder018.fep().ReplaceCSSRulesWithCode.Add(oMatch1.Value.Trim());
                            cssRuleComboBox.Items.Add(tempon);
                        }
                    }
                }
                SingletonHolder018.fep().Save();
            }
            return string.Empty;
        }
    }
}
