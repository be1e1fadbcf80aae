using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using Aspose.Words;

// One-call proxies of the option record and conversion driver (CleanerOptions, CleanupOptions, DocumentSetting,
// ConsoleHost, ReflectionHelper), each forwarding to the member its call sites show.

internal static class SingletonHolder025
{
    public static Assembly ffd(string source) { return ReflectionHelper.CompileAssembly(source); }
    public static Assembly Apply(string source) { return ReflectionHelper.CompileAssembly(source); }
}

internal static class SingletonHolder030
{
    public static TextWriter CreateWriter(TextWriter writer, ShortFlags color, ListenerMode flashMode, bool beep) { return ConsoleHost.CreateErrorWriter(writer, color, flashMode, beep); }
}

internal static class SingletonHolder448
{
    public static EntityConverter glt() { return new EntityConverter(); }
}

internal static class SingletonHolder476
{
    public static CacheException gnx(string message) { return new CacheException(message); }
    public static CacheException CreateException(string message) { return new CacheException(message); }
}

internal static class SingletonHolder480
{
    public static object gof(string source) { return ReflectionHelper.CreateInstance2(source); }
    public static object Create(string source) { return ReflectionHelper.CreateInstance2(source); }
}

internal static class SingletonHolder481
{
    public static string goh(object target, string argument) { return ReflectionHelper.InvokeMethod(target, argument); }
    public static string Apply(object target, string argument) { return ReflectionHelper.InvokeMethod(target, argument); }
}

internal static class SingletonHolder488
{
    public static ImportMode gov(DocumentSetting setting) { return setting.Source; }
}

internal static class SingletonHolder489
{
    public static void gox(DocumentSetting setting, ImportMode mode) { setting.Source = mode; }
}

internal static class SingletonHolder490
{
    public static void goz(DocumentSetting setting, string description) { setting.Description = description; }
}

internal static class SingletonHolder491
{
    public static void gpb(DocumentSetting setting, string name) { setting.Name = name; }
}

internal static class SingletonHolder492
{
    public static string gpd(DocumentSetting setting) { return setting.Name; }
}

internal static class SingletonHolder493
{
    public static string gpf(DocumentSetting setting) { return setting.Description; }
}

internal static class SingletonHolder495
{
    public static string gpj(TextCleaner cleaner, string templatePath, Encoding encoding) { return cleaner.ReadOrCreateFile(templatePath, encoding); }
    public static string ApplyEncoding(TextCleaner cleaner, string templatePath, Encoding encoding) { return cleaner.ReadOrCreateFile(templatePath, encoding); }
}

internal static class SingletonHolder496
{
    public static void gpl(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertAllPages2(source, target, template, cleaner, ref settings); }
}

internal static class SingletonHolder497
{
    public static string gpn(CleanerOptions options, string path) { return options.GetOutputDirectory(path); }
    public static string GetBasePath(CleanerOptions options, string path) { return options.GetOutputDirectory(path); }
}

internal static class SingletonHolder498
{
    public static void gpp(CleanerOptions options, string path, string name) { options.ResolveOutputPath(path, name); }
}

internal static class SingletonHolder499
{
    public static PageDocument gpr() { return new PageDocument(); }
    public static PageDocument CreateDocument() { return new PageDocument(); }
    public static PageDocument Create() { return new PageDocument(); }
}

internal static class SingletonHolder500
{
    public static string gpt(string source, string target, CleanerOptions options, ref PageDocument document, ref bool imagesMissing) { return WordDocumentHelper.ConvertDocumentToHtml(source, target, options, ref document, ref imagesMissing); }
}

internal static class SingletonHolder501
{
    public static void gpv(string message) { log4net.LogManager.GetLogger(typeof(CleanerOptions)).Debug(message); }
}

internal static class SingletonHolder502
{
    public static void gpx(CleanupOptions.MessageCallback handler, string message) { handler(message); }
}

internal static class SingletonHolder503
{
    public static string gpz(TextCleaner cleaner, string source, string template, bool isFileType, PageDocument document) { return cleaner.ProcessDocument(source, template, isFileType, document); }
    public static string ReadOutput(TextCleaner cleaner, string source, string template, bool isFileType, PageDocument document) { return cleaner.ProcessDocument(source, template, isFileType, document); }
}

internal static class SingletonHolder504
{
    public static ArrayList gqb(CleanerOptions options, ref string html) { return options.ParseEntries(ref html); }
}

internal static class SingletonHolder505
{
    public static void gqd(string source, string folder, string name, WordCleaner.ImageType imageType, int quality, int resolution, bool compress, bool licensed, ArrayList images) { WordCleaner.ImageFileUtils.ConvertImageFile(source, folder, name, imageType, quality, resolution, compress, licensed, images); }
}

