using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using WordCleaner.Properties;
using log4net;

namespace WordCleaner
{
  /// <summary>
  /// Application main window controlling most options and conversions.
  /// </summary>
  public partial class MainEasyForm : MetroAppForm
  {
    // Log4Net logger
    private static readonly ILog _logger = LogManager.GetLogger (System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType);

    public CleanupOptions _settings;

    public CleanerOptions _converters;

    private FileWorkspace templateWorkspace;

    private string[] pendingFiles;

    private bool isWordClipboardHtml;

    /// <summary>
    /// Manages template settings and modifications.
    /// </summary>
    private TemplateManagement templateManagement;

    /// <summary>
    /// Form containing log output of conversions.
    /// </summary>
    private ConversionLogForm conversionLog;

    /// <summary>
    /// Form containing all application and converter settings.
    /// </summary>
    private SettingsForm settingsDialog;

    private static bool tamperDetected;

    public static bool HasBeenTampered
    {
      get { return tamperDetected; }
      internal set { tamperDetected = value; }
    }

    internal static void ResetTamperState ()
    {
      HasBeenTampered = false;
    }

    private const string SeparatorValue = "Separator";

    /// <summary>
    /// Path to Output Template
    /// </summary>
    private string documentPath = "";

    private bool anyConverted;

    private ManualResetEvent conversionDoneSignal = new ManualResetEvent (false);

    private int runningConversions;

    private string updateMessage = string.Empty;

    /// <summary>
    /// Thread of the update check, so that the window answers while it runs.
    /// </summary>
    private BackgroundWorker updateCheckWorker;

    /// <summary>
    /// Form for the Conversion with regular expressions.
    /// </summary>
    private RegExForm regExForm;

    /// <summary>
    /// Values of Settings.Default.TemplateSortingMode, as read by SortTemplatesOption.
    /// </summary>
    public const byte SORT_TEMPLATES_DEFAULT = 0;
    public const byte SORT_TEMPLATES_BY_NAME = 1;
    public const byte SORT_TEMPLATES_BY_MODIFICATION_DATE = 2;

    /// <summary>
    /// Form for the merge options.
    /// </summary>
    private MergeOptionsForm mergeOptionsForm = new MergeOptionsForm ();

    private string _superTabText;

    private IContainer components;

    private SplitContainer mainSplitter;

    private SplitContainer templateRowSplitter;

    private ComboBoxEx converterBox;

    private SuperTooltip superTooltip;

    private OpenFileDialog openFileDialog;

    private RadialMenu radialMenu;

    private RadialMenuItem newTemplateItem;

    private RadialMenuItem editTemplateItem;

    private RadialMenuItem importTemplatesItem;

    private RadialMenuItem renameTemplateItem;

    private RadialMenuItem copyTemplateItem;

    private DataGridViewButtonXColumn editColumn;

    private DataGridViewButtonXColumn deleteColumn;

    private DataGridViewButtonXColumn runColumn;

    private DevComponents.DotNetBar.SuperGrid.SuperGridControl fileGrid;

    private DevComponents.DotNetBar.SuperGrid.GridColumn inputFileColumn;
    private DevComponents.DotNetBar.SuperGrid.GridColumn outputFileColumn;
    private DevComponents.DotNetBar.SuperGrid.GridColumn actionsColumn;
    private DevComponents.DotNetBar.SuperGrid.GridColumn statusColumn;

    private MetroShell metroShell;

    private StyleManager styleManager;

    private FolderBrowserDialog folderBrowser;

    private ButtonItem addFilesButton;

    private ButtonItem addFolderButton;

    private ButtonItem clearListButton;

    private ButtonItem exitButton;

    private SplitContainer statusSplitter;

    private MetroStatusBar statusBar;

    private LabelItem statusLabel;

    private SplitContainer bottomSplitter;

    private ButtonItem convertButton;

    private RadialMenuItem openTemplatesFolderItem;
    private RadialMenuItem deleteTemplateItem;

    private SwitchButtonItem autoConvertSwitch;

    private ButtonItem mergeButton;

