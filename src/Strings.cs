namespace WordCleaner
{
    /// <summary>
    /// Message texts of the main window.
    /// </summary>
    internal static class Strings
    {
        public static string SuccessfullyMessage { get { return " Conversion time: "; } }
        public static string Seconds { get { return " seconds"; } }
        public static string min { get { return " minutes"; } }
        public static string dot { get { return "."; } }
        public static string Error_Status { get { return "Error"; } }
        public static string Success_Status { get { return "Converted"; } }
        public static string totalProcessed { get { return "Files processed: "; } }
        public static string completedSuccessfully { get { return "Converted successfully: "; } }
        public static string filesWithErrors { get { return "Files with errors: "; } }
        public static string filewithError { get { return "One file could not be converted."; } }
        public static string fileSuccessfullyConverting { get { return "The file was converted successfully."; } }
        public static string timeWork { get { return "Conversion time: "; } }
        public static string titleNameMessageBox { get { return "Conversion finished"; } }
        public static string titleInformationMessageBox { get { return "Information"; } }
        public static string alertFormatSize { get { return "The output file name "; } }
        public static string alertFormatSizeExam { get { return " is not a valid path. Please rename it in the list."; } }
        public static string AlertOutDirectoryFail { get { return "The output folder does not exist."; } }
        public static string conversionFileNotFound { get { return "Please choose an output template."; } }
    }
}