internal static class SingletonHolder506
{
    public static string gqf(CleanerOptions options, string name) { return options.BuildRelativePath(name); }
    public static string GetImageLinkPath(CleanerOptions options, string name) { return options.BuildRelativePath(name); }
}

internal static class SingletonHolder507
{
    public static string gqh(TextCleaner cleaner, string html, string tagName, string url, WordCleaner.ImageType imageType) { return cleaner.ReplaceImageTags(html, tagName, url, imageType); }
}

internal static class SingletonHolder508
{
    public static string gqj(TextCleaner cleaner, string html) { return cleaner.TrimSpacesAroundTags(html); }
    public static string Clean(TextCleaner cleaner, string html) { return cleaner.TrimSpacesAroundTags(html); }
}

internal static class SingletonHolder509
{
    public static string gql(TextCleaner cleaner, string html, string folder, string name) { return cleaner.ReplaceImageDimensions(html, folder, name); }
}

internal static class SingletonHolder510
{
    public static string gqn(CleanerOptions options, string html, string folder, string name, ArrayList images) { return options.UpdateFileReferences(html, folder, name, images); }
}

internal static class SingletonHolder511
{
    public static string gqp(TextCleaner cleaner, string html, string folder, WordCleaner.ImageType imageType) { return cleaner.ReplaceHtmlImages(html, folder, imageType); }
}

internal static class SingletonHolder512
{
    public static string gqr(TextCleaner cleaner, string html, string folder, string name) { return cleaner.EmbedDirectoryImages(html, folder, name); }
}

internal static class SingletonHolder513
{
    public static string gqt(TextCleaner cleaner, string html, WordCleaner.OutputType outputType) { return cleaner.CollectParagraphs(html, outputType); }
}

internal static class SingletonHolder514
{
    public static void gqv(CleanerOptions options, string html, string source, string target, ref CleanupOptions settings) { options.ProcessFile(html, source, target, ref settings); }
    public static void Save(CleanerOptions options, string html, string source, string target, ref CleanupOptions settings) { options.ProcessFile(html, source, target, ref settings); }
}

internal static class SingletonHolder515
{
    public static ImageInfo gqx() { return new ImageInfo(); }
}

internal static class SingletonHolder517
{
    public static void grb(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertDocument(source, target, template, cleaner, ref settings); }
}

internal static class SingletonHolder518
{
    public static void grd(string source, string target, ref PageDocument document) { WordDocumentHelper.ExportDocumentWithProperties(source, target, ref document); }
}

internal static class SingletonHolder519
{
    public static void grf(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveAsDocument(source, target, template, cleaner, ref settings); }
}

internal static class SingletonHolder521
{
    public static void grj(CleanerOptions options, string message, CleanupOptions settings) { options.WriteToConsoleUnlessQuiet(message, settings); }
    public static void Log(CleanerOptions options, string message, CleanupOptions settings) { options.WriteToConsoleUnlessQuiet(message, settings); }
}

internal static class SingletonHolder522
{
    public static bool HasOutput(CleanerOptions options, string html) { return options.HasPlaceholderToken(html); }
}

internal static class SingletonHolder523
{
    public static void Finish(CleanerOptions options) { options.ProcessSourceFiles(); }
}

internal static class SingletonHolder524
{
    public static void Cleanup(CleanerOptions options) { options.FinalizeFiles(); }
}

