using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

namespace WordCleaner
{
	public partial class TemplateManagement : Office2007Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ValidateTitleBox(object c, EventArgs e)
		{
			if (this.numbersTextBoxThree.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				SingletonHolder034.ffv(StringResolver3.GetResourceString(40319), TextUtilities.PrimaryValue);
				this.commentBox.Text = "";
				return;
			}
			if (this.commentBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				this.numbersTextBoxThree.Enabled = EmbeddedTables.GetInt32(0) != 0;
			}
			else
			{
				this.numbersTextBoxThree.Enabled = EmbeddedTables.GetInt32(1) != 0;
			}
		}

		private void ValidateUrlBox(object c, EventArgs e)
		{
			if (this.numbersTextBoxFour.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				if (!this.numbersTextBoxFour.Text.Trim().EndsWith(StringResolver3.GetResourceString(40392)))
				{
					this.numbersTextBoxFour.Text = this.numbersTextBoxFour.Text + StringResolver3.GetResourceString(40392);
				}
			}
			if (this.numbersTextBoxFour.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				if (Uri.IsWellFormedUriString(this.numbersTextBoxFour.Text, (UriKind)EmbeddedTables.GetInt32(0)))
				{
					return;
				}
				SingletonHolder034.ffv(StringResolver3.GetResourceString(40406), TextUtilities.PrimaryValue);
				this.numbersTextBoxFour.Focus();
			}
		}

		private void UpdateMarginsState(object c, EventArgs e)
		{
			this.measureGroupPanel.Enabled = this.enableMarginsCheck.Checked;
			if (!this.enableMarginsCheck.Checked)
			{
				return;
			}
			if (this.leftMarginInput.IsEmpty)
			{
				this.leftMarginInput.Value = this.settings.MarginBottom;
			}
			if (this.measureDoubleInputFour.IsEmpty)
			{
				this.measureDoubleInputFour.Value = this.settings.LeftMarginMm;
			}
			if (this.measureDoubleInputTwo.IsEmpty)
			{
				this.measureDoubleInputTwo.Value = this.settings.BottomMarginMm;
			}
			if (this.bottomMarginInput.IsEmpty)
			{
				this.bottomMarginInput.Value = this.settings.MarginRight;
			}
		}

		private void ReloadSettings(object c, EventArgs e)
		{
			this.ValidateSettingsInput();
		}

		private void ValidateSearchPattern(object c, EventArgs e)
		{
			string text = this.hiddenBox.Text.Trim();
			Match match = Regex.Match(text, StringResolver3.GetResourceString(40369));
			if (match.Success && match.Value == text)
			{
				return;
			}
			DevComponents.DotNetBar.MessageBoxEx.Show(StringResolver3.GetResourceString(40512), TextUtilities.FallbackValue);
			this.hiddenBox.Focus();
		}

		private void UpdateAdvancedTabs(object c, EventArgs e)
		{
			this.backupSuffixTextBox.Text = StringResolver3.GetResourceString(40470);
			this.ShowDocumentOutputTabs(this.autoSaveCheck.Checked);
			this.advancedTab.Visible = EmbeddedTables.GetInt32(1) != 0;
		}

		private void SetOutputExtension(object c, EventArgs e)
		{
			this.backupSuffixTextBox.Text = (string)((CheckBoxX)c).Tag;
		}

		private void UpdateLinkOptions(object c, EventArgs e)
		{
			this.linkSpacingInput.Enabled = this.enableLinksCheck.Checked;
			this.linkOptionOneCheck.Enabled = this.enableLinksCheck.Checked;
			this.linkOptionTwoCheck.Enabled = this.enableLinksCheck.Checked;
		}

		private void OnPlaceholderClick(object c, EventArgs e)
		{
		}

		private void SetResetCheckDefault(object c, EventArgs e)
		{
			this.measureCheckBoxEighteen.Checked = EmbeddedTables.GetInt32(1) != 0;
		}

		private void UpdateTabVisibility(object c, EventArgs e)
		{
			this.backupSuffixTextBox.Text = StringResolver3.GetResourceString(40464);
			this.ShowDocumentOutputTabs(this.lockCheck.Checked);
			this.advancedTab.Visible = EmbeddedTables.GetInt32(1) != 0;
			this.dependentTab.Visible = EmbeddedTables.GetInt32(0) != 0;
		}
	}
}
