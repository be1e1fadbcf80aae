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
        int counter = 1;
        while ((File.Exists(path) == true) || (options.Aliases.ContainsKey(path) == true) || (PathConflictChecker.IsConflict(this, path) == true))
        {
            fileName = Path.GetFileNameWithoutExtension(inputFile) + StringResolver3.GetResourceString(97835) + counter.ToString() + OutputSuffix;
            fileName = UniqueNameFormatter.Format(this, fileName);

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

    internal bool HasCompanionFile(string filePath)
    {
        string basePath = Path.GetDirectoryName(filePath);
        string companion = Path.Combine(basePath, Path.GetFileNameWithoutExtension(filePath) + StringResolver3.GetResourceString(97833));

        return File.Exists(companion);
    }

    public void WriteToConsoleUnlessQuiet(string message, CleanupOptions options)
    {
        if (options.StripFormatting == false)
        {
            return;
        }

        if (options.ConvertHyphens == false)
        {
            Console.WriteLine(message);
        }
    }

    internal string GetOutputDirectory(string inputFile)
    {
        string name = Path.GetFileNameWithoutExtension(inputFile);
        string path = name;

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

    internal string BuildRelativePath(string fileName)
    {
        string path = ImagesFolder.Replace(StringResolver3.GetResourceString(97842), StringResolver3.GetResourceString(97840)) + fileName;

        if (Path.IsPathRooted(ImagesFolder) == true)
        {
            string folder = FolderResolver.Resolve(this, ImagesFolder);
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

        if (ImagesFolder.EndsWith(StringResolver3.GetResourceString(97842)) == false && ImagesFolder != StringResolver3.GetResourceString(97854))
        {
            path = ImagesFolder.Replace(StringResolver3.GetResourceString(97842), StringResolver3.GetResourceString(97840)) + StringResolver3.GetResourceString(97840) + fileName;
        }

        if (ImagesFolder.StartsWith(StringResolver3.GetResourceString(97854)))
        {
            path = path.Substring(1, path.Length - 1);
        }
        return path;
    }

    public void ConvertWithFormat(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = SingletonHolder495.ApplyEncoding(cleaner, content, InputEncoding);
        FormatConversion.Run(this, inputFile, outputFile, text, cleaner, ref options);
    }

    public void ConvertDocumentFile(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string name = Path.GetFileNameWithoutExtension(outputFile);
        string basePath = SingletonHolder497.GetBasePath(this, outputFile);
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        OutputFolderPreparer.Prepare(this, outputFile, name);
        CurrentDocument = SingletonHolder499.CreateDocument();

        bool isSpecialInput = Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97849);

        if (isSpecialInput == true || EmbedFonts == true)
        {
            if (HeaderText != null && PathChecker.IsAbsolute(HeaderText) == false && ImagesFolder == null)
            {
                imagesDir = name;
            }
            StyledDocumentExporter.Export(inputFile, tempFile, this, imagesDir, name, ref CurrentDocument);
            cleaner.preserveMarkup = true;
        }
        else
        {
            DocumentExporter.Export(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
        }

        string result = SingletonHolder503.ReadOutput(cleaner, tempFile, content, ApplyStyles, CurrentDocument);

        ImageType imageType = ImageFormat;
        int dpi = ImageDpi;
        string imageName = FooterText;
        if (imageName == null)
        {
            imageName = name;
        }

        if (ImagesFolder != null)
        {
            string imageLinkPath = SingletonHolder506.GetImageLinkPath(this, imageName);
            if (isSpecialInput == false)
            {
                ImageExporter.Export(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                result = ImageLinkRewriter.Rewrite(cleaner, result, OutputFormat == OutputType.HTML ? FileNameHelper.Encode(imageName) : ExtensionHelper.Encode(imageName), imageLinkPath, imageType, CultureName);
            }
            else
            {
                ImageExporter.Export(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
                result = InlineImageRewriter.Rewrite(cleaner, result, imageName, imageLinkPath, imageType, CultureName);
            }

            if (Directory.Exists(imagesDir))
            {
                Directory.Delete(imagesDir, false);
            }

            if (KeepIntermediateFiles == false)
            {
                result = SingletonHolder508.Clean(cleaner, result);
            }
        }
        else
        {
            string encodedName = FileNameHelper.Encode(name);
            if (isSpecialInput == false)
            {
                ImageExporter.Export(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                result = LocalImageRewriter.Rewrite(cleaner, result, imageName, encodedName, imageType, CultureName, OutputFormat);
            }
            else
            {
                ImageExporter.Export(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
                result = InlineImageRewriter.Rewrite(cleaner, result, imageName, encodedName + StringResolver3.GetResourceString(97986) + imageName, imageType, CultureName);
            }

            if (KeepIntermediateFiles == false)
            {
                result = SingletonHolder508.Clean(cleaner, result);
            }

            if (OptimizeOutput == true)
            {
                result = OutputOptimizer.Optimize(cleaner, result, imagesDir, name, name, OutputFormat);
            }
        }

        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        SingletonHolder514.Save(this, result, inputFile, outputFile, ref options);
    }

    private string NormalizeOutputName(string name)
    {
        string result = name;
        if (OutputFormat == OutputType.HTML)
        {
            result = FileNameHelper.Encode(result);
        }
        else
        {
            result = result.Replace(StringResolver3.GetResourceString(97984), StringResolver3.GetResourceString(97998));
        }
        return result;
    }

    public void ConvertWithLayout(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = SingletonHolder495.ApplyEncoding(cleaner, content, InputEncoding);
        LayoutConversion.Run(this, inputFile, outputFile, text, cleaner, ref options);
    }

    public void ConvertImageDocument(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string name = Path.GetFileNameWithoutExtension(outputFile);
        string basePath = SingletonHolder497.GetBasePath(this, outputFile);
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        if (ImagesFolder != null && ImagesFolder.Trim().Length > 0)
        {
            if (Path.IsPathRooted(ImagesFolder) == false)
            {
                imagesDir = Path.GetDirectoryName(basePath) + Path.DirectorySeparatorChar + ImagesFolder;
            }
            else
            {
                throw SingletonHolder476.CreateException(StringResolver3.GetResourceString(97992));
            }
        }

        OutputFolderPreparer.Prepare(this, outputFile, name);
        CurrentDocument = SingletonHolder499.CreateDocument();

        if (Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97933) || EmbedFonts == true)
        {
            if (HeaderText != null && PathChecker.IsAbsolute(HeaderText) == false && ImagesFolder == null)
            {
                imagesDir = name;
            }
            ImageDocumentExporter.Export(inputFile, tempFile, this, imagesDir, name, ref CurrentDocument);
            cleaner.preserveMarkup = true;

            if (ConvertAllPages == true && SingletonHolder182.IsEnabled(options) == false && PrintBackground == false)
            {
                ImageExporter.Export(Path.GetDirectoryName(outputFile), Path.GetDirectoryName(outputFile), StringResolver3.GetResourceString(97942), ImageType.JPG, ImageDpi, ImageScale, false, SingletonHolder182.IsEnabled(options));
            }
        }
        else
        {
            PlainImageDocumentExporter.Export(inputFile, tempFile, this, imagesDir, ref CurrentDocument);
        }

        string result = SingletonHolder503.ReadOutput(cleaner, tempFile, content, false, CurrentDocument);

        string imageName = FooterText;
        if (imageName == null)
        {
            imageName = name;
        }

        ImageExporter.Export(imagesDir, imagesDir, imageName, ImageType.PNG, ImageDpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
        result = LinkPathFixer.Fix(cleaner, result, Path.GetDirectoryName(imagesDir) + Path.DirectorySeparatorChar);

        if (PrintBackground == true)
        {
            result = OutputOptimizer.Optimize(cleaner, result, imagesDir, name, imageName, OutputFormat);
        }

        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        SingletonHolder514.Save(this, result, inputFile, outputFile, ref options);
    }

    public void ValidateAndConvert(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        if (Path.GetExtension(inputFile).ToLower() == StringResolver3.GetResourceString(97941))
        {
            throw SingletonHolder476.CreateException(StringResolver3.GetResourceString(97950));
        }

        string text = SingletonHolder495.ApplyEncoding(cleaner, content, InputEncoding);
        ValidatedConversion.Run(this, inputFile, outputFile, text, cleaner, ref options);
    }

    internal void ConvertAllPages2(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string basePath = SingletonHolder497.GetBasePath(this, outputFile);
        string tempFile = basePath + OutputSuffix;
        string imagesDir = basePath;

        CurrentDocument = SingletonHolder499.CreateDocument();
        CurrentDocument.Content = Path.GetFileNameWithoutExtension(inputFile);
        PagedDocumentExporter.Export(inputFile, tempFile, this, imagesDir, ref CurrentDocument);

        string index = "";

        for (int page = 1; page <= CurrentDocument.PageNumber; page++)
        {
            if (Bookmarks.Count > 0 && Bookmarks.ContainsKey(page) == false)
            {
                continue;
            }

            string pageSuffix = StringResolver3.GetResourceString(98112) + page.ToString();
            if (FirstPageOnly == true)
            {
                pageSuffix = "";
            }

            string pageFile = basePath + pageSuffix + OutputSuffix;
            string pageName = Path.GetFileNameWithoutExtension(pageFile);

            OutputFolderPreparer.Prepare(this, outputFile, pageName);
            SingletonHolder521.Log(this, StringResolver3.GetResourceString(98126) + pageFile, options);

            if (LogEnabled == true)
            {
                index = index + StringResolver3.GetResourceString(98136) + Path.GetFileName(pageFile) + StringResolver3.GetResourceString(98158) + pageName + StringResolver3.GetResourceString(98157);
            }

            string result = SingletonHolder503.ReadOutput(cleaner, pageFile, content, ApplyStyles, CurrentDocument);

            ImageType imageType = ImageFormat;
            int dpi = ImageDpi;
            imagesDir = basePath + pageSuffix;
            PageImagePreparer.Prepare(this, pageName);

            string imageName = pageName;
            if (FooterText != null)
            {
                imageName = FooterText;
            }

            if (ImagesFolder != null)
            {
                ImageExporter.Export(imagesDir, ImagesFolder, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                string imageLinkPath = SingletonHolder506.GetImageLinkPath(this, imageName);
                result = ImageLinkRewriter.Rewrite(cleaner, result, OutputFormat == OutputType.HTML ? FileNameHelper.Encode(imageName) : ExtensionHelper.Encode(imageName), imageLinkPath, imageType, CultureName);

                if (Directory.Exists(imagesDir))
                {
                    Directory.Delete(imagesDir, false);
                }

                if (KeepIntermediateFiles == false)
                {
                    result = SingletonHolder508.Clean(cleaner, result);
                }
            }
            else
            {
                ImageExporter.Export(imagesDir, imagesDir, imageName, imageType, dpi, ImageScale, EmbedImages, SingletonHolder182.IsEnabled(options));
                string encodedName = FileNameHelper.Encode(pageName);
                result = LocalImageRewriter.Rewrite(cleaner, result, imageName, encodedName, imageType, CultureName, OutputFormat);

                if (KeepIntermediateFiles == false)
                {
                    result = SingletonHolder508.Clean(cleaner, result);
                }

                if (OptimizeOutput == true)
                {
                    result = OutputOptimizer.Optimize(cleaner, result, imagesDir, pageName, pageName, OutputFormat);
                }
            }

            SingletonHolder514.Save(this, result, inputFile, pageFile, ref options);

            if (SingletonHolder522.HasOutput(this, result))
            {
                ProcessedFiles.Add(pageFile);
            }
            GeneratedFiles.Add(pageFile);

            if (FirstPageOnly == true)
            {
                break;
            }
        }

        if (LogEnabled == true)
        {
            string indexPath = Path.Combine(Path.GetDirectoryName(outputFile), Path.GetFileNameWithoutExtension(outputFile) + StringResolver3.GetResourceString(98163) + OutputSuffix);
            File.WriteAllText(indexPath, index);
        }

        SingletonHolder523.Finish(this);
        SingletonHolder524.Cleanup(this);
    }

    public void ConvertWithStyles(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string text = SingletonHolder495.ApplyEncoding(cleaner, content, InputEncoding);
        StyledConversion.Run(this, inputFile, outputFile, text, cleaner, ref options);
    }

    public void ConvertTextDocument(string inputFile, string outputFile, string content, TextCleaner cleaner, ref CleanupOptions options)
    {
        string result = null;
        string tempFile = SingletonHolder497.GetBasePath(this, outputFile) + OutputSuffix;

        CurrentDocument = SingletonHolder499.CreateDocument();
        TextDocumentExporter.Export(inputFile, tempFile, ref CurrentDocument, this);
        result = SingletonHolder503.ReadOutput(cleaner, tempFile, content, ApplyStyles, CurrentDocument);

        if (File.Exists(tempFile) && options.Mode != CleanupOptions.CleanupMode.Full)
        {
            File.Delete(tempFile);
        }

        SingletonHolder514.Save(this, result, inputFile, outputFile, ref options);
    }
}
