using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WordCleaner;
using WordCleaner.Properties;

// One-call proxies of the main window part, each forwarding to the member its call sites show.

internal static class SingletonHolder012
{
    public static string GetFolder(FileWorkspace workspace) { return workspace.CurrentDirectory; }
    public static string GetLocation(FileWorkspace workspace) { return workspace.CurrentDirectory; }
    public static string fed(FileWorkspace workspace) { return workspace.CurrentDirectory; }
}

internal static class SingletonHolder031
{
    public static void SetConsoleAttribute(ShortFlags flags) { ConsoleHost.TextColor = flags; }
}

internal static class SingletonHolder033
{
    public static void LogError(string message) { AppSettings.LogError(message); }
    public static void fft(string message) { AppSettings.LogError(message); }
    public static void Log(string message) { AppSettings.LogError(message); }
}

internal static class SingletonHolder034
{
    public static void ShowMessage(string message, string title) { MainEasyForm.ShowMessage(message, title); }
    public static void ffv(string message, string title) { MainEasyForm.ShowMessage(message, title); }
    public static void Invoke(string message, string title) { MainEasyForm.ShowMessage(message, title); }
}

internal static class SingletonHolder039
{
    public static DialogResult ShowError(string text, string caption) { return MainEasyForm.ShowMessage2(text, caption); }
    public static DialogResult fgf(string text, string caption) { return MainEasyForm.ShowMessage2(text, caption); }
}

internal static class SingletonHolder041
{
    public static CleanerOptions CreateOptions() { return new CleanerOptions(); }
    public static CleanerOptions Create() { return new CleanerOptions(); }
    public static CleanerOptions fgj() { return new CleanerOptions(); }
    public static CleanerOptions CreateCleanerOptions() { return new CleanerOptions(); }
}

internal static class SingletonHolder047
{
    public static void RefreshTemplates(MainEasyForm form) { form.FillTemplates(); }
    public static void ApplySettings(MainEasyForm form) { form.FillTemplates(); }
    public static void fgv(MainEasyForm form) { form.FillTemplates(); }
}

internal static class SingletonHolder049
{
    public static void fgz(MainEasyForm form) { form.RefreshDisplay(); }
}

internal static class SingletonHolder052
{
    public static void ShowStatus(MainEasyForm form, string text, bool enableMarkup) { form.SetStatusText(text, enableMarkup); }
    public static void ShowSummary(MainEasyForm form, string text, bool enableMarkup) { form.SetStatusText(text, enableMarkup); }
}

internal static class SingletonHolder054
{
    public static string GetTemplatePath(FileWorkspace workspace, string name) { return workspace.BuildFilePath(name); }
    public static string GetPathInfo(FileWorkspace workspace, string name) { return workspace.BuildFilePath(name); }
    public static string ResolvePath(FileWorkspace workspace, string name) { return workspace.BuildFilePath(name); }
}

internal static class SingletonHolder069
{
    public static void ApplySettings(MainEasyForm form) { form.UpdateConverters(); }
    public static void DisplayItems(MainEasyForm form) { form.UpdateConverters(); }
}

internal static class SingletonHolder070
{
    public static string GetExtensionFilter() { return MainFormHelpes.GetFilterForOpenFiles(); }
    public static string fip() { return MainFormHelpes.GetFilterForOpenFiles(); }
}

internal static class SingletonHolder071
{
    public static bool ConfirmLargeSelection(MainEasyForm form) { return form.ConfirmDiscard(); }
}

internal static class SingletonHolder072
{
    public static void ProcessFileList(MainEasyForm form, string[] files) { form.ProcessFileList(files); }
    public static void fit(MainEasyForm form, string[] files) { form.ProcessFileList(files); }
}

internal static class SingletonHolder073
{
    public static void EnableActionButtons(MainEasyForm form) { form.RefreshDisplay(); }
}

