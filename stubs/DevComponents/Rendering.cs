// Stand-in for DevComponents DotNetBar rendering (namespace DevComponents.DotNetBar.Rendering): the global
// renderer and its colour tables. Colours are looks only; the tables just keep what callers set.
using System.Collections.Generic;

namespace DevComponents.DotNetBar.Rendering
{
    public static class GlobalManager
    {
        public static BaseRenderer Renderer { get; } = new Office2007Renderer();
    }

    public class BaseRenderer
    {
    }

    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; } = new Office2007ColorTable();
    }

    public class Office2007ColorTable
    {
        public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();
    }

    /// <summary>Button colour tables by colour name (an eButtonColor name); a table is made on first use.</summary>
    public class Office2007ButtonItemColorTableCollection
    {
        private readonly Dictionary<string, Office2007ButtonItemColorTable> tables = new Dictionary<string, Office2007ButtonItemColorTable>();

        public Office2007ButtonItemColorTable this[string name]
        {
            get
            {
                Office2007ButtonItemColorTable table;
                if (!this.tables.TryGetValue(name, out table))
                {
                    table = new Office2007ButtonItemColorTable();
                    this.tables[name] = table;
                }
                return table;
            }
        }
    }

    public class Office2007ButtonItemColorTable
    {
        public Office2007ButtonItemStateColorTable Default { get; } = new Office2007ButtonItemStateColorTable();
        public Office2007ButtonItemStateColorTable Disabled { get; } = new Office2007ButtonItemStateColorTable();
    }

    public class Office2007ButtonItemStateColorTable
    {
        public int OuterBorderWidth { get; set; }
    }
}
