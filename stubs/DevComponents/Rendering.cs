// Stand-in for DevComponents DotNetBar rendering (namespace DevComponents.DotNetBar.Rendering): the global
// renderer and its colour tables. Colours are looks only; the tables just keep what callers set.
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public static class GlobalManager
    {
        private static BaseRenderer renderer = new Office2007Renderer();

        public static BaseRenderer Renderer
        {
            get { return renderer; }
            set { renderer = value; }
        }
    }

    public class BaseRenderer
    {
    }

    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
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
                    table.Name = name;
                    this.tables[name] = table;
                }
                return table;
            }
        }
    }

    public class Office2007ButtonItemColorTable
    {
        public string Name { get; set; }
        public Office2007ButtonItemStateColorTable Default { get; } = new Office2007ButtonItemStateColorTable();
        public Office2007ButtonItemStateColorTable MouseOver { get; } = new Office2007ButtonItemStateColorTable();
        public Office2007ButtonItemStateColorTable Pressed { get; } = new Office2007ButtonItemStateColorTable();
        public Office2007ButtonItemStateColorTable Checked { get; } = new Office2007ButtonItemStateColorTable();
        public Office2007ButtonItemStateColorTable Disabled { get; } = new Office2007ButtonItemStateColorTable();
    }

    public class Office2007ButtonItemStateColorTable
    {
        public int OuterBorderWidth { get; set; } = 1;
        public Color Text { get; set; }
    }

    /// <summary>Metro colour parameters of the style manager; only kept.</summary>
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            this.CanvasColor = canvasColor;
            this.BaseColor = baseColor;
        }

        public Color CanvasColor { get; set; }
        public Color BaseColor { get; set; }
    }
}
