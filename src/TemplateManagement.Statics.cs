/*
 * Holds static state shared by all TemplateManagement instances: the executable's directory and a
 * single StringTable.
 */
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;


namespace WordCleaner
{
    public partial class TemplateManagement : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Set once, at type initialization, by stripping the file name from the running
        /// executable's full path.
        /// </summary>
        public static string AppStartPath = Path.GetDirectoryName(Application.ExecutablePath);
        private static StringTable templateStore = new StringTable();
    }
}
