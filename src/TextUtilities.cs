/*
 * Static text helpers that apply chains of string and regex replacements, with patterns and
 * replacements looked up by number through StringResolver3, plus UTF-8 conversion, XML
 * serialization and culture-fixed number formatting. Each Replace works on the previous call's
 * output, so the order of the steps decides the result. The static constructor fills the four
 * title strings before any member is first used.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

internal class TextUtilities
{
	public static string ProgramTitle;
	public static string ErrorTitle;
	public static string InformationTitle;
	public static string WarningTitle;
	
	public static string DecodeHtml(string q)
	{
		return (HttpUtility.HtmlDecode(q).Replace(StringResolver3.GetResourceString(111247), StringResolver3.GetResourceString(111245)));
	}
	
	public static string EscapeSpaces(string q)
	{
		return q.Replace(StringResolver3.GetResourceString(111255), StringResolver3.GetResourceString(111253));
	}
	
	public static string EscapeUriSpaces(string q)
	{
		// The extra replacement runs on the already percent-escaped text, so it matches escaped
		// sequences rather than raw characters.
		return Uri.EscapeUriString(q).Replace(StringResolver3.GetResourceString(111263), StringResolver3.GetResourceString(111261));
	}
	
	/// <summary>
	/// Parts come from local time without zero padding, so day 5, hour 9 and minute 7 appear as 5,
	/// 9 and 7; one separator joins the date parts and the hour to the minute, another sits between
	/// year and hour.
	/// </summary>
	public static string GetTimestampString()
	{
		DateTime i = DateTime.Now;
		return i.Day.ToString() + StringResolver3.GetResourceString(111257) + i.Month.ToString() + StringResolver3.GetResourceString(111257) + i.Year.ToString() + StringResolver3.GetResourceString(111271) + i.Hour.ToString() +
			StringResolver3.GetResourceString(111257) + i.Minute.ToString();
	}
	
	public static string CleanText(string q)
	{
		q = q.Replace(StringResolver3.GetResourceString(111269), StringResolver3.GetResourceString(111264));
		q = q.Replace(StringResolver3.GetResourceString(111269), StringResolver3.GetResourceString(111286));
		// Maps 111264 text to 111269, so both text produced by the first step and 111264 text
		// already in the input end as 111269.
		q = q.Replace(StringResolver3.GetResourceString(111264), StringResolver3.GetResourceString(111269));
		return (q);
	}
	
	public static string EscapeArgument(string q)
	{
		q = q.Replace(StringResolver3.GetResourceString(111284), StringResolver3.GetResourceString(111290));
		// Two different source strings, 111429 and 111437, both end up as 111438.
		q = q.Replace(StringResolver3.GetResourceString(111429), StringResolver3.GetResourceString(111438));
		q = q.Replace(StringResolver3.GetResourceString(111437), StringResolver3.GetResourceString(111438));
		q = q.Replace(StringResolver3.GetResourceString(111288), StringResolver3.GetResourceString(111431));
		return (q);
	}
	
	/// <summary>
	/// UnescapeArgument turns a null result from EscapeText into an empty string.
	/// </summary>
	public static string ConvertViaPipeline(string q)
	{
		string o = TemplateText.EscapeText(q);
		q = o;
		q = UnescapeArgument(q);
		return (q);
	}
	
	public static string CollapseWhitespace(string q)
	{
		// The regex options come from table entry 14, which StripMarkup and RemoveTagPattern
		// share.
		q = Regex.Replace(q, StringResolver3.GetResourceString(111432), StringResolver3.GetResourceString(111446), (RegexOptions)EmbeddedTables.GetInt32(14));
		return (q);
	}
	
	public static string[] WrapInArray(string q)
	{
		return new string[] { q };
	}
	
	public static string UnescapeArgument(string q)
	{
		if (q == null)
		{
			return string.Empty;
		}
		// These three steps send 111445 text through 111440 and back, so input already containing
		// 111440 or 111462 also ends as 111445.
		q = q.Replace(StringResolver3.GetResourceString(111445), StringResolver3.GetResourceString(111440));
		q = q.Replace(StringResolver3.GetResourceString(111462), StringResolver3.GetResourceString(111445));
		q = q.Replace(StringResolver3.GetResourceString(111440), StringResolver3.GetResourceString(111445));
		q = q.Replace(StringResolver3.GetResourceString(111457), StringResolver3.GetResourceString(111471));
		q = q.Replace(StringResolver3.GetResourceString(111460), StringResolver3.GetResourceString(111458));
		q = q.Replace(StringResolver3.GetResourceString(111466), StringResolver3.GetResourceString(111464));
		return (q);
	}
	
	public static string NormalizeSearchKey(string q)
	{
		// FormD splits composed characters into base characters and combining marks, so the
		// following patterns see them as separate characters; ToLower uses the current culture.
		q = q.Normalize(NormalizationForm.FormD).Trim().ToLower();
		q = Regex.Replace(q, StringResolver3.GetResourceString(111479), "");
		q = Regex.Replace(q, StringResolver3.GetResourceString(111480), StringResolver3.GetResourceString(111364)).Trim();
		return Regex.Replace(q, StringResolver3.GetResourceString(111362), StringResolver3.GetResourceString(111361));
	}
	
	public static string StripMarkup(string q)
	{
		q = Regex.Replace(q, StringResolver3.GetResourceString(111394), StringResolver3.GetResourceString(111402), (RegexOptions)EmbeddedTables.GetInt32(14));
		q = q.Replace(StringResolver3.GetResourceString(111414), StringResolver3.GetResourceString(111413));
		q = q.Replace(StringResolver3.GetResourceString(111408), StringResolver3.GetResourceString(111413));
		return (q);
	}
	
	public static string RemoveTagPattern(string q)
	{
		// Only the 111422 prefix goes through Regex.Escape and matches literally; 111420 is
		// appended as raw pattern syntax.
		q = Regex.Replace(q, Regex.Escape(StringResolver3.GetResourceString(111422)) + StringResolver3.GetResourceString(111420), StringResolver3.GetResourceString(111556), (RegexOptions)EmbeddedTables.GetInt32(14));
		q = q.Replace(StringResolver3.GetResourceString(111565), StringResolver3.GetResourceString(111566));
		q = q.Replace(StringResolver3.GetResourceString(111555), StringResolver3.GetResourceString(111566));
		return (q);
	}
	
	/// <summary>
	/// Follows NormalizeSearchKey without lowercasing, and the last pattern's matches become w, a
	/// regex replacement string in which dollar sequences act as substitutions.
	/// </summary>
	public static string NormalizeAndReplace(string q, string w)
	{
		q = q.Normalize(NormalizationForm.FormD).Trim();
		q = Regex.Replace(q, StringResolver3.GetResourceString(111375), "");
		q = Regex.Replace(q, StringResolver3.GetResourceString(111389), StringResolver3.GetResourceString(111385)).Trim();
		q = Regex.Replace(q, StringResolver3.GetResourceString(111399), w);
		return q;
	}
	
	public static string DecodeUtf8(byte[] w)
	{
		// Any byte order mark present in w stays in the result as a leading U+FEFF character.
		return new UTF8Encoding().GetString(w);
	}
	
	public static byte[] EncodeUtf8(string q)
	{
		return new UTF8Encoding().GetBytes(q);
	}
	
	public static string SerializeToXml<T>(T w)
	{
		string result;
		try
		{
			MemoryStream memoryStream = new MemoryStream();
			XmlSerializer x = new XmlSerializer(typeof(T));
			// With Encoding.UTF8 the writer puts a byte order mark first, so the decoded string
			// starts with U+FEFF.
			XmlTextWriter r = new XmlTextWriter(memoryStream, Encoding.UTF8);
			x.Serialize(r, w);
			result = DecodeUtf8(((MemoryStream)r.BaseStream).ToArray());
		}
		catch (Exception e)
		{
			// On failure the exception message is returned in place of XML, so callers cannot tell
			// them apart by type.
			result = e.Message;
		}
		return result;
	}
	
	public static T DeserializeFromXml<T>(string q)
	{
		XmlSerializer n = new XmlSerializer(typeof(T));
		MemoryStream m = new MemoryStream(EncodeUtf8(q));
		XmlTextWriter l = new XmlTextWriter(m, Encoding.UTF8);
		// Reads the UTF-8 bytes of q from the stream itself; unlike SerializeToXml, exceptions
		// propagate to the caller.
		return (T)n.Deserialize(m);
	}
	
	public static string FormatDouble(double q)
	{
		// useUserOverride false ignores the machine's regional overrides, so output depends only
		// on the named culture and format.
		CultureInfo culture = new CultureInfo(StringResolver3.GetResourceString(111571), false);
		return q.ToString(StringResolver3.GetResourceString(111574), culture);
	}
	static TextUtilities()
	{
		ProgramTitle = StringResolver3.GetResourceString(111581);
		ErrorTitle = StringResolver3.GetResourceString(111610);
		InformationTitle = StringResolver3.GetResourceString(111601);
		WarningTitle = StringResolver3.GetResourceString(111595);
	}
}
