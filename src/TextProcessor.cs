/*
 * Strips listed CSS selectors or properties from HTML style blocks, style attributes and CSS
 * files, and converts CSS mode values to and from text. Each public remover first passes this
 * instance and a path to OptionsApplier.Apply, then runs a regex replace whose evaluator filters
 * the matched text against listedNames, which LoadNameList fills. Selector removal deletes text
 * built around each listed name, while property removal drops each "name:value" segment whose name
 * is listed. The block and file paths then pass their result through RemoveEmptyRules, and the
 * file helpers rewrite the whole file in place.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

internal class TextProcessor
{
	/// <summary>
	/// Keys and values are the same trimmed strings. RemoveSelectorPatterns reads them as literal
	/// selector text, and FilterProperties looks them up as property names.
	/// </summary>
	private Hashtable listedNames = new Hashtable();

	public const string InlineMode = "INLINE";

	public const string InlineClassMode = "INLINE_CLASS";

	public const string NoMode = "NO";

	public const string NormalMode = "NORMAL";

	public const string FileMode = "FILE";

	public const string CustomFileMode = "CUSTOM_FILE";

	public static WordCleaner.CSSType ParseCssType(string value)
	{
		// The comparison is case-insensitive on the input only, and two distinct texts both yield
		// NoCSS. Any value that matches none of the listed texts falls back to NormalCSS rather
		// than failing.
		if (!(value.ToUpper() == StringResolver3.GetResourceString(82204)) && !(value.ToUpper() == StringResolver3.GetResourceString(82215)))
		{
			if (value.ToUpper() == StringResolver3.GetResourceString(82216))
			{
				return WordCleaner.CSSType.InlineCSSClassAttribute;
			}
			if (value.ToUpper() == StringResolver3.GetResourceString(82227))
			{
				return WordCleaner.CSSType.CSSInSeparateCustomFile;
			}
			if (value.ToUpper() == StringResolver3.GetResourceString(82375))
			{
				return WordCleaner.CSSType.CSSInSeparateFile;
			}
			return WordCleaner.CSSType.NormalCSS;
		}
		return WordCleaner.CSSType.NoCSS;
	}

	public static string CssTypeToString(WordCleaner.CSSType type)
	{
		switch (type)
		{
		case WordCleaner.CSSType.NoCSS:
			return StringResolver3.GetResourceString(82370);
		case WordCleaner.CSSType.CSSInSeparateCustomFile:
			return StringResolver3.GetResourceString(82381);
		case WordCleaner.CSSType.CSSInSeparateFile:
			return StringResolver3.GetResourceString(82385);
		case WordCleaner.CSSType.InlineCSSClassAttribute:
			return StringResolver3.GetResourceString(82396);
		default:
			return StringResolver3.GetResourceString(82407);
		}
	}

	/// <summary>
	/// Returns false without touching the file when it does not exist or the text is blank.
	/// Otherwise it reads the whole file and writes it back with a newline and the text appended.
	/// </summary>
	public static bool AppendToFile(string path, string text)
	{
		if (!System.IO.File.Exists(path))
		{
			return false;
		}
		if (text.Trim().Length <= 0)
		{
			return false;
		}
		string contents = System.IO.File.ReadAllText(path);
		contents = contents + Environment.NewLine + text;
		System.IO.File.WriteAllText(path, contents);
		return true;
	}

	public static string InsertLineBeforeMarker(string content, string line)
	{
		// A marker found at index 0 counts as absent, because the check is markerIndex > 0.
		int markerIndex = content.IndexOf(StringResolver3.GetResourceString(82400), 0);
		if (markerIndex > 0)
		{
			// The line goes right after the last '>' before the marker. If there is no such '>',
			// the content comes back unchanged.
			int insertIndex = content.Substring(0, markerIndex).LastIndexOf('>');
			if (insertIndex <= 0)
			{
				return content;
			}
			return content.Insert(insertIndex + 1, Environment.NewLine + line + Environment.NewLine);
		}
		int headIndex = content.IndexOf(StringResolver3.GetResourceString(82409), 0);
		// The new block ends with the same marker string searched for above, so a later call on
		// the result takes the insert-before-marker branch.
		string newValue = Environment.NewLine + StringResolver3.GetResourceString(82417) + Environment.NewLine + line + Environment.NewLine + StringResolver3.GetResourceString(82400) + Environment.NewLine;
		if (headIndex > 0)
		{
			return content.Insert(headIndex, newValue);
		}
		return newValue + content;
	}

	public string RemoveRulesInStyleBlocks(string content, string cssLoc)
	{
		// Apply receives this instance before matching starts. The evaluator then filters against
		// listedNames as it stands after that call.
		OptionsApplier.Apply(this, cssLoc);
		MatchEvaluator evaluator = CaptureEvaluator;
		return Regex.Replace(content, StringResolver3.GetResourceString(82313), evaluator, RegexOptions.Multiline | RegexOptions.IgnoreCase);
	}

	private string CaptureEvaluator(Match m)
	{
		// A successful match always has at least one capture, and Captures[0] is the whole match.
		// So the full matched text is filtered, not a group.
		if (m.Captures.Count > 0)
		{
			string text = RemoveSelectorPatterns(m.Captures[0].Value);
			text = RemoveEmptyRules(text);
			return text;
		}
		return m.Value;
	}

	private string RemoveSelectorPatterns(string content)
	{
		// Hashtable enumeration order is unspecified, so removals run in no fixed order. Each key
		// goes through Regex.Escape, so it is matched literally between the prefix and the suffix.
		IDictionaryEnumerator enumerator = listedNames.GetEnumerator();
		while (enumerator.MoveNext())
		{
			DictionaryEntry dictionaryEntry = (DictionaryEntry)enumerator.Current;
			string key = dictionaryEntry.Key?.ToString();
			// The suffix depends on whether the key contains a given substring.
			if (dictionaryEntry.Key.ToString().Contains(StringResolver3.GetResourceString(82347)))
			{
				content = Regex.Replace(content, StringResolver3.GetResourceString(82345) + Regex.Escape(key) + StringResolver3.GetResourceString(82357), "", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			}
			else
			{
				content = Regex.Replace(content, StringResolver3.GetResourceString(82345) + Regex.Escape(key) + StringResolver3.GetResourceString(82360), "", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			}
		}
		return content;
	}

	public string RemoveRulesInStyleAttributes(string content, string cssPath)
	{
		OptionsApplier.Apply(this, cssPath);
		MatchEvaluator evaluator = DoubleQuotedStyleEvaluator;
		// The two passes run in sequence, and the second pass sees the output of the first.
		content = Regex.Replace(content, StringResolver3.GetResourceString(82541), evaluator, RegexOptions.Multiline | RegexOptions.IgnoreCase);
		MatchEvaluator evaluator2 = SingleQuotedStyleEvaluator;
		content = Regex.Replace(content, StringResolver3.GetResourceString(82512), evaluator2, RegexOptions.Multiline | RegexOptions.IgnoreCase);
		return content;
	}

	private string DoubleQuotedStyleEvaluator(Match m)
	{
		if (m.Groups.Count > 1)
		{
			string text = RemoveSelectorPatterns(m.Groups[1].Value);
			// If nothing survives filtering, the whole attribute match is removed. Otherwise it is
			// rebuilt around the filtered text.
			if (text.Trim().Length > 0)
			{
				return StringResolver3.GetResourceString(82438) + text + StringResolver3.GetResourceString(82447);
			}
			return "";
		}
		return m.Value;
	}

	private string SingleQuotedStyleEvaluator(Match m)
	{
		if (m.Groups.Count > 1)
		{
			string text = RemoveSelectorPatterns(m.Groups[1].Value);
			if (text.Trim().Length > 0)
			{
				return StringResolver3.GetResourceString(82445) + text + StringResolver3.GetResourceString(82450);
			}
			return "";
		}
		return m.Value;
	}

	/// <summary>
	/// Nothing is written if the CSS file is missing or imgPath is blank. Selectors are removed
	/// before empty rules, so rules emptied by that removal are then swept.
	/// </summary>
	public bool RemoveRulesFromFile(string cssPath, string imgPath)
	{
		if (!System.IO.File.Exists(cssPath))
		{
			return false;
		}
		if (imgPath.Trim().Length <= 0)
		{
			return false;
		}
		OptionsApplier.Apply(this, imgPath);
		string cssContents = System.IO.File.ReadAllText(cssPath);
		cssContents = RemoveSelectorPatterns(cssContents);
		cssContents = RemoveEmptyRules(cssContents);
		System.IO.File.WriteAllText(cssPath, cssContents);
		return true;
	}

	public string RemovePropertiesInStyleBlocks(string content, string cssPath)
	{
		OptionsApplier.Apply(this, cssPath);
		MatchEvaluator evaluator = StyleBlockEvaluator;
		return Regex.Replace(content, StringResolver3.GetResourceString(82448), evaluator, RegexOptions.Multiline | RegexOptions.IgnoreCase);
	}

	public string RemovePropertiesInStyleAttributes(string content, string cssPath)
	{
		OptionsApplier.Apply(this, cssPath);
		MatchEvaluator evaluator = StyleAttributeEvaluator;
		return Regex.Replace(content, StringResolver3.GetResourceString(82487), evaluator, RegexOptions.Multiline | RegexOptions.IgnoreCase);
	}

	internal void LoadNameList(string css)
	{
		// Replaces the table rather than merging, so earlier names are dropped. For example, "a }
		// b" becomes keys "a" and "b", and repeated names collapse to one entry.
		listedNames = new Hashtable();
		string[] array = css.Split('}');
		int num = 0;
		while (num < array.Length)
		{
			string text = array[num];
			listedNames[text.Trim()] = text.Trim();
			num++;
		}
	}

	private string StyleAttributeEvaluator(Match m)
	{
		if (m.Groups.Count > 1)
		{
			string text = FilterProperties(m.Groups[1].Value);
			if (text.Trim().Length > 0)
			{
				return StringResolver3.GetResourceString(82639) + text + StringResolver3.GetResourceString(82644);
			}
			return "";
		}
		return m.Value;
	}

	private string StyleBlockEvaluator(Match m)
	{
		if (m.Captures.Count > 0)
		{
			// The whole match goes through RemovePropertiesFromRules, which also applies
			// RemoveEmptyRules to it.
			return RemovePropertiesFromRules(m.Captures[0].Value);
		}
		return m.Value;
	}

	public bool RemovePropertiesFromFile(string cssPath, string btnImgPath)
	{
		if (!System.IO.File.Exists(cssPath))
		{
			return false;
		}
		// Returns false without reading or writing when either check fails.
		if (btnImgPath.Trim().Length <= 0)
		{
			return false;
		}
		OptionsApplier.Apply(this, btnImgPath);
		string cssContents = System.IO.File.ReadAllText(cssPath);
		cssContents = RemovePropertiesFromRules(cssContents);
		System.IO.File.WriteAllText(cssPath, cssContents);
		return true;
	}

	private string RemovePropertiesFromRules(string content)
	{
		string text = Regex.Replace(content, StringResolver3.GetResourceString(82642), RuleBodyEvaluator, RegexOptions.Multiline | RegexOptions.IgnoreCase);
		content = text;
		content = RemoveEmptyRules(content);
		return content;
	}

	private string RemoveEmptyRules(string content)
	{
		return Regex.Replace(content, StringResolver3.GetResourceString(82663), "", RegexOptions.Multiline | RegexOptions.IgnoreCase);
	}

	private string RuleBodyEvaluator(Match m)
	{
		if (m.Groups.Count > 1)
		{
			string text = FilterProperties(m.Groups[1].Value);
			// Unlike the attribute evaluators, this one keeps the wrapper even when no properties
			// remain. It leaves that case to the RemoveEmptyRules pass that follows.
			return StringResolver3.GetResourceString(82665) + text + StringResolver3.GetResourceString(82676);
		}
		return m.Value;
	}

	private string FilterProperties(string content)
	{
		string[] array = content.Split(';');
		string text = "";
		int num = 0;
		while (num < array.Length)
		{
			string text2 = array[num];
			// Only the text before the first ':' is taken as the name. A segment with no ':' is
			// looked up whole.
			string[] parts = text2.Split(':');
			// The lookup uses the Hashtable's default comparer, so case must match exactly. For
			// example, with "color" listed, "color: red; margin: 0" yields "margin: 0", while
			// "Color: red" is kept.
			if (!listedNames.ContainsKey(parts[0].Trim()))
			{
				// The separator goes only between kept segments, never before the first.
				if (text.Length > 0)
				{
					text += StringResolver3.GetResourceString(82675);
				}
				text += text2.Trim();
			}
			num++;
		}
		return text;
	}
}
