/*
 * Applies rule lines to HTML text held in a string. Each editing method splits a rule on a
 * separator character and checks the field count and tag name. It then rewrites the text with
 * Regex.Replace, using options from RegexOptionsProvider, and returns the result. A malformed rule
 * returns the text unchanged and sends a warning to errorLog through MessageHelper. Smaller
 * helpers validate file names and paths, parse TRUE/FALSE flags, and map option names to FieldCode
 * or ScriptId by their position in a name array.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class TextCleaner
{
	/// <summary>
	/// Reports a value that could not be used, and names the current settings.Title in the message.
	/// </summary>
	private void ReportInvalidValue(string c)
	{
		MessageHelper.ShowMessage("Invalid enum value: " + c + " on file " + settings.Title + StringResolver3.GetResourceString(86026), TextUtilities.ErrorTitle, errorLog);
	}

	public string ValidateFileName(string c)
	{
		string e = c.Trim();
		// The pattern can match an empty run, so Match always succeeds at the first position. The
		// equality test is what rejects a name. For "a?b" the match is only "a", which differs
		// from the input, so string.Empty is returned.
		Match match = Regex.Match(e, "[^\\\\/:*?\"<>|\\x00-\\x1F]*");
		if (match.Success && match.Value == e)
		{
			return e;
		}
		MessageHelper.ShowMessage("Invalid enum value: " + e + ", proceeding with string.Empty", TextUtilities.ErrorTitle, errorLog);
		return string.Empty;
	}

	public string ValidatePath(string c)
	{
		string e = c.Trim();
		// A match needs at least one character, and the first character must not be a quote,
		// slash, < or >. When the input is longer than one character, the last character must be
		// neither whitespace nor a dot. A blank input never matches and falls through to the final
		// message.
		Match match = Regex.Match(e, "((?=.)[^\"\\/<>]([^<>:\"|?*\\x00-\\x1F]*[^\\s.])?)");
		if (match.Success && match.Value == e)
		{
			try
			{
				// The boolean result is discarded. The call matters only if it throws
				// ArgumentException, which turns an otherwise accepted path into string.Empty.
				Path.IsPathRooted(c);
			}
			catch (ArgumentException ex)
			{
				MessageHelper.ShowMessage("Invalid enum value: " + e + StringResolver3.GetResourceString(86392) + ex.Message, TextUtilities.ErrorTitle, errorLog);
				return string.Empty;
			}
			return e;
		}
		MessageHelper.ShowMessage("Invalid enum value: " + e + ", cannot reset safely, using string.Empty", TextUtilities.ErrorTitle, errorLog);
		return string.Empty;
	}

	private void ParseBoolFlag(string c, ref bool e)
	{
		// The comparison ignores case and surrounding blanks, so " True " sets e to true. Any
		// other text leaves e as the caller had it and only shows a warning.
		if (c.Trim().ToUpper() == "TRUE")
		{
			e = true;
		}
		else if (c.Trim().ToUpper() == "FALSE")
		{
			e = false;
		}
		else
		{
			MessageHelper.ShowMessage("Unknown boolean value: " + c, TextUtilities.WarningTitle, errorLog);
		}
	}

	private FieldCode FindOption(string c)
	{
		// This is a linear scan, and the matching index is cast straight to FieldCode, so
		// OptionNames must list names in the enum's numeric order. Both sides are upper-cased, but
		// only the input is trimmed. If a name appears twice, the first one wins.
		for (int i = 0; i < OptionNames.Length; i++)
		{
			if (OptionNames[i].ToUpper() == c.ToUpper().Trim())
			{
				return (FieldCode)i;
			}
		}
		return FieldCode.Unknown;
	}

	private ScriptId FindLegacyOption(string c)
	{
		// This is the same lookup as FindOption, but over LegacyOptionNames, and the index is cast
		// to ScriptId.
		for (uint num = 0u; num < LegacyOptionNames.Length; num++)
		{
			if (LegacyOptionNames[num].ToUpper() == c.ToUpper().Trim())
			{
				return (ScriptId)num;
			}
		}
		return ScriptId.Unknown;
	}

	private string InsertHtmlBeforeOpeningTag(string c, string e)
	{
		// A null result from ParseLine leaves c unchanged. Fields 1 and 3 hold the tag and the
		// inserted text. Unlike the methods below, this one inserts the text without DecodeQuotes
		// or DecodeEscapes.
		string[] array = ParseLine(e, 5, 1);
		if (array == null)
		{
			return c;
		}
		string text = array[1];
		string text2 = array[3];
		c = Regex.Replace(c, StringResolver3.GetResourceString(86620) + text + StringResolver3.GetResourceString(86616), text2 + StringResolver3.GetResourceString(86636), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string InsertHtmlBeforeClosingTag(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		// The separator character comes from EmbeddedTables. A valid rule splits into exactly five
		// fields, and only field 1 (the tag) and field 3 (the inserted text) are read.
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		// The tag is checked with IsValidEntry and then concatenated into the pattern unescaped,
		// so any regex syntax in it takes effect.
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute: " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		// Quotes are decoded before escapes, and every method here that decodes a value uses this
		// order.
		string text2 = DecodeQuotes(array2[3]);
		text2 = DecodeEscapes(text2);
		c = Regex.Replace(c, StringResolver3.GetResourceString(86635) + text + StringResolver3.GetResourceString(86646), text2 + StringResolver3.GetResourceString(86655), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string InsertHtmlAfterClosingTag(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text2 = DecodeQuotes(array2[3]);
		text2 = DecodeEscapes(text2);
		// Here the resource text comes first and the decoded HTML is appended after it in the
		// replacement, which is the reverse of InsertHtmlBeforeClosingTag.
		c = Regex.Replace(c, StringResolver3.GetResourceString(86574) + text + StringResolver3.GetResourceString(86570), StringResolver3.GetResourceString(86590) + text2, RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string RenameTag(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		// Only quotes are decoded at this step, because ReplaceTagName applies DecodeEscapes
		// itself.
		string text2 = DecodeQuotes(array2[3]);
		c = ReplaceTagName(c, text, text2);
		return c;
	}

	private string ReplaceTagName(string c, string e, string f)
	{
		f = DecodeEscapes(f);
		return Regex.Replace(c, "<(/*)?" + e + "(?=[\\s\\r\\n\\u001a>])", "<$1" + f, RegexOptionsProvider.GetOptions(this));
	}

	private string RemoveTagAttribute(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text2 = DecodeQuotes(array2[3]);
		text2 = DecodeEscapes(text2);
		// This prefix is built from the tag and the decoded attribute text and is shared by the
		// three passes below. Each pass appends a different ending and replaces its matches with
		// the same resource text. The passes run in sequence on the already changed string.
		string text3 = StringResolver3.GetResourceString(86692) + text + StringResolver3.GetResourceString(86691) + text2;
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86848), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86717), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86696), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string RemoveAllTagAttributes(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		// This rule carries only a tag, so it must split into exactly three fields.
		if (array2.Length != 3)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		// The replacement repeats the pattern's leading resource text and the tag, then ends with
		// a different resource string.
		c = Regex.Replace(c, StringResolver3.GetResourceString(86907) + text + StringResolver3.GetResourceString(86905), StringResolver3.GetResourceString(86907) + text + StringResolver3.GetResourceString(86795), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string InsertHtmlAfterOpeningTag(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text2 = DecodeQuotes(array2[3]);
		text2 = DecodeEscapes(text2);
		c = Regex.Replace(c, StringResolver3.GetResourceString(86845) + text + StringResolver3.GetResourceString(86840), StringResolver3.GetResourceString(86977) + text2 + StringResolver3.GetResourceString(86989), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string SetAttributeValue(string c, string e)
	{
		e = RemoveCarriageReturns(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		// A valid rule has seven fields: the tag at 1, the attribute name at 3 and the new value
		// at 5. The attribute name is used raw, while the value is decoded.
		if (array2.Length != 7)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsValidEntry(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.WarningTitle, errorLog);
			return c;
		}
		string text3 = array2[3];
		string text2 = DecodeQuotes(array2[5]);
		text2 = DecodeEscapes(text2);
		// Both passes share this tag-plus-attribute prefix and the same opening of the
		// replacement. They differ only in the pattern ending and in the resource string that
		// closes the replacement.
		string text4 = StringResolver3.GetResourceString(87039) + text + StringResolver3.GetResourceString(87034) + text3;
		c = Regex.Replace(c, text4 + StringResolver3.GetResourceString(86916), StringResolver3.GetResourceString(86932) + text2 + StringResolver3.GetResourceString(86929), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text4 + StringResolver3.GetResourceString(86943), StringResolver3.GetResourceString(86932) + text2 + StringResolver3.GetResourceString(86959), RegexOptionsProvider.GetOptions(this));
		return c;
	}
}
