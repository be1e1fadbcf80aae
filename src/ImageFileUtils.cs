/*
 * Maps the ImageType enum to and from file extensions, converts image files to GIF or WMF, resizes
 * images to listed display sizes, and re-encodes exported images into an images folder. The
 * central path is the private ConvertImageFile, which both public overloads feed with a mode and a
 * name prefix. It filters the exported files and may look up an ImageInfo by name prefix. It then
 * resizes through ResizeImage, flattens JPG and BMP output onto white through CreateNewBitmap, and
 * writes through SaveBitmap. SaveImageList works in two passes: it first writes every resized
 * image beside its source as a "_tmp" file, then swaps each one in for its original.
 * GetEncoderInfo supplies the JPEG codec wherever a quality setting is applied.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using WordCleaner;
using System.Runtime.InteropServices;

namespace WordCleaner
{
	internal partial class ImageFileUtils
	{
        // converts string image extension to enum image extension
		public static ImageType ParseImageType(string sExt)
		{
			// Trimming and uppercasing make the match case-insensitive, so " .png " becomes ".PNG"
			// and yields PNG. ".emf" yields AUTO, and any unrecognised text, including an empty
			// string, falls through to JPG.
			string s = sExt.Trim().ToUpper();
			if (s == ".WMF")
				return ImageType.WMF;
			else if (s == ".EMF")
				return ImageType.AUTO;
			else if (s == ".BMP")
				return ImageType.BMP;
			else if (s == ".GIF")
				return ImageType.GIF;
			else if (s == ".PNG")
				return ImageType.PNG;
			else
				return ImageType.JPG;
		}

		public static bool IsSupportedImage(string imgName)
		{
			// Path.GetExtension keeps the leading dot, and uppercasing lets "photo.Gif" match
			// ".GIF".
			string ext = Path.GetExtension(imgName).ToUpper();
			if (ext == ".GIF")		
				return true;
			else if (ext == "GIF")		
				return true;
			else if (ext == ".GIFF")		
				return true;			
			// Every other extension, including a name with no extension, is unsupported.
			return false;
		}

        // converts enum image extension to string image extension		 
		public static string GetImageExtension(ImageType imgType)
		{
            // For AUTO, PNG, WMF, GIF, BMP and JPG this inverts ParseImageType: AUTO gives ".emf",
            // which parses back to AUTO, and JPG comes out through the default branch as ".jpg".
            switch (imgType)
            {
                case ImageType.AUTO:
                    return ".emf";
                case ImageType.PNG:
                    return ".png";
                case ImageType.WMF:
                    return ".wmf";
                case ImageType.GIF:
                    return ".gif";
                case ImageType.BMP:
                    return ".bmp";
                default:
                    return ".jpg";
            }
		}

		public static string GetImageExtensionAlt(ImageType imgType)
		{
		    // This mapping differs from GetImageExtension: WMF gives ".emf", and every unlisted
		    // value, PNG and AUTO included, gives ".wmf".
		    switch (imgType)
		    {
		        case ImageType.JPG:
		            return ".jpg";
		        case ImageType.BMP:
		            return ".bmp";
		        case ImageType.WMF:
		            return ".emf";
		        case ImageType.GIF:
		            return ".gif";
		        default:
		            return ".wmf";
		    }
		}

        // converts all non-GIF images of a folder to GIF and deletes the source files
        public static void ConvertFolderToGif(string fromPath)
        {
            // A missing folder is silently ignored.
            if (Directory.Exists(fromPath))
            {
                // Sources are deleted only after the loop, so an exception part way through leaves
                // every source file in place.
                ArrayList gifList = new ArrayList();
                string[] files = Directory.GetFiles(fromPath);
                int index = 0;
                while(index < files.Length)
                {  
                    string fromFileName = files[index];
                    // The comparison ignores case, so ".GIF" files are skipped. Every other file,
                    // image or not, is opened with Image.FromFile, and a file it cannot read
                    // throws out of the method.
                    if (Path.GetExtension(fromFileName).ToLower() != ".gif")
                    {
                        // Disposing the image at the end of the using block releases GDI+'s hold
                        // on the source file before the later File.Delete.
                        using (Image srcImage = Image.FromFile(fromFileName))
                        {
                            // The output sits in the same directory with only the extension
                            // changed, e.g. "a.png" becomes "a.gif".
                            string toFileName = Path.GetDirectoryName(fromFileName) +  System.IO.Path.DirectorySeparatorChar +  Path.GetFileNameWithoutExtension(fromFileName) + ".gif";
                            srcImage.Save(toFileName, ImageFormat.Gif);
                        }
                        gifList.Add(fromFileName);
                    }
                    index++;
                }

                foreach (string fileName in gifList)
                    File.Delete(fileName);
            }
        }

        /// <summary>
        /// Unlike ConvertFolderToGif, this keeps the source file. A missing file, or one already
        /// ending in ".gif", does nothing.
        /// </summary>
        public static void ConvertToGif(string fileIn)
        {
            if (File.Exists(fileIn))
            {
                if (Path.GetExtension(fileIn).ToLower() != ".gif")
                {
                    Image srcImage = Image.FromFile(fileIn);
                    string fileOut = Path.GetDirectoryName(fileIn) + System.IO.Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileIn) + ".gif";
                    srcImage.Save(fileOut, System.Drawing.Imaging.ImageFormat.Gif);
                    srcImage.Dispose();
                }
            }
        }

        /// <summary>
        /// Same pattern as ConvertToGif, producing a ".wmf" sibling and keeping the source.
        /// </summary>
        public static void ConvertToWmf(string fileIn)
        {
            if (File.Exists(fileIn))
            {
                if (Path.GetExtension(fileIn).ToLower() != ".wmf")
                {
                    Image srcImage = Image.FromFile(fileIn);
                    string fileOut = Path.GetDirectoryName(fileIn) + System.IO.Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileIn) + ".wmf";
                    srcImage.Save(fileOut, System.Drawing.Imaging.ImageFormat.Wmf);
                    srcImage.Dispose();
                }
            }
        }
        
        // converts source file image path on dist file image path with resizing of the image
        public static void SaveImageList(string targetImagesFolder, ArrayList al, int imageCompressionPower)
        {
            // Each ImageInfo.FileName is taken relative to targetImagesFolder, and the resized
            // copy goes beside it, e.g. "pic.jpg" is written to "pic_tmp.jpg".
            for (int i = 0; i < al.Count; i++)
            {
                ImageInfo imageInfo = (ImageInfo)al[i];
                string toFilePath = targetImagesFolder + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(imageInfo.FileName) + "_tmp" + Path.GetExtension(imageInfo.FileName);
                string fromFilePath = targetImagesFolder + System.IO.Path.DirectorySeparatorChar + imageInfo.FileName;
                
                try
                {
                    // Image.FromStream needs its stream open for the image's lifetime, so both
                    // images are disposed inside this using block before the stream closes.
                    using(FileStream fs = new FileStream(fromFilePath, FileMode.Open))
                    {
                        Bitmap srcImg = (Bitmap) Image.FromStream(fs);
                        Image resImg;
                        resImg = ResizeImage(srcImg, new Size(imageInfo.Width, imageInfo.Height));
                        // Only JPEG output gets an explicit quality, taken from
                        // imageCompressionPower. Other formats are saved in the format recorded on
                        // the ImageInfo.
                        if (imageInfo.Format == ImageFormat.Jpeg)
                        {
                            EncoderParameters encoderParams = new EncoderParameters(1);
                            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)imageCompressionPower);
                            ImageCodecInfo jpgCodec = GetEncoderInfo(ImageFormat.Jpeg);
                            resImg.Save(toFilePath, jpgCodec, encoderParams);
                        }
                        else
                            resImg.Save(toFilePath, imageInfo.Format);
                        resImg.Dispose();
                        srcImg.Dispose();
                    }			
                }
                catch(Exception outerEx)
                {
                    // On any failure, such as a missing source or an unreadable image, the source
                    // is copied unchanged to the "_tmp" name when possible, so the second pass
                    // still has a file to swap in.
                    EditorForm.WriteToLog(outerEx.Message + " path: " + fromFilePath);
                    if (!File.Exists(toFilePath))
                        if (File.Exists(fromFilePath))
                        {
                            File.Copy(fromFilePath, toFilePath);
                        }
                }
            }

            // replacing the source images by the resized ones
            for (int i = 0; i < al.Count; i++)
            {
                ImageInfo imageInfo = (ImageInfo)al[i];
                string fileTarget = targetImagesFolder + System.IO.Path.DirectorySeparatorChar + imageInfo.FileName;
                string fileSrc = targetImagesFolder + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(imageInfo.FileName) + "_tmp" + Path.GetExtension(imageInfo.FileName);
                // File.Move does not overwrite an existing file, so the original must be deleted
                // before the "_tmp" file takes its name.
                if (File.Exists(fileTarget))
                {
                    File.Delete(fileTarget);
                }

                if (File.Exists(fileSrc))
                {
                    File.Move(fileSrc, fileTarget);
                }
            }
        }

        // resizes source image to new dimension
        public static Image ResizeImage(Image img, Size size)
        {
            // Size is a struct copy, so clamping here leaves the caller's value unchanged. Zero or
            // negative sides become 1, e.g. Size(0, -5) gives a 1x1 bitmap, because a Bitmap
            // cannot be created with non-positive dimensions.
            int imgWidth = size.Width;
            size.Width = imgWidth > 0 ? imgWidth : 1;
            if (size.Height <= 0)
                size.Height = 1;
            // The result is always a new bitmap stretched to exactly the requested size, with no
            // aspect ratio kept. The caller owns and must dispose it, and img is left as it was.
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(bmp);
            try
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                g.DrawImage(img, 0, 0, bmp.Width, bmp.Height);
            }
            finally
            {
                // The Graphics object is released even if DrawImage throws.
                g.Dispose();
            }

            return bmp;
        }

        // gets ImageCodecInfo for ImageFormat
        public static ImageCodecInfo GetEncoderInfo(ImageFormat format)
        {
            // A codec matches when its FormatID equals the format's Guid. The method returns null
            // when no installed encoder matches, and callers pass the result straight to Save.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            foreach (ImageCodecInfo codecInfo in codecs)
            {
                if (codecInfo.FormatID.Equals(format.Guid))
                {
                    return codecInfo;
                }
            }
            return null;
        }

        // converts img type by folder method
        public static void ConvertImageFile(string sourceFile, string sourceFolder, string targetFolder, ImageType imageType, int compressionPower, int imageSize, bool isCompressing, bool isDivideImage)
        {
            // Arguments line up positionally with the private overload: sourceFile becomes the
            // export folder, sourceFolder the images folder, and targetFolder both the image name
            // and the file-name prefix. Concatenating with "" turns a null targetFolder into an
            // empty prefix, which matches every file.
            ConvertImageFile(sourceFile, sourceFolder, targetFolder, imageType, compressionPower, imageSize, isCompressing, targetFolder + "", ConversionMode.Folder, isDivideImage, null);
        }

        // converts img type by file method
        public static void ConvertImageFile(string sourceFile, string sourceFolder, string targetFolder, ImageType imageType, int compressionPower, int imageSize, bool isCompressing, bool isDivideImage, ArrayList imageInfoList)
        {
            // File mode with an empty prefix processes every file in the export folder, and
            // imageInfoList supplies sizes for any files that should be resized.
            ConvertImageFile(sourceFile, sourceFolder, targetFolder, imageType, compressionPower, imageSize, isCompressing, "", ConversionMode.File, isDivideImage, imageInfoList);
        }

        // folder mode: the images of one document among others (names start with its prefix); file mode: every file of the folder
        public enum ConversionMode
        {
            Folder,
            File
        }

        // converts the exported images to the image type, resizes them to their listed display size
        // and moves them into the images folder
        private static void ConvertImageFile(string exportFolder, string imagesFolder, string imageName, ImageType imageType, int compressionPower, int imageSize, bool isCompressing, string prefix, ConversionMode mode, bool isDivideImage, ArrayList imageInfoList)
        {
            // A missing export folder makes the whole call a no-op.
            if (!Directory.Exists(exportFolder))
                return;
            // A relative images folder is resolved beside the export folder, e.g. export
            // "C:\doc\export" with images "img" gives "C:\doc\img".
            if (!Path.IsPathRooted(imagesFolder))
                imagesFolder = Path.GetDirectoryName(Path.GetFullPath(exportFolder)) + Path.DirectorySeparatorChar + imagesFolder;
            if (!Directory.Exists(imagesFolder))
                Directory.CreateDirectory(imagesFolder);
            // When both paths resolve to the same directory (trailing separators ignored), nothing
            // is moved and files are re-encoded in place.
            bool isMoving = Path.GetFullPath(exportFolder).TrimEnd(Path.DirectorySeparatorChar) != Path.GetFullPath(imagesFolder).TrimEnd(Path.DirectorySeparatorChar);

            // An empty prefix gives the pattern "*", matching all files.
            foreach (string fileName in Directory.GetFiles(exportFolder, prefix + "*"))
            {
                string toFileName = imagesFolder + Path.DirectorySeparatorChar + Path.GetFileName(fileName);
                // moved into a shared images folder, a document's images take its name first (as the links and size search expect)
                if (isMoving && mode == ConversionMode.File && imageName.Length > 0)
                    toFileName = imagesFolder + Path.DirectorySeparatorChar + imageName + "_" + Path.GetFileName(fileName);
                // Non-image files are deleted only when moving, otherwise they are left where they
                // are.
                if (!FileHelper.IsImageFile(fileName))
                {
                    if (isMoving)
                        File.Delete(fileName);
                    continue;
                }

                ImageInfo info = null;
                // An entry matches when its FileName starts with this file's base name, and the
                // first matching entry in list order is used for resizing.
                if (mode == ConversionMode.File && imageInfoList != null && HasImageWithPrefix(Path.GetFileNameWithoutExtension(fileName), imageInfoList))
                    info = FindImageByPrefix(Path.GetFileNameWithoutExtension(fileName), imageInfoList);

                // With AUTO type, no size entry and no compression, the file is moved byte for
                // byte (or left alone when not moving). An existing destination is removed first
                // because File.Move will not overwrite.
                if (imageType == ImageType.AUTO && info == null && !isCompressing)
                {
                    if (isMoving)
                    {
                        if (File.Exists(toFileName))
                            File.Delete(toFileName);
                        File.Move(fileName, toFileName);
                    }
                    continue;
                }

                Bitmap bitmap;
                // The image is copied into a new Bitmap so the source file is unlocked before it
                // is deleted below.
                using (Image srcImage = Image.FromFile(fileName))
                {
                    if (info != null)
                        bitmap = (Bitmap)ResizeImage(srcImage, new Size(info.Width, info.Height));
                    else
                        bitmap = new Bitmap(srcImage);
                }
                // JPG and BMP output is redrawn onto an opaque white background, so transparent
                // areas come out white.
                if (imageType == ImageType.JPG || imageType == ImageType.BMP)
                {
                    Bitmap opaque = CreateNewBitmap(bitmap);
                    bitmap.Dispose();
                    bitmap = opaque;
                }

                // The source is deleted even when not moving. In that case toFileName is the same
                // path, so the re-encoded file replaces the original.
                File.Delete(fileName);
                if (File.Exists(toFileName))
                    File.Delete(toFileName);
                // SaveBitmap swaps in the extension for imageType, e.g. "a.png" with JPG is
                // written as "a.jpg". Passing isSaving as true ensures AUTO output is still
                // written.
                SaveBitmap(imageType, compressionPower, GetImageExtension(imageType), toFileName, true, bitmap, isCompressing);
                bitmap.Dispose();
            }
        }

        private static bool HasImageWithPrefix(string prefix, ArrayList imageInfoList)
        {
            // StartsWith here is case-sensitive, so "Image1" does not match "image1.png".
            foreach (ImageInfo info in imageInfoList)
            {
                if (info.FileName.StartsWith(prefix))
                    return true;
            }
            return false;
        }

        private static ImageInfo FindImageByPrefix(string prefix, ArrayList imageInfoList)
        {
            foreach (ImageInfo info in imageInfoList)
            {
                if (info.FileName.StartsWith(prefix))
                    return info;
            }
            return null;
        }

        // saves the bitmap in the selected image type
        public static void SaveBitmap(ImageType imageType, int compressionPower, string ext, string fileName, bool isSaving, Bitmap bitmap, bool isCompressing)
        {
            // The output keeps the directory and base name. AUTO keeps the input's own extension
            // lowercased, and ext is used only for the other types, e.g. "C:\i\A.PNG" with JPG and
            // ".jpg" becomes "C:\i\A.jpg".
            string outFileName = Path.GetDirectoryName(fileName) + System.IO.Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fileName);
            if (imageType == ImageType.AUTO)
                outFileName += Path.GetExtension(fileName).ToLower();
            else
                outFileName += ext.ToLower();

            // Each explicit type saves and returns, so only AUTO, or any unlisted value, reaches
            // the flag checks below.
            if (imageType == ImageType.GIF)
            {
                bitmap.Save(outFileName, ImageFormat.Gif);
                return;
            }
            if (imageType == ImageType.JPG)
            {
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)compressionPower);
                ImageCodecInfo jpgCodec = GetEncoderInfo(ImageFormat.Jpeg);
                bitmap.Save(outFileName, jpgCodec, encoderParams);
                return;
            }
            if (imageType == ImageType.WMF)
            {
                bitmap.Save(outFileName, ImageFormat.Wmf);
                return;
            }
            if (imageType == ImageType.BMP)
            {
                bitmap.Save(outFileName, ImageFormat.Bmp);
                return;
            }
            if (imageType == ImageType.PNG)
            {
                bitmap.Save(outFileName, ImageFormat.Png);
                return;
            }

            // When both isSaving and isCompressing are false, nothing is written.
            if (!(isSaving | isCompressing))
                return;

            // With compression, JPEG bytes are written under whatever extension was kept.
            // Otherwise Save(string) picks the encoder from the bitmap's own format, not from the
            // file extension.
            if (isCompressing)
            {
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)compressionPower);
                ImageCodecInfo jpgCodec = GetEncoderInfo(ImageFormat.Jpeg);
                bitmap.Save(outFileName, jpgCodec, encoderParams);
            }
            else
                bitmap.Save(outFileName);
        }

        /// <summary>
        /// Returns new bitmap of the same size;
        /// empty space filled by white
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private static Bitmap CreateNewBitmap(Bitmap bmp)
        {
            // Format24bppRgb has no alpha channel, so filling it white before drawing makes
            // transparent pixels white. The input bitmap is not disposed here, which is why the
            // caller disposes it after the swap.
            Bitmap newBitmap = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(newBitmap);
            try
            {
                g.FillRectangle(Brushes.White, 0, 0, bmp.Width, bmp.Height);
                g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                g.Flush();
            }
            finally
            {
                g.Dispose();
            }

            return newBitmap;
        }
    }
}
