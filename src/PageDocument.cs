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
    public string CategoryName = "";
    public string Revision = "";
    public string Language = "";
    public string Keywords = "";
    public string ManagerName = "";
    public string FilePath = "";
    public string Content = "";
    public string OutputFileName = "";
    public string OutputFilePath = "";
    public Hashtable CustomProperties = new Hashtable();
}
