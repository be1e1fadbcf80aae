/*
 * Event handlers and helpers for the template settings form's option pages. Most handlers read one
 * control's state and then enable, clear or hide related controls. The output-type handlers also
 * swap a matching file extension in outputExtensionTextBox for a fixed replacement. Empty-tag
 * entries are kept in both emptyTagsListView and the emptyTags list, which must stay in the same
 * order. Switching between the first two tabs of tabControl syncs the template editor with the
 * form through the selectedIndex field.
 */
using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Windows.Forms;

namespace WordCleaner
{
	public partial class TemplateManagement : Office2007Form
	{
		/// <summary>
		/// Warns only when optimized output and embedded images are both on and a resolution is
		/// entered, and that resolution is above the table threshold; otherwise it does nothing.
		/// </summary>
		private void CheckImageResolution()
		{
			if (optimizeOutputCheckBox.Checked == true && embedImagesCheckBox.Checked == true && string.IsNullOrEmpty(imageResolutionComboBox.Text) == false)
			{
				int value = int.Parse(imageResolutionComboBox.Text);

				if (value > EmbeddedTables.GetInt32(151))
				{
					MessageBoxEx.Show(StringResolver3.GetResourceString(44889), TextUtilities.WarningTitle, MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// Runs only while optimizeOutputCheckBox is checked. If the dialog returns the expected
		/// result, the image folder goes back to the default and the CSS link and image name boxes
		/// are cleared; any other answer unchecks the option instead.
		/// </summary>
		private void ConfirmOptimizeOutput()
		{
			if (optimizeOutputCheckBox.Checked == true)
			{
				DialogResult dialogResult = MessageBoxEx.Show(StringResolver3.GetResourceString(45054), TextUtilities.WarningTitle, (MessageBoxButtons)EmbeddedTables.GetInt32(39));

				if ((int)dialogResult == EmbeddedTables.GetInt32(4))
				{
					imagesDefaultFolderRadio.Checked = true;
					cssLinkFileTextBox.Text = "";
					imagesNameTextBox.Text = "";
				}
				else
				{
					optimizeOutputCheckBox.Checked = false;
				}
			}
		}

		/// <summary>
		/// Shared by the HTML5, HTML and XHTML handlers, so all three leave the tabs in the same
		/// state.
		/// </summary>
		private void ShowHtmlOutputOptions()
		{
			// The extension is compared in lower case against a set of known values, one of them
			// by prefix. A match is replaced by a single fixed extension, and any other text the
			// user typed is left alone.
			if (outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41177)
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41186)
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41199)
				|| outputExtensionTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41192))
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41205)
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41214))
			{
				outputExtensionTextBox.Text = StringResolver3.GetResourceString(41211);
			}

			// The data file panel is usable only while data export is on.
			dataFileGroupPanel.Enabled = exportDataCheckBox.Checked;

			pdfTabItem.Visible = false;
			fixedHtmlTabItem.Visible = false;
			testTabItem.Visible = true;
			pageTabItem.Visible = false;
		}

		private void OnHtml5OutputChanged(object sender, EventArgs e)
		{
			ShowHtmlOutputOptions();
		}

		private void OnHtmlOutputChanged(object sender, EventArgs e)
		{
			ShowHtmlOutputOptions();
		}

		private void OnXhtmlOutputChanged(object sender, EventArgs e)
		{
			ShowHtmlOutputOptions();
		}

		/// <summary>
		/// Runs when the text radio is checked and when it is unchecked, so every line below has to
		/// give the right state in both directions.
		/// </summary>
		private void OnTextOutputChanged(object sender, EventArgs e)
		{
			// Same extension swap as ShowHtmlOutputOptions, but with a different set of values and
			// a different replacement.
			if (outputExtensionTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41093))
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41102)
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41099)
				|| outputExtensionTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41108))
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41105)
				|| outputExtensionTextBox.Text.ToLower() == StringResolver3.GetResourceString(41114))
			{
				outputExtensionTextBox.Text = StringResolver3.GetResourceString(41127);
			}

			// Every HTML-specific tab is hidden while plain text output is selected and shown
			// again otherwise; the page tab stays hidden either way.
			ruleBlocksTabItem.Visible = outputTextRadio.Checked == false;
			cssTabItem.Visible = outputTextRadio.Checked == false;
			imagesTabItem.Visible = outputTextRadio.Checked == false;
			replaceTabItem.Visible = outputTextRadio.Checked == false;
			tagsTabItem.Visible = outputTextRadio.Checked == false;
			customCodeTabItem.Visible = outputTextRadio.Checked == false;
			cssAddTabItem.Visible = outputTextRadio.Checked == false;
			cssRulesTabItem.Visible = outputTextRadio.Checked == false;
			insertHtmlTabItem.Visible = outputTextRadio.Checked == false;
			tagAttributesTabItem.Visible = outputTextRadio.Checked == false;
			headerFooterTabItem.Visible = outputTextRadio.Checked == false;
			pdfTabItem.Visible = outputTextRadio.Checked == false;
			fixedHtmlTabItem.Visible = outputTextRadio.Checked == false;
			pageTabItem.Visible = false;

			// These resets run on every change, whichever way the radio moved.
			logChangesCheckBox.Checked = false;
			applyStylesCheckBox.Checked = false;
			bodyOnlyCheckBox.Checked = false;
			finalRulesCheckBox.Checked = false;
			extraRulesCheckBox.Checked = false;
			showProgressCheckBox.Checked = false;
			standardRulesCheckBox.Checked = false;
			SetPropertiesCheckBox.Checked = false;
			noCssRadio.Checked = true;
			pageTitleNoneRadio.Checked = true;
			splitAtPageBreaksRadio.Checked = true;

			logChangesCheckBox.Enabled = outputTextRadio.Checked == false;
			splitAtTagRadio.Enabled = outputTextRadio.Checked == false;
			imagesFolderGroupPanel.Enabled = outputTextRadio.Checked == false;
			htmlLayoutGroupPanel.Enabled = outputTextRadio.Checked == false;

			showHiddenTextCheckBox.Checked = true;
			// Hidden text is forced on, and the option stays editable unless PDF output is
			// selected.
			showHiddenTextCheckBox.Enabled = outputPdfRadio.Checked == false;

			testTabItem.Visible = true;
		}

		private void OnNoCssChanged(object sender, EventArgs e)
		{
			customCssFileTextBox.Enabled = false;
			removeUnusedClassesCheckBox.Checked = false;

			// The CSS removal fields are emptied only when no CSS is chosen, and they stay
			// disabled in that case.
			if (noCssRadio.Checked == true)
			{
				cssRemoveRulesTextBox.Text = "";
				cssRemovePropertiesTextBox.Text = "";
			}

			cssRemoveRulesTextBox.Enabled = noCssRadio.Checked == false;
			cssRemovePropertiesTextBox.Enabled = noCssRadio.Checked == false;
		}

		private void OnSeparateCssFileChanged(object sender, EventArgs e)
		{
			customCssFileTextBox.Enabled = false;
		}

		private void OnCustomCssFileChanged(object sender, EventArgs e)
		{
			customCssFileTextBox.Enabled = true;
		}

		private void ValidateCustomCssFile(object sender, EventArgs e)
		{
			if (customCssFileTextBox.Text.Length > 0)
			{
				try
				{
					string returnedValue = Path.GetDirectoryName(customCssFileTextBox.Text.Trim());
					int val = Path.IsPathRooted(customCssFileTextBox.Text) == true ? 0 : 1;

					if (val == 0)
					{
						throw new Exception();
					}
				}
				catch (Exception)
				{
					MainEasyForm.ShowMessage(StringResolver3.GetResourceString(41120), TextUtilities.ErrorTitle);
					customCssFileTextBox.Focus();
				}
			}
		}

		/// <summary>
		/// Adds the trimmed text only if it is not blank. The same entry goes to the list view and
		/// to emptyTags, so both collections keep matching positions.
		/// </summary>
		private void AddEmptyTag(object sender, EventArgs e)
		{
			int CountIndex = emptyTagComboBox.Text.Trim().Length;
			int CountValue = 0;

			if (CountIndex > CountValue)
			{
				emptyTagsListView.Items.Add(emptyTagComboBox.Text.Trim());
				emptyTags.Add(emptyTagComboBox.Text.Trim());
			}
		}

		/// <summary>
		/// Removes by the list view's selected index from emptyTags. This is correct only while
		/// both collections hold the same entries in the same order.
		/// </summary>
		private void RemoveEmptyTag(object sender, EventArgs e)
		{
			int CountIndex = emptyTagsListView.SelectedItems.Count;
			int CountValue = 0;

			if (CountIndex > CountValue)
			{
				emptyTags.RemoveAt(emptyTagsListView.SelectedIndices[0]);
				emptyTagsListView.SelectedItems[0].Remove();
			}
		}

		/// <summary>
		/// Checking delete-all disables manual tag editing and empties both collections together,
		/// so they stay aligned.
		/// </summary>
		private void OnDeleteAllEmptyTagsChanged(object sender, EventArgs e)
		{
			removeEmptyTagButton.Enabled = deleteAllEmptyTagsCheckBox.Checked == false;
			addEmptyTagButton.Enabled = deleteAllEmptyTagsCheckBox.Checked == false;
			emptyTagsListView.Enabled = deleteAllEmptyTagsCheckBox.Checked == false;
			emptyTagComboBox.Enabled = deleteAllEmptyTagsCheckBox.Checked == false;

			if (deleteAllEmptyTagsCheckBox.Checked == true)
			{
				emptyTagsListView.Items.Clear();
				emptyTags.Clear();
			}
		}

		private void OnHelpLabelClick(object sender, EventArgs e)
		{
		}

		private void TestSelectionInRegexTester(object sender, EventArgs e)
		{
			mainForm.ShowRegExpModalForm("", editor.Selection.Text, "");
		}

		private void TestRuleInRegexTester(object sender, EventArgs e)
		{
			mainForm.ShowRegExpModalForm("", ruleFindTextBox.Text, ruleReplaceTextBox.Text);
		}

		private void OnEmbedImagesChanged(object sender, EventArgs e)
		{
			imageResolutionComboBox.Enabled = embedImagesCheckBox.Checked;
			CheckImageResolution();
		}

		/// <summary>
		/// selectedIndex holds the tab shown before this change. Leaving tab 0 for tab 1 refreshes
		/// the editor text from the settings, and leaving tab 1 for tab 0 applies the editor text
		/// back to them.
		/// </summary>
		private void OnSettingsTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			if (selectedIndex == 0)
			{
				if (tabControl.SelectedTabIndex == 1)
				{
					UpdateTemplateText();
				}
			}

			if (selectedIndex == 1)
			{
				if (tabControl.SelectedTabIndex == 0)
				{
					ApplyTemplateText(editor.Text);
				}
			}

			// This has to run last, so that the next change compares against this tab.
			selectedIndex = tabControl.SelectedTabIndex;
		}

		private void SaveOutput(object sender, EventArgs e)
		{
			// Nothing is written until a file path is set. The output editor text is saved with
			// the encoding from settings.
			if (currentFilePath != string.Empty)
			{
				File.WriteAllText(currentFilePath, outputEditor.Text, settings.OutputEncoding);
			}
		}

		private void OnImageFormatChanged(object sender, EventArgs e)
		{
			// JPEG quality can be edited only for the matching image type or AUTO.
			ImageType imageType = ImageFileUtils.ParseImageType(imageFormatComboBox.SelectedItem.ToString());

			if ((int)imageType == EmbeddedTables.GetInt32(39) || ImageFileUtils.ParseImageType(imageFormatComboBox.SelectedItem.ToString()) == ImageType.AUTO)
			{
				jpegQualityComboBox.Enabled = true;
			}
			else
			{
				jpegQualityComboBox.Enabled = false;
			}
		}

		private void OnNormalCssChanged(object sender, EventArgs e)
		{
			customCssFileTextBox.Enabled = (normalCssRadio.Checked == false);
		}

		private void OnInlineCssChanged(object sender, EventArgs e)
		{
			customCssFileTextBox.Enabled = (inlineCssRadio.Checked == false);
			removeUnusedClassesCheckBox.Checked = false;
		}

		private void BrowseDataFile(object sender, EventArgs e)
		{
			openFileDialog.DefaultExt = StringResolver3.GetResourceString(41343);
			openFileDialog.AddExtension = true;
			openFileDialog.Multiselect = false;
			openFileDialog.FileName = "";

			// The dialog opens in the current file's folder only if the box is not blank and that
			// folder exists.
			if (dataFileTextBox.Text.Trim().Length > 0)
			{
				if (Directory.Exists(Path.GetDirectoryName(dataFileTextBox.Text)))
				{
					openFileDialog.InitialDirectory = Path.GetDirectoryName(dataFileTextBox.Text);
				}
			}

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				dataFileTextBox.Text = openFileDialog.FileName;
			}
		}

		private void MoveColumnUp(object sender, EventArgs e)
		{
			if (csvColumnsListView.SelectedItems.Count > 0)
			{
				// For example, moving the item at index 2 removes it and inserts a copy at index
				// 1, which is then selected; an item at index 0 is left where it is.
				int index = csvColumnsListView.SelectedItems[0].Index;

				if (index > 0)
				{
					ListViewItem item = (ListViewItem)csvColumnsListView.SelectedItems[0].Clone();
					csvColumnsListView.Items.RemoveAt(index);
					csvColumnsListView.Items.Insert(index - 1, item).Selected = true;
				}
			}
		}

		private void MoveColumnDown(object sender, EventArgs e)
		{
			if (csvColumnsListView.SelectedItems.Count > 0)
			{
				int index = csvColumnsListView.SelectedItems[0].Index;

				// The last item cannot move down. Otherwise the item is removed and a copy is
				// inserted one position lower and selected.
				if (index < csvColumnsListView.Items.Count - 1)
				{
					ListViewItem item = (ListViewItem)csvColumnsListView.SelectedItems[0].Clone();
					csvColumnsListView.Items.RemoveAt(index);
					csvColumnsListView.Items.Insert(index + 1, item).Selected = true;
				}
			}
		}
	}
}
