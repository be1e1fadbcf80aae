/*
 * Static helpers for the document-open form. They build the open-file dialog filter from resource
 * strings, map a file's extension to an icon name or image, filter file lists by extension suffix
 * and decide whether a file may be added to the list. Extensions are taken with Path.GetExtension,
 * which keeps the leading dot and returns an empty string when there is none, and are lowercased
 * before matching. Some checks match a prefix and others an exact value.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using WordCleaner.Properties;

namespace WordCleaner
{
       //вспомогательные функций для формы открытия документов
    public class MainFormHelpes
    {
        //получить фильтр для открытия файлов
        public static string GetFilterForOpenFiles()
        {
            // Joins twelve resource strings with eleven copies of the separator, with no separator
            // at the end.
            string filter = "";
            string separator = StringResolver3.GetResourceString(26105);
            filter += StringResolver3.GetResourceString(26009);
            filter += separator;
            filter += StringResolver3.GetResourceString(26003);
            filter += separator;
            filter += StringResolver3.GetResourceString(26158);
            filter += separator;
            filter += StringResolver3.GetResourceString(26316);
            filter += separator;
            filter += StringResolver3.GetResourceString(25991);
            filter += separator;
            filter += StringResolver3.GetResourceString(26136);
            filter += separator;
            filter += StringResolver3.GetResourceString(26320);
            filter += separator;
            filter += StringResolver3.GetResourceString(25997);
            filter += separator;
            filter += StringResolver3.GetResourceString(26162);
            filter += separator;
            filter += StringResolver3.GetResourceString(26310);
            filter += separator;
            filter += StringResolver3.GetResourceString(26336);
            filter += separator;
            filter += StringResolver3.GetResourceString(26342);
            return filter;
        }

        //получить имя картинки с типом файла
        public static string GetFileTypeImageName(string fileName)
        {
            // The checks run in order and the first match wins. The first two match by prefix and
            // the next three need an exact match. A name with no extension gives an empty string
            // and falls through to the default name.
            string extention = Path.GetExtension(fileName).ToLower();
            if (extention.StartsWith(StringResolver3.GetResourceString(26266)))
            {
                return StringResolver3.GetResourceString(26279);
            }
            if (extention.StartsWith(StringResolver3.GetResourceString(26275)))
            {
                return StringResolver3.GetResourceString(26284);
            }
            if (extention == StringResolver3.GetResourceString(26281))
            {
                return StringResolver3.GetResourceString(26290);
            }
            if (extention == StringResolver3.GetResourceString(26302))
            {
                return StringResolver3.GetResourceString(26299);
            }
            if (extention == StringResolver3.GetResourceString(26439))
            {
                return StringResolver3.GetResourceString(26432);
            }
            return StringResolver3.GetResourceString(26444);
        }

        //получить картинку для типа файла
        public static Image GetImageByFileName(string fileName)
        {
            // Uses the same order as GetFileTypeImageName, but with its own resource keys: two
            // prefix checks, then three exact checks, then a default image.
            string extention = Path.GetExtension(fileName).ToLower();
            if (extention.StartsWith(StringResolver3.GetResourceString(26440)))
            {
                return Resources.ResourceImage01;
            }
            if (extention.StartsWith(StringResolver3.GetResourceString(26453)))
            {
                return Resources.ResourceImage02;
            }
            if (extention == StringResolver3.GetResourceString(26462))
            {
                return Resources.ResourceImage03;
            }
            if (extention == StringResolver3.GetResourceString(26459))
            {
                return Resources.ResourceImage04;
            }
            if (extention == StringResolver3.GetResourceString(26468))
            {
                return Resources.ResourceImage05;
            }
            return Resources.ResourceImage06;
        }

        /// <summary>
        /// Matches the end of the whole name, ignoring case, and keeps the input order. For
        /// example, {"A.DOC", "b.docx"} with ".doc" gives {"A.DOC"}, because "b.docx" does not end
        /// in ".doc".
        /// </summary>
        public static string[] GetOnlyExactExtensionFiles(string[] files, string extension)
        {
            string[] filesTemp = files;
            ArrayList newFiles = new ArrayList();
            for (int counter = 0; counter < filesTemp.Length; counter++)
            {
                string fileName = filesTemp[counter];
                if (fileName.ToLower().EndsWith(extension.ToLower()))
                {
                    newFiles.Add(fileName);
                }
            }
            return ArrayListToStringArray(newFiles);
        }

        /// <summary>
        /// An empty list gives a zero-length array, never null. Each element is stored through
        /// ToString.
        /// </summary>
        public static string[] ArrayListToStringArray(ArrayList list)
        {
            if (list.Count > 0)
            {
                string[] lines = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    lines[i] = list[i].ToString();
                }
                return lines;
            }
            return new string[0];
        }

        public static bool CanAddFileName(string fileName)
        {
            string extention = Path.GetExtension(fileName).ToLower();
            // The lowercased extension must equal one of nine resource values exactly. A partial
            // match such as a longer extension is rejected.
            if (extention == StringResolver3.GetResourceString(26465) ||
                extention == StringResolver3.GetResourceString(26474) ||
                extention == StringResolver3.GetResourceString(26487) ||
                extention == StringResolver3.GetResourceString(26481) ||
                extention == StringResolver3.GetResourceString(26491) ||
                extention == StringResolver3.GetResourceString(26372) ||
                extention == StringResolver3.GetResourceString(26369) ||
                extention == StringResolver3.GetResourceString(26378) ||
                extention == StringResolver3.GetResourceString(26391))
            {
                return true;
            }
            // When the AddAllFiles flag is set in the registry, any file is accepted, whatever its
            // extension.
            if (ApplicationRegistry.GetFlag(AppRegistry.AddAllFiles))
            {
                return true;
            }
            return false;
        }
    }
}
