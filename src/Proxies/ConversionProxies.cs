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

internal static class DestinationResolver
{
  public static string hqn (FileWorkspace workspace, string fileName) { return workspace.GetUniqueFileName (fileName); }
}

internal static class ErrorReporter2
{
  public static void hql (FileWorkspace workspace, CleanupOptions options) { workspace.ReportNoFiles (options); }
}

internal static class NameGenerator
{
  public static string hqp (FileWorkspace workspace, string name) { return workspace.BuildFilePath (name); }
}

internal static class TargetChecker
{
  public static bool hqh (FileWorkspace workspace, CleanupOptions options) { return workspace.CheckDirectory (options); }
}

internal static class TypeResolver
{
  public static OutputType hqj (TextCleaner cleaner, string path) { return cleaner.ParseOutputType (path); }
}