internal static class SingletonHolder074
{
    public static bool RefreshDisplay(MainEasyForm form, bool selectedOnly) { return form.ConvertFiles(selectedOnly); }
    public static bool fix(MainEasyForm form, bool selectedOnly) { return form.ConvertFiles(selectedOnly); }
}

internal static class SingletonHolder075
{
    public static DialogResult AskUser(MainEasyForm form, string message, string title, MessageBoxButtons buttons) { return form.ShowMessageMainForm(message, title, buttons); }
}

internal static class SingletonHolder076
{
    public static bool IsListed(MainEasyForm form, string file) { return form.IsInSettingsList(file); }
}

internal static class SingletonHolder077
{
    public static string CorrectFilePathName(CleanerOptions options, string file, CleanupOptions settings, string baseFolder) { return options.ComputeOutputPath(file, settings, baseFolder); }
    public static string fjd(CleanerOptions options, string file, CleanupOptions settings, string baseFolder) { return options.ComputeOutputPath(file, settings, baseFolder); }
}

internal static class SingletonHolder078
{
    public static void AppendLog(MainEasyForm form, string message) { form.AddAlertLineToConvertingLog(message); }
    public static void fjf(MainEasyForm form, string message) { form.AddAlertLineToConvertingLog(message); }
}

internal static class SingletonHolder079
{
    public static MyGridRadialMenuEditControl CreateMenuControl(MainEasyForm form) { return new MyGridRadialMenuEditControl(form); }
}

internal static class SingletonHolder080
{
    public static string FormatFileName(string fileName) { return Path.GetFileName(fileName); }
}

internal static class SingletonHolder081
{
    public static DialogResult ShowSettings(SettingsForm dialog, CleanupOptions settings) { return dialog.ShowSettings(settings); }
}

internal static class SingletonHolder083
{
    public static string GetValue(string name) { return ApplicationRegistry.GetValue(name); }
    public static string ReadSetting(string name) { return ApplicationRegistry.GetValue(name); }
    public static string fjp(string name) { return ApplicationRegistry.GetValue(name); }
}

internal static class SingletonHolder085
{
    public static void LoadFilesFromFolder(MainEasyForm form, string optionKey, string extension) { form.LoadFilesFromFolder(optionKey, extension); }
}

internal static class SingletonHolder086
{
    public static string[] SortOutFiles(string[] files, string extension) { return MainFormHelpes.GetOnlyExactExtensionFiles(files, extension); }
}

internal static class SingletonHolder087
{
    public static void ShowHelp(MainEasyForm form) { form.OpenHelpPage(); }
}

internal static class SingletonHolder088
{
    public static void ShowRegistration(MainEasyForm form) { form.ShowRegistration2(form, EventArgs.Empty); }
}

internal static class SingletonHolder089
{
    public static MainEasyForm.ConversionContext fkb() { return new MainEasyForm.ConversionContext(); }
}

internal static class SingletonHolder090
{
    public static bool fkd(MainEasyForm form) { return form.ValidateSettings(); }
}

internal static class SingletonHolder094
{
    public static KeyStateWatcher fkl() { return new KeyStateWatcher(); }
}

internal static class SingletonHolder095
{
    public static ArrayList GetSelectedRows(MainEasyForm form) { return form.GetSelectedRowIndexes(); }
    public static ArrayList fkn(MainEasyForm form) { return form.GetSelectedRowIndexes(); }
}

internal static class SingletonHolder096
{
    public static void RefreshView(MainEasyForm form) { form.BuildOutputNames(); }
    public static void fkp(MainEasyForm form) { form.BuildOutputNames(); }
}

internal static class SingletonHolder097
{
    public static void UpdateStatus(MainEasyForm form) { form.UpdateFileNames(); }
    public static void fkr(MainEasyForm form) { form.UpdateFileNames(); }
}

internal static class SingletonHolder098
{
    public static bool fkt(MainEasyForm form) { return form.ValidateInputPaths(); }
}