    private ButtonItem settingsButton;

    private LabelItem convertClipboardLabel;

    private SplitContainer contentSplitter;

    private LabelX conversionLogLabel;

    private ProgressBarX progressBar;

    private ContextMenuStrip gridContextMenu;

    private ToolStripMenuItem copyMenuItem;

    private ToolStripMenuItem removeMenuItem;

    private ToolStripMenuItem openMenuItem;

    private LabelItem versionLabel;

    private ButtonItem helpButton;

    private ButtonItem aboutButton;

    private static bool consoleMode;

    private static bool abortRequested;

    private static bool isLicensed;

    private bool includeSubfolders;

    private bool keepFolderStructure;

    private bool hasCommandLineTemplate;

    private string commandLineTemplate = "";

    private ArrayList inputFiles = new ArrayList ();

    private string baseFolder = "";

    private string inputFolder = "";

    private bool isOverwrite;

    private bool useTemplate = true;

    private bool showLogWindow;

    private bool mergeRequested;

    private OutputType outputType = OutputType.IMAGES;

    private bool embedFonts;

    /// <summary>
    /// Path of the last merged file, opened by the alert.
    /// </summary>
    private string lastMergedFile = "";

    public MainEasyForm ()
    {
      // Created before InitializeComponent, since FillTemplates reads _settings.
      _settings = new CleanupOptions ();

      _converters = new CleanerOptions ();

      templateWorkspace = new FileWorkspace ();

      conversionLog = new ConversionLogForm ();
      settingsDialog = new SettingsForm ();

      // Required for Windows Form Designer support
      InitializeComponent ();

      // InitializeComponent must run first, because the calls below use converterBox, fileGrid,
      // openFileDialog and statusBar.
      ResetTamperState ();
      FillTemplates ();
      ConfigureGridColumns ();
      InitializeFromSettings ();
    }

    /// <summary>
    /// The application's main entry point.
    /// </summary>
    [STAThread]
    private static void Main ()
    {
      // The handlers are attached first so that errors thrown while building the form are reported
      // too.
      try
      {
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler (HandleUnhandledException);

        Application.ThreadException += new ThreadExceptionEventHandler (HandleThreadException);
        // The registry must be ready before the form is built, because the constructor reads flags
        // and the last folder from it.
        ApplicationRegistry.Initialize ();
        // Both calls must come before the first window is created;
        // SetCompatibleTextRenderingDefault throws once a window exists, hence the form is built
        // only afterwards.
        Application.EnableVisualStyles ();
        Application.SetCompatibleTextRenderingDefault (false);

        MainEasyForm mainForm = new MainEasyForm ();
        // Element 0 is the program path, so Length > 1 means arguments were given and Length == 2
        // means exactly one.
        string[] commandLineArgs = Environment.GetCommandLineArgs ();

        if (commandLineArgs.Length > 1)
        {
          // A single argument naming an existing file, or the quiet option, opens without
          // redirecting errors to a console, so double-clicking or opening a file stays a plain
          // window launch.
          if ((commandLineArgs.Length != 2 || File.Exists (commandLineArgs[1]) == false) &&
              mainForm.IsCommandLineQuietOption (commandLineArgs) == false)
          {
            Console.SetError (ConsoleHost.CreateErrorWriter (Console.Error, (ShortFlags) 81, ListenerMode.Debug, true));
            ConsoleHost.SetFlags (ShortFlags.Normal);
            ConsoleHost.SetConsoleMode (true);
          }

          // If reading AppType throws, this default stays, which casts to 0 and so skips the block
          // below and goes on to ProcessCommandLine.
          RegisteredAppType registeredApplication = default (RegisteredAppType);

          try
          {
            registeredApplication = RegistrationForm.AppType;
          }
          catch (Exception exception)
          {
            _logger.Info (exception.ToString ());
            ShowMessage (exception.Message, TextUtilities.ErrorTitle);
          }

          // A value other than 3 or 0, when the call is not from the right-click menu and is not a
          // single existing file, prints a message, starts a process, waits for Enter and exits
          // before the window opens. If abort was requested or no console is active, nothing is
          // returned here and the window still opens.
          if ((int) registeredApplication != 3 && (int) registeredApplication != 0 &&
              mainForm.IsCommandLineRightClickMenu (commandLineArgs) == false &&
              (commandLineArgs.Length != 2 || File.Exists (commandLineArgs[1]) == false))
          {
            if (abortRequested == false && ConsoleHost.IsConsoleMode ())
            {
              Console.WriteLine (StringResolver3.GetResourceString (4925));
              Process.Start (StringResolver3.GetResourceString (5184));
              // Keeps the console open until the user presses Enter, so the message can be read.
              Console.ReadLine ();
              return;
            }
          }
          else if (mainForm.ProcessCommandLine (commandLineArgs) == false)
          {
            if (abortRequested == false && ConsoleHost.IsConsoleMode ())
            {
              Console.WriteLine (StringResolver3.GetResourceString (4887));
              Console.ReadLine ();
            }
            return;
          }
        }

        Application.Run (mainForm);
      }
      catch (NullReferenceException ex)
      {
        _logger.Info (ex.ToString ());
      }
      catch (Exception ex)
      {
        ReportBackgroundError (ex);
      }
    }

