using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Windows.Forms;

namespace WordCleaner
{
	public partial class TemplateManagement : Office2007Form
	{
		private void ValidateSettingsInput()
		{
			if (historyTrackCheckBox.Checked == true && boldCheckBox.Checked == true && string.IsNullOrEmpty(colorComboBox.Text) == false)
			{
				int value = int.Parse(colorComboBox.Text);

				if (value > EmbeddedTables.GetInt32(151))
				{
					MessageBoxEx.Show(StringResolver3.GetResourceString(44889), TextUtilities.PrimaryValue, MessageBoxButtons.OK);
				}
			}
		}

		private void ConfirmClearEntries()
		{
			if (historyTrackCheckBox.Checked == true)
			{
				DialogResult dialogResult = MessageBoxEx.Show(StringResolver3.GetResourceString(45054), TextUtilities.PrimaryValue, (MessageBoxButtons)EmbeddedTables.GetInt32(39));

				if ((int)dialogResult == EmbeddedTables.GetInt32(4))
				{
					selectionOnlyCheckBox.Checked = true;
					numbersTextBoxFour.Text = "";
					hiddenBox.Text = "";
				}
				else
				{
					historyTrackCheckBox.Checked = false;
				}
			}
		}

		private void UpdateFormatOptionVisibility()
		{
			if (backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41177)
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41186)
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41199)
				|| backupSuffixTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41192))
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41205)
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41214))
			{
				backupSuffixTextBox.Text = StringResolver3.GetResourceString(41211);
			}

			cleanupGroupPanelTwo.Enabled = cleanupBackupCheckBox.Checked;

			dependentTab.Visible = false;
			numbersTabItem.Visible = false;
			aboutTabItem.Visible = true;
			advancedTab.Visible = false;
		}

		private void CloseOnClickOne(object sender, EventArgs e)
		{
			UpdateFormatOptionVisibility();
		}

		private void CloseOnClickTwo(object sender, EventArgs e)
		{
			UpdateFormatOptionVisibility();
		}

		private void CloseOnClickThree(object sender, EventArgs e)
		{
			UpdateFormatOptionVisibility();
		}

		private void UpdateAdvancedOptionVisibility(object sender, EventArgs e)
		{
			if (backupSuffixTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41093))
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41102)
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41099)
				|| backupSuffixTextBox.Text.ToLower().StartsWith(StringResolver3.GetResourceString(41108))
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41105)
				|| backupSuffixTextBox.Text.ToLower() == StringResolver3.GetResourceString(41114))
			{
				backupSuffixTextBox.Text = StringResolver3.GetResourceString(41127);
			}

			historyTabItem.Visible = historyIncludeCheckBox.Checked == false;
			editorTabItem.Visible = historyIncludeCheckBox.Checked == false;
			displayTabItem.Visible = historyIncludeCheckBox.Checked == false;
			rulesTabItem.Visible = historyIncludeCheckBox.Checked == false;
			logTabItem.Visible = historyIncludeCheckBox.Checked == false;
			reportTabItem.Visible = historyIncludeCheckBox.Checked == false;
			snippetsDetailTabItem.Visible = historyIncludeCheckBox.Checked == false;
			reportOptionsTabItem.Visible = historyIncludeCheckBox.Checked == false;
			browserTabItem.Visible = historyIncludeCheckBox.Checked == false;
			snippetsTabItem.Visible = historyIncludeCheckBox.Checked == false;
			reportSettingsTabItem.Visible = historyIncludeCheckBox.Checked == false;
			dependentTab.Visible = historyIncludeCheckBox.Checked == false;
			numbersTabItem.Visible = historyIncludeCheckBox.Checked == false;
			advancedTab.Visible = false;

			autoCheckBox.Checked = false;
			historyLoggingCheckBox.Checked = false;
			backupCompressCheckBox.Checked = false;
			backupOnSaveCheckBox.Checked = false;
			enableCheck.Checked = false;
			backupVerifyCheckBox.Checked = false;
			backupCheck.Checked = false;
			ApplyAllCheckBox.Checked = false;
			wordWrapCheckBox.Checked = true;
			historyPromptCheckBox.Checked = true;
			previewScrollCheckBox.Checked = true;

			autoCheckBox.Enabled = historyIncludeCheckBox.Checked == false;
			previewEnabledCheckBox.Enabled = historyIncludeCheckBox.Checked == false;
			findOptionsGroupPanel.Enabled = historyIncludeCheckBox.Checked == false;
			cleanupGroupPanelSix.Enabled = historyIncludeCheckBox.Checked == false;

			exclusionsCaseCheckBox.Checked = true;
			exclusionsCaseCheckBox.Enabled = dependentTabCheck.Checked == false;

			aboutTabItem.Visible = true;
		}

		private void UpdateTextBoxEnabledState(object sender, EventArgs e)
		{
			logPathTextBox.Enabled = false;
			reportOptionsCheckBox.Checked = false;

			if (wordWrapCheckBox.Checked == true)
			{
				numbersTextBoxThree.Text = "";
				commentBox.Text = "";
			}

			numbersTextBoxThree.Enabled = wordWrapCheckBox.Checked == false;
			commentBox.Enabled = wordWrapCheckBox.Checked == false;
		}

		private void DisablePathTextBox(object sender, EventArgs e)
		{
			logPathTextBox.Enabled = false;
		}

		private void EnablePathTextBox(object sender, EventArgs e)
		{
			logPathTextBox.Enabled = true;
		}

		private void ValidatePathInput(object sender, EventArgs e)
		{
			if (logPathTextBox.Text.Length > 0)
			{
				try
				{
					string returnedValue = Path.GetDirectoryName(logPathTextBox.Text.Trim());
					int val = Path.IsPathRooted(logPathTextBox.Text) == true ? 0 : 1;

					if (val == 0)
					{
						throw new Exception();
					}
				}
				catch (Exception)
				{
					SingletonHolder034.ffv(StringResolver3.GetResourceString(41120), TextUtilities.FallbackValue);
					logPathTextBox.Focus();
				}
			}
		}

		private void AddItemToList(object sender, EventArgs e)
		{
			int CountIndex = exclusionsComboBox.Text.Trim().Length;
			int CountValue = 0;

			if (CountIndex > CountValue)
			{
				DefaultListView.Items.Add(exclusionsComboBox.Text.Trim());
				DefaultNames.Add(exclusionsComboBox.Text.Trim());
			}
		}

		private void RemoveSelectedListItems(object sender, EventArgs e)
		{
			int CountIndex = DefaultListView.SelectedItems.Count;
			int CountValue = 0;

			if (CountIndex > CountValue)
			{
				DefaultNames.RemoveAt(DefaultListView.SelectedIndices[0]);
				DefaultListView.SelectedItems[0].Remove();
			}
		}

		private void UpdateListControlsState(object sender, EventArgs e)
		{
			exclusionsRemoveButton.Enabled = AutoSaveCheckBox.Checked == false;
			exclusionsAddButton.Enabled = AutoSaveCheckBox.Checked == false;
			DefaultListView.Enabled = AutoSaveCheckBox.Checked == false;
			exclusionsComboBox.Enabled = AutoSaveCheckBox.Checked == false;

			if (AutoSaveCheckBox.Checked == true)
			{
				DefaultListView.Items.Clear();
				DefaultNames.Clear();
			}
		}

		private void HandleNoOperation(object sender, EventArgs e)
		{
		}

		private void InsertSelectedText(object sender, EventArgs e)
		{
			mainForm.ShowRegExpModalForm("", editor.Selection.Text, "");
		}

		private void InsertDelimitedText(object sender, EventArgs e)
		{
			mainForm.ShowRegExpModalForm("", patternBox.Text, ruleNameTextBox.Text);
		}

		private void SyncInputEnabledState(object sender, EventArgs e)
		{
			colorComboBox.Enabled = boldCheckBox.Checked;
			ValidateSettingsInput();
		}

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
					SaveTemplate(editor.Text);
				}
			}

			selectedIndex = tabControl.SelectedTabIndex;
		}

		private void SaveTemplateFile(object sender, EventArgs e)
		{
			if (currentFilePath != string.Empty)
			{
				File.WriteAllText(currentFilePath, aboutEditor.Text, settings.OutputEncoding);
			}
		}

		private void UpdateImageOptionState(object sender, EventArgs e)
		{
			ImageType imageType = ImageFileUtils.ParseImageType(fontComboBox.SelectedItem.ToString());

			if ((int)imageType == EmbeddedTables.GetInt32(39) || (int)ImageFileUtils.ParseImageType(fontComboBox.SelectedItem.ToString()) == 0)
			{
				ruleTypeComboBox.Enabled = true;
			}
			else
			{
				ruleTypeComboBox.Enabled = false;
			}
		}

		private void SyncPathEnabledWithCheckbox(object sender, EventArgs e)
		{
			logPathTextBox.Enabled = (highlightCheckBox.Checked == false);
		}

		private void UpdatePathAndResetFlag(object sender, EventArgs e)
		{
			logPathTextBox.Enabled = (exclusionsMatchCheckBox.Checked == false);
			reportOptionsCheckBox.Checked = false;
		}

		private void BrowseForFile2(object sender, EventArgs e)
		{
			openFileDialog.DefaultExt = StringResolver3.GetResourceString(41343);
			openFileDialog.AddExtension = true;
			openFileDialog.Multiselect = false;
			openFileDialog.FileName = "";

			if (cleanupTextBox.Text.Trim().Length > 0)
			{
				if (Directory.Exists(Path.GetDirectoryName(cleanupTextBox.Text)))
				{
					openFileDialog.InitialDirectory = Path.GetDirectoryName(cleanupTextBox.Text);
				}
			}

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				cleanupTextBox.Text = openFileDialog.FileName;
			}
		}

		private void MoveSelectedItemUp(object sender, EventArgs e)
		{
			if (cleanupListView.SelectedItems.Count > 0)
			{
				int index = cleanupListView.SelectedItems[0].Index;

				if (index > 0)
				{
					ListViewItem item = (ListViewItem)cleanupListView.SelectedItems[0].Clone();
					cleanupListView.Items.RemoveAt(index);
					cleanupListView.Items.Insert(index - 1, item).Selected = true;
				}
			}
		}

		private void MoveSelectedItemDown(object sender, EventArgs e)
		{
			if (cleanupListView.SelectedItems.Count > 0)
			{
				int index = cleanupListView.SelectedItems[0].Index;

				if (index < cleanupListView.Items.Count - 1)
				{
					ListViewItem item = (ListViewItem)cleanupListView.SelectedItems[0].Clone();
					cleanupListView.Items.RemoveAt(index);
					cleanupListView.Items.Insert(index + 1, item).Selected = true;
				}
			}
		}
	}
}
