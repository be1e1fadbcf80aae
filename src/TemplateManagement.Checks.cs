/*
 * Event handlers for a template-settings form that check field input and keep related controls in
 * step. Each handler reads the current control state, then may warn the user through
 * MainEasyForm.ShowMessage or MessageBoxEx and return focus to the field, or enable, fill or show
 * the dependent controls and tabs. Empty margin inputs are filled from the shared settings field.
 * Length thresholds and on/off flags come from EmbeddedTables.GetInt32, while messages, suffixes
 * and patterns come from StringResolver3.
 */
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
		/// <summary>
		/// Disposes the components container only when disposing is true and it exists, then lets
		/// the base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void CheckCssRemoveBoxes(object c, EventArgs e)
		{
			// If the rules box has trimmed text longer than the table value, a warning is shown,
			// the properties box is cleared and the enabled-state update below is skipped.
			if (this.cssRemoveRulesTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				MainEasyForm.ShowMessage(StringResolver3.GetResourceString(40319), TextUtilities.WarningTitle);
				this.cssRemovePropertiesTextBox.Text = "";
				return;
			}
			// Otherwise the rules box is enabled or disabled, using two table flags, depending on
			// whether the properties box has text.
			if (this.cssRemovePropertiesTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				this.cssRemoveRulesTextBox.Enabled = EmbeddedTables.GetInt32(0) != 0;
			}
			else
			{
				this.cssRemoveRulesTextBox.Enabled = EmbeddedTables.GetInt32(1) != 0;
			}
		}

		private void ValidateCssLinkFile(object c, EventArgs e)
		{
			// The resource suffix is added only when the text does not already end with it, so
			// repeated events do not append it twice.
			if (this.cssLinkFileTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				if (!this.cssLinkFileTextBox.Text.Trim().EndsWith(StringResolver3.GetResourceString(40392)))
				{
					this.cssLinkFileTextBox.Text = this.cssLinkFileTextBox.Text + StringResolver3.GetResourceString(40392);
				}
			}
			if (this.cssLinkFileTextBox.Text.Trim().Length > EmbeddedTables.GetInt32(0))
			{
				// The check runs on the untrimmed text with a UriKind taken from the table; if it
				// fails, the user is warned and focus goes back to the box.
				if (Uri.IsWellFormedUriString(this.cssLinkFileTextBox.Text, (UriKind)EmbeddedTables.GetInt32(0)))
				{
					return;
				}
				MainEasyForm.ShowMessage(StringResolver3.GetResourceString(40406), TextUtilities.WarningTitle);
				this.cssLinkFileTextBox.Focus();
			}
		}

		private void UpdateMarginsState(object c, EventArgs e)
		{
			this.marginsGroupPanel.Enabled = this.enableMarginsCheck.Checked;
			if (!this.enableMarginsCheck.Checked)
			{
				return;
			}
			// Only empty inputs are filled from settings, so margins already typed survive when
			// the checkbox is toggled off and on.
			if (this.marginTopInput.IsEmpty)
			{
				this.marginTopInput.Value = this.settings.TopMarginMm;
			}
			if (this.marginLeftInput.IsEmpty)
			{
				this.marginLeftInput.Value = this.settings.LeftMarginMm;
			}
			if (this.marginBottomInput.IsEmpty)
			{
				this.marginBottomInput.Value = this.settings.BottomMarginMm;
			}
			if (this.marginRightInput.IsEmpty)
			{
				this.marginRightInput.Value = this.settings.MarginRight;
			}
		}

		private void OnImageResolutionLeave(object c, EventArgs e)
		{
			this.CheckImageResolution();
		}

		private void ValidateImagesName(object c, EventArgs e)
		{
			string text = this.imagesNameTextBox.Text.Trim();
			Match match = Regex.Match(text, StringResolver3.GetResourceString(40369));
			// The match must equal the whole trimmed text, so a name that matches the pattern only
			// in part is still rejected.
			if (match.Success && match.Value == text)
			{
				return;
			}
			DevComponents.DotNetBar.MessageBoxEx.Show(StringResolver3.GetResourceString(40512), TextUtilities.ErrorTitle);
			this.imagesNameTextBox.Focus();
		}

		private void OnDotxOutputChanged(object c, EventArgs e)
		{
			this.outputExtensionTextBox.Text = StringResolver3.GetResourceString(40470);
			this.ShowDocumentOutputTabs(this.outputDotxRadio.Checked);
			this.pageTabItem.Visible = EmbeddedTables.GetInt32(1) != 0;
		}

		private void SetOutputExtension(object c, EventArgs e)
		{
			// The extension is read from the sender's Tag, so every CheckBoxX wired to this
			// handler needs a string Tag; any other sender type throws InvalidCastException.
			this.outputExtensionTextBox.Text = (string)((CheckBoxX)c).Tag;
		}

		private void OnConvertAllPagesChanged(object c, EventArgs e)
		{
			// The scale, aspect and antialias options are usable only while the all-pages box is
			// checked.
			this.scaleInput.Enabled = this.convertAllPagesCheckBox.Checked;
			this.keepAspectCheckBox.Enabled = this.convertAllPagesCheckBox.Checked;
			this.antialiasCheckBox.Enabled = this.convertAllPagesCheckBox.Checked;
		}

		private void OnVersionLabelClick(object c, EventArgs e)
		{
		}

		private void ResetShowDocTitle(object c, EventArgs e)
		{
			this.showDocTitleCheckBox.Checked = EmbeddedTables.GetInt32(1) != 0;
		}

		private void OnEpubOutputChanged(object c, EventArgs e)
		{
			this.outputExtensionTextBox.Text = StringResolver3.GetResourceString(40464);
			this.ShowDocumentOutputTabs(this.outputEpubRadio.Checked);
			this.pageTabItem.Visible = EmbeddedTables.GetInt32(1) != 0;
			this.pdfTabItem.Visible = EmbeddedTables.GetInt32(0) != 0;
		}
	}
}
