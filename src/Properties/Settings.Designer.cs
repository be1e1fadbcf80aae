namespace WordCleaner.Properties {
    
    
    [global::System.Serializable]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsTemplatePreviewInNewWidow {
            get {
                return ((bool)(this["IsTemplatePreviewInNewWidow"]));
            }
            set {
                this["IsTemplatePreviewInNewWidow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TemplatePreviewFileName {
            get {
                return ((string)(this["TemplatePreviewFileName"]));
            }
            set {
                this["TemplatePreviewFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size TemplateManagementSize {
            get {
                return ((global::System.Drawing.Size)(this["TemplateManagementSize"]));
            }
            set {
                this["TemplateManagementSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, -1")]
        public global::System.Drawing.Point TemplateManagementPosition {
            get {
                return ((global::System.Drawing.Point)(this["TemplateManagementPosition"]));
            }
            set {
                this["TemplateManagementPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TemplateManagementMaximized {
            get {
                return ((bool)(this["TemplateManagementMaximized"]));
            }
            set {
                this["TemplateManagementMaximized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TemplateManagementHTMLCodeVisible {
            get {
                return ((bool)(this["TemplateManagementHTMLCodeVisible"]));
            }
            set {
                this["TemplateManagementHTMLCodeVisible"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainFormSize {
            get {
                return ((global::System.Drawing.Size)(this["MainFormSize"]));
            }
            set {
                this["MainFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, -1")]
        public global::System.Drawing.Point MainFormPosition {
            get {
                return ((global::System.Drawing.Point)(this["MainFormPosition"]));
            }
            set {
                this["MainFormPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainFormMaximized {
            get {
                return ((bool)(this["MainFormMaximized"]));
            }
            set {
                this["MainFormMaximized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberFileList {
            get {
                return ((bool)(this["RememberFileList"]));
            }
            set {
                this["RememberFileList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection InputFileList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InputFileList"]));
            }
            set {
                this["InputFileList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size EditorFormSize {
            get {
                return ((global::System.Drawing.Size)(this["EditorFormSize"]));
            }
            set {
                this["EditorFormSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, 1")]
        public global::System.Drawing.Point EditorFormPositon {
            get {
                return ((global::System.Drawing.Point)(this["EditorFormPositon"]));
            }
            set {
                this["EditorFormPositon"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EditorFormMaximized {
            get {
                return ((bool)(this["EditorFormMaximized"]));
            }
            set {
                this["EditorFormMaximized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ErrorReportingEmail {
            get {
                return ((string)(this["ErrorReportingEmail"]));
            }
            set {
                this["ErrorReportingEmail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsShellExMenuEnabled {
            get {
                return ((bool)(this["IsShellExMenuEnabled"]));
            }
            set {
                this["IsShellExMenuEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayErrors {
            get {
                return ((bool)(this["DisplayErrors"]));
            }
            set {
                this["DisplayErrors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection FindCSSRules {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["FindCSSRules"]));
            }
            set {
                this["FindCSSRules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ReplaceCSSRules {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ReplaceCSSRules"]));
            }
            set {
                this["ReplaceCSSRules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ReplaceCSSRulesWithCode {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ReplaceCSSRulesWithCode"]));
            }
            set {
                this["ReplaceCSSRulesWithCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Autoconvert {
            get {
                return ((bool)(this["Autoconvert"]));
            }
            set {
                this["Autoconvert"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PushButton")]
        public global::System.Windows.Forms.AccessibleRole pushbutton {
            get {
                return ((global::System.Windows.Forms.AccessibleRole)(this["pushbutton"]));
            }
            set {
                this["pushbutton"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Create template")]
        public string createtemplate {
            get {
                return ((string)(this["createtemplate"]));
            }
            set {
                this["createtemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SingleThreadedConversion {
            get {
                return ((bool)(this["SingleThreadedConversion"]));
            }
            set {
                this["SingleThreadedConversion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte TemplateSortingMode {
            get {
                return ((byte)(this["TemplateSortingMode"]));
            }
            set {
                this["TemplateSortingMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MergeOutputFileName {
            get {
                return ((string)(this["MergeOutputFileName"]));
            }
            set {
                this["MergeOutputFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DOCX")]
        public global::WordCleaner.OutputType MergeOutputFormat {
            get {
                return ((global::WordCleaner.OutputType)(this["MergeOutputFormat"]));
            }
            set {
                this["MergeOutputFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PDFA1A")]
        public global::WordCleaner.PdfCompliance MergePDFCompliance {
            get {
                return ((global::WordCleaner.PdfCompliance)(this["MergePDFCompliance"]));
            }
            set {
                this["MergePDFCompliance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MergePDFIsJpg {
            get {
                return ((bool)(this["MergePDFIsJpg"]));
            }
            set {
                this["MergePDFIsJpg"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int MergePDFJpgQuality {
            get {
                return ((int)(this["MergePDFJpgQuality"]));
            }
            set {
                this["MergePDFJpgQuality"] = value;
            }
        }
        
        public Settings() {
        }

		private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }

		private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
    }
}
