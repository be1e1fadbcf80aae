// One-call proxies of the option record on the licence, trial and custom-code lines, and the image exports,
// each forwarding to the member it names.

internal static class SingletonHolder480
{
    public static object Create(string source) { return ReflectionHelper.CreateCodeInstance(source); }
}

internal static class SingletonHolder481
{
    public static string Apply(object target, string argument) { return ReflectionHelper.InvokeMethod(target, argument); }
}

internal static class SingletonHolder541
{
    public static string gsx(CleanerOptions options, string text) { return options.ApplyRegexReplacements(text); }
}

internal static class SingletonHolder542
{
    public static string gsz(CleanerOptions options, string word) { return options.MarkTrialWord(word); }
}

internal static class acx
{
    public static void gwh(string source, string target, CleanerOptions options, bool licensed) { DocumentConverter.ExportPagesAsImages(source, target, ref options.CurrentDocument, options); }
}

internal static class ImageExporter
{
    public static void Export(string source, string folder, string name, WordCleaner.ImageType imageType, int quality, int resolution, bool compress, bool licensed) { WordCleaner.ImageFileUtils.ConvertImageFile(source, folder, name, imageType, quality, resolution, compress, licensed); }
}
