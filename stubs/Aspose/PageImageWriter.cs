// Stand-in for Aspose.Words (paid library, not used here): page images (ImageSaveOptions): the page that
// PageSet names (the first page when none), drawn with System.Drawing at the resolution given and saved as
// JPEG (at JpegQuality), PNG, BMP, GIF or TIFF, or written as SVG text.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    internal static class PageImageWriter
    {
        public static void Save(Document document, string fileName, ImageSaveOptions options)
        {
            var renderer = new PageRenderer(document);
            var index = options.PageSet != null && options.PageSet.Pages.Length > 0 ? options.PageSet.Pages[0] : 0;
            var content = renderer.Render(Math.Max(1, Math.Min(renderer.PageCount, index + 1)));
            if (options.SaveFormat == SaveFormat.Svg)
            {
                File.WriteAllText(fileName, Svg(content), new UTF8Encoding(false));
                return;
            }
            using (var bitmap = PageRenderer.Draw(content, options.Resolution > 0 ? options.Resolution : 96, options.UseAntiAliasing, options.UseHighQualityRendering))
            {
                switch (options.SaveFormat)
                {
                    case SaveFormat.Jpeg:
                        var encoder = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        var parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(0, Math.Min(100, options.JpegQuality)));
                        bitmap.Save(fileName, encoder, parameters);
                        break;
                    case SaveFormat.Bmp:
                        bitmap.Save(fileName, ImageFormat.Bmp);
                        break;
                    case SaveFormat.Gif:
                        bitmap.Save(fileName, ImageFormat.Gif);
                        break;
                    case SaveFormat.Tiff:
                        bitmap.Save(fileName, ImageFormat.Tiff);
                        break;
                    default:
                        bitmap.Save(fileName, ImageFormat.Png);
                        break;
                }
            }
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Svg(PageContent content)
        {
            var svg = new StringBuilder();
            svg.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"" + Number(content.Width)
                + "pt\" height=\"" + Number(content.Height) + "pt\" viewBox=\"0 0 " + Number(content.Width) + " " + Number(content.Height) + "\">\r\n");
            svg.Append("<rect width=\"100%\" height=\"100%\" fill=\"#ffffff\"/>\r\n");
            foreach (var item in content.Items)
            {
                var text = item as TextItem;
                var picture = item as PictureItem;
                var box = item as BoxItem;
                if (text != null)
                {
                    var transform = text.Rotation != 0 ? " text-anchor=\"middle\" transform=\"rotate(" + Number(text.Rotation) + " " + Number(text.X) + " " + Number(text.Y) + ")\"" : "";
                    svg.Append("<text x=\"" + Number(text.X) + "\" y=\"" + Number(text.Y + text.Size) + "\" font-family=\"" + System.Security.SecurityElement.Escape(text.Family)
                        + "\" font-size=\"" + Number(text.Size) + "\"" + (text.Bold ? " font-weight=\"bold\"" : "") + (text.Italic ? " font-style=\"italic\"" : "")
                        + (text.Underline ? " text-decoration=\"underline\"" : "") + " fill=\"" + HtmlWriter.Hex(text.Color) + "\"" + (text.Opacity < 1 ? " fill-opacity=\"" + Number(text.Opacity) + "\"" : "")
                        + transform + " xml:space=\"preserve\">" + System.Security.SecurityElement.Escape(text.Text) + "</text>\r\n");
                }
                else if (picture != null)
                {
                    svg.Append("<image x=\"" + Number(picture.X) + "\" y=\"" + Number(picture.Y) + "\" width=\"" + Number(picture.Width) + "\" height=\"" + Number(picture.Height)
                        + "\" xlink:href=\"data:image/" + picture.Shape.ImageData.Extension.TrimStart('.') + ";base64," + Convert.ToBase64String(picture.Shape.ImageData.ImageBytes) + "\"/>\r\n");
                }
                else if (box != null)
                {
                    svg.Append("<rect x=\"" + Number(box.X) + "\" y=\"" + Number(box.Y) + "\" width=\"" + Number(box.Width) + "\" height=\"" + Number(box.Height) + "\" fill=\"none\" stroke=\"#000000\" stroke-width=\"0.75\"/>\r\n");
                }
            }
            return svg.Append("</svg>").ToString();
        }
    }
}
