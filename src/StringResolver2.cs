/// <summary>
/// Strings of the runtime loader (DynamicAssemblyLoader, StreamWrapper): reflection member names looked up by id;
/// an id without an entry gives the text as it stands.
/// </summary>
internal static class StringResolver2
{
  public static string Lookup(string text, int id)
  {
    switch (id)
    {
      case 57595:
        return "CreateDelegate";
      case 58253:
        return "Invoke";
      case 59761:
        return "_";
      case 62129:
        return "DefineDynamicAssembly";
      case 63488:
        return "The embedded resource stream is missing.";
    }
    return text;
  }
}
