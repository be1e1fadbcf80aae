using System.Collections;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Layout;
using WordCleaner;

// One-call proxies of the conversion engines (DocumentConverter, WordDocumentHelper, page splitting) and of the
// templates folder (FileWorkspace), each forwarding to the member its call sites show.

internal static class SingletonHolder027
{
  public static void ffh () { FileWorkspace.CreateDefaultDirectory (); }
}

internal static class SingletonHolder055
{
  public static TextCleaner fhl (ref CleanupOptions options) { return new TextCleaner (ref options); }
  public static TextCleaner CreateCleaner (ref CleanupOptions options) { return new TextCleaner (ref options); }
  public static TextCleaner CreateTextCleaner (ref CleanupOptions options) { return new TextCleaner (ref options); }
}

internal static class SingletonHolder093
{
  public static bool fkj (TextCleaner cleaner, string path) { return cleaner.TryConvert (path); }
  public static bool LoadFile (TextCleaner cleaner, string path) { return cleaner.TryConvert (path); }
  public static bool CleanFile (TextCleaner cleaner, string path) { return cleaner.TryConvert (path); }
}

internal static class SingletonHolder482
{
  public static NodePageMap goj (LayoutCollector collector) { return new NodePageMap (collector); }
}

internal static class SingletonHolder483
{
  public static void gol (NodePageMap pageMap) { pageMap.AcceptDocumentVisitor (); }
}

internal static class SingletonHolder484
{
  public static Document gon (PageExtractor extractor, int startPage, int endPage) { return extractor.ExtractPages (startPage, endPage); }
}

internal static class SingletonHolder485
{
  public static Document gop (PageExtractor extractor) { return extractor.SourceDocument; }
}

internal static class SingletonHolder486
{
  public static ArrayList gor (NodePageMap pageMap, int startPage, int endPage, NodeType nodeType) { return pageMap.GetNodesInPageRange (startPage, endPage, nodeType); }
}

internal static class SingletonHolder487
{
  public static Document got (NodePageMap pageMap) { return pageMap.SourceDocument; }
}

internal static class adv
{
  public static DocumentVisitor gyb (NodePageMap pageMap) { return new SectionSplitter (pageMap); }
}

internal static class aed
{
  public static Hashtable gyr (PageDocument info) { return info.CustomProperties; }
}

internal static class akj
{
  public static bool hld (Microsoft.Office.Interop.Word.Shapes shapes) { return WordDocumentHelper.isAFloatingImageFound (shapes); }
}

internal static class akl
{
  public static void hlh (Microsoft.Office.Interop.Word.Shapes shapes) { WordDocumentHelper.alterFloatingShape (shapes); }
}

internal static class akr
{
  public static bool hlt (string text) { return string.IsNullOrEmpty (text); }
}

internal static class alk
{
  // The licence file of the document library; none ships with this checkout (ApplyLicense has no caller).
  public static byte[] hnf () { return (byte[]) WordCleaner.Properties.Resources.ResourceManager.GetObject ("Aspose.Words.lic"); }
}

internal static class aln
{
  public static bool hnl (string path) { return FileHelper.IsDocumentFile (path); }
}

internal static class alo
{
  public static void hnn (ref Document document) { DocumentConverter.ValidateImageSources (ref document); }
}

internal static class alp
{
  public static void hnp (ref Document document) { DocumentConverter.RemoveShapesWithoutText (ref document); }
}

internal static class alq
{
  public static void hnr (ref Document document) { DocumentConverter.HighlightImageBorders (ref document); }
}

internal static class alr
{
  public static void hnt (ref Document document) { DocumentConverter.ConvertHyperlinkFields (ref document); }
}

internal static class als
{
  public static void hnv (ref Document document) { DocumentConverter.RemoveComments (ref document); }
}

internal static class alu
{
  public static void hnz (Document document, FieldType fieldType) { DocumentConverter.UnlinkFields (document, fieldType); }
}

internal static class alx
{
  public static void hof (string path) { DocumentConverter.CleanStyleSheet (path); }
}

internal static class ama
{
  public static IComparer hol () { return new DocumentConverter.TopComparer (); }
}

internal static class amb
{
  public static string hon (double value) { return TextUtilities.FormatDouble (value); }
}

internal static class amd
{
  public static PageExtractor hor (LayoutCollector collector) { return new PageExtractor (collector); }
}

internal static class ame
{
  public static Document hot (PageExtractor extractor, int page) { return extractor.ExtractPage (page); }
}

internal static class amg
{
  public static void hox (string path) { ImageFileUtils.ConvertToWmf (path); }
}

internal static class amh
{
  public static void hoz (string path) { ImageFileUtils.ConvertToGif (path); }
}

internal static class amm
{
  public static void hpj (string path) { DocumentConverter.CleanStyleSheet (path); }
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
