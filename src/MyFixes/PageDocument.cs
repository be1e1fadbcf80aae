using System.Collections;

/// <summary>
/// The properties of the converted document, filled by the converters and offered to the templates as variables.
/// </summary>
public class PageDocument
{
    public string Author = "";
    public string Title = "";
    public string ModifiedAt = "";
    public string Path = "";
    public string CreatedAt = "";
    public int PageNumber;
    public string Subject = "";
    public string Url = "";
    public string Category = "";
    public string Language = "";
    public string Keywords = "";
    public string Theme = "";
    public string Header = "";
    public string Content = "";
    public string Footer = "";
    public string Summary = "";
    public Hashtable CustomProperties = new Hashtable();
}
