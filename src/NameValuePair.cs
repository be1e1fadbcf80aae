/// <summary>
/// Pairs two strings: the constructor stores id as Key and idparent as Value.
/// </summary>
internal class NameValuePair
{
    public string Key = "";

    public string Value = "";

    public NameValuePair(string id, string idparent)
    {
        Key = id;
        Value = idparent;
    }
}
