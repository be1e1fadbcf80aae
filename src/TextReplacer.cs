// One replace_css_rule pair of the template editor: the rule to find and the rule to put in its place.
internal class TextReplacer
{
	public string Keyword = "";
	public string Replacement = "";
	public bool Enabled;

	public TextReplacer(string keyword, string replacement, bool enabled)
	{
		this.Keyword = keyword;
		this.Replacement = replacement;
		this.Enabled = enabled;
	}
}
