/// <summary>
/// Pairs a text value with an on/off flag; both fields stay writable.
/// </summary>
internal class TextFlagPair
{
	public string Text = "";

	public bool Enabled;

	public TextFlagPair(string text, bool enabled)
	{
		Text = text;
		Enabled = enabled;
	}
}
