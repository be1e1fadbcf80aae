/*
 * Builds the text of each template section (HTML inserts, header, footer, CSS rules, description,
 * tag lists, tag attributes and replacements) from the form's lists and editors, and also opens
 * the form on an existing or new template and restores its window state. Every Build method joins
 * fixed fragments from StringResolver3 with item values, then passes the result to
 * templateStore.WrapSection with a CodeLevel read from EmbeddedTables. LoadTemplate or OpenFile
 * fills the editor before the form is shown. For a new template, prefixText and templateBody are
 * combined, written to disk and then reopened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ScintillaNET;
using System.Web;
using WordCleaner.Properties;

namespace WordCleaner
{
    public partial class TemplateManagement : DevComponents.DotNetBar.Office2007Form
    {
        private string BuildHtmlInsertsText()
        {
            string text = "";
            foreach (DocumentSetting setting in htmlInserts)
            {
                // InsertPosition is cast to int, and values 0 to 3 each add their own leading
                // fragment. Any other value adds no leading fragment, but the tag and code part
                // below is still appended.
                switch ((int)setting.InsertPosition)
                {
                    case 0:
                        text += StringResolver3.GetResourceString(46785);
                        break;
                    case 1:
                        text += StringResolver3.GetResourceString(46821);
                        break;
                    case 2:
                        text += StringResolver3.GetResourceString(46840);
                        break;
                    case 3:
                        text += StringResolver3.GetResourceString(46748);
                        break;
                }
                // The tag name and HTML code are escaped, while the surrounding fragments are
                // added as they are. An empty htmlInserts list passes an empty string to
                // WrapSection.
                text = text + StringResolver3.GetResourceString(46771)
                    + TemplateText.EscapeText(setting.TagName)
                    + StringResolver3.GetResourceString(46782)
                    + TemplateText.EscapeText(setting.HtmlCode)
                    + StringResolver3.GetResourceString(46778);
            }
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(36), text);
        }

        private string BuildHeaderText()
        {
            // The whole header editor text is escaped as one value and placed between a fixed
            // opening and closing fragment. The footer method below does the same with its own
            // fragments and level.
            string text = StringResolver3.GetResourceString(46916) + TemplateText.EscapeText(headerEditor.Text) + StringResolver3.GetResourceString(46928);
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(19), text);
        }

        private string BuildFooterText()
        {
            string text = StringResolver3.GetResourceString(46938) + TemplateText.EscapeText(footerEditor.Text) + StringResolver3.GetResourceString(46966);
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(87), text);
        }

        private string BuildCssRulesText()
        {
            string text = "";
            foreach (TextReplacer record in cssRules)
            {
                // Each CSS rule becomes one record made of its escaped Keyword and escaped
                // Replacement, in list order.
                text = text + StringResolver3.GetResourceString(46960)
                    + TemplateText.EscapeText(record.Keyword)
                    + StringResolver3.GetResourceString(46863)
                    + TemplateText.EscapeText(record.Replacement)
                    + StringResolver3.GetResourceString(46859);
            }
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(6), text);
        }

        private string BuildDescriptionText()
        {
            string text = "";
            string[] prefixLines = templateDescriptionTextBox.Lines;
            // Every line of the description box, including blank ones, becomes its own record
            // between two fragments. The lines are inserted as typed, without EscapeText.
            for (int i = 0; i < prefixLines.Length; i++)
            {
                string line = prefixLines[i];
                text = text + StringResolver3.GetResourceString(46869) + line + StringResolver3.GetResourceString(46865);
            }
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(4), text);
        }

        private string BuildTagListsText()
        {
            string text = "";
            // The section is written in a fixed order: delete-tag entries, then tags whose
            // attributes are all removed, then attributes, then empty tags, and finally the
            // optional all-empty-tags flag. All four lists end each entry with the same closing
            // fragment.
            foreach (TextFlagPair item in deleteTags)
            {
                // Enabled chooses between two leading fragments, so a disabled tag is still
                // written and keeps its place in the list.
                if (item.Enabled)
                    text = text + StringResolver3.GetResourceString(46876) + item.Text + StringResolver3.GetResourceString(46898);
                else
                    text = text + StringResolver3.GetResourceString(46908) + item.Text + StringResolver3.GetResourceString(46898);
            }
            foreach (string name in deleteAllAttributesTags)
                text = text + StringResolver3.GetResourceString(47041) + name + StringResolver3.GetResourceString(46898);
            foreach (string name in deleteAttributes)
                text = text + StringResolver3.GetResourceString(47077) + name + StringResolver3.GetResourceString(46898);
            foreach (string name in emptyTags)
                text = text + StringResolver3.GetResourceString(47088) + name + StringResolver3.GetResourceString(46898);
            // This flag adds a single fragment after all list entries, not one per tag.
            if (deleteAllEmptyTagsCheckBox.Checked)
                text += StringResolver3.GetResourceString(46991);
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(39), text);
        }

        private string BuildTagAttributesText()
        {
            string text = "";
            foreach (NameValuePair entry in tagAttributes)
            {
                text = text + StringResolver3.GetResourceString(47010)
                    + TemplateText.EscapeText(entry.Key)
                    + StringResolver3.GetResourceString(47038)
                    + TemplateText.EscapeText(entry.Value)
                    + StringResolver3.GetResourceString(47034);
            }
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(28), text);
        }

        private string GetRuleBlockText(CodeLevel level)
        {
            // Returns the block of the first entry in ruleBlocks whose Label equals the looked-up
            // label for this level. When nothing matches, or ruleBlocks is empty, the value falls
            // back to templateStore.Get(level).
            foreach (CommentBlock block in ruleBlocks)
            {
                if (block.Label == templateStore.Lookup(level))
                    return block.Block;
            }
            return templateStore.Get(level);
        }

        private string BuildReplacementsText()
        {
            string text = "";
            // Each record's fields are joined with separator and closed with ending. Active rules
            // with an empty Key, active rules with a Key, and inactive rules each use their own
            // leading fragment. ReplaceCount adds a count field only when it is positive. For
            // example, an active item with Key "k", Title "t", Description "d" and ReplaceCount 2
            // produces fragment(43128) + "k" + sep + "t" + sep + "d" + sep + "2" + ending.
            string separator = StringResolver3.GetResourceString(43096);
            string ending = StringResolver3.GetResourceString(43108);
            foreach (ListItem item in replaceRules)
            {
                if (item.IsActive)
                {
                    // Key must not be null here, because its Length is read.
                    if (item.Key.Length == 0)
                    {
                        if (item.ReplaceCount > 0)
                            text = text + StringResolver3.GetResourceString(43076) + item.Title + separator + item.Description + separator + item.ReplaceCount.ToString() + ending;
                        else
                            text = text + StringResolver3.GetResourceString(43118) + item.Title + separator + item.Description + ending;
                    }
                    else
                    {
                        if (item.ReplaceCount > 0)
                            text = text + StringResolver3.GetResourceString(43128) + item.Key + separator + item.Title + separator + item.Description + separator + item.ReplaceCount.ToString() + ending;
                        else
                            text = text + StringResolver3.GetResourceString(43045) + item.Key + separator + item.Title + separator + item.Description + ending;
                    }
                }
                else
                {
                    // Inactive rules never write the Key, even when one is set.
                    if (item.ReplaceCount > 0)
                        text = text + StringResolver3.GetResourceString(43204) + item.Title + separator + item.Description + separator + item.ReplaceCount.ToString() + ending;
                    else
                        text = text + StringResolver3.GetResourceString(43217) + item.Title + separator + item.Description + ending;
                }
            }
            return templateStore.WrapSection((CodeLevel)EmbeddedTables.GetInt32(3), text);
        }

        private void UpdateEditorText()
        {
            // The editor shows prefixText followed by templateBody, so after changing either field
            // this must be called again for the editor to reflect it.
            editor.Text = prefixText + templateBody;
        }

        private void LoadTemplate(String fileName)
        {
            // Switches to tab 1 first, so the raw template text appears in the editor on that
            // page.
            tabControl.SelectedTabIndex = 1;
            CleanupOptions cleanupOptions = new CleanupOptions();
            // The cleaner gets fresh options and the shared settings by reference, so whatever
            // ReadTemplate stores in settings is in place when InputEncoding is read on the next
            // lines.
            TextCleaner cleaner = new TextCleaner(ref settings, ref cleanupOptions);
            cleaner.ReadTemplate(fileName);
            // The file is read a second time, as plain text with the encoding that settings now
            // holds, and the editor is set to that same encoding.
            string content = File.ReadAllText(fileName, settings.InputEncoding);
            editor.Encoding = settings.InputEncoding;
            editor.Text = content;
            // This call comes after the editor text is assigned.
            this.ClearModifiedFlags();
        }

        public void ShowDialog(String templateFileName, Boolean advancedEditor, CleanerOptions globalSettings, MainEasyForm mainFrm)
        {
            // Stores a clone of globalSettings in baseTemplate rather than the passed object
            // itself.
            templatePath = templateFileName;
            this.baseTemplate = (CleanerOptions)globalSettings.Clone();
            this.mainForm = mainFrm;
            this.SetTitleFromFile(templateFileName);
            // The advanced editor loads the raw file text through LoadTemplate, and otherwise
            // OpenFile handles it. Show then displays the form modelessly and returns at once.
            if (advancedEditor)
                this.LoadTemplate(templateFileName);
            else
                this.OpenFile(templateFileName);
            this.Show();
        }

        /// <summary>
        /// Show the dialog box directly with new template creation page.
        /// </summary>
        /// <param name="templateFileName">The template file name</param>
        /// <param name="advancedEditor">True if this is an advanced dialog</param>
        /// <param name="globalSettings">The template setting object</param>
        /// <param name="mainFrm">The MainEasyForm object</param>
        public void ShowDialogNewTemplate(String templateFileName, Boolean advancedEditor, CleanerOptions globalSettings, MainEasyForm mainFrm)
        {
            templatePath = templateFileName;
            this.baseTemplate = (CleanerOptions)globalSettings.Clone();
            this.mainForm = mainFrm;
            this.SetTitleFromFile(templateFileName);
            // Settings start as a second clone of baseTemplate, and prefixText is generated from
            // them. UpdateEditorText then joins it with templateBody in the editor.
            settings = (CleanerOptions)baseTemplate.Clone();
            prefixText = this.BuildTemplateText(settings);
            this.UpdateEditorText();
            this.ApplySettings(settings);
            // The editor text is written to disk before OpenFile runs, so that OpenFile finds the
            // file. WriteAllText replaces an existing file with that name.
            File.WriteAllText(templateFileName, this.editor.Text, this.settings.InputEncoding);
            this.OpenFile(templateFileName);
            this.Show();
        }

        /// <summary>
        /// Method to initialize UI title.
        /// </summary>
        /// <param name="fileName">The given string</param>
        private void SetTitleFromFile(String fileName)
        {
            // Both the window title and the name box use the file name without folder or
            // extension, so "templates/report.tpl" gives "report".
            this.Text = StringResolver3.GetResourceString(43232) + Path.GetFileNameWithoutExtension(fileName);
            this.fileNameBox.Text = Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>
        /// Method to load UI settings
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            logChangesCheckBox.Checked = ApplicationRegistry.GetFlag(AppRegistry.LogTemplateChanges);
            sampleTextBox.Text = Settings.Default.TemplatePreviewFileName;

            // set size
            if (Settings.Default.TemplateManagementMaximized)
                this.WindowState = FormWindowState.Maximized;
            else
            {
                // The size is applied only when both dimensions are positive, and the location
                // only when both coordinates are non-negative. A stored size of 0×0 therefore
                // keeps the designer size, and a position with a negative X keeps the default
                // location.
                if (Settings.Default.TemplateManagementSize.Width > 0 && Settings.Default.TemplateManagementSize.Height > 0) this.Size = Settings.Default.TemplateManagementSize;
                if (Settings.Default.TemplateManagementPosition.X >= 0 && Settings.Default.TemplateManagementPosition.Y >= 0) this.Location = Settings.Default.TemplateManagementPosition;
            }

            // Configures the Scintilla output view: the width of margin 0, the language, wrapping
            // at any character, and wrap markers at both line start and line end.
            outputEditor.Margins[0].Width = EmbeddedTables.GetInt32(41);
            outputEditor.ConfigurationManager.Language = StringResolver3.GetResourceString(43140);
            outputEditor.LineWrapping.Mode = LineWrappingMode.Char;
            outputEditor.LineWrapping.VisualFlags = LineWrappingVisualFlags.End | LineWrappingVisualFlags.Start;

            codeSnippetComboBox.Items.Clear();
            foreach (LanguageOption language in codeSnippets.CodeList)
            {
                DevComponents.DotNetBar.ComboBoxItem item = new DevComponents.DotNetBar.ComboBoxItem();
                item.Text = language.Method;
                this.codeSnippetComboBox.Items.Add(item);
            }

            // The CSS class list is cleared only when the stored collection exists, so otherwise
            // the designer items remain.
            if (Settings.Default.FindCSSRules != null)
            {
                this.cssClassComboBox.Items.Clear();

                foreach (string entry in Settings.Default.FindCSSRules)
                    cssClassComboBox.Items.Add(entry);
            }

            if (Settings.Default.ReplaceCSSRules != null && Settings.Default.ReplaceCSSRulesWithCode != null)
            {
                cssRuleComboBox.Items.Clear();
                // Display texts and code values are paired by index, with the text shown and the
                // code kept in Tag. The loop length comes from ReplaceCSSRules alone.
                for (int i = 0; i < Settings.Default.ReplaceCSSRules.Count; i++)
                {
                    DevComponents.DotNetBar.ComboBoxItem item = new DevComponents.DotNetBar.ComboBoxItem();
                    item.Text = Settings.Default.ReplaceCSSRules[i];
                    item.Tag = Settings.Default.ReplaceCSSRulesWithCode[i];
                    cssRuleComboBox.Items.Add(item);
                }
            }

            previewBrowser.DocumentText = StringResolver3.GetResourceString(43137);

            // This changes the color table of the global renderer. Removing the outer border for
            // the Default and Disabled states therefore affects every BlueWithBackground button
            // drawn by that renderer, not only buttons on this form.
            DevComponents.DotNetBar.Rendering.Office2007ColorTable colorTable = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable;
            DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTable buttonColors = colorTable.ButtonItemColors[Enum.GetName(typeof(DevComponents.DotNetBar.eButtonColor), DevComponents.DotNetBar.eButtonColor.BlueWithBackground)];
            buttonColors.Default.OuterBorderWidth = 0;
            buttonColors.Disabled.OuterBorderWidth = 0;
        }
    }
}
