// Stand-in for Aspose.Words (paid library, not used here): load options.
namespace Aspose.Words.Loading
{
    public class LoadOptions
    {
        public LoadOptions()
        {
            this.LoadFormat = LoadFormat.Auto;
        }

        public LoadFormat LoadFormat { get; set; }
    }
}
