/// <summary>
/// Pairs a label with body text and renders them as one block framed by a start marker line and an
/// end marker line. The Label setter rebuilds both marker lines, and the constructor goes through
/// that setter, so StartLine, EndLine and Block always follow the current label.
/// </summary>
internal class CommentBlock
{
    public const string CommentPrefix = "// ";
    public const string LineBreak = "\r\n";
    public const string StartSuffix = " START";
    public const string EndSuffix = " END";

    private string label;
    private string startLine = "";
    private string endLine = "";
    private string body = "";

    public CommentBlock(string label, string body)
    {
        this.Label = label;
        this.Body = body;
    }

    public string Label
    {
        get
        {
            return label;
        }
        set
        {
            label = value;
            // The label is upper-cased, so labels that differ only in case give identical markers;
            // a null label makes ToUpper throw.
            startLine = StringResolver3.GetResourceString(104544) + label.ToUpper() + StringResolver3.GetResourceString(104556);
            endLine = StringResolver3.GetResourceString(104544) + label.ToUpper() + StringResolver3.GetResourceString(104567);
        }
    }

    public string StartLine
    {
        get
        {
            return startLine;
        }
    }

    public string EndLine
    {
        get
        {
            return endLine;
        }
    }

    public string Body
    {
        get
        {
            return body;
        }
        set
        {
            body = value;
        }
    }

    public string Block
    {
        get
        {
            // Body is trimmed only here, so the stored Body keeps its surrounding whitespace.
            return startLine
                + StringResolver3.GetResourceString(104560)
                + body.Trim()
                + StringResolver3.GetResourceString(104560)
                + endLine
                + StringResolver3.GetResourceString(104560);
        }
    }
}