internal static class SingletonHolder526
{
    public static void grt(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordDefault(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder527
{
    public static void grv(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordFormatB(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder528
{
    public static void grx(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordFormatC(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder529
{
    public static void grz(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordFormatD(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder530
{
    public static void gsb(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordFormatE(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder531
{
    public static void gsd(string source, string target, bool withoutWatermark, CleanerOptions options) { WordDocumentHelper.ExportWordFormatF(source, target, withoutWatermark, options); }
}

internal static class SingletonHolder532
{
    public static string gsf(CleanerOptions options, string html, Encoding inputEncoding, Encoding outputEncoding) { return options.CleanMarkup(html, inputEncoding, outputEncoding); }
}

internal static class SingletonHolder533
{
    public static void gsh(CleanerOptions options, string content) { options.AppendOutput(content); }
}

internal static class SingletonHolder534
{
    public static string gsj(CleanerOptions options, string content) { return options.FormatLines(content); }
}

internal static class SingletonHolder535
{
    public static string[] gsl(CleanerOptions options, string[] lines) { return options.RemoveBlankLines(lines); }
}

internal static class SingletonHolder536
{
    public static string gsn(CleanerOptions options, string text, string code) { return options.ReplaceWithCache(text, code); }
}

internal static class SingletonHolder537
{
    public static string gsp(CleanerOptions options, string name) { return options.ParseEntityType(name); }
}

internal static class SingletonHolder538
{
    public static string gsr(string html) { return TextCleaner.ExtractContent(html); }
}

internal static class SingletonHolder539
{
    public static string gst(EntityConverter converter, string text, EntityConverter.ENTITY_TYPE type) { return converter.Convert(text, type); }
}

internal static class SingletonHolder540
{
    public static string gsv(CleanerOptions options, string text, double ratio) { return options.TruncateToRatio(text, ratio); }
}

internal static class SingletonHolder541
{
    public static string gsx(CleanerOptions options, string text) { return options.ApplyRegexReplacements(text); }
}

internal static class SingletonHolder542
{
    public static string gsz(CleanerOptions options, string word) { return options.MarkTrialWord(word); }
}

internal static class SingletonHolder543
{
    public static string gtb(CleanerOptions options, string text, CleanupOptions settings) { return options.ApplyReplacements(text, settings); }
}

internal static class SingletonHolder544
{
    public static void gtd(CleanerOptions options, string path) { options.WriteLogFile(path); }
}

internal static class SingletonHolder545
{
    public static void gtf(CleanerOptions options, string text) { options.CopyResultToClipboard(text); }
}

internal static class SingletonHolder546
{
    public static void gth(CleanerOptions options, string path, string html, ref CleanupOptions settings) { options.WritePages(path, html, ref settings); }
}

internal static class SingletonHolder547
{
    public static void gtj(CleanerOptions options, string path, string text) { options.WriteOutput(path, text); }
}

internal static class SingletonHolder548
{
    public static string gtl() { return CleanerOptions.GetPlatformLabel(); }
}

internal static class SingletonHolder549
{
    public static bool gtn() { return CleanerOptions.IsSpecialProcess(); }
}

internal static class SingletonHolder550
{
    public static string gtp(bool deletePrevious, bool withProduct) { return CleanerOptions.BuildReportHeader(deletePrevious, withProduct); }
}

internal static class acw
{
    public static int gwf(string source, string target, ref PageDocument document, CleanerOptions options) { return DocumentConverter.ConvertPagesToText(source, target, ref document, options); }
}

internal static class acx
{
    public static void gwh(string source, string target, CleanerOptions options, bool licensed) { DocumentConverter.ExportPagesAsImages(source, target, ref options.CurrentDocument, options); }
}

internal static class acy
{
    public static int gwj(string source, string target, ref PageDocument document, CleanerOptions options) { return DocumentConverter.ExportPagesAsImages(source, target, ref document, options); }
}

internal static class acz
{
    public static string gwl(CleanerOptions options, string baseName, string folder, string imageBase, int page) { return options.BuildOutputPath(baseName, folder, imageBase, page); }
}

internal static class ada
{
    public static string gwn(WordCleaner.ImageType imageType) { return WordCleaner.ImageFileUtils.GetImageExtension(imageType); }
}

internal static class adb
{
    public static void gwp(string source, string target, CleanerOptions options, bool keepEditable) { WordDocumentHelper.ExportWordFormatF(source, target, keepEditable, options); }
}

internal static class adc
{
    public static Document gwr(CleanerOptions options, string path) { return options.LoadDocument(path); }
}

internal static class ade
{
    public static void gwt(CleanerOptions options, ref Document document) { options.ApplyPageSetup(ref document); }
}

internal static class adf
{
    public static void gwv(ref Document document) { CleanerOptions.ProtectDocument(ref document); }
}

internal static class adg
{
    public static bool gwx(string path) { return FileHelper.IsImageFile(path); }
}

internal static class adh
{
    public static Document gwz(CleanerOptions options, string path) { return options.CreateDocumentFromImage(path); }
}

internal static class adi
{
    public static void gxb(ref Document document, string text) { CleanerOptions.AddWatermark(ref document, text); }
}

internal static class DocumentExporter
{
    public static void Export(string source, string target, CleanerOptions options, string imagesFolder, ref PageDocument document) { DocumentConverter.ConvertDocumentToHtml(source, target, options, imagesFolder, ref document); }
}

internal static class ErrorLogger
{
    public static void hpl(CleanupOptions.ProgressCallback handler, string message) { handler(message); }
}

internal static class ExtensionHelper
{
    public static string Encode(string name) { return TextUtilities.ReplaceMarkers(name); }
    public static string GetBaseName(string name) { return TextUtilities.ReplaceMarkers(name); }
}

internal static class FileNameHelper
{
    public static string Encode(string name) { return TextUtilities.EscapeUriSpaces(name); }
    public static string GetName(string name) { return TextUtilities.EscapeUriSpaces(name); }
    public static string ToShortName(string name) { return TextUtilities.EscapeUriSpaces(name); }
}

internal static class FolderResolver
{
    public static string Resolve(CleanerOptions options, string path) { return options.NormalizePath(path); }
}

internal static class FormatConversion
{
    public static void Run(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertDocumentFile(source, target, template, cleaner, ref settings); }
}

internal static class ImageDocumentExporter
{
    public static void Export(string source, string target, CleanerOptions options, string imagesFolder, string name, ref PageDocument document) { DocumentConverter.ConvertDocumentToFixedHtml(source, target, options, imagesFolder, ref document); }
}

internal static class ImageExporter
{
    public static void Export(string source, string folder, string name, WordCleaner.ImageType imageType, int quality, int resolution, bool compress, bool licensed) { WordCleaner.ImageFileUtils.ConvertImageFile(source, folder, name, imageType, quality, resolution, compress, licensed); }
}

internal static class ImageLinkRewriter
{
    public static string Rewrite(TextCleaner cleaner, string html, string fileName, string folder, WordCleaner.ImageType imageType, string imageName) { return cleaner.ReplaceFileReferences(html, fileName, folder, imageType, imageName); }
}

internal static class InlineImageRewriter
{
    public static string Rewrite(TextCleaner cleaner, string html, string fileName, string folder, WordCleaner.ImageType imageType, string imageName) { return cleaner.ReplaceImageData(html, fileName, folder, imageType, imageName); }
}

internal static class LayoutConversion
{
    public static void Run(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertImageDocument(source, target, template, cleaner, ref settings); }
}

internal static class LinkPathFixer
{
    public static string Fix(TextCleaner cleaner, string html, string folder) { return cleaner.ReplaceMarkers(html, folder); }
}

internal static class LocalImageRewriter
{
    public static string Rewrite(TextCleaner cleaner, string html, string path, string folder, WordCleaner.ImageType imageType, string imageName, WordCleaner.OutputType outputType) { return cleaner.ReplaceDocumentImages(html, path, folder, imageType, imageName, outputType); }
}

internal static class OutputFolderPreparer
{
    public static void Prepare(CleanerOptions options, string path, string name) { options.ResolveOutputPath(path, name); }
}

internal static class OutputOptimizer
{
    public static string Optimize(TextCleaner cleaner, string html, string folder, string dataType, string name, WordCleaner.OutputType outputType) { return cleaner.ProcessFolderAssets(html, folder, dataType, name, outputType); }
}

internal static class PageImagePreparer
{
    public static void Prepare(CleanerOptions options, string name) { options.GetOutputDirectory(name); }
}

internal static class PagedDocumentExporter
{
    public static void Export(string source, string target, CleanerOptions options, string imagesFolder, ref PageDocument document) { DocumentConverter.ConvertDocumentPagesToHtml(source, target, options, imagesFolder, ref document); }
}

internal static class PathChecker
{
    public static bool IsAbsolute(string path) { return Path.IsPathRooted(path); }
}

internal static class PathConflictChecker
{
    public static bool IsConflict(CleanerOptions options, string path) { return options.HasCompanionFile(path); }
}

internal static class PlainImageDocumentExporter
{
    public static void Export(string source, string target, CleanerOptions options, string imagesFolder, ref PageDocument document) { DocumentConverter.ConvertDocumentToFixedHtml(source, target, options, imagesFolder, ref document); }
}

internal static class StyledConversion
{
    public static void Run(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertTextDocument(source, target, template, cleaner, ref settings); }
}

internal static class StyledDocumentExporter
{
    public static void Export(string source, string target, CleanerOptions options, string imagesFolder, string name, ref PageDocument document) { DocumentConverter.ConvertDocumentToHtml(source, target, options, imagesFolder, ref document); }
}

internal static class TextDocumentExporter
{
    public static void Export(string source, string target, ref PageDocument document, CleanerOptions options) { DocumentConverter.ConvertDocumentToText(source, target, ref document, options); }
}

internal static class UniqueNameFormatter
{
    public static string Format(CleanerOptions options, string name) { return options.ApplyFileNameCase(name); }
}

internal static class ValidatedConversion
{
    public static void Run(CleanerOptions options, string source, string target, string template, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertAllPages2(source, target, template, cleaner, ref settings); }
}