    static void HandleThreadException (object sender, ThreadExceptionEventArgs e)
    {
      ReportBackgroundError (e.Exception);
    }

    static void HandleUnhandledException (object sender, UnhandledExceptionEventArgs e)
    {
      ReportBackgroundError (e.ExceptionObject);
    }

    /// <summary>
    /// Displays the exception in an understandable fashion.
    /// </summary>
    /// <param name="exception">Exception or other object that was thrown</param>
    private static void ReportBackgroundError (object exception)
    {
      // ExceptionObject from the AppDomain event is typed object and need not be an Exception,
      // hence the two branches.
      Exception ex = exception as Exception;

      if (ex != null)
      {
        _logger.Info (ex.ToString ());

        DialogResult dialogResult =
            MessageBox.Show (StringResolver3.GetResourceString (5219) + ex.Message,
                ex.ToString (), MessageBoxButtons.AbortRetryIgnore);

        // Only Abort exits; Retry and Ignore both just return and leave the application running.
        if (dialogResult == DialogResult.Abort)
        {
          Application.Exit ();
        }
        return;
      }

      Type exceptionType = exception.GetType ();
      string typeName = exceptionType == null ? null : exceptionType.ToString ();

      _logger.Info (StringResolver3.GetResourceString (5162) + typeName + StringResolver3.GetResourceString (5183) + exception.ToString ());

      DialogResult result =
          MessageBox.Show (StringResolver3.GetResourceString (5313),
              StringResolver3.GetResourceString (5162) + typeName + StringResolver3.GetResourceString (5183) + exception.ToString (),
              MessageBoxButtons.AbortRetryIgnore);

      if (result == DialogResult.Abort)
      {
        Application.Exit ();
      }
    }

    /// <summary>
    /// Shows a text in the status bar.
    /// </summary>
    /// <param name="text">Text to show.</param>
    /// <param name="enableMarkup">True when the text contains markup.</param>
    private void SetStatusText (string text, bool enableMarkup = false)
    {
      // Markup mode is set before the text so the new text is parsed in that mode; RecalcSize
      // resizes the label to it and Refresh repaints the bar at once.
      statusLabel.EnableMarkup = enableMarkup;
      statusLabel.Text = text;
      statusLabel.RecalcSize ();
      statusBar.Refresh ();
    }

    #region private void SetTemplateInTemplatesDropDownList(string templateToSelect)

