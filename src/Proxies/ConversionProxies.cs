// The licence file of the document library, read from the program's resources.

internal static class alk
{
  // The licence file of the document library; none ships with this checkout (ApplyLicense has no caller).
  public static byte[] hnf () { return (byte[]) WordCleaner.Properties.Resources.ResourceManager.GetObject ("Aspose.Words.lic"); }
}
