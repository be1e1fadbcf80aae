using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// Works on the CSS classes of a document: renames a class in the style sheet and in the class attributes
/// (the replace_css_rule command), or drops the class rules that the document does not use.
/// </summary>
internal class CssClassReplacer
{
    private const string StyleBlockPattern = "(<style[^>]*>)([\\s\\S]*?)(</style>)";

    private string css;
    private string html;

    public CssClassReplacer(string css, string html)
    {
        this.css = css;
        this.html = html;
    }

    public string Css
    {
        get { return css; }
    }

    public string Html
    {
        get { return html; }
    }

    public void Replace(string find, string replace)
    {
        find = find.Trim().TrimStart('.');
        replace = replace.Trim().TrimStart('.');
        if (find.Length == 0)
        {
            return;
        }
        string selector = "\\." + Regex.Escape(find) + "(?![\\w-])";
        // the new name as a replacement pattern: a '$' in it stands for itself
        string replacement = replace.Replace("$", "$$");
        css = Regex.Replace(css, selector, "." + replacement);
        html = Regex.Replace(html, StyleBlockPattern, m => m.Groups[1].Value + Regex.Replace(m.Groups[2].Value, selector, "." + replacement) + m.Groups[3].Value, RegexOptions.IgnoreCase);
        html = Regex.Replace(html, "(\\sclass\\s*=\\s*[\"']?(?:[^\"'>]*\\s)?)" + Regex.Escape(find) + "(?![\\w-])", "${1}" + replacement, RegexOptions.IgnoreCase);
    }

    public string RemoveUnusedRules(string styleSheet, string document)
    {
        Hashtable used = new Hashtable();
        foreach (Match attribute in Regex.Matches(document, "\\sclass\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase))
        {
            string names = attribute.Groups[1].Value + " " + attribute.Groups[2].Value + " " + attribute.Groups[3].Value;
            foreach (string name in names.Split(new char[] { ' ', '\t', '\r', '\n' }))
            {
                if (name.Length > 0)
                {
                    used[name.ToLower()] = true;
                }
            }
        }
        return Regex.Replace(styleSheet, "([.\\w#*\\[:][.\\w\\s,:#>+~\\[\\]=\"'*()-]*)\\{[^{}]*\\}", delegate (Match rule)
        {
            MatchCollection classes = Regex.Matches(rule.Groups[1].Value, "\\.([\\w-]+)");
            if (classes.Count == 0)
            {
                return rule.Value;
            }
            foreach (Match name in classes)
            {
                if (used.ContainsKey(name.Groups[1].Value.ToLower()))
                {
                    return rule.Value;
                }
            }
            return string.Empty;
        });
    }

    public string RemoveUnusedStyleRules(string document)
    {
        return Regex.Replace(document, StyleBlockPattern, m => m.Groups[1].Value + RemoveUnusedRules(m.Groups[2].Value, document) + m.Groups[3].Value, RegexOptions.IgnoreCase);
    }
}
