namespace WordCleaner
{
    /// <summary>
    /// Output formats for which a console conversion without the Word engine needs a EULA key.
    /// </summary>
    internal static class ConversionModeType
    {
        public const OutputType ToHtml = OutputType.HTML;

        public const OutputType FromPdf = OutputType.PDF;

        // OutputType has no spreadsheet format
        public const OutputType FromXls = OutputType.UNDEFINED;
    }
}
