using System.Collections;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Layout;
using WordCleaner;

internal static class alk
{
  // The licence file of the document library; none ships with this checkout (ApplyLicense has no caller).
  public static byte[] hnf () { return (byte[]) WordCleaner.Properties.Resources.ResourceManager.GetObject ("Aspose.Words.lic"); }
}

internal static class NameGenerator
{
  public static string hqp (FileWorkspace workspace, string name) { return workspace.BuildFilePath (name); }
}
