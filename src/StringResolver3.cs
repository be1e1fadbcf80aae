using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// The program's string table: the embedded text resource StringTable.txt, one string a line
/// (id, tab, value; the value with the C# escapes \t \n \r \\).
/// </summary>
internal static class StringResolver3
{
  private static readonly Dictionary<int, string> table = LoadTable ();

  public static string GetResourceString (int id)
  {
    string value;

    if (!table.TryGetValue (id, out value))
    {
      throw new KeyNotFoundException ("The string table has no entry " + id);
    }
    return value;
  }

  private static Dictionary<int, string> LoadTable ()
  {
    Dictionary<int, string> strings = new Dictionary<int, string> ();

    using (Stream stream = Assembly.GetExecutingAssembly ().GetManifestResourceStream ("StringTable.txt"))
    using (StreamReader reader = new StreamReader (stream, Encoding.UTF8))
    {
      string line;

      while ((line = reader.ReadLine ()) != null)
      {
        int tab = line.IndexOf ('\t');

        if (tab > 0)
        {
          strings[int.Parse (line.Substring (0, tab))] = Unescape (line.Substring (tab + 1));
        }
      }
    }
    return strings;
  }

  private static string Unescape (string text)
  {
    StringBuilder builder = new StringBuilder (text.Length);

    for (int i = 0; i < text.Length; i++)
    {
      char c = text[i];

      if (c == '\\' && i + 1 < text.Length)
      {
        c = text[++i];
        c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
      }
      builder.Append (c);
    }
    return builder.ToString ();
  }
}
