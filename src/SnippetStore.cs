using System.Collections;

namespace WordCleaner
{
	// The code snippets that the custom-code editors (template editor, data-export column editor) can insert.
	internal class SnippetStore
	{
		public ArrayList CodeList = new ArrayList();

		public SnippetStore()
		{
			CodeList.Add(new LanguageOption("Replace a text", "public string Process(string text)\r\n{\r\n    return text.Replace(\"old text\", \"new text\");\r\n}"));
			CodeList.Add(new LanguageOption("Replace with a regular expression", "public string Process(string text)\r\n{\r\n    return System.Text.RegularExpressions.Regex.Replace(text, \"<b>(.*?)</b>\", \"<strong>$1</strong>\");\r\n}"));
			CodeList.Add(new LanguageOption("Upper case", "public string Process(string text)\r\n{\r\n    return text.ToUpper();\r\n}"));
			CodeList.Add(new LanguageOption("Trim spaces", "public string Process(string text)\r\n{\r\n    return text.Trim();\r\n}"));
			CodeList.Add(new LanguageOption("Today's date", "public string Process(string text)\r\n{\r\n    return System.DateTime.Now.ToShortDateString();\r\n}"));
		}
	}
}
