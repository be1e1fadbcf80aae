using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace WordCleaner
{
  public partial class MainEasyForm
  {
    /// <summary>
    /// Creates the window's controls, places them and wires their events.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container ();
      this.metroShell = new MetroShell ();
      this.addFilesButton = new ButtonItem ();
      this.addFolderButton = new ButtonItem ();
      this.convertButton = new ButtonItem ();
      this.mergeButton = new ButtonItem ();
      this.clearListButton = new ButtonItem ();
      this.settingsButton = new ButtonItem ();
      this.helpButton = new ButtonItem ();
      this.aboutButton = new ButtonItem ();
      this.exitButton = new ButtonItem ();
      this.autoConvertSwitch = new SwitchButtonItem ();
      this.statusSplitter = new SplitContainer ();
      this.mainSplitter = new SplitContainer ();
      this.templateRowSplitter = new SplitContainer ();
      this.contentSplitter = new SplitContainer ();
      this.bottomSplitter = new SplitContainer ();
      this.converterBox = new ComboBoxEx ();
      this.radialMenu = new RadialMenu ();
      this.newTemplateItem = new RadialMenuItem ();
      this.editTemplateItem = new RadialMenuItem ();
      this.importTemplatesItem = new RadialMenuItem ();
      this.copyTemplateItem = new RadialMenuItem ();
      this.renameTemplateItem = new RadialMenuItem ();
      this.openTemplatesFolderItem = new RadialMenuItem ();
      this.deleteTemplateItem = new RadialMenuItem ();
      this.fileGrid = new SuperGridControl ();
      this.inputFileColumn = new GridColumn ();
      this.outputFileColumn = new GridColumn ();
      this.statusColumn = new GridColumn ();
      this.actionsColumn = new GridColumn ();
      this.editColumn = new DataGridViewButtonXColumn ();
      this.deleteColumn = new DataGridViewButtonXColumn ();
      this.runColumn = new DataGridViewButtonXColumn ();
      this.gridContextMenu = new ContextMenuStrip (this.components);
      this.copyMenuItem = new ToolStripMenuItem ();
      this.removeMenuItem = new ToolStripMenuItem ();
      this.openMenuItem = new ToolStripMenuItem ();
      this.conversionLogLabel = new LabelX ();
      this.progressBar = new ProgressBarX ();
      this.statusBar = new MetroStatusBar ();
      this.statusLabel = new LabelItem ();
      this.convertClipboardLabel = new LabelItem ();
      this.versionLabel = new LabelItem ();
      this.styleManager = new StyleManager (this.components);
      this.superTooltip = new SuperTooltip ();
      this.openFileDialog = new OpenFileDialog ();
      this.folderBrowser = new FolderBrowserDialog ();
      this.SuspendLayout ();
      //
      // metroShell
      //
      this.addFilesButton.Text = "Add files";
      this.addFilesButton.Click += (sender, e) => this.SelectInputFiles ();
      this.addFolderButton.Text = "Add folder";
      this.addFolderButton.Click += (sender, e) => this.BrowseFolder ();
      this.convertButton.Text = "Convert";
      this.convertButton.Click += new EventHandler (this.OnConvertButtonClick);
      this.mergeButton.Text = "Merge";
      this.mergeButton.Click += new EventHandler (this.ShowMergeOptions);
      this.clearListButton.Text = "Clear list";
      this.clearListButton.Click += new EventHandler (this.ClearFileList);
      this.settingsButton.Text = "Settings";
      this.settingsButton.Click += new EventHandler (this.ShowSettingsDialog);
      this.helpButton.Text = "Help";
      this.helpButton.Click += new EventHandler (this.ShowHelp);
      this.aboutButton.Text = "About";
      ButtonItem aboutItem = new ButtonItem ();
      aboutItem.Text = "About this program";
      aboutItem.Click += (sender, e) => new AboutDialog ().ShowDialog (this);
      ButtonItem supportItem = new ButtonItem ();
      supportItem.Text = "Contact support";
      supportItem.Click += new EventHandler (this.ShowContactSupport);
      this.aboutButton.SubItems.AddRange (new BaseItem[] { aboutItem, supportItem });
      this.exitButton.Text = "Exit";
      this.exitButton.Click += (sender, e) => this.Close ();
      this.autoConvertSwitch.Text = "Convert on adding";
      this.metroShell.Dock = DockStyle.Top;
      this.metroShell.Items.AddRange (new BaseItem[] { this.addFilesButton, this.addFolderButton, this.convertButton, this.mergeButton, this.clearListButton, this.settingsButton, this.helpButton, this.aboutButton, this.exitButton, this.autoConvertSwitch });
      //
      // converterBox: the output templates
      //
      this.converterBox.Dock = DockStyle.Fill;
      this.converterBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.converterBox.SelectedIndexChanged += new EventHandler (this.ComboSelectionChanged);
      //
      // radialMenu: the template commands
      //
      this.newTemplateItem.Text = StringResolver3.GetResourceString (225);
      this.editTemplateItem.Text = StringResolver3.GetResourceString (232);
      this.importTemplatesItem.Text = StringResolver3.GetResourceString (245);
      this.copyTemplateItem.Text = StringResolver3.GetResourceString (251);
      this.renameTemplateItem.Text = StringResolver3.GetResourceString (130);
      this.openTemplatesFolderItem.Text = StringResolver3.GetResourceString (141);
      this.deleteTemplateItem.Text = StringResolver3.GetResourceString (148);
      this.newTemplateItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.editTemplateItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.importTemplatesItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.copyTemplateItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.renameTemplateItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.openTemplatesFolderItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.deleteTemplateItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialMenu.Dock = DockStyle.Fill;
      RadialMenuItem sortDefaultItem = new RadialMenuItem ();
      sortDefaultItem.Text = "Templates in the default order";
      sortDefaultItem.Click += new EventHandler (this.SortTemplatesDefault);
      RadialMenuItem sortNameItem = new RadialMenuItem ();
      sortNameItem.Text = "Templates sorted by name";
      sortNameItem.Click += new EventHandler (this.SortTemplatesByName);
      RadialMenuItem sortDateItem = new RadialMenuItem ();
      sortDateItem.Text = "Templates sorted by date";
      sortDateItem.Click += new EventHandler (this.SortTemplatesByDate);
      this.radialMenu.Items.AddRange (new BaseItem[] { this.newTemplateItem, this.editTemplateItem, this.importTemplatesItem, this.copyTemplateItem, this.renameTemplateItem, this.openTemplatesFolderItem, this.deleteTemplateItem, sortDefaultItem, sortNameItem, sortDateItem });
      this.radialMenu.BeforeMenuOpen += new DevComponents.DotNetBar.Events.CancelableEventSourceHandler (this.PositionRadialMenu);
      //
      // fileGrid: input file, output file, status and the row's command menu
      //
      this.inputFileColumn.Name = "InputFile";
      this.inputFileColumn.HeaderText = "Input file";
      this.inputFileColumn.ReadOnly = true;
      this.inputFileColumn.Width = 320;
      this.outputFileColumn.Name = StringResolver3.GetResourceString (1526);
      this.outputFileColumn.HeaderText = "Output file";
      this.outputFileColumn.Width = 320;
      this.statusColumn.Name = "Status";
      this.statusColumn.HeaderText = "Status";
      this.statusColumn.ReadOnly = true;
      this.statusColumn.Width = 120;
      this.actionsColumn.Name = StringResolver3.GetResourceString (5397);
      this.actionsColumn.HeaderText = "";
      this.actionsColumn.ReadOnly = true;
      this.actionsColumn.Width = 40;
      this.fileGrid.Dock = DockStyle.Fill;
      this.fileGrid.AllowDrop = true;
      this.fileGrid.ContextMenuStrip = this.gridContextMenu;
      this.fileGrid.PrimaryGrid.Columns.Add (this.inputFileColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.outputFileColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.statusColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.actionsColumn);
      this.fileGrid.DragDrop += new DragEventHandler (this.OnGridDragDrop);
      this.fileGrid.DragEnter += new DragEventHandler (this.OnGridDragOver);
      this.fileGrid.DragOver += new DragEventHandler (this.OnGridDragOver);
      this.fileGrid.EndEdit += this.OnGridCellEdited;
      this.fileGrid.RowDeleting += this.OnGridRowDeleting;
      this.fileGrid.RowMoving += this.OnGridRowMoving;
      this.fileGrid.RowMoved += this.OnGridRowMoved;
      this.editColumn.Name = "editColumn";
      this.editColumn.HeaderText = "Edit";
      this.editColumn.Text = "Edit";
      this.deleteColumn.Name = "deleteColumn";
      this.deleteColumn.HeaderText = "Remove";
      this.deleteColumn.Text = "Remove";
      this.runColumn.Name = "runColumn";
      this.runColumn.HeaderText = "Convert";
      this.runColumn.Text = "Convert";
      //
      // gridContextMenu
      //
      this.copyMenuItem.Text = "Copy output to clipboard";
      this.copyMenuItem.Click += (sender, e) => this.CopySelectedFileToClipboard ();
      this.removeMenuItem.Text = "Remove from list";
      this.removeMenuItem.Click += (sender, e) => this.DeleteSelectedFilesFromGrid (false);
      this.openMenuItem.Text = "Open folder";
      this.openMenuItem.Click += (sender, e) => this.OpenSelectedFileFolder ();
      this.gridContextMenu.Items.AddRange (new ToolStripItem[] { this.copyMenuItem, this.removeMenuItem, this.openMenuItem });
      //
      // conversionLogLabel and progressBar
      //
      this.conversionLogLabel.Dock = DockStyle.Fill;
      this.conversionLogLabel.Text = "Conversion log";
      this.conversionLogLabel.Click += new EventHandler (this.ShowConversionLog);
      this.conversionLogLabel.MarkupLinkClick += new MarkupLinkClickEventHandler (this.OpenMarkupLink);
      this.progressBar.Dock = DockStyle.Fill;
      this.progressBar.Step = 1;
      //
      // statusBar: status text, clipboard conversion, version and edition
      //
      this.statusLabel.Text = "";
      this.convertClipboardLabel.Text = "Convert clipboard";
      this.convertClipboardLabel.Click += new EventHandler (this.OnConvertClipboardClick);
      this.versionLabel.Text = "";
      this.versionLabel.Click += new EventHandler (this.ShowRegistration);
      this.statusBar.Dock = DockStyle.Fill;
      this.statusBar.Items.AddRange (new BaseItem[] { this.statusLabel, this.convertClipboardLabel, this.versionLabel });
      //
      // the split containers: status bar below, template row above the grid, progress below the grid
      //
      this.statusSplitter.Dock = DockStyle.Fill;
      this.statusSplitter.Orientation = Orientation.Horizontal;
      this.statusSplitter.FixedPanel = FixedPanel.Panel2;
      this.statusSplitter.IsSplitterFixed = true;
      this.statusSplitter.Size = new Size (900, 536);
      this.statusSplitter.SplitterDistance = 506;
      this.statusSplitter.Panel1.Controls.Add (this.mainSplitter);
      this.statusSplitter.Panel2.Controls.Add (this.statusBar);
      this.mainSplitter.Dock = DockStyle.Fill;
      this.mainSplitter.Orientation = Orientation.Horizontal;
      this.mainSplitter.FixedPanel = FixedPanel.Panel1;
      this.mainSplitter.IsSplitterFixed = true;
      this.mainSplitter.Size = new Size (900, 506);
      this.mainSplitter.SplitterDistance = 30;
      this.mainSplitter.Panel1.Controls.Add (this.templateRowSplitter);
      this.mainSplitter.Panel2.Controls.Add (this.contentSplitter);
      this.templateRowSplitter.Dock = DockStyle.Fill;
      this.templateRowSplitter.FixedPanel = FixedPanel.Panel2;
      this.templateRowSplitter.IsSplitterFixed = true;
      this.templateRowSplitter.Size = new Size (900, 30);
      this.templateRowSplitter.SplitterDistance = 862;
      this.templateRowSplitter.Panel1.Controls.Add (this.converterBox);
      this.templateRowSplitter.Panel2.Controls.Add (this.radialMenu);
      this.contentSplitter.Dock = DockStyle.Fill;
      this.contentSplitter.Orientation = Orientation.Horizontal;
      this.contentSplitter.FixedPanel = FixedPanel.Panel2;
      this.contentSplitter.IsSplitterFixed = true;
      this.contentSplitter.Size = new Size (900, 472);
      this.contentSplitter.SplitterDistance = 440;
      this.contentSplitter.Panel1.Controls.Add (this.fileGrid);
      this.contentSplitter.Panel2.Controls.Add (this.bottomSplitter);
      this.bottomSplitter.Dock = DockStyle.Fill;
      this.bottomSplitter.FixedPanel = FixedPanel.Panel1;
      this.bottomSplitter.IsSplitterFixed = true;
      this.bottomSplitter.Size = new Size (900, 28);
      this.bottomSplitter.SplitterDistance = 120;
      this.bottomSplitter.Panel1.Controls.Add (this.conversionLogLabel);
      this.bottomSplitter.Panel2.Controls.Add (this.progressBar);
      //
      // styleManager, dialogs
      //
      this.styleManager.ManagerStyle = eStyle.Metro;
      this.openFileDialog.Multiselect = true;
      //
      // MainEasyForm
      //
      this.AllowDrop = true;
      this.ClientSize = new Size (900, 560);
      this.Controls.Add (this.statusSplitter);
      this.Controls.Add (this.metroShell);
      this.MainMenuStrip = this.metroShell;
      this.Name = "MainEasyForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = FileWorkspace.TitleText;
      this.Load += new EventHandler (this.HandleFormLoad);
      this.Shown += new EventHandler (this.OnFormShown);
      this.FormClosing += new FormClosingEventHandler (this.CleanUpOnClose);
      this.HelpRequested += new HelpEventHandler (this.ShowHelp);
      this.DragDrop += new DragEventHandler (this.OnFormDragDrop);
      this.DragEnter += new DragEventHandler (this.OnFormDragOver);
      this.DragOver += new DragEventHandler (this.OnFormDragOver);
      this.ResumeLayout (false);
      this.PerformLayout ();
    }
  }
}
