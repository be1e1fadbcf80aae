// Stand-in for Aspose.Words (paid library, not used here): fixed-layout HTML (HtmlFixedSaveOptions): each
// page a box of the page's size holding its text, pictures and table cells at the places PageRenderer gives;
// pictures and the style sheet are resources named through IResourceSavingCallback and written into the
// resources folder, unless they are embedded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    internal class HtmlFixedWriter
    {
        private readonly Document document;
        private readonly HtmlFixedSaveOptions options;
        private string resourceFolder;
        private string htmlFolder;
        private int imageCount;

        public HtmlFixedWriter(Document document, HtmlFixedSaveOptions options)
        {
            this.document = document;
            this.options = options;
        }

        private static string Pt(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "pt";
        }

        public void Save(string fileName)
        {
            var path = Path.GetFullPath(fileName);
            this.htmlFolder = Path.GetDirectoryName(path);
            this.resourceFolder = string.IsNullOrEmpty(this.options.ResourcesFolder) ? this.htmlFolder : Path.GetFullPath(this.options.ResourcesFolder);
            var prefix = this.options.CssClassNamesPrefix ?? "";
            var margin = Pt((float)this.options.PageMargins);
            var align = this.options.PageHorizontalAlignment == HtmlFixedPageHorizontalAlignment.Left ? margin + " auto " + margin + " 0"
                : this.options.PageHorizontalAlignment == HtmlFixedPageHorizontalAlignment.Right ? margin + " 0 " + margin + " auto" : margin + " auto";
            var css = new StringBuilder();
            css.Append("." + prefix + "page { position:relative; overflow:hidden; background-color:#ffffff; margin:" + align
                + (this.options.ShowPageBorder ? "; border:1px solid #a0a0a0" : "") + " }\r\n");
            css.Append("." + prefix + "t { position:absolute; white-space:pre }\r\n");
            css.Append("." + prefix + "i { position:absolute }\r\n");
            css.Append("." + prefix + "b { position:absolute; border:0.75pt solid #000000 }\r\n");
            var body = new StringBuilder();
            var renderer = new PageRenderer(this.document);
            for (var page = 1; page <= renderer.PageCount; page++)
            {
                var content = renderer.Render(page);
                body.Append("<div class=\"" + prefix + "page\" style=\"width:" + Pt(content.Width) + "; height:" + Pt(content.Height) + "\">\r\n");
                foreach (var item in content.Items)
                {
                    body.Append(this.Item(item, prefix));
                }
                body.Append("</div>\r\n");
            }
            var encoding = this.options.Encoding ?? new UTF8Encoding(false);
            var html = new StringBuilder("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + encoding.WebName + "\" />\r\n");
            html.Append("<title>" + WebUtility.HtmlEncode(this.document.BuiltInDocumentProperties.Title ?? "") + "</title>\r\n");
            if (this.options.ExportEmbeddedCss)
            {
                html.Append("<style type=\"text/css\">\r\n" + css + "</style>\r\n");
            }
            else
            {
                var name = this.Resource("styles.css");
                File.WriteAllText(Path.Combine(this.resourceFolder, name), css.ToString(), encoding);
                html.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + this.Address(name) + "\" />\r\n");
            }
            html.Append("</head>\r\n<body style=\"background-color:#f0f0f0\">\r\n").Append(body).Append("</body>\r\n</html>");
            File.WriteAllText(path, html.ToString(), encoding);
        }

        // The resource's file name as the callback sets it; the folder is made when needed.
        private string Resource(string name)
        {
            var args = new ResourceSavingArgs(name);
            if (this.options.ResourceSavingCallback != null)
            {
                this.options.ResourceSavingCallback.ResourceSaving(args);
            }
            Directory.CreateDirectory(this.resourceFolder);
            return args.ResourceFileName;
        }

        private string Address(string name)
        {
            if (!string.IsNullOrEmpty(this.options.ResourcesFolderAlias))
            {
                return this.options.ResourcesFolderAlias.TrimEnd('/') + "/" + Uri.EscapeDataString(name);
            }
            return HtmlWriter.Relative(this.htmlFolder, Path.Combine(this.resourceFolder, name));
        }

        private string Item(object item, string prefix)
        {
            var text = item as TextItem;
            var picture = item as PictureItem;
            var box = item as BoxItem;
            if (text != null)
            {
                var style = "left:" + Pt(text.X) + "; top:" + Pt(text.Y) + "; font-family:'" + text.Family + "'; font-size:" + Pt(text.Size)
                    + (text.Bold ? "; font-weight:bold" : "") + (text.Italic ? "; font-style:italic" : "")
                    + (text.Underline ? "; text-decoration:underline" : text.StrikeThrough ? "; text-decoration:line-through" : "")
                    + "; color:" + HtmlWriter.Hex(text.Color);
                if (text.Rotation != 0)
                {
                    style += "; transform:translate(-50%, -50%) rotate(" + text.Rotation.ToString("0.##", CultureInfo.InvariantCulture) + "deg)";
                }
                if (text.Opacity < 1)
                {
                    style += "; opacity:" + text.Opacity.ToString("0.##", CultureInfo.InvariantCulture);
                }
                var span = "<span class=\"" + prefix + "t\" style=\"" + style + "\">" + WebUtility.HtmlEncode(text.Text) + "</span>";
                return (text.Link != null ? "<a href=\"" + WebUtility.HtmlEncode(text.Link) + "\">" + span + "</a>" : span) + "\r\n";
            }
            if (picture != null)
            {
                var bytes = picture.Shape.ImageData.ImageBytes;
                var extension = picture.Shape.ImageData.Extension;
                bytes = ImageUtil.ForWeb(bytes, ref extension, picture.Shape, 96, false, false);
                string source;
                if (this.options.ExportEmbeddedImages)
                {
                    source = "data:image/" + extension.TrimStart('.') + ";base64," + Convert.ToBase64String(bytes);
                }
                else
                {
                    this.imageCount++;
                    var name = this.Resource("image" + this.imageCount.ToString("000") + extension);
                    File.WriteAllBytes(Path.Combine(this.resourceFolder, name), bytes);
                    source = this.Address(name);
                }
                return "<img class=\"" + prefix + "i\" style=\"left:" + Pt(picture.X) + "; top:" + Pt(picture.Y) + "; width:" + Pt(picture.Width) + "; height:" + Pt(picture.Height)
                    + "\" src=\"" + source + "\" alt=\"" + WebUtility.HtmlEncode(picture.Shape.AlternativeText ?? "") + "\" />\r\n";
            }
            if (box != null)
            {
                return "<div class=\"" + prefix + "b\" style=\"left:" + Pt(box.X) + "; top:" + Pt(box.Y) + "; width:" + Pt(box.Width) + "; height:" + Pt(box.Height) + "\"></div>\r\n";
            }
            return string.Empty;
        }
    }
}
