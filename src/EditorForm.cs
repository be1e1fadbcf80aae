using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WordCleaner
{
    /// <summary>
    /// The built-in editor for an output file.
    /// </summary>
    public class EditorForm : Form
    {
        private TextBox textBox;
        private Button saveButton;
        private string filePath;
        private Encoding outputEncoding;

        public EditorForm()
        {
            this.textBox = new TextBox();
            this.saveButton = new Button();
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Multiline = true;
            this.textBox.ScrollBars = ScrollBars.Both;
            this.textBox.WordWrap = false;
            this.textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.saveButton.Dock = DockStyle.Bottom;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new EventHandler(this.SaveFile);
            this.ClientSize = new Size(800, 560);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.saveButton);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Shows the output file read in the output encoding that wrote it, and saves it so; the input
        /// encoding (Unicode when it is AUTO) is the converted document's, not this file's.
        /// </summary>
        public void OpenFile(string path, Encoding inputEncoding, Encoding outputEncoding)
        {
            this.filePath = path;
            this.outputEncoding = outputEncoding ?? Encoding.UTF8;
            this.textBox.Text = File.ReadAllText(path, this.outputEncoding);
            this.Text = path;
        }

        private void SaveFile(object sender, EventArgs e)
        {
            File.WriteAllText(this.filePath, this.textBox.Text, this.outputEncoding);
        }

        /// <summary>
        /// Writes a message to the program's error log.
        /// </summary>
        public static void WriteToLog(string message)
        {
            AppSettings.LogError(message);
        }
    }
}