internal static class SingletonHolder099
{
    public static void fkv(TextCleaner cleaner) { cleaner.ClearTempFiles(); }
}

internal static class SingletonHolder100
{
    public static CleanerOptions GetOptions(TextCleaner cleaner) { return cleaner.Settings; }
    public static CleanerOptions fkx(TextCleaner cleaner) { return cleaner.Settings; }
}

internal static class SingletonHolder101
{
    public static void ShowError(MainEasyForm form, string message, string title) { form.ShowMessageMainForm(message, title); }
    public static void fkz(MainEasyForm form, string message, string title) { form.ShowMessageMainForm(message, title); }
}

internal static class SingletonHolder102
{
    public static bool flb(Settings settings) { return settings.SingleThreadedConversion; }
}

internal static class SingletonHolder103
{
    // the call sites pass the first output file; the index file lies in its folder
    public static void fld(TextCleaner cleaner, string outputFile) { cleaner.DeleteLockFile(Path.GetDirectoryName(outputFile)); }
}

internal static class SingletonHolder104
{
    public static bool flf() { return MainEasyForm.HasBeenTampered; }
}

internal static class SingletonHolder105
{
    public static void flh(MainEasyForm form, string message) { form.AppendToConvertingLog(message); }
}

internal static class SingletonHolder106
{
    public static void flj(MainEasyForm form, string fileName, string outFileName, string templateName, TextCleaner cleaner) { form.ConvertFile(fileName, outFileName, templateName, cleaner); }
}

internal static class SingletonHolder107
{
    public static void fll(MainEasyForm form, string status, DateTime startTime, int rowIndex) { form.UpdateGridRow(status, startTime, rowIndex); }
    public static void SetRowStatus(MainEasyForm form, string status, DateTime startTime, int rowIndex) { form.UpdateGridRow(status, startTime, rowIndex); }
    public static void WriteLog(MainEasyForm form, string status, DateTime startTime, int rowIndex) { form.UpdateGridRow(status, startTime, rowIndex); }
}

internal static class SingletonHolder108
{
    public static void fln(MainEasyForm form, string status, DateTime startTime, int rowIndex) { form.UpdateGridRow(status, startTime, rowIndex); }
    public static void WriteLog(MainEasyForm form, string status, DateTime startTime, int rowIndex) { form.UpdateGridRow(status, startTime, rowIndex); }
}

internal static class SingletonHolder109
{
    public static void flp(MainEasyForm form, string message) { form.AddErrorToLogAndShowIt(message); }
    public static void SetMessage(MainEasyForm form, string message) { form.AddErrorToLogAndShowIt(message); }
    public static void ShowMessage(MainEasyForm form, string message) { form.AddErrorToLogAndShowIt(message); }
}

internal static class SingletonHolder110
{
    public static bool flr(Settings settings) { return settings.DisplayErrors; }
    public static bool ShouldShowErrors(Settings settings) { return settings.DisplayErrors; }
}

internal static class SingletonHolder111
{
    public static DialogResult flt(string message, string fullException, string inputFile, string templateFile) { return MainEasyForm.ShowErrorDialog(message, fullException, inputFile, templateFile); }
}

internal static class SingletonHolder112
{
    public static void Update(KeyStateWatcher watcher, KeyStateWatcher.KeyCode key) { watcher.Update(key); }
    public static void flv(KeyStateWatcher watcher, KeyStateWatcher.KeyCode key) { watcher.Update(key); }
}

internal static class SingletonHolder113
{
    public static MainEasyForm.ConversionWorker flx() { return new MainEasyForm.ConversionWorker(); }
}

internal static class SingletonHolder114
{
    public static ThreadedConversion flz(string fileName, string outFileName, int fileIndex, string templateName, bool recurseSubDirs, bool includeSubDirs, CleanerOptions converters, CleanupOptions settings, TextCleaner cleaner) { return new ThreadedConversion(fileName, outFileName, fileIndex, templateName, recurseSubDirs, includeSubDirs, converters, settings, cleaner); }
}

