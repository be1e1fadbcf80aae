using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class TextCleaner
{
	private void ReportDocumentError(string c)
	{
		MessageHelper.ShowMessage("Invalid enum value: " + c + " on file " + settings.Title + StringResolver3.GetResourceString(86026), TextUtilities.FallbackValue, errorLog);
	}

	public string ValidateName(string c)
	{
		string e = c.Trim();
		Match match = Regex.Match(e, "[^\\\\/:*?\"<>|\\x00-\\x1F]*");
		if (match.Success && match.Value == e)
		{
			return e;
		}
		MessageHelper.ShowMessage("Invalid enum value: " + e + ", proceeding with string.Empty", TextUtilities.FallbackValue, errorLog);
		return string.Empty;
	}

	public string ValidatePath(string c)
	{
		string e = c.Trim();
		Match match = Regex.Match(e, "((?=.)[^\"\\/<>]([^<>:\"|?*\\x00-\\x1F]*[^\\s.])?)");
		if (match.Success && match.Value == e)
		{
			try
			{
				Path.IsPathRooted(c);
			}
			catch (ArgumentException ex)
			{
				MessageHelper.ShowMessage("Invalid enum value: " + e + StringResolver3.GetResourceString(86392) + ex.Message, TextUtilities.FallbackValue, errorLog);
				return string.Empty;
			}
			return e;
		}
		MessageHelper.ShowMessage("Invalid enum value: " + e + ", cannot reset safely, using string.Empty", TextUtilities.FallbackValue, errorLog);
		return string.Empty;
	}

	private void ParseBoolFlag(string c, ref bool e)
	{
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
			MessageHelper.ShowMessage("Unknown boolean value: " + c, TextUtilities.PrimaryValue, errorLog);
		}
	}

	private FieldCode FindLanguage(string c)
	{
		for (int i = 0; i < KnownLanguages.Length; i++)
		{
			if (KnownLanguages[i].ToUpper() == c.ToUpper().Trim())
			{
				return (FieldCode)i;
			}
		}
		return FieldCode.Unknown;
	}

	private ScriptId FindScript(string c)
	{
		for (uint num = 0u; num < KnownScripts.Length; num++)
		{
			if (KnownScripts[num].ToUpper() == c.ToUpper().Trim())
			{
				return (ScriptId)num;
			}
		}
		return ScriptId.Unknown;
	}

	private string ReplaceTemplate(string c, string e)
	{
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

	private string ReplaceDirectiveValue(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute: " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text2 = TrimTrailingSuffix(array2[3]);
		text2 = CleanText(text2);
		c = Regex.Replace(c, StringResolver3.GetResourceString(86635) + text + StringResolver3.GetResourceString(86646), text2 + StringResolver3.GetResourceString(86655), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string ReplaceCounter(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text2 = TrimTrailingSuffix(array2[3]);
		text2 = CleanText(text2);
		c = Regex.Replace(c, StringResolver3.GetResourceString(86574) + text + StringResolver3.GetResourceString(86570), StringResolver3.GetResourceString(86590) + text2, RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string ReplaceFileReference(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text2 = TrimTrailingSuffix(array2[3]);
		c = ReplaceEscaped(c, text, text2);
		return c;
	}

	private string ReplaceEscaped(string c, string e, string f)
	{
		f = CleanText(f);
		return Regex.Replace(c, "<(/*)?" + e + "(?=[\\s\\r\\n\\u001a>])", "<$1" + f, RegexOptionsProvider.GetOptions(this));
	}

	private string ReplaceNamedBlock(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text2 = TrimTrailingSuffix(array2[3]);
		text2 = CleanText(text2);
		string text3 = StringResolver3.GetResourceString(86692) + text + StringResolver3.GetResourceString(86691) + text2;
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86848), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86717), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text3 + StringResolver3.GetResourceString(86696), StringResolver3.GetResourceString(86718), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string ReplaceConditional(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 3)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		c = Regex.Replace(c, StringResolver3.GetResourceString(86907) + text + StringResolver3.GetResourceString(86905), StringResolver3.GetResourceString(86907) + text + StringResolver3.GetResourceString(86795), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string ReplaceLinkTarget(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 5)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text2 = TrimTrailingSuffix(array2[3]);
		text2 = CleanText(text2);
		c = Regex.Replace(c, StringResolver3.GetResourceString(86845) + text + StringResolver3.GetResourceString(86840), StringResolver3.GetResourceString(86977) + text2 + StringResolver3.GetResourceString(86989), RegexOptionsProvider.GetOptions(this));
		return c;
	}

	private string ReplaceStyleValue(string c, string e)
	{
		e = ReplaceSeparators(e);
		string[] array2 = e.Split((char)EmbeddedTables.GetInt32(262));
		if (array2.Length != 7)
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " invalid set of arguments: " + e, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text = array2[1];
		if (!IsFullMatch(text))
		{
			MessageHelper.ShowMessage("Cleaning " + settings.Title + " missing tag or attribute " + text, TextUtilities.PrimaryValue, errorLog);
			return c;
		}
		string text3 = array2[3];
		string text2 = TrimTrailingSuffix(array2[5]);
		text2 = CleanText(text2);
		string text4 = StringResolver3.GetResourceString(87039) + text + StringResolver3.GetResourceString(87034) + text3;
		c = Regex.Replace(c, text4 + StringResolver3.GetResourceString(86916), StringResolver3.GetResourceString(86932) + text2 + StringResolver3.GetResourceString(86929), RegexOptionsProvider.GetOptions(this));
		c = Regex.Replace(c, text4 + StringResolver3.GetResourceString(86943), StringResolver3.GetResourceString(86932) + text2 + StringResolver3.GetResourceString(86959), RegexOptionsProvider.GetOptions(this));
		return c;
	}
}
