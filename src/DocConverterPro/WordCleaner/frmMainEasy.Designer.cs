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
      this.openButton = new ButtonItem ();
      this.saveButton = new ButtonItem ();
      this.convertButton = new ButtonItem ();
      this.mergeButton = new ButtonItem ();
      this.cleanButton = new ButtonItem ();
      this.templateButton = new ButtonItem ();
      this.helpButton = new ButtonItem ();
      this.aboutButton = new ButtonItem ();
      this.exitButton = new ButtonItem ();
      this.AutoOpenSwitch = new SwitchButtonItem ();
      this.statusSplitter = new SplitContainer ();
      this.mainSplitter = new SplitContainer ();
      this.leftSplitter = new SplitContainer ();
      this.contentSplitter = new SplitContainer ();
      this.bottomSplitter = new SplitContainer ();
      this.converterBox = new ComboBoxEx ();
      this.radialMenu = new RadialMenu ();
      this.radialItem1 = new RadialMenuItem ();
      this.radialItem2 = new RadialMenuItem ();
      this.radialItem3 = new RadialMenuItem ();
      this.radialItem5 = new RadialMenuItem ();
      this.radialMenuItemSmall = new RadialMenuItem ();
      this.radialSettingsItem = new RadialMenuItem ();
      this.radialRegexItem = new RadialMenuItem ();
      this.fileGrid = new SuperGridControl ();
      this.nameColumn = new GridColumn ();
      this.pathColumn = new GridColumn ();
      this.statusColumn = new GridColumn ();
      this.dateColumn = new GridColumn ();
      this.editColumn = new DataGridViewButtonXColumn ();
      this.deleteColumn = new DataGridViewButtonXColumn ();
      this.runColumn = new DataGridViewButtonXColumn ();
      this.gridContextMenu = new ContextMenuStrip (this.components);
      this.copyMenuItem = new ToolStripMenuItem ();
      this.removeMenuItem = new ToolStripMenuItem ();
      this.openMenuItem = new ToolStripMenuItem ();
      this.progressLabel = new LabelX ();
      this.progressBar = new ProgressBarX ();
      this.statusBar = new MetroStatusBar ();
      this.statusLabel = new LabelItem ();
      this.footerLabel = new LabelItem ();
      this.versionLabel = new LabelItem ();
      this.styleManager = new StyleManager (this.components);
      this.superTooltip = new SuperTooltip ();
      this.openFileDialog = new OpenFileDialog ();
      this.folderBrowser = new FolderBrowserDialog ();
      this.SuspendLayout ();
      //
      // metroShell
      //
      this.openButton.Text = "Add files";
      this.openButton.Click += (sender, e) => this.SelectInputFiles ();
      this.saveButton.Text = "Add folder";
      this.saveButton.Click += (sender, e) => this.BrowseFolder ();
      this.convertButton.Text = "Convert";
      this.convertButton.Click += new EventHandler (this.RefreshView);
      this.mergeButton.Text = "Merge";
      this.mergeButton.Click += new EventHandler (this.ShowMergeOptions);
      this.cleanButton.Text = "Clear list";
      this.cleanButton.Click += new EventHandler (this.ClearSettings);
      this.templateButton.Text = "Settings";
      this.templateButton.Click += new EventHandler (this.ApplyMenuCommand);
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
      this.AutoOpenSwitch.Text = "Convert on adding";
      this.metroShell.Dock = DockStyle.Top;
      this.metroShell.Items.AddRange (new BaseItem[] { this.openButton, this.saveButton, this.convertButton, this.mergeButton, this.cleanButton, this.templateButton, this.helpButton, this.aboutButton, this.exitButton, this.AutoOpenSwitch });
      //
      // converterBox: the output templates
      //
      this.converterBox.Dock = DockStyle.Fill;
      this.converterBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.converterBox.SelectedIndexChanged += new EventHandler (this.ComboSelectionChanged);
      //
      // radialMenu: the template commands
      //
      this.radialItem1.Text = StringResolver3.GetResourceString (225);
      this.radialItem2.Text = StringResolver3.GetResourceString (232);
      this.radialItem3.Text = StringResolver3.GetResourceString (245);
      this.radialItem5.Text = StringResolver3.GetResourceString (251);
      this.radialMenuItemSmall.Text = StringResolver3.GetResourceString (130);
      this.radialSettingsItem.Text = StringResolver3.GetResourceString (141);
      this.radialRegexItem.Text = StringResolver3.GetResourceString (148);
      this.radialItem1.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialItem2.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialItem3.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialItem5.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialMenuItemSmall.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialSettingsItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialRegexItem.Click += new EventHandler (this.HandleMenuItemClick);
      this.radialMenu.Dock = DockStyle.Fill;
      RadialMenuItem sortDefaultItem = new RadialMenuItem ();
      sortDefaultItem.Text = "Templates in the default order";
      sortDefaultItem.Click += new EventHandler (this.ApplyModeOne);
      RadialMenuItem sortNameItem = new RadialMenuItem ();
      sortNameItem.Text = "Templates sorted by name";
      sortNameItem.Click += new EventHandler (this.ApplyModeTwo);
      RadialMenuItem sortDateItem = new RadialMenuItem ();
      sortDateItem.Text = "Templates sorted by date";
      sortDateItem.Click += new EventHandler (this.ApplyModeThree);
      this.radialMenu.Items.AddRange (new BaseItem[] { this.radialItem1, this.radialItem2, this.radialItem3, this.radialItem5, this.radialMenuItemSmall, this.radialSettingsItem, this.radialRegexItem, sortDefaultItem, sortNameItem, sortDateItem });
      this.radialMenu.BeforeMenuOpen += new DevComponents.DotNetBar.Events.CancelableEventSourceHandler (this.PositionRadialMenu);
      //
      // fileGrid: input file, output file, status and the row's command menu
      //
      this.nameColumn.Name = "InputFile";
      this.nameColumn.HeaderText = "Input file";
      this.nameColumn.ReadOnly = true;
      this.nameColumn.Width = 320;
      this.pathColumn.Name = StringResolver3.GetResourceString (1526);
      this.pathColumn.HeaderText = "Output file";
      this.pathColumn.Width = 320;
      this.statusColumn.Name = "Status";
      this.statusColumn.HeaderText = "Status";
      this.statusColumn.ReadOnly = true;
      this.statusColumn.Width = 120;
      this.dateColumn.Name = StringResolver3.GetResourceString (5397);
      this.dateColumn.HeaderText = "";
      this.dateColumn.ReadOnly = true;
      this.dateColumn.Width = 40;
      this.fileGrid.Dock = DockStyle.Fill;
      this.fileGrid.AllowDrop = true;
      this.fileGrid.ContextMenuStrip = this.gridContextMenu;
      this.fileGrid.PrimaryGrid.Columns.Add (this.nameColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.pathColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.statusColumn);
      this.fileGrid.PrimaryGrid.Columns.Add (this.dateColumn);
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
      // progressLabel and progressBar
      //
      this.progressLabel.Dock = DockStyle.Fill;
      this.progressLabel.Text = "Conversion log";
      this.progressLabel.Click += new EventHandler (this.ShowConversionLog);
      this.progressLabel.MarkupLinkClick += new MarkupLinkClickEventHandler (this.OpenMarkupLink);
      this.progressBar.Dock = DockStyle.Fill;
      this.progressBar.Step = 1;
      //
      // statusBar: status text, clipboard conversion, version and edition
      //
      this.statusLabel.Text = "";
      this.footerLabel.Text = "Convert clipboard";
      this.footerLabel.Click += new EventHandler (this.UpdateStatusLabel);
      this.versionLabel.Text = "";
      this.versionLabel.Click += new EventHandler (this.ShowRegistration);
      this.statusBar.Dock = DockStyle.Fill;
      this.statusBar.Items.AddRange (new BaseItem[] { this.statusLabel, this.footerLabel, this.versionLabel });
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
      this.mainSplitter.Panel1.Controls.Add (this.leftSplitter);
      this.mainSplitter.Panel2.Controls.Add (this.contentSplitter);
      this.leftSplitter.Dock = DockStyle.Fill;
      this.leftSplitter.FixedPanel = FixedPanel.Panel2;
      this.leftSplitter.IsSplitterFixed = true;
      this.leftSplitter.Size = new Size (900, 30);
      this.leftSplitter.SplitterDistance = 862;
      this.leftSplitter.Panel1.Controls.Add (this.converterBox);
      this.leftSplitter.Panel2.Controls.Add (this.radialMenu);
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
      this.bottomSplitter.Panel1.Controls.Add (this.progressLabel);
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
      this.Shown += new EventHandler (this.StartWorker);
      this.FormClosing += new FormClosingEventHandler (this.CleanUpOnClose);
      this.HelpRequested += new HelpEventHandler (this.ShowHelp);
      this.DragDrop += new DragEventHandler (this.OnFormDragEnter);
      this.DragEnter += new DragEventHandler (this.OnFormDragOver);
      this.DragOver += new DragEventHandler (this.OnFormDragOver);
      this.ResumeLayout (false);
      this.PerformLayout ();
    }
  }
}
