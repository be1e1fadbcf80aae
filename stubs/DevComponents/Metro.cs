// Stand-in for DevComponents DotNetBar Metro UI (namespace DevComponents.DotNetBar.Metro): the Metro application
// form on Form, the Metro shell (top bar of items) on a menu strip and the Metro status bar on a status strip.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>The Metro application form: a plain form.</summary>
    public class MetroAppForm : Form
    {
    }

    /// <summary>The Metro shell: a bar of items at the top of the form.</summary>
    public class MetroShell : MenuStrip
    {
        public MetroShell()
        {
            this.Items = new SubItemsCollection(() => base.Items);
        }

        public new SubItemsCollection Items { get; private set; }
    }

    /// <summary>The Metro status bar: a status strip of items.</summary>
    public class MetroStatusBar : StatusStrip
    {
        public MetroStatusBar()
        {
            this.Items = new SubItemsCollection(() => base.Items);
        }

        public new SubItemsCollection Items { get; private set; }
    }
}
