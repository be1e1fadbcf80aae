// Stand-in for DevComponents DotNetBar validators (namespace DevComponents.DotNetBar.Validator): the validator
// objects with their message and highlight colour (the callers attach them to nothing).
namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red, Blue, Green, Orange, Custom }

    public class RequiredFieldValidator
    {
        public RequiredFieldValidator(string errorMessage)
        {
            this.ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; set; }
        public eHighlightColor HighlightColor { get; set; }
    }

    public class RegularExpressionValidator
    {
        public string ErrorMessage { get; set; }
        public eHighlightColor HighlightColor { get; set; }
    }
}
