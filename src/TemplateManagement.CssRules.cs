/*
 * Manages the CSS find-and-replace rules of the template form and the name lists used to build
 * them. Rules are TextReplacer objects in cssRules, kept in the same order as the rows of
 * cssRulesListView so that a selected row index also indexes its rule; the add, update, remove and
 * show handlers all rely on that alignment. The import handlers read a CSS or HTML file the user
 * picks, strip text with one pattern and extract names with another, then fill cssClassComboBox or
 * cssRuleComboBox and persist the same lists in Settings.Default. CopySelectedName and
 * CopySelectedRule move a chosen entry into the find or replace box, from which UpdateCssRule
 * stores the pair.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WordCleaner.Properties;

namespace WordCleaner
{
    public partial class TemplateManagement : Office2007Form
    {
        /// <summary>
        /// Read from EmbeddedTables on every access and cast to RegexOptions; every Regex call in
        /// this file uses it, so CSS and HTML parsing share the same options.
        /// </summary>
        private static RegexOptions MatchOptions
        {
            get { return (RegexOptions)EmbeddedTables.GetInt32(14); }
        }

        //Xu ly cho viec Template Management
        private void ImportClassNamesFromCss(object sender, EventArgs e)
        {
            // The filter is set on each call because openFileDialog is shared with the other
            // import handlers, which set their own filters.
            openFileDialog.Filter = StringResolver3.GetResourceString(42141);
            // Cancelling returns before anything is cleared, so the combo box and saved settings
            // stay as they were.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ReadClassNamesFromCss(openFileDialog.FileName);
        }
        
        private void UpdateCssRule(object sender, EventArgs e)
        {
            // Despite its name this holds the number of selected rows; zero means nothing is
            // selected.
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42034), TextUtilities.WarningTitle);
                return;
            }
            // The stored rule gets escaped text, while the row label below gets unescaped text
            // built from the same boxes.
            TextReplacer cssRule = new TextReplacer(TemplateText.EscapeText(cssFindTextBox.Text), TemplateText.EscapeText(cssReplaceTextBox.Text), false);
            // Only the first selected row is relabelled, with the find and replace text placed
            // between resource separators.
            cssRulesListView.Items[cssRulesListView.SelectedIndices[0]].Text = StringResolver3.GetResourceString(42029) + TextUtilities.UnescapeArgument(cssFindTextBox.Text) + StringResolver3.GetResourceString(42027) + TextUtilities.UnescapeArgument(cssReplaceTextBox.Text) + StringResolver3.GetResourceString(42029);
            // Writing the rule at the row's index keeps cssRules aligned with the list view.
            cssRules[cssRulesListView.SelectedIndices[0]] = cssRule;
        }

        private void RemoveCssRule(object sender, EventArgs e)
        {
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42195), TextUtilities.WarningTitle);
                return;
            }
            // The collection entry goes first because SelectedIndices[0] must be read while the
            // row is still in the list.
            cssRules.RemoveAt(cssRulesListView.SelectedIndices[0]);//remove item out of collection
            cssRulesListView.SelectedItems[0].Remove();
        }
        private void ShowSelectedCssRule(object sender, EventArgs e)
        {
            int index = cssRulesListView.SelectedItems.Count;
            if (index <= 0)
            {
                MessageBoxEx.Show(StringResolver3.GetResourceString(42224), TextUtilities.WarningTitle);
                return;
            }
            // The selected row index is used directly as the cssRules index.
            TextReplacer editAction = cssRules[cssRulesListView.SelectedIndices[0]] as TextReplacer;
            // The boxes get the unescaped keyword and replacement, the form that UpdateCssRule
            // escapes again when saving.
            cssFindTextBox.Text = TextUtilities.UnescapeArgument(editAction.Keyword);
            cssReplaceTextBox.Text = TextUtilities.UnescapeArgument(editAction.Replacement);
            // Nothing in this file disables the Update button again after it is enabled here.
            updateCssRuleButton.Enabled = true;
        }

        private void ReadClassNamesFromCss(string fileName)
        {
            String fileText = File.ReadAllText(fileName);
            // Both the combo box and the saved FindCSSRules are replaced, not merged; a file with
            // no matches leaves both empty.
            cssClassComboBox.Items.Clear();
            Settings.Default.FindCSSRules = new StringCollection();
            // Text matched by this first pattern is removed before the class search, so names
            // inside it are never reported.
            fileText = Regex.Replace(fileText, StringResolver3.GetResourceString(42304), "", MatchOptions);
            MatchCollection classMatches = Regex.Matches(fileText, StringResolver3.GetResourceString(42164), MatchOptions);
            foreach (Match classMatch in classMatches)
            {
                // Groups.Count depends only on the pattern, so this check gives the same result
                // for every match; group 1 holds the name.
                if (classMatch.Groups.Count > 1)
                {
                    //group 1 la variable we are looking for
                    String className = classMatch.Groups[1].Value.Trim();
                    // Checking the combo box keeps it and FindCSSRules identical in content and
                    // order; if a name occurs twice in the file, only its first occurrence is
                    // added.
                    if (!cssClassComboBox.Items.Contains(className) && !className.Contains(StringResolver3.GetResourceString(42324)))
                    {
                        cssClassComboBox.Items.Add(className);
                        Settings.Default.FindCSSRules.Add(className);
                    }
                }
            }
            // Saved once, after all names have been added.
            Settings.Default.Save();
        }

        private void CopySelectedName(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, which leaves the find box unchanged.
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
            string fileText = File.ReadAllText(fileName);
            cssClassComboBox.Items.Clear();
            Settings.Default.FindCSSRules = new StringCollection();
            // Regex.Replace is used only to visit each match; its result is discarded, and
            // AddClassNamesOfStyleBlock does the work for each matched block.
            Regex.Replace(fileText, StringResolver3.GetResourceString(42255), AddClassNamesOfStyleBlock, MatchOptions);
        }

        private string AddClassNamesOfStyleBlock(Match m)
        {
            // Group 1 holds the block's inner text; each block appends to the lists that
            // ReadClassNamesFromHtml cleared.
            if (m.Groups.Count > 1)
            {
                string matchText = m.Groups[1].Value;
                matchText = Regex.Replace(matchText, StringResolver3.GetResourceString(42277), "", MatchOptions);
                MatchCollection styleMatches = Regex.Matches(matchText, StringResolver3.GetResourceString(42281), MatchOptions);
                foreach (Match styleMatch in styleMatches)
                {
                    if (styleMatch.Groups.Count > 1)
                    {
                        //group 1 la variable we are looking for
                        String className = styleMatch.Groups[1].Value.Trim();
                        if (!cssClassComboBox.Items.Contains(className) && !className.Contains(StringResolver3.GetResourceString(42437)))
                        {
                            cssClassComboBox.Items.Add(className);
                            Settings.Default.FindCSSRules.Add(className);
                        }
                    }
                }
                // Runs once per matched block, so a file with three blocks saves three times; if
                // no block matches, the cleared list is never saved.
                Settings.Default.Save();
            }
            // Replacement text for the discarded Replace result.
            return string.Empty;
        }

        private void ImportRulesFromCss(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42446);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            String fileText = File.ReadAllText(openFileDialog.FileName);
            fileText = Regex.Replace(fileText, StringResolver3.GetResourceString(42457), "", MatchOptions);
            cssRuleComboBox.Items.Clear();
            // Both settings lists are reset together so that entry i of ReplaceCSSRules names the
            // rule whose full text is entry i of ReplaceCSSRulesWithCode.
            Settings.Default.ReplaceCSSRules = new StringCollection();
            Settings.Default.ReplaceCSSRulesWithCode = new StringCollection();
            MatchCollection classMatches = Regex.Matches(fileText, StringResolver3.GetResourceString(42477), MatchOptions);
            foreach (Match classMatch in classMatches)
            {
                if (classMatch.Groups.Count > 1)
                {
                    ComboBoxItem cssRuleItem = new ComboBoxItem();
                    // Text shows only group 1 (the name), while Tag and Tooltip keep the whole
                    // trimmed match.
                    cssRuleItem.Text = classMatch.Groups[1].Value.Trim();
                    cssRuleItem.Tag = classMatch.Value.Trim();
                    cssRuleItem.Tooltip = classMatch.Value.Trim();
                    // A duplicate name keeps its first definition; the check runs before both
                    // settings adds, so the two collections stay parallel.
                    if (cssRuleComboBox.FindStringExact(cssRuleItem.Text) < 0 && !cssRuleItem.Text.Contains(StringResolver3.GetResourceString(42489)))
                    {
                        Settings.Default.ReplaceCSSRules.Add(cssRuleItem.Text);
                        Settings.Default.ReplaceCSSRulesWithCode.Add(classMatch.Value.Trim());
                        cssRuleComboBox.Items.Add(cssRuleItem);
                    }
                }
            }
            Settings.Default.Save();
        }

        private void CopySelectedRule(object sender, EventArgs e)
        {
            if (cssRuleComboBox.SelectedIndex < 0)
            {
                return;
            }
            ComboBoxItem selectedItem = cssRuleComboBox.Items[cssRuleComboBox.SelectedIndex] as ComboBoxItem;
            // Tag holds the whole matched rule, so the replace box gets the full rule text rather
            // than just its name.
            cssReplaceTextBox.Text = selectedItem.Tag.ToString();
        }

        private void ImportRulesFromHtml(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringResolver3.GetResourceString(42370);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileText = File.ReadAllText(openFileDialog.FileName);
            cssRuleComboBox.Items.Clear();
            Settings.Default.ReplaceCSSRules = new StringCollection();
            Settings.Default.ReplaceCSSRulesWithCode = new StringCollection();
            // Works like ReadClassNamesFromHtml: each matched block is handled by
            // AddRulesOfStyleBlock and the Replace result is discarded.
            Regex.Replace(fileText, StringResolver3.GetResourceString(42416), AddRulesOfStyleBlock, MatchOptions);
        }

        private string AddRulesOfStyleBlock(Match m)
        {
            if (m.Groups.Count > 1)
            {
                string matchText = m.Groups[1].Value;
                // As in the CSS import, matched text is stripped before rules are searched.
                matchText = Regex.Replace(matchText, StringResolver3.GetResourceString(42594), "", MatchOptions);
                MatchCollection classMatches = Regex.Matches(matchText, StringResolver3.GetResourceString(42582), MatchOptions);
                foreach (Match classMatch in classMatches)
                {
                    if (classMatch.Groups.Count > 1)
                    {
                        ComboBoxItem cssRuleItem = new ComboBoxItem();
                        cssRuleItem.Text = classMatch.Groups[1].Value.Trim();
                        cssRuleItem.Tag = classMatch.Value.Trim();
                        cssRuleItem.Tooltip = classMatch.Value.Trim();
                        if (cssRuleComboBox.FindStringExact(cssRuleItem.Text) < 0 && !cssRuleItem.Text.Contains(StringResolver3.GetResourceString(42614)))
                        {
                            Settings.Default.ReplaceCSSRules.Add(cssRuleItem.Text);
                            Settings.Default.ReplaceCSSRulesWithCode.Add(classMatch.Value.Trim());
                            cssRuleComboBox.Items.Add(cssRuleItem);
                        }
                    }
                }
                // Saved once per matched block, as in AddClassNamesOfStyleBlock.
                Settings.Default.Save();
            }
            return string.Empty;
        }
    }
}
