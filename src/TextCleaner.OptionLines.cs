/*
 * Applies single-line commands from a custom replacement script, either to the page content or to
 * the cleaner's settings. Each command is stripped of carriage returns and split on one separator
 * character into fields, and value fields are decoded by DecodeQuotes and DecodeEscapes.
 * ReplaceCssClass and RemoveCssStylesExcept rewrite CSS, SetPageTitle sets the title, and
 * ApplyOptionLine routes a name/value pair to a legacy switch or to TryApplyOption. Bad formats
 * and exceptions are reported through MessageHelper into errorLog, and the content is returned as
 * it stood. RemoveCssStylesExcept fills keptProperties, which its KeepListedProperties callback
 * then reads.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

public partial class TextCleaner
{
	/// <summary>
	/// Needs exactly five fields: the find text is at index 1 and the replacement at index 3. With
	/// a separate CSS file, that file is rewritten and the content is taken from the replacer. With
	/// inline CSS, an empty CSS string is passed. In NoCSS mode nothing changes.
	/// </summary>
	private string ReplaceCssClass(string content, string rule)
	{
		rule = this.RemoveCarriageReturns(rule);
		string[] array = rule.Split(new char[]
		{
			(char)EmbeddedTables.GetInt32(262)
		});
		if (array.Length != 5)
		{
			MessageHelper.ShowMessage("Custom replacement " + this.settings.Title + " has incorrect format - " + rule, TextUtilities.WarningTitle, this.errorLog);
			return content;
		}
		string findText = this.DecodeQuotes(array[1]);
		string replaceText = this.DecodeQuotes(array[3]);
		// Only the replacement text goes through DecodeEscapes; the find text gets DecodeQuotes
		// alone.
		replaceText = DecodeEscapes(replaceText);
		try
		{
			if (this.settings.CssMode != WordCleaner.CSSType.NoCSS)
			{
				if (this.settings.CssMode == WordCleaner.CSSType.CSSInSeparateFile || this.settings.CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile)
				{
					if (File.Exists(this.settings.CssFilePath))
					{
						string text = File.ReadAllText(this.settings.CssFilePath);
						CssClassReplacer replacer = new CssClassReplacer(text, content);
						ReplacementExecutor.Execute(replacer, findText, replaceText);
						text = replacer.Css;
						// The file is written before the plain text is taken, so an exception in
						// GetPlainText still leaves the CSS file changed while content stays as it
						// was.
						File.WriteAllText(this.settings.CssFilePath, text);
						content = ReplacerPlainText.GetPlainText(replacer);
					}
					else
					{
						MessageHelper.ShowMessage("Custom replacement file " + this.settings.CssFilePath + " does not exist.", TextUtilities.ErrorTitle, this.errorLog);
					}
				}
				else
				{
					CssClassReplacer replacer2 = new CssClassReplacer(string.Empty, content);
					ReplacementExecutor.Execute(replacer2, findText, replaceText);
					content = ReplacerPlainText.GetPlainText(replacer2);
				}
			}
		}
		catch (Exception ex)
		{
			MessageHelper.ShowMessage(ex.Message, "Custom Replacement with HTML/RTF Replacement", this.errorLog);
		}
		return content;
	}

	/// <summary>
	/// Needs exactly three fields; index 1 is a comma-separated list of property names to keep in
	/// every brace-delimited block.
	/// </summary>
	private string RemoveCssStylesExcept(string content, string rule)
	{
		rule = this.RemoveCarriageReturns(rule);
		string[] array = rule.Split(new char[]
		{
			(char)EmbeddedTables.GetInt32(262)
		});
		if (array.Length != 3)
		{
			MessageHelper.ShowMessage("Custom replacement wildcards " + this.settings.Title + " has incorrect format - " + rule, TextUtilities.WarningTitle, this.errorLog);
			return content;
		}
		string item = this.DecodeQuotes(array[1]);
		try
		{
			// A fresh table on each call, so names from earlier rules never carry over.
			this.keptProperties = new Hashtable();
			// Entries are trimmed and blanks skipped. The indexer assignment below lets a repeated
			// name such as "color, color" overwrite itself instead of throwing as Add would.
			if (item.Trim().Length > 0 && !item.Contains(","))
			{
				this.keptProperties.Add(item.Trim(), 1);
			}
			else
			{
				string[] array2 = item.Split(new char[]
				{
					','
				});
				if (array2.Length > 0)
				{
					string[] array3 = array2;
					for (int i = 0; i < array3.Length; i++)
					{
						string text = array3[i];
						if (text.Trim().Length > 0)
						{
							this.keptProperties[text.Trim()] = 1;
						}
					}
				}
			}
			// A list with no usable names, such as ",,", leaves the content untouched rather than
			// emptying every block.
			if (this.keptProperties.Count > 0)
			{
				MatchEvaluator evaluator = new MatchEvaluator(this.KeepListedProperties);
				// The lazy match makes each block run from an opening brace to the nearest closing
				// brace.
				content = Regex.Replace(content, "\\{(.+?)\\}", evaluator, (RegexOptions)EmbeddedTables.GetInt32(11));
			}
		}
		catch (Exception ex)
		{
			MessageHelper.ShowMessage(ex.Message, "Custom Replacement Wildcards", this.errorLog);
		}
		return content;
	}

	/// <summary>
	/// Splits the block body on ';' and each declaration on a separator character. It keeps a
	/// declaration only if it has exactly two parts and its trimmed name is listed. Kept
	/// declarations retain their original text, including leading spaces, and are re-joined with
	/// ";\r\n". With kept name color, a block holding color and margin comes back with only its
	/// color declaration; a block with no kept names becomes "{}".
	/// </summary>
	private string KeepListedProperties(Match m)
	{
		string[] array = m.Groups[1].Value.Split(new char[]
		{
			';'
		});
		string text = "";
		for (int i = 0; i < array.Length; i++)
		{
			string text2 = array[i];
			string[] parts = text2.Split(new char[]
			{
				(char)EmbeddedTables.GetInt32(16)
			});
			if (parts.Length == 2 && this.keptProperties.ContainsKey(parts[0].Trim()))
			{
				if (text.Length > 0)
				{
					text += ";\r\n";
				}
				text += text2;
			}
		}
		if (text.Length > 0)
		{
			return "{" + text + "}";
		}
		return "{}";
	}

	private string SetPageTitle(string content, string replacement)
	{
		try
		{
			// An existing match is replaced in place; otherwise ReplaceTagName builds the title
			// markup.
			if (Regex.IsMatch(content, StringResolver3.GetResourceString(89074), RegexOptions.IgnoreCase))
			{
				// Doubling "$" keeps a title like "Cost $1" literal, since Regex.Replace would
				// otherwise read "$1" as a group reference.
				content = Regex.Replace(content, StringResolver3.GetResourceString(89082), StringResolver3.GetResourceString(89074) + replacement.Replace("$", "$$") + StringResolver3.GetResourceString(88980), RegexOptionsProvider.GetOptions(this));
			}
			else
			{
				content = this.ReplaceTagName(content, StringResolver3.GetResourceString(88989), StringResolver3.GetResourceString(89074) + replacement.Replace("$", "$$") + StringResolver3.GetResourceString(88980));
			}
		}
		catch (Exception ex)
		{
			MessageHelper.ShowMessage(ex.Message, TextUtilities.ErrorTitle, this.errorLog);
		}
		return content;
	}

	internal RegexOptions GetRegexOptions()
	{
		return this.regexOptions;
	}

	/// <summary>
	/// A fixed three-character suffix is set aside before the substitution and appended afterwards,
	/// so the substitution never alters it. Strings of three characters or fewer are not checked
	/// for it.
	/// </summary>
	private string DecodeQuotes(string content)
	{
		bool trimmed = false;
		if (content.Length > 3 && content.Substring(content.Length - 3, 3) == StringResolver3.GetResourceString(88998))
		{
			content = content.Substring(0, content.Length - 3);
			trimmed = true;
		}
		string result = Regex.Replace(content, Regex.Escape(StringResolver3.GetResourceString(88994)) + StringResolver3.GetResourceString(88992), StringResolver3.GetResourceString(89006));
		if (trimmed)
		{
			result += StringResolver3.GetResourceString(88998);
		}
		return result;
	}

	private string ReplaceSpacing(string s)
	{
		return s.Replace("\\t", "\t");
	}

	/// <summary>
	/// The three replacements run in order, and each one sees the output of the one before.
	/// </summary>
	public static string DecodeEscapes(string content)
	{
		content = content.Replace(StringResolver3.GetResourceString(89016), StringResolver3.GetResourceString(89159));
		content = content.Replace(StringResolver3.GetResourceString(89157), StringResolver3.GetResourceString(89152));
		content = content.Replace(StringResolver3.GetResourceString(89166), StringResolver3.GetResourceString(89165));
		return content;
	}

	/// <summary>
	/// Returns null when the field count differs from expectedCount or the entry at checkIndex
	/// fails IsValidEntry. A checkIndex of 0 skips that check.
	/// </summary>
	private string[] ParseLine(string line, int expectedCount, int checkIndex)
	{
		line = this.RemoveCarriageReturns(line);
		string[] parts = line.Split(new char[]
		{
			(char)EmbeddedTables.GetInt32(262)
		});
		if (parts.Length != expectedCount)
		{
			MessageHelper.ShowMessage(StringResolver3.GetResourceString(89163) + this.settings.Title + StringResolver3.GetResourceString(89214) + line, TextUtilities.WarningTitle, this.errorLog);
			return null;
		}
		if (checkIndex > 0)
		{
			string entry = parts[checkIndex];
			if (!this.IsValidEntry(entry))
			{
				MessageHelper.ShowMessage(string.Concat(new string[]
				{
					StringResolver3.GetResourceString(89163),
					this.settings.Title,
					StringResolver3.GetResourceString(89182),
					entry,
					StringResolver3.GetResourceString(89198),
					line
				}), TextUtilities.ErrorTitle, this.errorLog);
				return null;
			}
		}
		if (parts.Length >= 3)
		{
			parts[1] = this.DecodeQuotes(parts[1]);
			parts[1] = DecodeEscapes(parts[1]);
		}
		// Fields 3 and 5 are decoded only when the already-decoded field 1 is none of four
		// reserved values, and only when the line has enough fields to hold them.
		if (parts.Length > 1 && parts[1] != StringResolver3.GetResourceString(89103) && parts[1] != StringResolver3.GetResourceString(89112) && parts[1] != StringResolver3.GetResourceString(89133) && parts[1] != StringResolver3.GetResourceString(89137))
		{
			if (parts.Length >= 5)
			{
				parts[3] = this.DecodeQuotes(parts[3]);
				parts[3] = DecodeEscapes(parts[3]);
			}
			if (parts.Length >= 7)
			{
				parts[5] = this.DecodeQuotes(parts[5]);
				parts[5] = DecodeEscapes(parts[5]);
			}
		}
		return parts;
	}

	/// <summary>
	/// Expects five fields, with the option name at index 1 and its value at index 3.
	/// </summary>
	private void ApplyOptionLine(string command)
	{
		string[] parts = this.ParseLine(command, 5, 0);
		if (parts == null)
		{
			return;
		}
		string name = parts[1];
		string value = parts[3];
		ScriptId id = this.FindLegacyOption(name);
		// A FieldCode result means the name is not a legacy option, so it is looked up with
		// FindOption instead. An unknown name or a failed TryApplyOption is reported and nothing
		// is set.
		if (id == ScriptId.FieldCode)
		{
			FieldCode code = this.FindOption(name);
			if (code == FieldCode.Unknown)
			{
				MessageHelper.ShowMessage(StringResolver3.GetResourceString(89332) + command + StringResolver3.GetResourceString(89239) + this.settings.Title, TextUtilities.ErrorTitle, this.errorLog);
				return;
			}
			if (!this.TryApplyOption(code, value))
			{
				MessageHelper.ShowMessage(StringResolver3.GetResourceString(89281) + command, TextUtilities.ErrorTitle, this.errorLog);
			}
			return;
		}
		this.ApplyLegacyOption(id, value);
	}

	/// <summary>
	/// Each id is tested on its own, and ids not listed here are ignored. A value is compared after
	/// trimming and upper-casing, and anything that does not match, including an empty value,
	/// selects the alternative setting.
	/// </summary>
	private void ApplyLegacyOption(ScriptId id, string value)
	{
		if (id == ScriptId.OutputFormat)
		{
			if (value.Trim().ToUpper() == StringResolver3.GetResourceString(89254))
			{
				this.settings.OutputFormat = WordCleaner.OutputType.TXT;
			}
			else
			{
				this.settings.OutputFormat = WordCleaner.OutputType.HTML;
			}
		}
		// Blank values are ignored; a non-empty path is stored only if the directory exists,
		// otherwise an error is shown.
		if (id == ScriptId.OutputDirectory && value.Trim().Length > 0)
		{
			if (Directory.Exists(value))
			{
				this.settings.HeaderText = value;
			}
			else
			{
				MessageHelper.ShowMessage(string.Concat(new string[]
				{
					StringResolver3.GetResourceString(89253),
					this.settings.Title,
					StringResolver3.GetResourceString(89433),
					value,
					StringResolver3.GetResourceString(89468)
				}), TextUtilities.ErrorTitle, this.errorLog);
			}
		}
		if (id == ScriptId.CleanMode)
		{
			if (value.Trim().ToUpper() == StringResolver3.GetResourceString(89254))
			{
				this.settings.CleanMode = ConversionMode.On;
			}
			else
			{
				this.settings.CleanMode = ConversionMode.Off;
			}
		}
		if (id == ScriptId.EntityKind)
		{
			if (value.Trim().ToUpper() == StringResolver3.GetResourceString(89254))
			{
				this.settings.EntityKind = EntityConverter.ENTITY_TYPE.NUMERIC;
			}
			else
			{
				this.settings.EntityKind = EntityConverter.ENTITY_TYPE.NAMED;
			}
		}
	}
}