internal static class SingletonHolder115
{
    public static void fmb(MainEasyForm form, int countFiles, int countErrors, DateTime startTime) { form.LogConversionDuration(countFiles, countErrors, startTime); }
}

internal static class SingletonHolder116
{
    public static TxtLog fmd(ConversionLogForm log) { return log.txtLog; }
}

internal static class SingletonHolder123
{
    public static void SelectTemplate(MainEasyForm form, string templateName) { form.SetTemplateInTemplatesDropDownList(templateName); }
    public static void fmr(MainEasyForm form, string templateName) { form.SetTemplateInTemplatesDropDownList(templateName); }
}

internal static class SingletonHolder132
{
    public static void fnj(MainEasyForm form) { form.SelectLastRow(); }
}

internal static class SingletonHolder147
{
    public static InputBoxDialog CreateInputBox(string caption, string prompt, string text) { return new InputBoxDialog(caption, prompt, text); }
}

internal static class SingletonHolder148
{
    public static string GetInputText(InputBoxDialog dialog) { return dialog.InputText; }
}

internal static class SingletonHolder149
{
    public static string ImportTemplates(FileWorkspace workspace, string[] files, CleanupOptions settings) { return workspace.CopyFiles(files, settings); }
    public static string fos(FileWorkspace workspace, string[] files, CleanupOptions settings) { return workspace.CopyFiles(files, settings); }
}

internal static class SingletonHolder151
{
    public static TemplateManagement CreateTemplateManagement(ref CleanupOptions settings) { return new TemplateManagement(ref settings); }
}

internal static class SingletonHolder152
{
    public static void InitializeTemplate(TemplateManagement editor, string templatePath, bool advancedEditor, CleanerOptions options, MainEasyForm form) { editor.ShowDialogNewTemplate(templatePath, advancedEditor, options, form); }
}

internal static class SingletonHolder153
{
    public static void UpdateTemplate(TemplateManagement editor, string templatePath, bool advancedEditor, CleanerOptions options, MainEasyForm form) { editor.ShowDialog(templatePath, advancedEditor, options, form); }
}

internal static class SingletonHolder154
{
    public static ReportErrorForm CreateReportForm(string message, string fullException, string inputFile, string templateFile) { return new ReportErrorForm(message, fullException, inputFile, templateFile); }
}

internal static class SingletonHolder155
{
    public static EditorForm CreateEditor() { return new EditorForm(); }
}

internal static class SingletonHolder156
{
    public static void OpenFile(EditorForm editor, string path, Encoding inputEncoding, Encoding outputEncoding) { editor.OpenFile(path, inputEncoding, outputEncoding); }
}

internal static class SingletonHolder157
{
    public static string GetEditorPath() { return ApplicationRegistry.GetValue(AppRegistry.KeyName15); }
    public static string fpi() { return ApplicationRegistry.GetValue(AppRegistry.KeyName15); }
}

internal static class SingletonHolder158
{
    public static void fpk(MainEasyForm form, bool onlyFirst) { form.DeleteSelectedFilesFromGrid(onlyFirst); }
}

internal static class SingletonHolder159
{
    public static void fpm(MainEasyForm form, DragEventArgs e) { form.HandleDroppedFiles(e); }
}

internal static class SingletonHolder160
{
    public static bool fpo(string fileName) { return MainFormHelpes.CanAddFileName(fileName); }
}

internal static class SingletonHolder161
{
    public static void fpq(DragEventArgs e) { MainEasyForm.UpdateDragEffect(e); }
}

internal static class SingletonHolder162
{
    public static ContactSupportForm fps() { return new ContactSupportForm(); }
}

internal static class SingletonHolder163
{
    public static bool fpu(MainEasyForm form, CleanupOptions.CleanupMode mode) { return form.ConvertClipboard(mode); }
}

