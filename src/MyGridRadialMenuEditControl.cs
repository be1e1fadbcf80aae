using System;
using DevComponents.DotNetBar;

namespace WordCleaner
{
    /// <summary>
    /// Command menu of a grid row: view, edit, copy, open the folder of the output, convert or remove the row.
    /// </summary>
    public class MyGridRadialMenuEditControl : RadialMenu
    {
        private readonly MainEasyForm form;

        public MyGridRadialMenuEditControl(MainEasyForm form)
        {
            this.form = form;
            this.Items.AddRange(new BaseItem[]
            {
                this.CreateItem("View output", (sender, e) => this.form.ViewOutputFile()),
                this.CreateItem("Edit output", (sender, e) => this.form.EditFileInEditor()),
                this.CreateItem("Copy output to clipboard", (sender, e) => this.form.CopySelectedFileToClipboard()),
                this.CreateItem("Open folder", (sender, e) => this.form.OpenSelectedFileFolder()),
                this.CreateItem("Convert", (sender, e) => this.form.ConvertFiles(true)),
                this.CreateItem("Remove from list", (sender, e) => this.form.DeleteSelectedFilesFromGrid(true))
            });
        }

        private RadialMenuItem CreateItem(string text, EventHandler click)
        {
            RadialMenuItem item = new RadialMenuItem();
            item.Text = text;
            item.Click += click;
            return item;
        }
    }
}
