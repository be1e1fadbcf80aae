/*
 * Implements the file-grid actions of the main form: opening the output file or its folder,
 * copying its text, removing rows, renaming an entry by editing a cell, and adding files by drag
 * and drop. Each grid row is tied by its index to the same position in _settings.Exclusions and
 * _settings.Rules, and to entries keyed by those paths in _settings.Aliases and
 * _settings.ReplacementMap. Any method that adds, removes or renames rows must therefore change
 * the grid and all four collections together, or later index lookups will point at the wrong file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace WordCleaner
{
	public partial class MainEasyForm : MetroAppForm
	{
		public void ViewOutputFile()
		{
			// Only the first selected row is acted on; with no selection the user gets a message
			// instead.
			if (fileGrid.GetSelectedRows().Count <= EmbeddedTables.GetInt32(0))
			{
				ShowMessage(StringResolver3.GetResourceString(1216), TextUtilities.ProgramTitle);
				return;
			}
			GridRow gridRow = fileGrid.GetSelectedRows()[EmbeddedTables.GetInt32(0)] as GridRow;
			int index = gridRow.Index;
			string text = _settings.Exclusions[index].ToString();
			if (File.Exists(text))
			{
				Process.Start(text);
				return;
			}
			ShowMessage(text + StringResolver3.GetResourceString(1041), TextUtilities.InformationTitle);
		}

		/// <summary>
		/// Removes the selected rows, or only the first one when onlyFirst is true, from the
		/// settings collections and then from the grid.
		/// </summary>
		public void DeleteSelectedFilesFromGrid(bool onlyFirst = true)
		{
			if (fileGrid.GetSelectedRows().Count > EmbeddedTables.GetInt32(0))
			{
				List<int> list = new List<int>();
				IEnumerator enumerator = fileGrid.PrimaryGrid.SelectedRows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						GridRow gridRow = (GridRow)enumerator.Current;
						// Each earlier removal shifts later list entries down by one, so
						// list.Count is subtracted from the row index. For example, with rows 2
						// and 5 selected, row 5's data sits at position 4 after entry 2 is
						// removed. This lines up only when the selected rows come in ascending
						// index order.
						_settings.Aliases.Remove(_settings.Exclusions[gridRow.Index - list.Count]);
						_settings.Exclusions.RemoveAt(gridRow.Index - list.Count);
						if (_settings.ReplacementMap.ContainsKey(_settings.Rules[gridRow.Index - list.Count].ToString()))
						{
							_settings.ReplacementMap.Remove(_settings.Rules[gridRow.Index - list.Count].ToString());
						}
						_settings.Rules.RemoveAt(gridRow.Index - list.Count);
						list.Add(gridRow.Index);
						if (onlyFirst)
						{
							break;
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				// Grid rows are removed only after all the settings entries, and from the highest
				// index down, so that each removal leaves the indexes still waiting in the list
				// unchanged.
				list.Sort();
				list.Reverse();
				using (List<int>.Enumerator rowEnumerator = list.GetEnumerator())
				{
					while (rowEnumerator.MoveNext())
					{
						int index = rowEnumerator.Current;
						fileGrid.PrimaryGrid.Rows.RemoveAt(index);
					}
				}
			}
			else
			{
				ShowMessage(StringResolver3.GetResourceString(1272), TextUtilities.ProgramTitle);
			}
		}

		public void OpenSelectedFileFolder()
		{
			if (fileGrid.GetSelectedRows().Count <= EmbeddedTables.GetInt32(0))
			{
				ShowMessage(StringResolver3.GetResourceString(1367), TextUtilities.ProgramTitle);
				return;
			}
			GridRow gridRow = fileGrid.GetSelectedRows()[EmbeddedTables.GetInt32(0)] as GridRow;
			string text = (string)_settings.Exclusions[gridRow.Index];
			// Falls back to the Rules entry when the Exclusions path does not exist, so the folder
			// of that file can still be opened.
			if (!File.Exists(text))
			{
				text = (string)_settings.Rules[gridRow.Index];
			}
			string directoryName = Path.GetDirectoryName(text);
			if (Directory.Exists(directoryName))
			{
				Process.Start(directoryName);
				return;
			}
			ShowMessage(directoryName + StringResolver3.GetResourceString(1200), TextUtilities.ProgramTitle);
		}

		public void CopySelectedFileToClipboard()
		{
			if (fileGrid.GetSelectedRows().Count <= EmbeddedTables.GetInt32(0))
			{
				ShowMessage(StringResolver3.GetResourceString(1342), TextUtilities.ProgramTitle);
				return;
			}
			GridRow gridRow = fileGrid.GetSelectedRows()[EmbeddedTables.GetInt32(0)] as GridRow;
			string text = (string)_settings.Exclusions[gridRow.Index];
			// When the file is missing, ConvertFiles is called and the path is checked again; the
			// message is shown only if it still does not exist.
			if (!File.Exists(text))
			{
				ConvertFiles(EmbeddedTables.GetInt32(1) != 0);
			}
			if (File.Exists(text))
			{
				Clipboard.SetText(File.ReadAllText(text, Encoding.UTF8));
				return;
			}
			ShowMessage(text + StringResolver3.GetResourceString(1295), TextUtilities.ProgramTitle);
		}

		private void OnGridRowDeleting(object sender, GridRowDeletingEventArgs e)
		{
			DeleteSelectedFilesFromGrid(EmbeddedTables.GetInt32(0) != 0);
		}

		private void OnFormDragDrop(object sender, DragEventArgs e)
		{
			HandleDroppedFiles(e);
		}

		internal void HandleDroppedFiles(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				return;
			}
			// The selection array is reused on every pass, so each call below receives only the
			// path written on that pass.
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (array.Length == 0)
			{
				return;
			}
			string[] selection = new string[EmbeddedTables.GetInt32(1)];
			for (int i = EmbeddedTables.GetInt32(0); i < array.Length; i += EmbeddedTables.GetInt32(1))
			{
				string text = array[i];
				if (!MainFormHelpes.CanAddFileName(text))
				{
					continue;
				}
				selection[EmbeddedTables.GetInt32(0)] = text;
				// Files with the workspace extension are loaded as templates and the template
				// drop-down is set to the loaded name; all other files are added to the grid and,
				// if auto-convert is on, converted.
				if (Path.GetExtension(text) == FileWorkspace.FileExtension)
				{
					string loadedPath = templateWorkspace.CopyFiles(selection, _settings);
					FillTemplates();
					SetTemplateInTemplatesDropDownList(Path.GetFileNameWithoutExtension(loadedPath));
					continue;
				}
				ProcessFileList(selection);
				SelectLastRow();
				if (autoConvertSwitch.Value)
				{
					ConvertFiles(EmbeddedTables.GetInt32(1) != 0);
				}
			}
		}

		private void OnFormDragOver(object sender, DragEventArgs e)
		{
			UpdateDragEffect(e);
		}

		/// <summary>
		/// Sets the drop effect when at least one dragged path passes CanAddFileName; otherwise
		/// e.Effect is left unchanged.
		/// </summary>
		private static void UpdateDragEffect(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				return;
			}
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (array.Length == 0)
			{
				return;
			}
			for (int i = EmbeddedTables.GetInt32(0); i < array.Length; i += EmbeddedTables.GetInt32(1))
			{
				string text = array[i];
				if (MainFormHelpes.CanAddFileName(text))
				{
					e.Effect = (DragDropEffects)EmbeddedTables.GetInt32(93);
				}
			}
		}

		private void OnGridDragDrop(object sender, DragEventArgs e)
		{
			HandleDroppedFiles(e);
			fileGrid.Visible = EmbeddedTables.GetInt32(1) != 0;
		}

		private void OnGridDragOver(object sender, DragEventArgs e)
		{
			UpdateDragEffect(e);
		}

		private void OnGridCellEdited(object sender, GridEditEventArgs e)
		{
			// Only edits in the column named by resource 1526 rename an entry.
			bool flag = e.GridCell.GridColumn.Name == StringResolver3.GetResourceString(1526);
			if (!flag)
			{
				return;
			}
			int index = e.GridCell.GridRow.Index;
			if (e.GridCell.Value == null)
			{
				return;
			}
			string newName = (string)e.GridCell.Value;
			// The new path is the typed name joined to the folder of the Rules entry, or to
			// _converters.HeaderText when that is set. For example, C:\docs\a.docx with the name
			// b.htm gives C:\docs\b.htm.
			string directoryName = Path.GetDirectoryName(_settings.Rules[index].ToString());
			if (_converters.HeaderText != null)
			{
				directoryName = _converters.HeaderText;
			}
			string fullPath = directoryName + Path.DirectorySeparatorChar.ToString() + newName;
			bool failed = (byte)EmbeddedTables.GetInt32(0) != 0;
			try
			{
				fullPath = Path.GetFullPath(fullPath);
			}
			catch (Exception ex)
			{
				AddAlertLineToConvertingLog(ex.Message);
				failed = (byte)EmbeddedTables.GetInt32(1) != 0;
			}
			// A blank name, or a path that GetFullPath rejects, cancels the edit so the cell keeps
			// its old value.
			if (newName.Trim().Length == 0 || failed)
			{
				ShowMessage(StringResolver3.GetResourceString(1535), TextUtilities.ErrorTitle);
				e.Cancel = EmbeddedTables.GetInt32(1) != 0;
				return;
			}
			if (_settings.Exclusions[index].ToString() == fullPath)
			{
				return;
			}
			// An alias for the old path is moved to the new path, but one is not created if none
			// existed.
			if (_settings.Aliases.ContainsKey(_settings.Exclusions[index].ToString()))
			{
				_settings.Aliases.Remove(_settings.Exclusions[index].ToString());
				_settings.Aliases.Add(fullPath, EmbeddedTables.GetInt32(1));
			}
			_settings.Exclusions[index] = fullPath;
			// Records the new path under the Rules entry, adding a key or overwriting the existing
			// one.
			if (!_settings.ReplacementMap.ContainsKey(_settings.Rules[index].ToString()))
			{
				_settings.ReplacementMap.Add(_settings.Rules[index].ToString(), fullPath);
			}
			else
			{
				_settings.ReplacementMap[_settings.Rules[index].ToString()] = fullPath;
			}
			AddAlertLineToConvertingLog(StringResolver3.GetResourceString(1433));
		}

		private void ShowContactSupport(object sender, EventArgs e)
		{
			ContactSupportForm contactSupportForm = new ContactSupportForm();
			contactSupportForm.ShowDialog();
			// The display is refreshed only when the dialog reports IsUpgraded.
			if (contactSupportForm.IsUpgraded)
			{
				RefreshDisplay();
				Refresh();
			}
		}

		private void OpenHelpPage()
		{
			Process.Start(StringResolver3.GetResourceString(1633));
		}

		private void OnConvertClipboardClick(object sender, EventArgs e)
		{
			// The status is cleared first, so it stays empty when ConvertClipboard returns false.
			statusLabel.Text = "";
			if (ConvertClipboard((CleanupOptions.CleanupMode)EmbeddedTables.GetInt32(2)))
			{
				statusLabel.Text = StringResolver3.GetResourceString(1547);
			}
		}
	}
}
