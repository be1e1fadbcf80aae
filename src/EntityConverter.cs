using System.Text;

/// <summary>
/// Writes the characters above ASCII of an HTML text as character entities (the template's ENTITY_KIND option).
/// </summary>
public class EntityConverter
{
    public enum ENTITY_TYPE
    {
        NONE,
        NUMERIC,
        NAMED
    }

    // HTML 4 names of the characters 160..255, in code order
    private static readonly string[] latin1Names = ("nbsp iexcl cent pound curren yen brvbar sect uml copy ordf laquo not shy reg macr "
        + "deg plusmn sup2 sup3 acute micro para middot cedil sup1 ordm raquo frac14 frac12 frac34 iquest "
        + "Agrave Aacute Acirc Atilde Auml Aring AElig Ccedil Egrave Eacute Ecirc Euml Igrave Iacute Icirc Iuml "
        + "ETH Ntilde Ograve Oacute Ocirc Otilde Ouml times Oslash Ugrave Uacute Ucirc Uuml Yacute THORN szlig "
        + "agrave aacute acirc atilde auml aring aelig ccedil egrave eacute ecirc euml igrave iacute icirc iuml "
        + "eth ntilde ograve oacute ocirc otilde ouml divide oslash ugrave uacute ucirc uuml yacute thorn yuml").Split(' ');

    public string Convert(string text, ENTITY_TYPE type)
    {
        if (type == ENTITY_TYPE.NONE)
        {
            return text;
        }
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c < 128)
            {
                result.Append(c);
            }
            else if (type == ENTITY_TYPE.NAMED && c >= 160 && c <= 255)
            {
                result.Append('&').Append(latin1Names[c - 160]).Append(';');
            }
            else if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
            {
                result.Append("&#").Append(char.ConvertToUtf32(c, text[i + 1])).Append(';');
                i++;
            }
            else
            {
                result.Append("&#").Append((int)c).Append(';');
            }
        }
        return result.ToString();
    }
}