    /// <summary>
    /// Sets a template in the templates dropdown box.
    /// 
    /// Required when a template is saved in the templates folder so that the File/Save menu can set the
    /// correct template in the template dropdown.
    /// </summary>
    /// <param name="templateName"></param>
    public void SetTemplateInTemplatesDropDownList (string templateName)
    {
      // Blank or whitespace names are ignored; templateName must not be null, since Trim is called
      // on it.
      if (templateName.Trim ().Length > 0)
      {
        documentPath = templateWorkspace.BuildFilePath (templateName);

        // Read the Default application setting
        TextCleaner defaultCleaner = _settings.NewTextCleaner ();

        // Missing template: warn, then fall back to a fixed template name; if that file is missing
        // as well, write a default there and reload the list so the new entry can be found below.
        if (!File.Exists (documentPath))
        {
          ShowMessage (StringResolver3.GetResourceString (5259), TextUtilities.WarningTitle);

          documentPath = templateWorkspace.BuildFilePath (StringResolver3.GetResourceString (5381));

          if (!File.Exists (documentPath))
          {
            defaultCleaner.WriteDefaultTemplate (documentPath);

            FillTemplates ();
          }
        }

        // List items show the file name without extension, so the path is reduced the same way for
        // the match. When nothing matches, the index is -1 and the current selection is kept.
        int templateIndex =
          converterBox.FindStringExact (
            Path.GetFileNameWithoutExtension (documentPath));

        if (templateIndex >= 0)
        {
          converterBox.SelectedIndex = templateIndex;
        }
      }
    }

    #endregion

    /// <summary>
    /// Initializes the grid with custom settings.
    /// </summary>
    private void ConfigureGridColumns ()
    {
      GridPanel dataGridPanel = fileGrid.PrimaryGrid;

      // The column is found by its name; the editor gets this form as its parameter.
      GridColumn gridColOutputTemplateEditor = dataGridPanel.Columns[StringResolver3.GetResourceString (5397)];
      gridColOutputTemplateEditor.EditorParams = new object[] { this };
      gridColOutputTemplateEditor.EditorType = typeof (MyGridRadialMenuEditControl);
    }

    /// <summary>
    /// Retrieves the first selected row in the UI case grid.
    /// </summary>
    /// <returns>The first selected row, or null if no row is selected.</returns>
    public GridElement GetSelectedDocumentRow ()
    {
      // Only the first selected row is returned; null when nothing is selected.
      SelectedElementCollection selectedRows = fileGrid.GetSelectedRows ();

      if (selectedRows != null)
      {
        if (selectedRows.Count > 0)
        {
          return selectedRows[0];
        }
      }
      return null;
    }

    #region private void FillTemplates()

    /// <summary>
    /// Retrieves the output template files and populates the template list with content.
    /// </summary>
    public void FillTemplates ()
    {
      // The status handler is set again on every refill, so template errors go to the log.
      _settings.StatusHandler = AddErrorToLogAndShowIt;

      byte sortOption = SortTemplatesOption ();

      // Any stored value other than 1 or 2 falls through to the grouped default list.
      if (sortOption == SORT_TEMPLATES_BY_NAME)
      {
        LoadTemplateList ();
        return;
      }

      if (SortTemplatesOption () == SORT_TEMPLATES_BY_MODIFICATION_DATE)
      {
        LoadTemplateListByModificationDate ();
        return;
      }

      LoadDefaultTemplateList ();
    }

    /// <summary>
    /// Populates the template list with the templates of the given output types below a header item.
    /// </summary>
    private void FillTemplatesByOutputType (OutputType[] types, string deflt)
    {
      ArrayList comboItemList = templateWorkspace.GetTemplates (types, _settings);

      // The header item is added only for groups that have templates, so empty groups leave no
      // caption. Its Tag marks it apart from real template items.
      if (comboItemList.Count > 0)
      {
        DevComponents.Editors.ComboItem comboItem = new ComboItem ();

        comboItem.Text = deflt;
        comboItem.BackColor = Color.LightGray;
        comboItem.TextAlignment = StringAlignment.Center;
        comboItem.Tag = StringResolver3.GetResourceString (5436);

        converterBox.Items.Add (comboItem);
      }

      AddTemplateItems (comboItemList);
    }

    /// <summary>
    /// Clears the template list and fills it with all templates.
    /// </summary>
    private void LoadTemplateList ()
    {
      // Cleared first so that refilling does not duplicate entries.
      converterBox.Items.Clear ();

      ArrayList templateFilenamesArray = templateWorkspace.ListTemplates (_settings);

      AddTemplateItems (templateFilenamesArray);
    }

