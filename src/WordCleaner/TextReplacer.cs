using System.Collections;
using System.Text.RegularExpressions;

// A CSS rule replacer: the template editor keeps one replace_css_rule pair in it (Keyword, Replacement), and the
// cleaner uses it on a style sheet (Markup) and an HTML text (PlainText) to replace rules and drop unused ones.
internal class TextReplacer
{
	public string Keyword = "";
	public string Replacement = "";
	public bool Enabled;
	public string Markup = "";
	public string PlainText = "";

	private const string RulePattern = @"[^{}]*\{[^}]*\}";
	private const string NamePattern = @"\.([A-Za-z_][\w-]*)";
	private const string StylePattern = @"(<style[^>]*>)([\s\S]*?)(</style>)";
	private const string ClassPattern = @"class\s*=\s*[""']?([^""'>]*)";

	public TextReplacer()
	{
	}

	public TextReplacer(string keyword, string replacement, bool enabled)
	{
		this.Keyword = keyword;
		this.Replacement = replacement;
		this.Enabled = enabled;
	}

	public TextReplacer(string markup, string plainText)
	{
		this.Markup = markup;
		this.PlainText = plainText;
	}

	// replace_css_rule: the rules of class `find` become `replace` in the style sheet and in the style blocks of the HTML;
	// when the new rule names another class, the class attributes follow.
	public void Execute(string find, string replace)
	{
		string name = find.Trim().TrimStart('.');
		Regex rule = new Regex(@"[^{}]*?\." + Regex.Escape(name) + @"(?![\w-])[^{}]*\{[^}]*\}");
		Markup = rule.Replace(Markup, "\r\n" + replace);
		PlainText = Regex.Replace(PlainText, StylePattern, m => m.Groups[1].Value + rule.Replace(m.Groups[2].Value, "\r\n" + replace) + m.Groups[3].Value, RegexOptions.IgnoreCase);
		Match renamed = Regex.Match(replace, NamePattern);
		if (renamed.Success && renamed.Groups[1].Value != name)
		{
			PlainText = Regex.Replace(PlainText, ClassPattern, m => m.Value.Substring(0, m.Groups[1].Index - m.Index) + Regex.Replace(m.Groups[1].Value, @"(?<![\w-])" + Regex.Escape(name) + @"(?![\w-])", renamed.Groups[1].Value), RegexOptions.IgnoreCase);
		}
	}

	// The style sheet without the class rules that the HTML does not use.
	public string Save(string css, string html)
	{
		return RemoveUnusedRules(css, UsedClasses(html));
	}

	// The HTML whose style blocks keep only the class rules that it uses.
	public string Strip(string html)
	{
		Hashtable used = UsedClasses(html);
		return Regex.Replace(html, StylePattern, m => m.Groups[1].Value + RemoveUnusedRules(m.Groups[2].Value, used) + m.Groups[3].Value, RegexOptions.IgnoreCase);
	}

	private static Hashtable UsedClasses(string html)
	{
		Hashtable used = new Hashtable();
		foreach (Match m in Regex.Matches(html, ClassPattern, RegexOptions.IgnoreCase))
		{
			foreach (string name in m.Groups[1].Value.Split(' ', '\t', '\r', '\n'))
			{
				if (name.Length > 0) used[name] = true;
			}
		}
		return used;
	}

	private static string RemoveUnusedRules(string css, Hashtable used)
	{
		return Regex.Replace(css, RulePattern, m =>
		{
			Match name = Regex.Match(m.Value.Substring(0, m.Value.IndexOf('{')), NamePattern);
			return !name.Success || used.ContainsKey(name.Groups[1].Value) ? m.Value : string.Empty;
		});
	}
}
