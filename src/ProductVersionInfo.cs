using System;
using System.Reflection;

namespace WordCleaner
{
    /// <summary>
    /// Version of the program file.
    /// </summary>
    internal static class ProductVersionInfo
    {
        public static string Version()
        {
            AssemblyFileVersionAttribute fileVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(typeof(ProductVersionInfo).Assembly, typeof(AssemblyFileVersionAttribute));
            return fileVersion == null ? "" : fileVersion.Version;
        }

        /// <summary>
        /// True when the file's version is the version the program was built with.
        /// </summary>
        public static bool IsValid()
        {
            return Version() == typeof(ProductVersionInfo).Assembly.GetName().Version.ToString();
        }
    }
}