    /// <summary>
    /// Clears the template list and fills it with the default templates.
    /// </summary>
    private void LoadDefaultTemplateList ()
    {
      converterBox.Items.Clear ();

      // the groups and their header captions: the output types as the template editor lists them
      FillTemplatesByOutputType (new OutputType[] { OutputType.HTML5, OutputType.HTML, OutputType.XHTML, OutputType.HTML_FIXED }, "HTML templates");
      FillTemplatesByOutputType (new OutputType[] { OutputType.TXT }, "Text templates");
      FillTemplatesByOutputType (new OutputType[] { OutputType.IMAGES }, "Image templates");
      FillTemplatesByOutputType (new OutputType[] { OutputType.PDF }, "PDF templates");
      FillTemplatesByOutputType (new OutputType[] { OutputType.DOCX, OutputType.DOTX, OutputType.DOC, OutputType.ODT, OutputType.RTF, OutputType.EPUB }, "Document templates");
    }

    /// <summary>
    /// Clears the template list and fills it with all templates, the newest first.
    /// </summary>
    private void LoadTemplateListByModificationDate ()
    {
      converterBox.Items.Clear ();

      ArrayList templateFilenamesArray = templateWorkspace.ListTemplatesNewestFirst (_settings);

      AddTemplateItems (templateFilenamesArray);
    }

    /// <summary>
    /// The chosen order of the template list (SORT_TEMPLATES_*).
    /// </summary>
    private byte SortTemplatesOption ()
    {
      return Settings.Default.TemplateSortingMode;
    }

    #endregion

    /// <summary>
    /// Sets the window's initial state from the settings.
    /// </summary>
    private void InitializeFromSettings ()
    {
      _settings.LogChanges = ApplicationRegistry.GetFlag(AppRegistry.LogTemplateChanges);
      openFileDialog.InitialDirectory = ApplicationRegistry.GetValue(AppRegistry.LastFolder);
      RefreshDisplay ();
    }

    /// <summary>
    /// Shows the edition found by the registration and the version.
    /// </summary>
    internal void RefreshDisplay ()
    {
      _settings.RegisteredApp = RegistrationForm.AppType;
      // Shows the version followed by the edition name taken from the registration.
      versionLabel.Text = ProductVersionInfo.Version () + " " + _settings.RegisteredApp.ToString ();
      statusBar.Refresh ();
    }

    /// <summary>
    /// Adds the templates to the template list, each with an image and a tooltip.
    /// </summary>
    /// <param name="templates">Templates to add</param>
    private void AddTemplateItems (ArrayList templates)
    {
      // Iterate over the templates
      foreach (CleanerOptions template in templates)
      {
        #region Setup output formats

        string templateText = Path.GetFileNameWithoutExtension (template.Title);

        ComboItem comboItem = new ComboItem ();

        comboItem.Text = templateText;
        comboItem.ImagePosition = HorizontalAlignment.Left;

        // Icon choice: no template with CleanMode On shows the separator image, no template
        // otherwise the plain template image, and a set template the image-template icon.
        if (template.Template == string.Empty)
        {
          if (template.CleanMode == ConversionMode.On)
          {
            comboItem.Image = Resources.hat12separator;
          }
          else
          {
            comboItem.Image = Resources.Template;
          }
        }
        else
        {
          comboItem.Image = Resources.TemplateImage16x16;
        }

        // Setup tooltip
        DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo =
          new DevComponents.DotNetBar.SuperTooltipInfo (
            // Text is filename with .ext
            template.Title,
            string.Empty,
            template.Author,
            null, null,
            DevComponents.DotNetBar.eTooltipColor.System, true, false,
            new System.Drawing.Size (0, 0));

        this.superTooltip.SetSuperTooltip (comboItem, superTooltipInfo);

        converterBox.Items.Add (comboItem);

        #endregion
      }
    }
  }
}