internal static class SingletonHolder182
{
    public static bool frg(CleanupOptions settings) { return settings.Enabled; }
    public static bool CheckIsFileLocked(CleanupOptions settings) { return settings.Enabled; }
    public static bool GetPdfOptions(CleanupOptions settings) { return settings.Enabled; }
    public static bool IsEnabled(CleanupOptions settings) { return settings.Enabled; }
}

internal static class SingletonHolder183
{
    public static void MergeFiles(ArrayList files, string outputPath, CleanerOptions options, bool keepEditable) { options.MergeDocuments(files, outputPath, keepEditable); }
}

internal static class SingletonHolder190
{
    public static void ReportError(MainEasyForm form, string message) { form.ReportErrorAndExit(message); }
}

internal static class SingletonHolder192
{
    public static void ShowUsage(MainEasyForm form) { form.CommandLineUsage(); }
}

internal static class SingletonHolder193
{
    public static void InitializeVariables(CleanerOptions options, string fileName, string outFileName) { options.BackupFile(fileName, outFileName); }
    public static void fsc(CleanerOptions options, string fileName, string outFileName) { options.BackupFile(fileName, outFileName); }
}

internal static class SingletonHolder194
{
    public static bool CheckFile(string fileName) { return FileHelper.IsDocumentFile(fileName); }
    public static bool fse(string fileName) { return FileHelper.IsDocumentFile(fileName); }
}

internal static class SingletonHolder195
{
    public static void ConvertDOCAndDOCXFiles(MainEasyForm form, string fileName, string outFileName, string templateName, TextCleaner cleaner) { form.DispatchDocumentConversion(fileName, outFileName, templateName, cleaner); }
}

internal static class SingletonHolder196
{
    public static string CreateInputHTML(TextCleaner cleaner, string fileName, string templateName, bool applyStyles) { return cleaner.ProcessText(fileName, templateName, applyStyles); }
    public static string fsi(TextCleaner cleaner, string fileName, string templateName, bool applyStyles) { return cleaner.ProcessText(fileName, templateName, applyStyles); }
}

internal static class SingletonHolder197
{
    public static void Start(CleanerOptions options, string html, string fileName, string outFileName, ref CleanupOptions settings) { options.ProcessFile(html, fileName, outFileName, ref settings); }
    public static void fsk(CleanerOptions options, string html, string fileName, string outFileName, ref CleanupOptions settings) { options.ProcessFile(html, fileName, outFileName, ref settings); }
}

// PDF, DOCX, DOTX, DOC, ODT and RTF outputs; the Word exports save as PDF, DOCX, DOTX, DOC, RTF and ODT in the order ConvertChapters…ConvertStyles = ExportWordDefault…F (WdSaveFormat I(14)=16, I(68)=14, I(0)=0, I(4)=6, I(23)=23, I(11)=17).
internal static class SingletonHolder198
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertStyles(fileName, outFileName, licensed); }
    public static void fsm(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertStyles(fileName, outFileName, licensed); }
}

internal static class SingletonHolder199
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool keepEditable, bool consoleMode) { options.SavePdf(fileName, outFileName, keepEditable, consoleMode); }
    public static void fso(CleanerOptions options, string fileName, string outFileName, bool keepEditable, bool consoleMode) { options.SavePdf(fileName, outFileName, keepEditable, consoleMode); }
}

internal static class SingletonHolder200
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertChapters(fileName, outFileName, licensed); }
    public static void fsq(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertChapters(fileName, outFileName, licensed); }
}

internal static class SingletonHolder201
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
    public static void fss(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
}

internal static class SingletonHolder202
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertSections(fileName, outFileName, licensed); }
    public static void fsu(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertSections(fileName, outFileName, licensed); }
}

internal static class SingletonHolder203
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
    public static void fsw(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
}

internal static class SingletonHolder204
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertTables(fileName, outFileName, licensed); }
    public static void fsy(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertTables(fileName, outFileName, licensed); }
}

