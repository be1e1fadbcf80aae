/*
 * Converts one input document into cleaned output through several paths: flowing HTML,
 * fixed-layout HTML, per-page HTML and plain text. Each public Convert wrapper first reads the
 * supplied content with the cleaner and InputEncoding, then hands the text to a worker. Every
 * worker derives a base path from the output file, gives CurrentDocument to DocumentConverter by
 * ref so it can write an intermediate file at base path plus OutputSuffix, and runs
 * cleaner.ProcessDocument on that file. The HTML workers then convert images with ImageFileUtils
 * and rewrite their references. All workers delete the intermediate file unless the mode is Full,
 * and finish by calling ProcessFile.
 */
using System;
using System.IO;
using WordCleaner;

public partial class CleanerOptions : ICloneable
{
    /// <summary>
    /// Extends the path if necessary to prevent overwriting existing or already used files.
    /// </summary>
    private string ResolveUniqueFilePath(string fileName, string inputFile, string path, CleanupOptions options)
    {
        // The path passed in is tested first, unchanged. Numbered candidates start at 1 and only
        // appear after a collision, so colliding with both the original and the "…1" name ends on
        // counter 2.
        int counter = 1;
        // A candidate is rejected if it exists on disk, is already a key in options.Aliases, or
        // has a companion file. The loop ends only when all three checks are false.
        while ((File.Exists(path) == true) || (options.Aliases.ContainsKey(path) == true) || (HasCompanionFile(path) == true))
        {
            // The incoming fileName is discarded. Each candidate is rebuilt from the input file's
            // base name, a resource separator, the counter and OutputSuffix, then case-adjusted.
            fileName = Path.GetFileNameWithoutExtension(inputFile) + StringResolver3.GetResourceString(97835) + counter.ToString() + OutputSuffix;
            fileName = ApplyFileNameCase(fileName);

            // With no HeaderText, candidates sit beside the input file. Otherwise they go into the
            // full path of HeaderText.
            if (HeaderText == null)
            {
                path = Path.Combine(Path.GetDirectoryName(inputFile), fileName);
            }
            else
            {
                path = Path.GetFullPath(HeaderText) + Path.DirectorySeparatorChar + fileName;
            }
            counter++;
        }
        return path;
    }

    /// <summary>
    /// Builds a sibling path in the same directory from the base name plus a resource suffix, and
    /// reports whether that file exists.
    /// </summary>
    private bool HasCompanionFile(string filePath)
    {
        string basePath = Path.GetDirectoryName(filePath);
        string companion = Path.Combine(basePath, Path.GetFileNameWithoutExtension(filePath) + StringResolver3.GetResourceString(97833));

        return File.Exists(companion);
    }

