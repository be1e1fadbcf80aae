/*
 * Defines the integer-backed option enumerations for the converter's settings: list and math
 * rendering, CSS placement, line endings, file-name case, page alignment, headers and footers,
 * image formats and packaging, output format, orientation, PDF options, tri-state properties and
 * license tier. Every member has an explicit value, so casting to or from int keeps its meaning
 * even if members are reordered.
 */
namespace WordCleaner {
    public enum ApolloListType : int {
        
        /// <summary>
        /// AUTO is 0, so default(ApolloListType), and any field of this type left unset, reads as
        /// AUTO.
        /// </summary>
        AUTO = 0,
        
        HTML_TAGS = 1,
        
        AS_TEXT = 2,
    }
    
    public enum ApolloMathMode : int {
        
        IMAGES = 0,
        
        MATHML = 1,
        
        TEXT = 2,
    }
    
    public enum CSSType : int {
        
        InlineCSSClassAttribute = 0,
        
        NormalCSS = 1,
        
        NoCSS = 2,
        
        CSSInSeparateFile = 3,
        
        CSSInSeparateCustomFile = 4,
    }
    
    public enum EndlineType : int {
        
        WINDOWS = 0,
        
        UNIX = 1,
        
        MAC = 2,
    }
    
    public enum FileNameCase : int {
        
        DONT_CHANGE = 0,
        
        LOWER_CASE = 1,
        
        UPPER_CASE = 2,
    }
    
    public enum FixedHtmlPageAlignment : int {
        
        LEFT = 0,
        
        CENTER = 1,
        
        RIGHT = 2,
    }
    
    public enum HeadersAndFootersMode : int {
        
        /// <summary>
        /// NONE is 0, so an unset HeadersAndFootersMode means no headers or footers are handled.
        /// </summary>
        NONE = 0,
        
        PER_SECTION = 1,
        
        FIRST_SECTION_HEADER_LAST_SECTION_FOOTER = 2,
        
        FIRST_PAGE_HEADER_LAST_PAGE_FOOTER = 3,
    }
    
    public enum ImageType : int {
        
        /// <summary>
        /// As with the list type, the zero member is AUTO, so an unset ImageType falls to automatic
        /// choice rather than a fixed format.
        /// </summary>
        AUTO = 0,
        
        PNG = 1,
        
        BMP = 2,
        
        WMF = 3,
        
        JPG = 4,
        
        GIF = 5,
    }
    
    public enum ImagesSaveType : int {
        
        JUST_IMAGES = 0,
        
        SINGLE_HTML_FILE = 1,
        
        HTML_FILE_PER_IMAGE = 2,
    }
    
    public enum OutputType : int {
        
        HTML5 = 0,
        
        HTML = 1,
        
        XHTML = 2,
        
        TXT = 3,
        
        IMAGES = 4,
        
        PDF = 5,
        
        DOCX = 6,
        
        DOTX = 7,
        
        DOC = 8,
        
        ODT = 9,
        
        RTF = 10,
        
        HTML_FIXED = 11,
        
        EPUB = 12,
        
        /// <summary>
        /// UNDEFINED is 13, not 0, so default(OutputType) is HTML5 rather than UNDEFINED; the
        /// values 14 to 16 lie above it.
        /// </summary>
        UNDEFINED = 13,
        
        // merge-only output formats (MainEasyForm.MergeFiles and the command line's -merge)
        Jpeg = 14,
        
        Tiff = 15,
        
        XML = 16,
    }
    
    public enum PageOrientation : int {
        
        PORTRAIT = 0,
        
        LANDSCAPE = 1,
    }
    
    public enum PdfCompliance : int {
        
        PDFA1A = 0,
        
        PDFA1B = 1,
        
        PDF17 = 2,
        
        PDFUA1 = 3,
    }
    
    public enum PdfConversionMode : int {
        
        FLOWING = 0,
        
        CONTINOUS = 1,
        
        EXACT = 2,
    }
    
    public enum PdfFontEmbeddingMode : int {
        
        ALL = 0,
        
        NON_STANDARD = 1,
        
        NON = 2,
    }
    
    public enum PropertyState : int {
        
        /// <summary>
        /// DISABLED is 0, so a default PropertyState is DISABLED, not AUTO; AUTO adds a third state
        /// beside plain on and off.
        /// </summary>
        DISABLED = 0,
        
        ENABLED = 1,
        
        AUTO = 2,
    }
    
    public enum RegisteredAppType : int {
        
        /// <summary>
        /// TRIAL is 0, so default(RegisteredAppType) is TRIAL.
        /// </summary>
        TRIAL = 0,
        
        LITE = 1,
        
        PERSONAL = 2,
        
        BUSINESS = 3,
        
        TRIAL_SERVER = 4,
        
        SERVER = 5,
    }
}
