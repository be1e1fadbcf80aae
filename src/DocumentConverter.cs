/*
 * Converts word-processing documents and plain-text files into HTML, fixed-layout HTML, text and
 * page images with Aspose.Words, steered by a CleanerOptions instance. The converters load the
 * source, run optional passes chosen by option flags (checking linked images, removing shapes or
 * comments, accepting revisions, rebuilding or unlinking fields), copy built-in properties into a
 * PageDocument, then save. The HTML paths share one save-options builder and image-naming
 * callbacks. The per-page paths use a LayoutCollector and PageExtractor to split the document and
 * number each output file. Text boxes can be pulled out as marker runs before saving and spliced
 * back into the written HTML, and separate helpers clone the body-level content between two nodes
 * into a new document.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Layout;
using Aspose.Words.Properties;
using Aspose.Words.Saving;
using Paragraph = Aspose.Words.Paragraph;
using Section = Aspose.Words.Section;
using Document = Aspose.Words.Document;
using WordCleaner;

/// <summary>
/// Static converters and helpers; the nested callback classes hold the only mutable state, a
/// per-instance counter that numbers renamed images and fonts.
/// </summary>
internal class DocumentConverter
{

    /// <summary>
    /// Registers the Aspose.Words license from a memory stream over alk.hnf(); the stream is
    /// disposed as soon as SetLicense returns. Call it before any conversion, because the library
    /// runs in evaluation mode until a license is set.
    /// </summary>
    public static void ApplyLicense()
    {
        var license = new License();
        using (var stream = new MemoryStream(alk.hnf())) license.SetLicense(stream);
    }
    /// <summary>
    /// Writes one HTML file for sourcePath. The order of steps matters: text boxes are extracted
    /// after the field and comment passes and before Save, because Save must see their marker runs.
    /// Their spans are spliced in after Save, because they are located in the written file. The
    /// images folder is tidied and the stylesheet cleaned last.
    /// </summary>
    public static void ConvertDocumentToHtml(string sourcePath, string targetPath, CleanerOptions options, string imagesFolder, ref PageDocument info)
    {
        var saveOptions = BuildHtmlSaveOptions(options);
        // A blank imagesFolder leaves ImagesFolder unset; otherwise the folder is created up front
        // so images written during Save can land in it.
        if (imagesFolder.Trim().Length > 0)
        {
            saveOptions.ImagesFolder = imagesFolder;
            if (!System.IO.Directory.Exists(imagesFolder)) System.IO.Directory.CreateDirectory(imagesFolder);
        }
        // Replaces the ImageNameFixCallback set by BuildHtmlSaveOptions, so images in this
        // conversion are named by the numbering callback.
        saveOptions.ImageSavingCallback = CreateImageSavingCallback(targetPath, options);
        Document document = null;
        // Files that are neither document nor image files are read as text in
        // options.InputEncoding, one paragraph per line via Writeln.
        if (FileHelper.IsDocumentFile(sourcePath) || FileHelper.IsImageFile(sourcePath))
        {
            document = options.LoadDocument(sourcePath);
            // With Verbose set, a linked (not embedded) picture aborts the conversion with an
            // exception before anything is saved.
            if (options.Verbose == true)
            {
                ValidateImageSources(ref document);
            }
            if (options.Compressed == true)
            {
                // With Compressed set, every shape and group shape is removed, together with empty
                // "heading 1" paragraphs that held only a shape.
                RemoveAllShapes(ref document);
            }
        }
        else
        {
            var builder = new DocumentBuilder();
            var lines = System.IO.File.ReadAllLines(sourcePath, options.InputEncoding);
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                builder.Writeln(line);
            }
            document = builder.Document;
        }
        if (options.Sorted == true)
        {
            // With Sorted set, image shapes get blue borders before export.
            HighlightImageBorders(ref document);
        }
        // HideMarkup false accepts every tracked change, so the exported text is the final text
        // and carries no revision marks.
        if (options.HideMarkup == false)
        {
            document.AcceptAllRevisions();
        }
        if (options.ExpandFields == true)
        {
            // With ExpandFields set, each HYPERLINK field is rebuilt as a fresh hyperlink; this
            // runs after revisions are accepted here.
            ConvertHyperlinkFields(ref document);
        }
        // Collapses adjacent runs with identical formatting into one run before export.
        document.JoinRunsWithSameFormatting();
        if (options.ShowProgress == true)
        {
            RemoveComments(ref document);
        }
        // Stays empty unless MergeTables is set, so the marker replacement after Save only works
        // with entries produced by ExtractTextBoxes.
        var textBoxes = new Hashtable();
        if (options.MergeTables == true)
        {
            // Removes the text-box shapes from document and leaves marker text in their
            // paragraphs. It returns a map from each marker to its span HTML.
            textBoxes = ExtractTextBoxes(targetPath, saveOptions, document);
        }
        if (options.FlattenLists == true)
        {
            // PAGEREF and IF fields are reduced to their current result content before export.
            UnlinkFields(document, FieldType.FieldPageRef);
            UnlinkFields(document, FieldType.FieldIf);
        }
        // Replaces whatever info held with the document's properties and the source and target
        // paths.
        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        document.Save(targetPath, saveOptions);
        if (options.MergeTables == true)
        {
            // Runs after Save because it rewrites the HTML file on disk, swapping each marker for
            // its span.
            ReplaceTextBoxMarkers(targetPath, saveOptions, textBoxes);
        }
        // The folder is removed only when Save left it completely empty (no files and no
        // subfolders), so a folder created above for an image-free document does not remain.
        if (imagesFolder.Trim().Length > 0 && System.IO.Directory.GetFiles(imagesFolder).Length == 0 && System.IO.Directory.GetDirectories(imagesFolder).Length == 0)
        {
            System.IO.Directory.Delete(imagesFolder, recursive: false);
        }
        if (options.CssMode == WordCleaner.CSSType.CSSInSeparateFile || options.CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile)
        {
            // Post-processes the external stylesheet named in saveOptions; CleanStyleSheet does
            // nothing if that file does not exist.
            CleanStyleSheet(saveOptions.CssStyleSheetFileName);
        }
    }
    /// <summary>
    /// Builds the prefix for image file names. Without ImagesName it is the target's base name plus
    /// CultureName. With it, ImagesName plus CultureName is extended by PageWidth and CultureName
    /// when ImagesFolder is set, and also by the page number and CultureName for split output. e.g.
    /// ImagesName "pic", CultureName "-", PageWidth 600, page 3 gives "pic-600-3-", so the first
    /// image becomes pic-600-3-_1.png.
    /// </summary>
    private static IImageSavingCallback CreateImageSavingCallback(string path, CleanerOptions options, int? pageNumber = null)
    {
        var name = options.ImagesName;
        if (name == null)
        {
            return new ImageNumberingCallback(Path.GetFileNameWithoutExtension(path) + options.CultureName);
        }
        name = options.ImagesName + options.CultureName;
        if (!string.IsNullOrEmpty(options.ImagesFolder))
        {
            // A null pageNumber (single-file export) never adds the page segment, even with
            // SplitOutput set.
            if (options.SplitOutput && pageNumber != null)
            {
                name = name + options.PageWidth + options.CultureName + pageNumber + options.CultureName;
            }
            else
            {
                name = name + options.PageWidth + options.CultureName;
            }
        }

        return new ImageNumberingCallback(name);
    }
    /// <summary>
    /// Maps CleanerOptions onto a fresh HtmlSaveOptions. Each switch has a fallback branch, so
    /// unrecognised values get HTML5, automatic list labels, MathML, embedded CSS and first-section
    /// header with last-section footer.
    /// </summary>
    private static HtmlSaveOptions BuildHtmlSaveOptions(CleanerOptions options)
    {
        var saveOptions = new HtmlSaveOptions(SaveFormat.Html);
        saveOptions.ExportTextInputFormFieldAsText = options.IndentLists;
        saveOptions.ExportDropDownFormFieldAsText = options.IndentLists;
        saveOptions.PrettyFormat = true;
        switch (options.OutputFormat)
        {
            case WordCleaner.OutputType.HTML:
                // Plain HTML only clears the transitional flag and leaves HtmlVersion at the
                // library default.
                saveOptions.ExportXhtmlTransitional = false;
                break;
            case WordCleaner.OutputType.XHTML:
                saveOptions.HtmlVersion = HtmlVersion.Xhtml;
                saveOptions.ExportXhtmlTransitional = true;
                break;
            default:
                saveOptions.HtmlVersion = HtmlVersion.Html5;
                saveOptions.ExportXhtmlTransitional = false;
                break;
        }
        // Output is always UTF-8; ExtractTextBoxes and ReplaceTextBoxMarkers read saved HTML back
        // with this same Encoding.
        saveOptions.Encoding = System.Text.Encoding.UTF8;
        switch (options.ListStyle)
        {
            case WordCleaner.ApolloListType.HTML_TAGS:
                saveOptions.ExportListLabels = ExportListLabels.ByHtmlTags;
                break;
            case WordCleaner.ApolloListType.AS_TEXT:
                saveOptions.ExportListLabels = ExportListLabels.AsInlineText;
                break;
            default:
                saveOptions.ExportListLabels = ExportListLabels.Auto;
                break;
        }
        // Turns off roundtrip information, so the HTML carries no extra attributes for reimport
        // into the library.
        saveOptions.ExportRoundtripInformation = false;
        if (options.MathMode == WordCleaner.ApolloMathMode.IMAGES)
        {
            saveOptions.OfficeMathOutputMode = HtmlOfficeMathOutputMode.Image;
        }
        else
        {
            if (options.MathMode == WordCleaner.ApolloMathMode.TEXT)
            {
                saveOptions.OfficeMathOutputMode = HtmlOfficeMathOutputMode.Text;
            }
            else
            {
                saveOptions.OfficeMathOutputMode = HtmlOfficeMathOutputMode.MathML;
            }
        }
        if (options.CssMode == WordCleaner.CSSType.InlineCSSClassAttribute)
        {
            saveOptions.CssStyleSheetType = CssStyleSheetType.Inline;
        }
        else
        {
            if (options.CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile || options.CssMode == WordCleaner.CSSType.CSSInSeparateFile)
            {
                // External CSS goes to options.CssFilePath; the converters later run
                // CleanStyleSheet on that file.
                saveOptions.CssStyleSheetType = CssStyleSheetType.External;
                saveOptions.CssStyleSheetFileName = options.CssFilePath;
            }
            else
            {
                saveOptions.CssStyleSheetType = CssStyleSheetType.Embedded;
            }
        }
        if (options.HeaderFooterMode == WordCleaner.HeadersAndFootersMode.NONE)
        {
            saveOptions.ExportHeadersFootersMode = ExportHeadersFootersMode.None;
        }
        else
        {
            if (options.HeaderFooterMode == WordCleaner.HeadersAndFootersMode.PER_SECTION)
            {
                saveOptions.ExportHeadersFootersMode = ExportHeadersFootersMode.PerSection;
            }
            else
            {
                if (options.HeaderFooterMode == WordCleaner.HeadersAndFootersMode.FIRST_PAGE_HEADER_LAST_PAGE_FOOTER)
                {
                    saveOptions.ExportHeadersFootersMode = ExportHeadersFootersMode.FirstPageHeaderFooterPerSection;
                }
                else
                {
                    saveOptions.ExportHeadersFootersMode = ExportHeadersFootersMode.FirstSectionHeaderLastSectionFooter;
                }
            }
        }
        if (options.ConvertFootnotes == true)
        {
            saveOptions.ExportRelativeFontSize = true;
        }
        saveOptions.ExportTocPageNumbers = options.ReplaceFonts;
        if (options.EmbedImages == true)
        {
            // EmbedImages raises the image resolution to 300 dpi; otherwise the library default
            // applies.
            saveOptions.ImageResolution = 300;
        }
        saveOptions.ScaleImageToShapeSize = options.ScaleImagesToShapes;
        // Both callers replace this callback before saving: ConvertDocumentToHtml directly, and
        // the per-page path in SaveHtmlPage.
        saveOptions.ImageSavingCallback = new ImageNameFixCallback();
        saveOptions.ExportShapesAsSvg = options.WrapText;
        return saveOptions;
    }
    /// <summary>
    /// Rewrites the saved HTML file, replacing each marker left by ExtractTextBoxes with its span
    /// markup, and reads and writes it in the save encoding.
    /// </summary>
    private static void ReplaceTextBoxMarkers(string path, HtmlSaveOptions saveOptions, Hashtable textBoxes)
    {
        var html = System.IO.File.ReadAllText(path, saveOptions.Encoding);
        // Markers are unique, so the unordered Hashtable enumeration does not change the result.
        foreach (DictionaryEntry entry in textBoxes)
        {
            // Matches a paragraph whose whole content is the marker, with surrounding whitespace,
            // so the marker's own <p> wrapper disappears with it.
            var innerPattern = @"\s*<p.*?>" + entry.Key.ToString() + @"</p>\s*";
            // The outer form wraps that paragraph in the fragments from resource strings 83751 and
            // 83752. It is tried first, so the widest enclosing markup is replaced when present.
            var outerPattern = StringResolver3.GetResourceString(83751) + innerPattern + StringResolver3.GetResourceString(83752);
            if (Regex.IsMatch(html, outerPattern))
            {
                // $ is doubled because Regex.Replace reads $ in a replacement as a group
                // reference; a span containing "$0" would otherwise insert the matched text.
                html = Regex.Replace(html, outerPattern, entry.Value.ToString().Replace("$", "$$"), RegexOptions.Singleline);
            }
            else
            {
                if (Regex.IsMatch(html, innerPattern))
                {
                    html = Regex.Replace(html, innerPattern, entry.Value.ToString().Replace("$", "$$"), RegexOptions.Singleline);
                }
                else
                {
                    // As a last resort the bare marker is replaced anywhere in the file. Markers
                    // consist only of letters, digits and underscores, so as a pattern they match
                    // literally.
                    html = Regex.Replace(html, entry.Key.ToString(), entry.Value.ToString().Replace("$", "$$"), RegexOptions.Singleline);
                }
            }
        }

        System.IO.File.WriteAllText(path, html, saveOptions.Encoding);
    }
    /// <summary>
    /// Renders each non-blank text box on its own as HTML and returns marker → &lt;span&gt; markup.
    /// The shape is removed and its marker is appended as a text run to the paragraph that held it,
    /// so the main save prints the marker where ReplaceTextBoxMarkers can swap in the span. Markers
    /// of one paragraph wait in pending, ordered by the box's top. They are flushed when the next
    /// box sits in a different paragraph, and once more after the loop.
    /// </summary>
    private static Hashtable ExtractTextBoxes(string path, HtmlSaveOptions saveOptions, Document document)
    {
        var result = new Hashtable();
        // ToArray takes a snapshot, because the loop removes shapes from the document while it
        // iterates.
        var shapes = document.GetChildNodes(NodeType.Shape, true).ToArray();
        var index = 1;
        Paragraph paragraph = null;
        var pending = new SortedList(new TopComparer());
        var random = new Random();
        foreach (Shape shape in shapes)
        {
            if (shape.StoryType == StoryType.Textbox)
            {
                // Boxes with only whitespace stay in place and do not consume an index.
                if (shape.GetText().Trim().Length > 0)
                {
                    // The marker has the form img_<index>_0x0_<150..180>, e.g. img_3_0x0_162, and
                    // index keeps it unique. It is also written to AlternativeText, which remains
                    // on boxes that fail to render below.
                    var marker = "img_" + index + "_0x0_" + random.Next(150, 181);
                    shape.AlternativeText = marker;
                    // A change of paragraph appends all markers of the previous paragraph at its
                    // end, in top-to-bottom order, before a new group starts.
                    if (paragraph != shape.ParentParagraph)
                    {
                        if (paragraph != null && pending.Count > 0)
                        {
                            foreach (DictionaryEntry entry in pending)
                            {
                                paragraph.AppendChild(new Run(document, entry.Value.ToString()));
                            }
                        }
                        pending = new SortedList(new TopComparer());
                        paragraph = shape.ParentParagraph;
                    }

                    // A fresh document with an emptied body receives deep copies of the box's
                    // children with their source formatting, so the box can be saved on its own.
                    var textBoxDocument = new Document();
                    textBoxDocument.FirstSection.Body.RemoveAllChildren();
                    var importer = new NodeImporter(document, textBoxDocument, ImportFormatMode.KeepSourceFormatting);
                    foreach (Node child in shape.GetChildNodes(NodeType.Any, false))
                    {
                        var imported = importer.ImportNode(child, true);
                        textBoxDocument.FirstSection.Body.AppendChild(imported);
                    }

                    var number = random.Next(150, 181).ToString();
                    // The temporary file sits next to the target, named after it plus index and a
                    // number from 150 to 180, e.g. report3171.png for report.html. It is saved as
                    // HTML through the shared saveOptions, so its images use the same folder and
                    // the same numbering callback.
                    var tempPath = Path.GetDirectoryName(path) + Path.DirectorySeparatorChar +
                              Path.GetFileNameWithoutExtension(path) + index + number + ".png";
                    textBoxDocument.Save(tempPath, saveOptions);
                    if (File.Exists(tempPath))
                    {
                        // Only the body's inner HTML is kept; the greedy Singleline match runs
                        // from the first <body ...> tag to the last </body>.
                        var match = Regex.Match(File.ReadAllText(tempPath, saveOptions.Encoding),
                            @"<body[^>]*>(.*)</body>",
                            RegexOptions.Singleline);
                        if (match.Success)
                        {
                            var content = match.Groups[1].Value;
                            // The inline style is resource string 83962 followed by the four
                            // internal margins in points (top, right, bottom, left). Left and
                            // right offsets follow only when non-zero, then width and height in
                            // points.
                            var style = StringResolver3.GetResourceString(83962) + TextUtilities.FormatDouble(shape.TextBox.InternalMarginTop) + "pt " +
                                        TextUtilities.FormatDouble(shape.TextBox.InternalMarginRight) + "pt " +
                                        TextUtilities.FormatDouble(shape.TextBox.InternalMarginBottom) + "pt " +
                                        TextUtilities.FormatDouble(shape.TextBox.InternalMarginLeft) + "pt;";
                            if (shape.Bounds.Left != 0)
                            {
                                style += "left:" + TextUtilities.FormatDouble(shape.Bounds.Left) + "pt;";
                            }
                            if (shape.Bounds.Right != 0)
                            {
                                style += "right:" + TextUtilities.FormatDouble(shape.Bounds.Right) + "pt;";
                            }
                            style += "width:" + TextUtilities.FormatDouble(shape.Bounds.Width) + "pt;";
                            style += "height:" + TextUtilities.FormatDouble(shape.Bounds.Height) + "pt;";
                            // Dash, long dash and short dash become dashed; dot and short dot
                            // become dotted; every other dash style stays solid, with the weight
                            // in points.
                            if (shape.Stroked)
                            {
                                var borderStyle = "solid";
                                if (shape.Stroke.DashStyle == DashStyle.Dash ||
                                    shape.Stroke.DashStyle == DashStyle.LongDash ||
                                    shape.Stroke.DashStyle == DashStyle.ShortDash)
                                {
                                    borderStyle = "dashed";
                                }
                                else
                                {
                                    if (shape.Stroke.DashStyle == DashStyle.Dot ||
                                        shape.Stroke.DashStyle == DashStyle.ShortDot)
                                    {
                                        borderStyle = "dotted";
                                    }
                                }
                                // Rebuilding the colour with Color.FromArgb gives an unnamed
                                // Color, so ColorTranslator.ToHtml writes #RRGGBB (alpha dropped)
                                // rather than a colour name.
                                style += "border:" + TextUtilities.FormatDouble(shape.Stroke.Weight) + "pt " + borderStyle + " " +
                                       ColorTranslator.ToHtml(Color.FromArgb(shape.Stroke.Color.ToArgb())) + ";";
                            }

                            if (shape.FillColor.IsEmpty == false)
                            {
                                // For an unnamed Color, Name is the ARGB value in hex, so "0" is
                                // the all-zero value (transparent black) and no background is
                                // written for it.
                                if (shape.FillColor.Name != "0")
                                {
                                    style += "background-color:" + ColorTranslator.ToHtml(Color.FromArgb(shape.FillColor.ToArgb())) + ";";
                                }
                            }

                            result.Add(marker, "<span id=\"" + marker + "\" style=\"" + style + "\">" + content + "</span>");
                            // From here the box's content lives only in result; Bounds is still
                            // read after removal to order the marker.
                            shape.Remove();
                            // TopComparer never reports equality, so two boxes with the same top
                            // do not cause a duplicate-key exception.
                            pending.Add(shape.Bounds.Top, marker);
                        }

                        // The temporary file is deleted whether or not the body match succeeded.
                        File.Delete(tempPath);
                    }

                    // index advances for every non-blank box, rendered or not, so markers stay
                    // unique.
                    index++;
                }
            }
        }

        // Flushes the markers of the last paragraph, which the in-loop flush never reaches.
        if ((paragraph != null) && (pending.Count > 0))
        {
            foreach (DictionaryEntry entry in pending)
            {
                paragraph.AppendChild(new Run(document, entry.Value.ToString()));
            }
        }
        return result;
    }
    /// <summary>
    /// Throws on the first image shape whose ImageData names a source file, that is, a linked
    /// picture; the message carries that path. Non-image shapes, and images with a null or empty
    /// SourceFullName, pass.
    /// </summary>
    public static void ValidateImageSources(ref Document document)
    {
        foreach (var node in document.GetChildNodes(NodeType.Shape, true))
        {
            var shape = (Shape)node;
            if (shape.IsImage)
            {
                if (shape.ImageData != null)
                {
                    if (shape.ImageData.SourceFullName != null)
                    {
                        if (shape.ImageData.SourceFullName.Length > 0)
                        {
                            throw new Exception("Image files in the Word file are not allowed! " +
                                                shape.ImageData.SourceFullName);
                        }
                    }
                }
            }
        }

        // Repeats the check over the group-shape collection, limited to nodes that cast to Shape.
        foreach (var node in document.GetChildNodes(NodeType.GroupShape, true))
        {
            var shape = node as Shape;
            if (shape != null && shape.IsImage)
            {
                if (shape.ImageData != null)
                {
                    if (shape.ImageData.SourceFullName != null)
                    {
                        if (shape.ImageData.SourceFullName.Length > 0)
                        {
                            throw new Exception("Image files in the Word file are not allowed! " +
                                                shape.ImageData.SourceFullName);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets the border colour of every image shape to blue. The group-shape pass clears border
    /// formatting on nodes from that collection that cast to Shape and are images.
    /// </summary>
    public static void HighlightImageBorders(ref Document document)
    {
        foreach (var node in document.GetChildNodes(NodeType.Shape, true))
        {
            var shape = (Shape)node;
            if (shape.IsImage)
            {
                shape.ImageData.Borders.Color = Color.Blue;
            }
        }

        foreach (var node in document.GetChildNodes(NodeType.GroupShape, true))
        {
            var shape = node as Shape;
            if (shape != null && shape.IsImage)
            {
                shape.ImageData.Borders.ClearFormatting();
            }
        }
    }
    /// <summary>
    /// Removes every shape, then every group shape. A shape whose paragraph has no text and the
    /// style name "heading 1" (any case) is removed together with that paragraph. If removing the
    /// paragraph throws InvalidOperationException, only the shape goes.
    /// </summary>
    public static void RemoveAllShapes(ref Document document)
    {
        // The collection is queried again after each pass until it is empty, so shapes missed
        // while removals shift the live collection are caught on a later pass.
        for (var shapes = document.GetChildNodes(NodeType.Shape, true); shapes.Count > 0; shapes = document.GetChildNodes(NodeType.Shape, true))
        {
            foreach (var node in shapes)
            {
                var shape = (Shape)node;
                var paragraph = shape.ParentParagraph;
                if (paragraph != null)
                {
                    // Compares the paragraph's trimmed plain text; ToLower lets "Heading 1" and
                    // "HEADING 1" match as well.
                    if (shape.ParentParagraph.ToString(SaveFormat.Text).Trim().Length == 0
                        &&
                        shape.ParentParagraph.ParagraphFormat.StyleName.ToLower() == "heading 1")
                    {
                        try
                        {
                            shape.ParentParagraph.Remove();
                        }
                        catch (System.InvalidOperationException)
                        {
                            shape.Remove();
                        }

                        // continue skips the shape.Remove below, since the shape already went with
                        // its paragraph or in the catch.
                        continue;
                    }
                }

                shape.Remove();
            }
        }
        // The same rules apply to group shapes. Shapes inside groups were already removed by the
        // deep shape query above.
        for (var groups = document.GetChildNodes(NodeType.GroupShape, true); groups.Count > 0; groups = document.GetChildNodes(NodeType.GroupShape, true))
        {
            foreach (var node in groups)
            {
                var group = (GroupShape)node;
                if (group.ParentParagraph != null)
                {
                    if (group.ParentParagraph.ToString(SaveFormat.Text).Trim().Length == 0
                        && group.ParentParagraph.ParagraphFormat.StyleName.ToLower() == "heading 1")
                    {
                        try
                        {
                            group.ParentParagraph.Remove();
                        }
                        catch (System.InvalidOperationException)
                        {
                            group.Remove();
                        }

                        continue;
                    }
                }
                group.Remove();
            }
        }
    }
    /// <summary>
    /// Rebuilds every HYPERLINK field as a new hyperlink. It gathers the code text (runs before the
    /// separator) and the result text (runs before the end), takes the address from the code with a
    /// regex, and inserts a fresh hyperlink at the field start. All nodes of the old field are
    /// removed afterwards. Only the result's run text is carried over.
    /// </summary>
    public static void ConvertHyperlinkFields(ref Document document)
    {
        var fieldStarts = document.GetChildNodes(NodeType.FieldStart, true);
        var builder = new DocumentBuilder(document);
        var nodesToRemove = new ArrayList();
        Node node = null;
        string fieldCode;
        string fieldResult;
        string target;
        foreach (FieldStart fieldStart in fieldStarts)
        {
            switch (fieldStart.FieldType)
            {
                case FieldType.FieldHyperlink:
                    {
                        fieldResult = string.Empty;
                        node = fieldStart;
                        fieldCode = string.Empty;
                        // Remembers where this field's nodes begin in nodesToRemove, so they can
                        // be taken back out if the walk fails.
                        var fieldNodesStart = nodesToRemove.Count;
                        while (node.NodeType != NodeType.FieldSeparator)
                        {
                            if (node.NodeType == NodeType.Run)
                            {
                                fieldCode += ((Run)node).Text;
                            }
                            nodesToRemove.Add(node);
                            node = node.NextSibling;
                        }
                        // If the result walk runs off the sibling chain before a FieldEnd, the
                        // null node raises NullReferenceException. This field's nodes are then
                        // dropped from nodesToRemove, and the field stays as it was.
                        try
                        {
                            while (node.NodeType != NodeType.FieldEnd)
                            {
                                if (node.NodeType == NodeType.Run)
                                {
                                    fieldResult += ((Run)node).Text;
                                }
                                nodesToRemove.Add(node);
                                node = node.NextSibling;
                            }
                            nodesToRemove.Add(node);
                            // The pattern expects optional whitespace, HYPERLINK, one space and a
                            // quoted argument. The address is read from the group named by
                            // resource string 112830.
                            target = new Regex("^\\s*HYPERLINK \\\"[\"]*(.+)[\"]*\\\".*?$").Match(fieldCode).Groups[StringResolver3.GetResourceString(112830)].Value;
                            // Inserting at the old field's start puts the new hyperlink where the
                            // old field stood once its nodes are gone.
                            builder.MoveTo(fieldStart);
                            builder.InsertHyperlink(fieldResult, target, true);
                        }
                        catch (NullReferenceException)
                        {
                            nodesToRemove.RemoveRange(fieldNodesStart, nodesToRemove.Count - fieldNodesStart);
                        }

                        break;
                    }
            }
        }
        // Removal waits until every field is processed, so the sibling walks above run on an
        // unchanged tree. A failure removing one node is ignored and the rest still go.
        foreach (Node item in nodesToRemove)
        {
            try
            {
                item.Remove();
            }
            catch (Exception)
            {
            }
        }
    }
    public static void ApplyFormattingOptions(ref Document document)
    {
        ConvertTextLinks(ref document, "</p>", false, true);
        ConvertTextLinks(ref document, "</div>", true, true);
        ConvertTextLinks(ref document, "<div", true, true);
    }
    /// <summary>
    /// Clear on the deep comment collection removes every comment node from the document.
    /// </summary>
    private static void RemoveComments(ref Document document)
    {
        document.GetChildNodes(NodeType.Comment, true).Clear();
    }
    /// <summary>
    /// Turns every field of fieldType into plain content by deleting its start, code runs,
    /// separator and end while leaving the result nodes in place. e.g. a PAGEREF field showing 7
    /// leaves just the run "7". A field without a separator loses all its nodes, and if the chain
    /// ends before a FieldEnd, no end is added.
    /// </summary>
    public static void UnlinkFields(Document document, FieldType fieldType)
    {
        var nodesToRemove = new ArrayList();
        foreach (FieldStart fieldStart in document.GetChildNodes(NodeType.FieldStart, true))
        {
            if (fieldStart.FieldType != fieldType)
            {
                continue;
            }
            Node node = fieldStart;
            var isCode = true;
            while (node != null && node.NodeType != NodeType.FieldEnd)
            {
                if (node.NodeType == NodeType.FieldSeparator)
                {
                    isCode = false;
                    nodesToRemove.Add(node);
                }
                else if (isCode)
                {
                    nodesToRemove.Add(node);
                }
                node = node.NextSibling;
            }
            if (node != null)
            {
                nodesToRemove.Add(node);
            }
        }
        // Removal is deferred so the field-start collection being enumerated does not change
        // mid-loop.
        foreach (Node item in nodesToRemove)
        {
            item.Remove();
        }
    }
    /// <summary>
    /// Replaces each run holding matches of pattern with: the text before the first match, a
    /// hyperlink per match, and the text between and after matches. Each plain piece goes in a
    /// shallow clone of the run, so it keeps the run's formatting. Runs that belong to a field are
    /// skipped so existing links are not nested. Runs that produced at least one link are removed
    /// after every paragraph is processed.
    /// </summary>
    private static void ConvertTextLinks(ref Document document, string pattern, bool decodeLinks, bool trimTrailingDot = true)
    {
        var paragraphs = document.GetChildNodes(NodeType.Paragraph, true);
        var builder = new DocumentBuilder(document);
        var runsToRemove = new ArrayList();
        foreach (Paragraph paragraph in paragraphs)
        {
            foreach (Run run in paragraph.Runs)
            {
                // A run right after a FieldStart is field code and a run right after a
                // FieldSeparator is a field result. Runs beginning with "<a" are skipped too, but
                // only when they have a previous sibling.
                if (run.PreviousSibling != null)
                {
                    if (run.PreviousSibling.NodeType == NodeType.FieldStart)
                    {
                        continue;
                    }
                    if (run.PreviousSibling.NodeType == NodeType.FieldSeparator ||
                        run.GetText().Trim().StartsWith("<a"))
                    {
                        continue;
                    }
                }
                // A run directly before a separator or field end is the tail of a field's code or
                // result and is left alone.
                if (run.NextSibling != null &&
                    (run.NextSibling.NodeType == NodeType.FieldSeparator ||
                     run.NextSibling.NodeType == NodeType.FieldEnd))
                {
                    continue;
                }

                var text = run.GetText();
                var matches = Regex.Matches(text, pattern);
                // Moving to the run makes each insertion land before it, so the new pieces appear
                // in order where the run stood.
                builder.MoveTo(run);
                var position = 0;
                var searchStart = 0;
                var linkCount = 0;
                for (var matchIndex = 0; matchIndex < matches.Count; matchIndex++)
                {
                    var match = matches[matchIndex];
                    // Offsets come from IndexOf starting at searchStart, so each match is located
                    // after the previous one.
                    position = text.IndexOf(match.Value, searchStart);
                    // A match that is exactly an <img .../> tag is not linked; the search only
                    // steps past it.
                    var image = Regex.Match(match.Value, "<img.*/>");
                    if (image.Success && image.Value == match.Value)
                    {
                        searchStart = position + match.Value.Length;
                        continue;
                    }
                    var before = "";
                    var after = "";
                    // Text before the first match is emitted once; e.g. "see a.com" with the match
                    // "a.com" yields the run "see " and then the link.
                    if (matchIndex == 0)
                    {
                        if (position > 0)
                        {
                            before = text.Substring(0, position);
                        }
                        if (before.Length > 0)
                        {
                            var beforeRun = (Run)run.Clone(false);
                            beforeRun.Text = before;
                            builder.InsertNode(beforeRun);
                        }
                    }
                    var link = match.Value;
                    if (decodeLinks)
                    {
                        // With trimTrailingDot, a final '.' is cut from the link. Later offsets
                        // use the trimmed length, so the dot starts the following plain run:
                        // "x.com." gives the link "x.com" and the after-text ".".
                        if (trimTrailingDot && link[link.Length - 1] == '.')
                        {
                            link = link.Substring(0, link.Length - 1);
                        }

                        string prefix = match.Groups[1].Value;
                        if (prefix.Length == 0)
                        {
                            prefix = "https://";
                        }
                        else
                        {
                            prefix = "";
                        }

                        // Decoding applies to both the display text and the address; e.g. "a%20b"
                        // becomes "a b" in both.
                        string decoded = Uri.UnescapeDataString(link);
                        builder.InsertHyperlink(decoded, prefix + decoded, false);
                    }
                    else
                    {
                        builder.InsertHyperlink(link, "https://" + link, false);
                    }

                    linkCount++;
                    // Between two matches, the gap text gets its own clone run, and the next
                    // search starts just after this link.
                    if (matchIndex + 1 < matches.Count)
                    {
                        var next = text.IndexOf(matches[matchIndex + 1].Value, position + link.Length);
                        if (next > 0)
                        {
                            after = text.Substring(position + link.Length, next - (position + link.Length));
                            var afterRun = (Run)run.Clone(false);
                            afterRun.Text = after;
                            builder.InsertNode(afterRun);
                        }

                        searchStart = position + link.Length;
                    }
                    else
                    {
                        // After the last match, the remaining text, if any, becomes the final
                        // clone run.
                        after = text.Substring(position + link.Length, text.Length - (position + link.Length));
                        if (after.Length > 0)
                        {
                            var afterRun = (Run)run.Clone(false);
                            afterRun.Text = after;
                            builder.InsertNode(afterRun);
                        }
                    }
                }
                // Runs without links stay. The others are removed only after the whole document is
                // scanned, so paragraph.Runs is not changed while it is enumerated.
                if (linkCount > 0)
                {
                    runsToRemove.Add(run);
                }
            }
        }
        foreach (Node run in runsToRemove)
        {
            run.Remove();
        }
    }
    public static void SkipFileHeaderLines(string path)
    {
        if (!System.IO.File.Exists(path)) return;
        string[] remaining = null;
        int i;
        var lines = System.IO.File.ReadAllLines(path);
        if (lines.Length <= 4) return;
        remaining = new string[lines.Length - 4];
        for (i = 4; i < lines.Length; i++) remaining[i - 4] = lines[i];
        System.IO.File.WriteAllLines(path, remaining);
    }
    /// <summary>
    /// Copies built-in properties into a new PageDocument under its own field names: Comments into
    /// Path and Company into Language, with the dates and RevisionNumber as strings in the current
    /// culture. It adds the source and target paths and their base names, and then each custom
    /// property by name, with its value as a string.
    /// </summary>
    private static PageDocument ReadDocumentProperties(ref Document document, string sourcePath, string targetPath)
    {
        var info = new PageDocument();
        info.Author = document.BuiltInDocumentProperties.Author;
        info.Title = document.BuiltInDocumentProperties.Title;
        info.ModifiedAt = document.BuiltInDocumentProperties.LastSavedTime.ToString();
        info.Path = document.BuiltInDocumentProperties.Comments;
        info.CreatedAt = document.BuiltInDocumentProperties.CreatedTime.ToString();
        info.PageNumber = document.BuiltInDocumentProperties.Pages;
        info.Subject = document.BuiltInDocumentProperties.Subject;
        info.CategoryName = document.BuiltInDocumentProperties.Category;
        info.Revision = document.BuiltInDocumentProperties.RevisionNumber.ToString();
        info.Language = document.BuiltInDocumentProperties.Company;
        info.Keywords = document.BuiltInDocumentProperties.Keywords;
        info.ManagerName = document.BuiltInDocumentProperties.Manager;
        info.FilePath = sourcePath;
        info.Content = Path.GetFileNameWithoutExtension(sourcePath);
        info.OutputFileName = Path.GetFileNameWithoutExtension(targetPath);
        info.OutputFilePath = targetPath;
        if (document.CustomDocumentProperties != null)
        {
            foreach (DocumentProperty property in document.CustomDocumentProperties)
            {
                info.CustomProperties.Add(property.Name, property.Value.ToString());
            }
        }
        return info;
    }
    /// <summary>
    /// Writes the values back along the reverse mapping. Dates and revision go through
    /// DateTime.Parse and int.Parse, which throw FormatException on strings they cannot read, so
    /// info should come from ReadDocumentProperties under the same culture. Custom properties and
    /// the file path and name fields are not written.
    /// </summary>
    public static void WriteDocumentProperties(ref Document document, PageDocument info)
    {
        document.BuiltInDocumentProperties.Author = info.Author;
        document.BuiltInDocumentProperties.Title = info.Title;
        document.BuiltInDocumentProperties.LastSavedTime = DateTime.Parse(info.ModifiedAt);
        document.BuiltInDocumentProperties.Comments = info.Path;
        document.BuiltInDocumentProperties.CreatedTime = DateTime.Parse(info.CreatedAt);
        document.BuiltInDocumentProperties.Pages = info.PageNumber;
        document.BuiltInDocumentProperties.Subject = info.Subject;
        document.BuiltInDocumentProperties.Category = info.CategoryName;
        document.BuiltInDocumentProperties.RevisionNumber = int.Parse(info.Revision);
        document.BuiltInDocumentProperties.Company = info.Language;
        document.BuiltInDocumentProperties.Keywords = info.Keywords;
        document.BuiltInDocumentProperties.Manager = info.ManagerName;
    }
    /// <summary>
    /// Splits a document into pages and writes one HTML file per selected page, or with
    /// FirstPageOnly one file holding all selected pages. Preprocessing follows the single-file
    /// HTML path, but fields are updated before revisions are accepted and no text boxes are
    /// extracted.
    /// </summary>
    public static void ConvertDocumentPagesToHtml(string sourcePath, string targetPath, CleanerOptions options, string imagesFolder, ref PageDocument info)
    {
        var saveOptions = BuildHtmlSaveOptions(options);
        Document document = null;
        if (FileHelper.IsDocumentFile(sourcePath))
        {
            // Only document files are loaded here, through the Document constructor; everything
            // else, images included, is read as text lines below.
            document = new Document(sourcePath);
            if (options.Verbose == true)
            {
                ValidateImageSources(ref document);
            }

            if (options.Compressed == true)
            {
                RemoveAllShapes(ref document);
            }
        }
        else
        {
            var builder = new DocumentBuilder();
            var lines = System.IO.File.ReadAllLines(sourcePath, options.InputEncoding);
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                builder.Writeln(line);
            }

            document = builder.Document;
        }

        if (options.Sorted == true)
        {
            HighlightImageBorders(ref document);
        }

        if (options.ShowProgress == true)
        {
            RemoveComments(ref document);
        }

        if (options.ExpandFields == true)
        {
            ConvertHyperlinkFields(ref document);
        }

        if (options.FlattenLists == true)
        {
            UnlinkFields(document, FieldType.FieldPageRef);
            UnlinkFields(document, FieldType.FieldIf);
        }

        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        document.UpdateFields();
        if (options.HideMarkup == false)
        {
            document.AcceptAllRevisions();
        }

        // The collector is attached before UpdatePageLayout, so the layout pass gives it the page
        // positions the extractor relies on.
        var collector = new LayoutCollector(document);
        document.UpdatePageLayout();
        PageExtractor extractor = new PageExtractor(collector);
        // The laid-out page count replaces the Pages value copied from the properties.
        info.PageNumber = document.PageCount;
        var number = options.SplitStartNumber;
        var pageDocument = new Document();
        for (var page = 1; page <= document.PageCount; page++)
        {
            // A non-empty Bookmarks map selects pages by number, and unselected pages still
            // advance number so file numbers stay tied to page positions. e.g. with
            // SplitStartNumber 1 and Bookmarks {2}, page 1 is skipped and number becomes 2, so
            // page 2 is saved with number 2.
            if (options.Bookmarks.Count > 0 && !options.Bookmarks.ContainsKey(page)) number++;
            else
            {
                if (options.FirstPageOnly == true)
                {
                    // Collects each selected page into one document, appended with
                    // KeepDifferentStyles. That document is saved once after the loop, with no
                    // page suffix.
                    var part = extractor.ExtractPage(page);
                    if (part != null) pageDocument.AppendDocument(part, ImportFormatMode.KeepDifferentStyles);
                }
                else
                {
                    // Each extracted page is saved on its own; a page for which the extractor
                    // returns null is skipped without using a number.
                    pageDocument = extractor.ExtractPage(page);
                    if (pageDocument != null)
                    {
                        SaveHtmlPage(targetPath, options, saveOptions, number, pageDocument);
                        number++;
                    }
                }
            }
        }
        if (options.FirstPageOnly == true)
        {
            if (pageDocument != null) SaveHtmlPage(targetPath, options, saveOptions, null, pageDocument);
        }
        // Detaches the collector from the document once every page is extracted.
        collector.Document = null;
    }
    /// <summary>
    /// Saves one page document as HTML next to targetPath. The same saveOptions is reused for every
    /// page, so the stylesheet name, images folder and image callback are set again here on each
    /// call. The fresh callback restarts image numbering for each page.
    /// </summary>
    private static void SaveHtmlPage(string targetPath, CleanerOptions options, HtmlSaveOptions saveOptions, int? pageNumber, Document document)
    {
        var suffix = "";
        // With a page number, the suffix is resource string 113036 followed by that number; with
        // null (the combined output) it is empty.
        if (pageNumber != null) suffix = StringResolver3.GetResourceString(113036) + pageNumber.ToString();
        // The output path is the directory and base name of targetPath, then the suffix, then
        // options.OutputSuffix; the target's own extension is dropped.
        var outputPath = Path.GetDirectoryName(targetPath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(targetPath) + suffix + options.OutputSuffix;
        if (options.CssMode == WordCleaner.CSSType.CSSInSeparateFile || options.CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile)
        {
            string cssPath;
            // With a CssFilePath, the page stylesheet is that path's base name plus suffix plus
            // resource string 113034. Otherwise it is resource string 113047 plus suffix and
            // 113034, a name with no directory.
            if (options.CssFilePath.Trim().Length > 0)
            {
                cssPath = Path.GetDirectoryName(options.CssFilePath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(options.CssFilePath) + suffix + StringResolver3.GetResourceString(113034);
            }
            else
            {
                cssPath = StringResolver3.GetResourceString(113047) + suffix + StringResolver3.GetResourceString(113034);
            }
            saveOptions.CssStyleSheetFileName = cssPath;
        }
        // The per-page images folder is named like the output without OutputSuffix. An existing
        // one is deleted with its contents first, so images from an earlier run do not mix in.
        var imagesFolder = Path.GetDirectoryName(targetPath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(targetPath) + suffix;
        if (System.IO.Directory.Exists(imagesFolder)) System.IO.Directory.Delete(imagesFolder, recursive: true);
        if (System.IO.Directory.Exists(imagesFolder) == false) System.IO.Directory.CreateDirectory(imagesFolder);
        saveOptions.ImagesFolder = imagesFolder;
        saveOptions.ImageSavingCallback = CreateImageSavingCallback(outputPath, options, pageNumber);
        document.JoinRunsWithSameFormatting();
        document.Save(outputPath, saveOptions);
        // The folder is removed again when Save wrote no files into it.
        if (System.IO.Directory.GetFiles(imagesFolder).Length == 0)
        {
            System.IO.Directory.Delete(imagesFolder);
        }
        if (options.CssMode == WordCleaner.CSSType.CSSInSeparateFile || options.CssMode == WordCleaner.CSSType.CSSInSeparateCustomFile)
        {
            CleanStyleSheet(saveOptions.CssStyleSheetFileName);
        }
    }
    /// <summary>
    /// Saves the whole document as UTF-8 text. HeaderFooterMode NONE leaves out headers and
    /// footers, and any other value exports only primary ones. List levels are indented by one tab
    /// each, and AddBookmarks controls table-layout preservation.
    /// </summary>
    public static void ConvertDocumentToText(string sourcePath, string targetPath, ref PageDocument info, CleanerOptions options)
    {
        var saveOptions = new TxtSaveOptions();
        saveOptions.ExportHeadersFootersMode = options.HeaderFooterMode == WordCleaner.HeadersAndFootersMode.NONE ? TxtExportHeadersFootersMode.None : TxtExportHeadersFootersMode.PrimaryOnly;
        saveOptions.PrettyFormat = true;
        saveOptions.Encoding = System.Text.Encoding.UTF8;
        saveOptions.ListIndentation.Count = 1;
        saveOptions.ListIndentation.Character = '\t';
        saveOptions.PreserveTableLayout = options.AddBookmarks;
        Document document = new Document(sourcePath);
        // Properties are read before the field and revision passes; UpdateFields runs before
        // PageCount, which becomes info.PageNumber.
        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        if (options.ExpandFields == true)
        {
            ConvertHyperlinkFields(ref document);
        }

        if (options.HideMarkup == false)
        {
            document.AcceptAllRevisions();
        }

        document.UpdateFields();
        info.PageNumber = document.PageCount;
        document.Save(targetPath, saveOptions);
    }
    /// <summary>
    /// Writes each selected page to its own text file and returns the page count of the laid-out
    /// document, skipped pages included. Names are the target's base name, "_", a running number
    /// from SplitStartNumber, and the target's extension, e.g. out/report.txt with start 1 gives
    /// out/report_1.txt, out/report_2.txt. info.PageNumber is set to 1, not to that count.
    /// </summary>
    public static int ConvertPagesToText(string sourcePath, string targetPath, ref PageDocument info, CleanerOptions options)
    {
        var pageCount = 0;
        TxtSaveOptions saveOptions;
        {
            saveOptions = new TxtSaveOptions()
            {
                PrettyFormat = true,
                PreserveTableLayout = options.AddBookmarks,
                Encoding = System.Text.Encoding.UTF8,
                ExportHeadersFootersMode = options.HeaderFooterMode == WordCleaner.HeadersAndFootersMode.NONE ? TxtExportHeadersFootersMode.None : TxtExportHeadersFootersMode.PrimaryOnly
            };
        }
        var document = new Document(sourcePath);
        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        info.PageNumber = 1;
        // The collector is attached before the hyperlink and revision passes and before
        // UpdatePageLayout builds the layout it reads.
        var collector = new LayoutCollector(document);
        if (options.ExpandFields == true) ConvertHyperlinkFields(ref document);
        if (options.HideMarkup == false) document.AcceptAllRevisions();
        document.UpdatePageLayout();
        pageCount = document.PageCount;
        PageExtractor extractor = new PageExtractor(collector);
        var extension = Path.GetExtension(targetPath);
        var number = options.SplitStartNumber;
        string pagePath;
        var page = 1;
        while (page <= pageCount)
        {
            // Unselected pages advance number without writing a file, as in the HTML page export.
            if (options.Bookmarks.Count > 0 && !options.Bookmarks.ContainsKey(page))
            {
                number++;
                page++;
                continue;
            }
            var pageDocument = extractor.ExtractPage(page);
            // A page that yields no document is skipped without using a number.
            if (pageDocument == null)
            {
                page++;
                continue;
            }
            pagePath = Path.GetDirectoryName(targetPath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(targetPath) +
                         "_" + number + extension;
            number++;
            pageDocument.Save(pagePath, saveOptions);
            page++;
        }

        return pageCount;
    }
    /// <summary>
    /// Renders every page to its own image file and returns the page count. PNG, WMF and GIF
    /// requests render as PNG, BMP as BMP, and any other type as JPEG. WMF and GIF pages are then
    /// converted from the PNG by ImageFileUtils, and the PNG is deleted.
    /// </summary>
    public static int ExportPagesAsImages(string sourcePath, string targetPath, ref PageDocument info, CleanerOptions options)
    {
        int page;
        string imagePath;
        var format = SaveFormat.Jpeg;
        if (options.ImageFormat == WordCleaner.ImageType.PNG || options.ImageFormat == WordCleaner.ImageType.WMF || options.ImageFormat == WordCleaner.ImageType.GIF)
        {
            format = SaveFormat.Png;
        }
        else
        {
            if (options.ImageFormat == WordCleaner.ImageType.BMP)
            {
                format = SaveFormat.Bmp;
            }
        }

        var imageOptions = new ImageSaveOptions(format);
        if (format == SaveFormat.Jpeg)
        {
            // For JPEG, options.ImageDpi is passed as the JpegQuality value.
            imageOptions.JpegQuality = options.ImageDpi;
        }

        // EmbedImages turns on anti-aliasing and high-quality rendering and sets Resolution to
        // options.ImageScale.
        if (options.EmbedImages == true)
        {
            imageOptions.UseAntiAliasing = true;
            imageOptions.UseHighQualityRendering = true;
            imageOptions.Resolution = options.ImageScale;
        }

        var document = options.LoadDocument(sourcePath);
        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        if (options.ExpandFields == true)
        {
            ConvertHyperlinkFields(ref document);
        }

        if (options.HideMarkup == false)
        {
            document.AcceptAllRevisions();
        }

        // Fields are updated before PageCount is read, so the count and the rendered pages reflect
        // the updated field results.
        document.UpdateFields();
        info.PageNumber = document.PageCount;
        for (page = 1; page <= document.PageCount; page++)
        {
            // PageSet is zero-based, so loop page p renders index p-1.
            imageOptions.PageSet = new PageSet(page - 1);
            // targetPath is used whole as the prefix, extension included; e.g. out/doc and page 3
            // give out/doc_3 plus the extension GetImageExtension returns.
            imagePath = targetPath + "_" + page + ImageFileUtils.GetImageExtension(options.ImageFormat);
            // WMF and GIF output first goes to a PNG-named intermediate file, matching the PNG
            // render format chosen above.
            if (options.ImageFormat == WordCleaner.ImageType.WMF || options.ImageFormat == WordCleaner.ImageType.GIF)
            {
                imagePath = targetPath + "_" + page + ImageFileUtils.GetImageExtension(ImageType.PNG);
            }

            document.Save(imagePath, imageOptions);
            if (options.ImageFormat == WordCleaner.ImageType.WMF)
            {
                ImageFileUtils.ConvertToWmf(imagePath);
                File.Delete(imagePath);
            }
            else
            {
                if (options.ImageFormat == WordCleaner.ImageType.GIF)
                {
                    ImageFileUtils.ConvertToGif(imagePath);
                    File.Delete(imagePath);
                }
            }
        }
        return
            document.PageCount;
    }
    /// <summary>
    /// Returns deep clones of the body-level nodes spanning startNode to endNode, walking across
    /// section boundaries. Both ends are first raised to their body-level ancestors. The clones
    /// holding the markers are trimmed by ProcessMarkerNode, with includeStart and includeEnd
    /// deciding whether the markers stay, and nodes strictly between are cloned whole. Only clones
    /// are modified, never the document.
    /// </summary>
    public static ArrayList CollectNodesBetween(Node startNode, Node endNode, bool includeStart = true, bool includeEnd = false)
    {
        ArrayList nodes = null;
        VerifyNodes(startNode, endNode);
        var originalStart = startNode;
        var originalEnd = endNode;
        // The climbing loops below need each node's ancestor chain to reach a Body, which
        // VerifyNodes checks.
        nodes = new ArrayList();
        while (startNode.ParentNode.NodeType != NodeType.Body) startNode = startNode.ParentNode;
        while (endNode.ParentNode.NodeType != NodeType.Body) endNode = endNode.ParentNode;
        var isExtracting = true;
        var isStart = true;
        var isEnd = false;
        var current = startNode;
        while (isExtracting)
        {
            var clone = (CompositeNode)current.Clone(true);
            // When start and end share a body-level node, isStart and isEnd are both true on the
            // first pass: the clone is trimmed for the start, then for the end, and added once by
            // the second call.
            isEnd = current.Equals(endNode);
            if (isStart || isEnd)
            {
                if (isStart)
                {
                    ProcessMarkerNode(clone, nodes, originalStart, includeStart, isStart, isEnd);
                    isStart = false;
                }
                if (isEnd)
                {
                    ProcessMarkerNode(clone, nodes, originalEnd, includeEnd, isStart, isEnd);
                    isExtracting = false;
                }
            }
            else
            {
                nodes.Add(clone);
            }
            // At the end of a body the walk continues with the first node of the next section's
            // body; the walk relies on endNode lying ahead of startNode.
            if (current.NextSibling == null && isExtracting)
            {
                current = ((Section)current.GetAncestor(NodeType.Section).NextSibling).Body.FirstChild;
            }
            else
            {
                current = current.NextSibling;
            }
        }
        return nodes;
    }
    /// <summary>
    /// Matches the style name exactly and case-sensitively; the result is in document order and may
    /// be empty.
    /// </summary>
    public static ArrayList GetParagraphsByStyle(Document document, string styleName)
    {
        var paragraphs = new ArrayList();
        foreach (var node in document.GetChildNodes(NodeType.Paragraph, true))
        {
            var paragraph = (Paragraph)node;
            if (paragraph.ParagraphFormat.Style.Name == styleName)
            {
                paragraphs.Add(paragraph);
            }
        }

        return paragraphs;
    }
    /// <summary>
    /// Builds a one-section document from nodes, e.g. the list from CollectNodesBetween. The new
    /// document's default body content is removed first. Each node, which must belong to source, is
    /// then imported with its source formatting and appended in list order.
    /// </summary>
    public static Document BuildDocumentFromNodes(Document source, ArrayList nodes)
    {
        var result = new Document();
        result.FirstSection.Body.RemoveAllChildren();
        var importer = new NodeImporter(source, result, ImportFormatMode.KeepSourceFormatting);
        foreach (Node node in nodes)
        {
            var imported = importer.ImportNode(node, true);
            result.FirstSection.Body.AppendChild(imported);
        }
        return result;
    }
    /// <summary>
    /// True for nodes below a paragraph or table that are neither themselves, such as a run inside
    /// a paragraph. False for paragraphs, tables and nodes outside any paragraph or table.
    /// </summary>
    private static bool IsInlineNode(Node node)
    {
        var paragraph = node.GetAncestor(NodeType.Paragraph);
        if (paragraph == null && node.GetAncestor(NodeType.Table) == null)
        {
            return false;
        }
        if (node.NodeType != NodeType.Paragraph)
        {
            return node.NodeType != NodeType.Table;
        }
        return false;
    }
    /// <summary>
    /// Trims a clone of a body-level node so that only the part after a start marker, or before an
    /// end marker, remains, then adds the clone to nodes if anything is left.
    /// </summary>
    private static void ProcessMarkerNode(CompositeNode clone, ArrayList nodes, Node marker, bool isInclusive, bool isStartMarker, bool isEndMarker)
    {
        if (IsInlineNode(marker) == false)
        {
            // For a body-level marker, the clone is added whole when the marker is inclusive. The
            // first of the two calls made when start and end share a node adds nothing.
            if (!(isStartMarker && isEndMarker))
            {
                if (isInclusive) nodes.Add(clone);
            }
            return;
        }
        if (marker.NodeType == NodeType.FieldStart)
        {
            // Excluding a start field or including an end field moves the marker to the field's
            // FieldEnd, so the whole field falls on the removed or the kept side.
            if ((isStartMarker && !isInclusive) || (!isStartMarker && isInclusive))
            {
                while (marker.NextSibling != null && marker.NodeType != NodeType.FieldEnd) marker = marker.NextSibling;
            }
        }
        // A comment range end is moved on to its Comment node, so the comment follows the same
        // keep-or-remove rule as the range end.
        if (marker.NodeType == NodeType.CommentRangeEnd)
        {
            while (marker.NextSibling != null && marker.NodeType != NodeType.Comment) marker = marker.NextSibling;
        }
        // Maps the marker to its twin in the clone by index. The gap in child counts is the number
        // of leading children an earlier trim removed: 6 original children and 4 in the clone put
        // original index 4 at clone index 2. This takes the marker to be a direct child of the
        // cloned node.
        var indexDifference = marker.ParentNode.GetChildNodes(NodeType.Any, false).Count -
                     clone.GetChildNodes(NodeType.Any, false).Count;
        if (indexDifference == 0)
        {
            marker = clone.GetChildNodes(NodeType.Any, false)[marker.ParentNode.IndexOf(marker)];
        }
        else
        {
            marker = clone.GetChildNodes(NodeType.Any, false)[marker.ParentNode.IndexOf(marker) - indexDifference];
        }
        bool isSkipped = false;
        var isProcessing = true;
        // Start trimming removes children from the first up to the marker; end trimming keeps
        // children up to the marker and removes those after it.
        var isRemoving = isStartMarker;
        var next = clone.FirstChild;
        while (isProcessing && next != null)
        {
            var current = next;
            isSkipped = false;
            // e.g. children a,b,M,c: an exclusive start leaves c and an inclusive start leaves
            // M,c; an exclusive end leaves a,b and an inclusive end leaves a,b,M.
            if (current.Equals(marker))
            {
                if (isStartMarker)
                {
                    isProcessing = false;
                    if (isInclusive) isRemoving = false;
                }
                else
                {
                    isRemoving = true;
                    if (isInclusive) isSkipped = true;
                }
            }
            // next is taken before the removal, so the walk survives removing current.
            next = next.NextSibling;
            if (isRemoving && !isSkipped)
            {
                current.Remove();
            }
        }
        // A clone that trimming emptied is not added.
        if (!(isStartMarker && isEndMarker))
        {
            if (clone.HasChildNodes)
            {
                nodes.Add(clone);
            }
        }
    }
    /// <summary>
    /// Throws ArgumentException when a node is null, when the nodes come from different documents,
    /// or when either lies outside a Body. It also throws when the start comes after the end,
    /// judged first by section order and then, within one section, by index in the body.
    /// </summary>
    private static void VerifyNodes(Node startNode, Node endNode)
    {
        if (startNode == null) throw new ArgumentException("ERROR");
        if (endNode == null) throw new ArgumentException("ERROR");
        if (startNode.Document.Equals(endNode.Document) == false) throw new ArgumentException("ERROR");
        if (startNode.GetAncestor(NodeType.Body) == null || endNode.GetAncestor(NodeType.Body) == null) throw new ArgumentException("ERROR");
        var startSection = (Section)startNode.GetAncestor(NodeType.Section);
        var endSection = (Section)endNode.GetAncestor(NodeType.Section);
        if (startSection.ParentNode.IndexOf(startSection) > endSection.ParentNode.IndexOf(endSection))
        {
            throw new ArgumentException("ERROR");
        }
        else
        {
            if (startSection.ParentNode.IndexOf(startSection) == endSection.ParentNode.IndexOf(endSection))
            {
                if (startSection.Body.IndexOf(startNode) > endSection.Body.IndexOf(endNode))
                {
                    throw new ArgumentException("ERROR");
                }
            }
        }
    }
    /// <summary>
    /// Exports the document as fixed-layout HTML, with its resources written to resourcesFolder and
    /// renamed by ResourceSavingCallback. Option flags are copied onto HtmlFixedSaveOptions as they
    /// stand. Preprocessing mirrors ConvertDocumentToHtml without text-box extraction or field
    /// unlinking. Afterwards an empty resources folder is deleted, and a separate stylesheet is
    /// cleaned.
    /// </summary>
    public static void ConvertDocumentToFixedHtml(string sourcePath, string targetPath, CleanerOptions options, string resourcesFolder, ref PageDocument info)
    {
        var saveOptions = new HtmlFixedSaveOptions();
        saveOptions.PrettyFormat = true;
        saveOptions.Encoding = System.Text.Encoding.UTF8;
        saveOptions.CssClassNamesPrefix = StringResolver3.GetResourceString(113343);
        saveOptions.ExportEmbeddedImages = false;
        saveOptions.ExportEmbeddedCss = options.ScaleToFit;
        saveOptions.ExportEmbeddedFonts = options.CenterPage;
        saveOptions.ExportEmbeddedSvg = options.IncludeHidden;
        saveOptions.ExportFormFields = options.SmartQuotes;
        saveOptions.ShowPageBorder = options.ShowBorders;
        if (options.PageAlignment == WordCleaner.FixedHtmlPageAlignment.LEFT)
        {
            saveOptions.PageHorizontalAlignment = HtmlFixedPageHorizontalAlignment.Left;
        }
        else if (options.PageAlignment == WordCleaner.FixedHtmlPageAlignment.RIGHT)
        {
            saveOptions.PageHorizontalAlignment = HtmlFixedPageHorizontalAlignment.Right;
        }
        else
        {
            saveOptions.PageHorizontalAlignment = HtmlFixedPageHorizontalAlignment.Center;
        }
        saveOptions.JpegQuality = options.ImageDpi;
        saveOptions.PageMargins = options.BorderWidth;
        if (resourcesFolder.Length > 0)
        {
            saveOptions.ResourcesFolder = resourcesFolder;
            // The alias is the folder's own name, so the HTML refers to resources by that name
            // rather than by the full folder path.
            saveOptions.ResourcesFolderAlias = System.IO.Path.GetFileName(resourcesFolder);
            if (!System.IO.Directory.Exists(resourcesFolder))
            {
                System.IO.Directory.CreateDirectory(resourcesFolder);
            }
        }
        string imageName;
        var fontName = StringResolver3.GetResourceString(113338);
        var styleName = StringResolver3.GetResourceString(113479);
        // The image prefix is ImagesName plus CultureName, plus PageWidth and CultureName when
        // ImagesFolder is set; without ImagesName it is the target's base name plus CultureName.
        // e.g. out/doc.html with CultureName "-" gives images named doc-_1, doc-_2 plus their
        // extensions.
        if (options.ImagesName != null)
        {
            imageName = options.ImagesName + options.CultureName;
            if (!string.IsNullOrEmpty(options.ImagesFolder))
            {
                imageName = imageName + options.PageWidth + options.CultureName;
            }
        }
        else
        {
            imageName = System.IO.Path.GetFileNameWithoutExtension(targetPath) + options.CultureName;
        }
        // Font and style prefixes start from resource strings 113338 and 113479 and get
        // CultureName and PageWidth segments only when ImagesFolder is set.
        if (!string.IsNullOrEmpty(options.ImagesFolder))
        {
            fontName = fontName + options.CultureName + options.PageWidth + options.CultureName;
            styleName = styleName + options.CultureName + options.PageWidth;
        }
        saveOptions.ResourceSavingCallback = new ResourceSavingCallback(imageName, fontName, styleName);
        Document document = null;
        if (FileHelper.IsDocumentFile(sourcePath))
        {
            document = new Document(sourcePath);
            if (options.Verbose == true)
            {
                ValidateImageSources(ref document);
            }

            if (options.Compressed == true)
            {
                RemoveAllShapes(ref document);
            }
        }
        else
        {
            var builder = new DocumentBuilder();
            var lines = System.IO.File.ReadAllLines(sourcePath, options.InputEncoding);
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                builder.Writeln(line);
            }
            document = builder.Document;
        }

        if (options.Sorted == true)
        {
            HighlightImageBorders(ref document);
        }

        if (options.HideMarkup == false)
        {
            document.AcceptAllRevisions();
        }

        if (options.ExpandFields == true)
        {
            ConvertHyperlinkFields(ref document);
        }

        document.JoinRunsWithSameFormatting();
        if (options.ShowProgress == true)
        {
            RemoveComments(ref document);
        }

        info = ReadDocumentProperties(ref document, sourcePath, targetPath);
        document.Save(targetPath, saveOptions);
        // The resources folder is deleted only when it holds no files and no subfolders after
        // saving.
        if (resourcesFolder.Trim().Length > 0 && System.IO.Directory.GetFiles(resourcesFolder).Length == 0 &&
            System.IO.Directory.GetDirectories(resourcesFolder).Length == 0)
        {
            System.IO.Directory.Delete(resourcesFolder, recursive: false);
        }
        // ScaleToFit feeds ExportEmbeddedCss, so when it is false the stylesheet is a separate
        // file. ResourceSavingCallback names it styleName plus its original extension, and this
        // path takes that extension to be .css.
        if (!options.ScaleToFit)
        {
            CleanStyleSheet(saveOptions.ResourcesFolder + Path.DirectorySeparatorChar + styleName + ".css");
        }
    }
    /// <summary>
    /// Removes, in place, every case-insensitive match of the pattern in resource string 113483; a
    /// missing file is ignored.
    /// </summary>
    private static void CleanStyleSheet(string path)
    {
        if (!System.IO.File.Exists(path)) return;
        var content = System.IO.File.ReadAllText(path);
        content = Regex.Replace(content, StringResolver3.GetResourceString(113483), "", RegexOptions.IgnoreCase);
        System.IO.File.WriteAllText(path, content);
    }
    /// <summary>
    /// Returns the names of the PaperSize enumeration as strings, in the order Enum.GetNames gives
    /// them.
    /// </summary>
    public static System.Collections.ArrayList GetPaperSizeNames()
    {
        string[] names;
        var index = 0;
        var result = new System.Collections.ArrayList();
        names = System.Enum.GetNames(typeof(PaperSize));
        while (index < names.Length)
        {
            var name = names[index];

            result.Add(name);

            index++;
        }

        return result;
    }
    /// <summary>
    /// Renames each image the HTML export writes to prefix_N plus the extension the library
    /// proposed, with N counting from 1 per instance. e.g. prefix "report" gives report_1.png, then
    /// report_2.jpeg. A new instance per save, or per page in SaveHtmlPage, restarts the count.
    /// </summary>
    public class ImageNumberingCallback : IImageSavingCallback
    {
        public ImageNumberingCallback(string prefix)
        {
            this.prefix = prefix;
        }

        void IImageSavingCallback.ImageSaving(ImageSavingArgs args)
        {
            var fileName = string.Format("{0}_{1}{2}", this.prefix, (this.counter = this.counter + 1), System.IO.Path.GetExtension(args.ImageFileName));
            args.ImageFileName = fileName;
        }
        /// <summary>
        /// Incremented before use in ImageSaving, so the first image gets 1.
        /// </summary>
        private int counter;
        private readonly string prefix;
    }
    /// <summary>
    /// Renames fixed-HTML resources by their proposed names. Names starting with "image" or
    /// "himage.gif" become imagePrefix_N, and names starting with "themedata.thmx" become
    /// fontPrefix_N, each kind with its own counter and the original extension. Names starting with
    /// "style" become stylePrefix plus extension with no counter. Any other resource keeps the
    /// library's name.
    /// </summary>
    public class ResourceSavingCallback : IResourceSavingCallback
    {
        public ResourceSavingCallback(string imagePrefix, string fontPrefix = "font", string stylePrefix = "styles")
        {
            {
                this.imagePrefix = imagePrefix;
                this.fontPrefix = fontPrefix;
                this.stylePrefix = stylePrefix;
            }
        }

        void IResourceSavingCallback.ResourceSaving(ResourceSavingArgs args)
        {
            // The checks run in this order and the first hit returns, so a name matching several
            // prefixes is handled by the earliest.
            if (args.ResourceFileName.StartsWith("image") || args.ResourceFileName.StartsWith("himage.gif"))
            {
                var imageName = string.Format("{0}_{1}{2}", this.imagePrefix, (this.imageCounter = this.imageCounter + 1), System.IO.Path.GetExtension(args.ResourceFileName));
                args.ResourceFileName = imageName;
                return;
            }
            if (args.ResourceFileName.StartsWith("themedata.thmx") == true)
            {
                var fontName = string.Format("{0}_{1}{2}", this.fontPrefix, (this.fontCounter = this.fontCounter + 1), System.IO.Path.GetExtension(args.ResourceFileName));
                args.ResourceFileName = fontName;
                return;
            }
            if (args.ResourceFileName.StartsWith("style") == true)
            {
                // No counter here, so the stylesheet gets the fixed name that
                // ConvertDocumentToFixedHtml uses to find and clean it.
                var styleName = this.stylePrefix + System.IO.Path.GetExtension(args.ResourceFileName);
                args.ResourceFileName = styleName;
                return;
            }
        }
        /// <summary>
        /// Image and font counters are separate and start at zero, so each sequence begins at 1.
        /// </summary>
        private int imageCounter;
        private int fontCounter;
        private readonly string imagePrefix;
        private readonly string fontPrefix;
        private readonly string stylePrefix;
    }
    /// <summary>
    /// When the proposed image name without extension ends in "himage", every "himage" in the file
    /// name becomes "image"; e.g. xhimage.png becomes ximage.png. Other names are left alone.
    /// </summary>
    public class ImageNameFixCallback : IImageSavingCallback
    {
        void IImageSavingCallback.ImageSaving(ImageSavingArgs args)
        {
            var matches = Path.GetFileNameWithoutExtension(args.ImageFileName).EndsWith("himage");
            if (matches == true) args.ImageFileName = args.ImageFileName.Replace("himage", "image");
        }
    }
    // Orders the text boxes by their top; equal tops stay in the order they were added.
    public class TopComparer : IComparer
    {
        /// <summary>
        /// Treating equal keys as greater keeps SortedList.Add from throwing on a duplicate top.
        /// Both keys must be IComparable of one type, here the float Bounds.Top values from
        /// ExtractTextBoxes.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            var result = ((IComparable)x).CompareTo(y);
            return result == 0 ? 1 : result;
        }
    }
}
