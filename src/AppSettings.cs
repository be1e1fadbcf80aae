using System.Configuration;
using System.IO;
using System.Xml;
using log4net;

namespace WordCleaner
{
    /// <summary>
    /// The program's error log and its settings as XML.
    /// </summary>
    internal static class AppSettings
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(AppSettings));

        public static void LogError(string message)
        {
            logger.Error(message);
        }

        /// <summary>
        /// The user's settings file.
        /// </summary>
        public static XmlDocument UserSettingsXml
        {
            get
            {
                XmlDocument document = new XmlDocument();
                string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                if (File.Exists(path))
                {
                    document.Load(path);
                }
                return document;
            }
        }
    }
}