internal static class SingletonHolder205
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
    public static void fta(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
}

internal static class SingletonHolder206
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertImages(fileName, outFileName, licensed); }
    public static void ftc(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertImages(fileName, outFileName, licensed); }
}

internal static class SingletonHolder207
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
    public static void fte(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
}

internal static class SingletonHolder208
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertLists(fileName, outFileName, licensed); }
    public static void ftg(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.ConvertLists(fileName, outFileName, licensed); }
}

internal static class SingletonHolder209
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
    public static void fti(CleanerOptions options, string fileName, string outFileName, bool licensed, bool consoleMode) { options.MergeDocuments(new ArrayList { fileName }, outFileName, licensed); }
}

internal static class SingletonHolder210
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, ref CleanupOptions settings) { options.SaveDocument(fileName, outFileName, ref settings); }
    public static void ftk(CleanerOptions options, string fileName, string outFileName, ref CleanupOptions settings) { options.SaveDocument(fileName, outFileName, ref settings); }
}

internal static class SingletonHolder211
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithLayout(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void ftm(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithLayout(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder212
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.SaveEpub(fileName, outFileName, licensed); }
    public static void fto(CleanerOptions options, string fileName, string outFileName, bool licensed) { options.SaveEpub(fileName, outFileName, licensed); }
}

internal static class SingletonHolder213
{
    public static void ConvertFiles(MainEasyForm form, string fileName, string outFileName, string templateName, TextCleaner cleaner) { form.DispatchSecondaryConversion(fileName, outFileName, templateName, cleaner); }
}

// Text output: Word engine (CleanMode 1) 214 split per page / 215 whole, else 216 / 217.
internal static class SingletonHolder214
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ExportPages(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fts(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ExportPages(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder215
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveAsMarkdown(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void ftu(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveAsMarkdown(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder216
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ExportPages(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void ftw(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ExportPages(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder217
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithStyles(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fty(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithStyles(fileName, outFileName, templateName, cleaner, ref settings); }
}

// HTML output: Word engine (CleanMode 1) 218 split per page / 219 whole, else 220 / 221.
internal static class SingletonHolder218
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveDocument(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fua(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveDocument(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder219
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveAsHtml(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fuc(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.SaveAsHtml(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder220
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ValidateAndConvert(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fue(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ValidateAndConvert(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder221
{
    public static void ConvertFiles(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithFormat(fileName, outFileName, templateName, cleaner, ref settings); }
    public static void fug(CleanerOptions options, string fileName, string outFileName, string templateName, TextCleaner cleaner, ref CleanupOptions settings) { options.ConvertWithFormat(fileName, outFileName, templateName, cleaner, ref settings); }
}

internal static class SingletonHolder222
{
    public static void Run(ThreadedConversion conversion, int fileIndex) { conversion.RunThreadedConversion(fileIndex); }
}

internal static class SingletonHolder223
{
    public static bool HasError(ThreadedConversion conversion) { return conversion.IsError; }
}

internal static class SingletonHolder224
{
    public static string GetErrorMessage(ThreadedConversion conversion) { return conversion.Error; }
}

internal static class SingletonHolder225
{
    public static DateTime GetTime(ThreadedConversion conversion) { return conversion.ConversionStartTime; }
}

// File-type icons (Word, HTML, RTF, text, ODT, other); which of the resource images each one was is not known.
internal static class SingletonHolder226
{
    public static Image GetImage() { return Resources.ResourceImage01; }
}

internal static class SingletonHolder227
{
    public static Image GetImage() { return Resources.ResourceImage02; }
}

internal static class SingletonHolder228
{
    public static Image GetImage() { return Resources.ResourceImage03; }
}

internal static class SingletonHolder229
{
    public static Image GetImage() { return Resources.ResourceImage04; }
}

internal static class SingletonHolder230
{
    public static Image GetImage() { return Resources.ResourceImage05; }
}

internal static class SingletonHolder231
{
    public static Image GetImage() { return Resources.ResourceImage06; }
}

internal static class SingletonHolder232
{
    public static string[] ToStringArray(ArrayList list) { return MainFormHelpes.ArrayListToStringArray(list); }
}

internal static class SingletonHolder407
{
    public static void gip(TextCleaner cleaner, CleanerOptions options) { cleaner.Settings = options; }
}

internal static class SingletonHolder449
{
    public static object glv(TextCleaner cleaner) { return cleaner.Clone(); }
}

internal static class GlobalAccess
{
    public static string LoadUserHistoryFilePath(string name) { return ApplicationRegistry.GetValue(name); }
    public static void SaveUserHistoryFilePath(string name, string value) { ApplicationRegistry.SetValue(name, value); }
    public static bool IsFirstRun(string name) { return ApplicationRegistry.GetFlag(name); }
    public static Settings GetSettings() { return Settings.Default; }
}

internal static class DataProvider
{
    public static void SaveFormMaximized(Settings settings, bool value) { settings.MainFormMaximized = value; }
    public static void SaveFormSize(Settings settings, Size value) { settings.MainFormSize = value; }
    public static void SaveFormLocation(Settings settings, Point value) { settings.MainFormPosition = value; }
    public static void SaveGridColumns(Settings settings, string[] value) { settings.InputFileList = new System.Collections.Specialized.StringCollection(); settings.InputFileList.AddRange(value); }
    public static void SaveGridShow(Settings settings, bool value) { settings.Autoconvert = value; }
}

internal static class UtilityHelper
{
    public static void AddFileToListing(MainEasyForm form, string fileName) { form.ProcessSingleFile(fileName); }
    public static void ShowDxMessageBox(MainEasyForm form, string message, string title) { form.ShowMessageMainForm(message, title); }
    public static void ShowDxMessageBox(string message) { MainEasyForm.ShowMessage(message); }
    public static T GetClass<T>() where T : new() { return new T(); }
    public static void HelpAndSupport(MainEasyForm form) { form.OpenHelpPage(); }
    public static void PopulateFileListing(MainEasyForm form, string[] files) { form.ProcessFileList(files); }
    public static bool IsRegistryFlagSet(string name) { return ApplicationRegistry.GetFlag(name); }
    public static void OpenDocument(MainEasyForm form) { form.UpdateConverters(); }
    public static void OpenQuickAccessFolder(MainEasyForm form) { form.FillTemplates(); }
    public static void ApplyModeTwo(MainEasyForm form) { form.FillTemplates(); }
    public static void ApplyModeThree(MainEasyForm form) { form.FillTemplates(); }
}

internal static class ConversionHelper
{
    public static bool ExecuteConvert(MainEasyForm form, bool selectedOnly) { return form.ConvertFiles(selectedOnly); }
    public static bool ValidateArguments(MainEasyForm form) { return form.LoadInputFile(); }
    public static bool MergeFiles(MainEasyForm form, OutputType outputType, string outputFileName, PdfCompliance pdfCompliance, bool isPdfJpg, int jpgQuality) { return form.MergeFiles(outputType, outputFileName, pdfCompliance, isPdfJpg, jpgQuality); }
}

internal static class AppVariables
{
    public static Settings Settings { get { return Settings.Default; } }
}

internal static class nDevComponents
{
    // the three mode buttons pick the template sort order (SORT_TEMPLATES_DEFAULT, _BY_NAME, _BY_MODIFICATION_DATE)
    public static void Initialise(Settings settings, int mode) { settings.TemplateSortingMode = (byte)mode; }
}

internal static class ClipboardHelper
{
    // Mono's X11 clipboard reads no HTML format (an HTML page copied in another program arrives as text): the text then
    public static string GetHtml(IntPtr handle) { string html = Clipboard.GetText(TextDataFormat.Html); return html.Length > 0 ? html : Clipboard.GetText(); }
}
