using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WordCleaner
{
	// The message shown when an edition limit locks a page of the template editor.
	internal class MessageBoxDialog
	{
		public DialogResult ShowMessage(string text, string caption)
		{
			return MessageBoxEx.Show(text, caption, MessageBoxButtons.OK);
		}
	}
}