    /// <summary>
    /// Output needs ConsoleMode on and QuietMode off. ConsoleMode is checked first, so QuietMode is
    /// irrelevant when console mode is off.
    /// </summary>
    public void WriteToConsoleUnlessQuiet(string message, CleanupOptions options)
    {
        if (options.ConsoleMode == false)
        {
            return;
        }

        if (options.QuietMode == false)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Returns an extension-less path that callers reuse both as the images directory and, with
    /// OutputSuffix appended, as the intermediate file. For example, "docs/report.docx" gives
    /// "docs" + separator + "report", or "out" + separator + "report" when HeaderText is "out".
    /// </summary>
    private string GetOutputDirectory(string inputFile)
    {
        string name = Path.GetFileNameWithoutExtension(inputFile);
        string path = name;

        // GetDirectoryName returns an empty string for a bare file name, so "report.docx" yields
        // just "report".
        if (Path.GetDirectoryName(inputFile).Length > 0)
        {
            path = Path.GetDirectoryName(inputFile) + Path.DirectorySeparatorChar + name;
        }

        if (HeaderText != null)
        {
            path = HeaderText + Path.DirectorySeparatorChar + name;
        }
        return path;
    }

    /// <summary>
    /// Builds the link text that points image references at ImagesFolder, with one resource
    /// separator string replaced by another before fileName is appended.
    /// </summary>
    private string BuildRelativePath(string fileName)
    {
        string path = ImagesFolder.Replace(StringResolver3.GetResourceString(97842), StringResolver3.GetResourceString(97840)) + fileName;

        // For a rooted folder, the normalized folder is prefixed with the separator string. A
        // separator is inserted before fileName only if the folder does not already end with one.
        if (Path.IsPathRooted(ImagesFolder) == true)
        {
            string folder = NormalizePath(ImagesFolder);
            if (folder.EndsWith(StringResolver3.GetResourceString(97840)))
            {
                path = StringResolver3.GetResourceString(97840) + folder + fileName;
            }
            else
            {
                path = StringResolver3.GetResourceString(97840) + folder + StringResolver3.GetResourceString(97840) + fileName;
            }
            return path;
        }

        // For a relative folder, a separator is appended unless the folder already ends with the
        // other resource string or equals the special folder value.
        if (ImagesFolder.EndsWith(StringResolver3.GetResourceString(97842)) == false && ImagesFolder != StringResolver3.GetResourceString(97854))
        {
            path = ImagesFolder.Replace(StringResolver3.GetResourceString(97842), StringResolver3.GetResourceString(97840)) + StringResolver3.GetResourceString(97840) + fileName;
        }

        if (ImagesFolder.StartsWith(StringResolver3.GetResourceString(97854)))
        {
            // Drops the first character of the link when the folder starts with the special
            // resource value.
            path = path.Substring(1, path.Length - 1);
        }
        return path;
    }

    /// <summary>
    /// The text read here, not the raw content argument, becomes the content passed to the
    /// flowing-HTML worker.
    /// </summary>
    public void ConvertWithFormat(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = cleaner.ReadFileOrEmpty(content, InputEncoding);
        ConvertDocumentFile(inputFile, outputFile, text, cleaner, ref options);
    }

    public void ConvertDocumentFile(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string name = Path.GetFileNameWithoutExtension(outputFile);
        string basePath = GetOutputDirectory(outputFile);
        // The intermediate file and the images directory share the same base path. Only the file
        // gets OutputSuffix.
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        // Output path resolution runs before CurrentDocument is replaced, so the converter always
        // starts from a fresh PageDocument.
        ResolveOutputPath(outputFile, name);
        CurrentDocument = new PageDocument();

        // The lowercased extension is compared with a resource value. The result later selects
        // non-embedded image conversion and ReplaceImageData instead of the normal reference
        // rewrite.
        bool isSpecialInput = Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97849);

        // The conversion call is the same in both branches. This branch differs only in two ways:
        // with a relative HeaderText and no ImagesFolder it uses the bare name as images
        // directory, and it leaves preserveMarkup set on the shared cleaner for later calls.
        if (isSpecialInput == true || EmbedFonts == true)
        {
            if (HeaderText != null && Path.IsPathRooted(HeaderText) == false && ImagesFolder == null)
            {
                imagesDir = name;
            }
            // CurrentDocument goes by ref so the converter can fill or replace it. ProcessDocument
            // then receives that same object.
            DocumentConverter.ConvertDocumentToHtml(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
            cleaner.preserveMarkup = true;
        }
        else
        {
            DocumentConverter.ConvertDocumentToHtml(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
        }

        string result = cleaner.ProcessDocument(tempFile, content, ApplyStyles, CurrentDocument);

        ImageType imageType = ImageFormat;
        int dpi = ImageDpi;
        string imageName = ImagesName;
        // Without ImagesName, images take the output file's base name.
        if (imageName == null)
        {
            imageName = name;
        }

        // With ImagesFolder set, images are converted from imagesDir into that folder and
        // references point at BuildRelativePath. HTML output URI-escapes the name; other formats
        // only escape spaces.
        if (ImagesFolder != null)
        {
            string imageLinkPath = BuildRelativePath(imageName);
            if (isSpecialInput == false)
            {
                ImageFileUtils.ConvertImageFile(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                result = cleaner.ReplaceFileReferences(result, OutputFormat == OutputType.HTML ? TextUtilities.EscapeUriSpaces(imageName) : TextUtilities.EscapeSpaces(imageName), imageLinkPath, imageType, CultureName);
            }
            else
            {
                // Special input always passes false for embedding, whatever EmbedImages holds.
                ImageFileUtils.ConvertImageFile(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
                result = cleaner.ReplaceImageData(result, imageName, imageLinkPath, imageType, CultureName);
            }

            // The delete is non-recursive, so it throws IOException if anything is still left in
            // imagesDir.
            if (Directory.Exists(imagesDir))
            {
                Directory.Delete(imagesDir, false);
            }

            // Whitespace around tags is trimmed only when intermediate files are not kept.
            if (KeepIntermediateFiles == false)
            {
                result = cleaner.TrimSpacesAroundTags(result);
            }
        }
        else
        {
            // Without ImagesFolder, images stay in imagesDir and links are built from the
            // URI-escaped output name.
            string encodedName = TextUtilities.EscapeUriSpaces(name);
            if (isSpecialInput == false)
            {
                ImageFileUtils.ConvertImageFile(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                result = cleaner.ReplaceDocumentImages(result, imageName, encodedName, imageType, CultureName, OutputFormat);
            }
            else
            {
                ImageFileUtils.ConvertImageFile(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
                // For special input, the link is the escaped name, a resource separator and the
                // image name.
                result = cleaner.ReplaceImageData(result, imageName, encodedName + StringResolver3.GetResourceString(97986) + imageName, imageType, CultureName);
            }

            if (KeepIntermediateFiles == false)
            {
                result = cleaner.TrimSpacesAroundTags(result);
            }

            // The output base name is passed twice to EmbedMatchingImages, as both the document
            // name and the image name.
            if (OptimizeOutput == true)
            {
                result = cleaner.EmbedMatchingImages(result, imagesDir, name, name, OutputFormat);
            }
        }

        // In Full mode the intermediate file is left on disk.
        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        ProcessFile(result, inputFile, outputFile, ref options);
    }

    /// <summary>
    /// HTML names are URI-escaped. Other formats only swap one resource string for another.
    /// </summary>
    private string NormalizeOutputName(string name)
    {
        string result = name;
        if (OutputFormat == OutputType.HTML)
        {
            result = TextUtilities.EscapeUriSpaces(result);
        }
        else
        {
            result = result.Replace(StringResolver3.GetResourceString(97984), StringResolver3.GetResourceString(97998));
        }
        return result;
    }

    public void ConvertWithLayout(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = cleaner.ReadFileOrEmpty(content, InputEncoding);
        ConvertImageDocument(inputFile, outputFile, text, cleaner, ref options);
    }

    /// <summary>
    /// Fixed-layout variant: images are always converted as PNG, and links are made relative to the
    /// images directory's parent.
    /// </summary>
    public void ConvertImageDocument(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string name = Path.GetFileNameWithoutExtension(outputFile);
        string basePath = GetOutputDirectory(outputFile);
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        // A non-blank ImagesFolder must be relative and is placed beside basePath. For example,
        // basePath "out/report" with "img" gives "out" + separator + "img". A rooted folder throws
        // CacheException.
        if (ImagesFolder != null && ImagesFolder.Trim().Length > 0)
        {
            if (Path.IsPathRooted(ImagesFolder) == false)
            {
                imagesDir = Path.GetDirectoryName(basePath) + Path.DirectorySeparatorChar + ImagesFolder;
            }
            else
            {
                throw new CacheException(StringResolver3.GetResourceString(97992));
            }
        }

        ResolveOutputPath(outputFile, name);
        CurrentDocument = new PageDocument();

        if (Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97933) || EmbedFonts == true)
        {
            if (HeaderText != null && Path.IsPathRooted(HeaderText) == false && ImagesFolder == null)
            {
                imagesDir = name;
            }
            DocumentConverter.ConvertDocumentToFixedHtml(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
            cleaner.preserveMarkup = true;

            // JPG page images are exported into the output file's directory only for all-page
            // conversion, with the options switch off and PrintBackground off.
            if (ConvertAllPages == true && SingletonHolder182.IsEnabled(options) == false && PrintBackground == false)
            {
                ImageExporter.Export(Path.GetDirectoryName(outputFile), Path.GetDirectoryName(outputFile), StringResolver3.GetResourceString(97942), ImageType.JPG, ImageDpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
            }
        }
        else
        {
            DocumentConverter.ConvertDocumentToFixedHtml(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
        }

        // Styles are never applied in fixed layout; false is passed regardless of ApplyStyles.
        string result = cleaner.ProcessDocument(tempFile, content, false, CurrentDocument);

        string imageName = ImagesName;
        if (imageName == null)
        {
            imageName = name;
        }

        // PNG is hardcoded here, so ImageFormat has no effect on this path.
        ImageFileUtils.ConvertImageFile(imagesDir, imagesDir, imageName, ImageType.PNG, ImageDpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
        result = cleaner.MakeLinksRelative(result, Path.GetDirectoryName(imagesDir) + Path.DirectorySeparatorChar);

        // Images are embedded only when PrintBackground is set.
        if (PrintBackground == true)
        {
            result = cleaner.EmbedMatchingImages(result, imagesDir, name, imageName, OutputFormat);
        }

        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        ProcessFile(result, inputFile, outputFile, ref options);
    }

    public void ValidateAndConvert(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        // One input extension is rejected with CacheException before any content is read.
        if (Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97941))
        {
            throw new CacheException(StringResolver3.GetResourceString(97950));
        }

        string text = cleaner.ReadFileOrEmpty(content, InputEncoding);
        ConvertHtmlPages(inputFile, outputFile, text, cleaner, ref options);
    }

    /// <summary>
    /// Writes one output file per page and optionally an index file. It fills ProcessedFiles and
    /// GeneratedFiles before the final post-processing calls.
    /// </summary>
    private void ConvertHtmlPages(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string basePath = GetOutputDirectory(outputFile);
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        CurrentDocument = new PageDocument();
        // The input base name is stored in CurrentDocument before conversion, and the loop bound
        // is read from PageNumber after the converter returns.
        CurrentDocument.Content = Path.GetFileNameWithoutExtension(inputFile);
        DocumentConverter.ConvertDocumentPagesToHtml(inputFile, tempFile, this, imagesDir, ref CurrentDocument);

        string index = "";

        for (int page = 1; page <= CurrentDocument.PageNumber; page++)
        {
            // A non-empty Bookmarks restricts output to pages whose numbers are keys. An empty
            // Bookmarks emits every page.
            if (Bookmarks.Count > 0 && Bookmarks.ContainsKey(page) == false)
            {
                continue;
            }

            // With basePath "out/report", page 3 writes "out/report" + resource suffix + "3" +
            // OutputSuffix. FirstPageOnly drops the suffix and stops after the first page emitted,
            // which is not page 1 if Bookmarks filters it out.
            string pageSuffix = StringResolver3.GetResourceString(98112) + page.ToString();
            if (FirstPageOnly == true)
            {
                pageSuffix = "";
            }

            string pageFile = basePath + pageSuffix + OutputSuffix;
            string pageName = Path.GetFileNameWithoutExtension(pageFile);

            ResolveOutputPath(outputFile, pageName);
            WriteToConsoleUnlessQuiet(StringResolver3.GetResourceString(98126) + pageFile, options);

            // Index entries accumulate only in memory and are written once after the loop.
            if (SplitIndex == true)
            {
                index = index + StringResolver3.GetResourceString(98136) + Path.GetFileName(pageFile) + StringResolver3.GetResourceString(98158) + pageName + StringResolver3.GetResourceString(98157);
            }

            string result = cleaner.ProcessDocument(pageFile, content, ApplyStyles, CurrentDocument);

            ImageType imageType = ImageFormat;
            int dpi = ImageDpi;
            // Each page gets its own images directory, matching its page file name without
            // OutputSuffix.
            imagesDir = basePath + pageSuffix;
            GetOutputDirectory(pageName);

            // A set ImagesName overrides the per-page name, so every page's images use that same
            // name.
            string imageName = pageName;
            if (ImagesName != null)
            {
                imageName = ImagesName;
            }

            if (ImagesFolder != null)
            {
                ImageFileUtils.ConvertImageFile(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                string imageLinkPath = BuildRelativePath(imageName);
                result = cleaner.ReplaceFileReferences(result, OutputFormat == OutputType.HTML ? TextUtilities.EscapeUriSpaces(imageName) : TextUtilities.EscapeSpaces(imageName), imageLinkPath, imageType, CultureName);

                if (Directory.Exists(imagesDir))
                {
                    Directory.Delete(imagesDir, false);
                }

                if (KeepIntermediateFiles == false)
                {
                    result = cleaner.TrimSpacesAroundTags(result);
                }
            }
            else
            {
                ImageFileUtils.ConvertImageFile(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                string encodedName = TextUtilities.EscapeUriSpaces(pageName);
                result = cleaner.ReplaceDocumentImages(result, imageName, encodedName, imageType, CultureName, OutputFormat);

                if (KeepIntermediateFiles == false)
                {
                    result = cleaner.TrimSpacesAroundTags(result);
                }

                if (OptimizeOutput == true)
                {
                    result = cleaner.EmbedMatchingImages(result, imagesDir, pageName, pageName, OutputFormat);
                }
            }

            ProcessFile(result, inputFile, pageFile, ref options);

            // Every written page is recorded in GeneratedFiles. Only pages whose result contains
            // the placeholder token also go into ProcessedFiles.
            if (HasPlaceholderToken(result))
            {
                ProcessedFiles.Add(pageFile);
            }
            GeneratedFiles.Add(pageFile);

            if (FirstPageOnly == true)
            {
                break;
            }
        }

        if (SplitIndex == true)
        {
            // The index sits beside outputFile under the output base name plus a resource suffix.
            // WriteAllText replaces any existing file.
            string indexPath = Path.Combine(Path.GetDirectoryName(outputFile), Path.GetFileNameWithoutExtension(outputFile) + StringResolver3.GetResourceString(98163) + OutputSuffix);
            File.WriteAllText(indexPath, index);
        }

        // These run after the loop so they see the complete ProcessedFiles and GeneratedFiles
        // lists.
        ProcessSourceFiles();
        FinalizeFiles();
    }

    public void ConvertWithStyles(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = cleaner.ReadFileOrEmpty(content, InputEncoding);
        ConvertTextDocument(inputFile, outputFile, text, cleaner, ref options);
    }

    /// <summary>
    /// Plain-text path: no image handling, just conversion, processing, intermediate cleanup and
    /// ProcessFile.
    /// </summary>
    public void ConvertTextDocument(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string result = null;
        string tempFile = GetOutputDirectory(outputFile) + OutputSuffix;

        CurrentDocument = new PageDocument();
        // This converter takes the document before the options object, the reverse of the HTML
        // converters' argument order.
        DocumentConverter.ConvertDocumentToText(inputFile, tempFile, ref CurrentDocument, this);
        result = cleaner.ProcessDocument(tempFile, content, ApplyStyles, CurrentDocument);

        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        ProcessFile(result, inputFile, outputFile, ref options);
    }
}
