/*
 * Shows an error message in a small dialog and lets the user send an error report, optionally with
 * the input and template files attached, through a web service. The constructor stores the
 * message, the exception text and the two file paths, disables the attach checkboxes for blank
 * paths, and shrinks the form so only the message and the top buttons show. Load copies the
 * message into the label. ShowAsSupportDialog or the Show detail button enlarges the form and
 * appends a report block to the viewer: a timestamp, the exception text and a hashed listing of
 * the application folder. Send uploads the message and the viewer text, and saves the email on
 * success. Two static helpers walk an assembly's reference graph depth-first and return it as an
 * indented list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace WordCleaner
{
	/// <summary>
	/// Application error report form
	/// </summary>
	public class ReportErrorForm : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// The controls below are created, placed and wired to their handlers in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Label labelInfo;
        private DevComponents.DotNetBar.ButtonX buttonShowDetail;
        private DevComponents.DotNetBar.ButtonX buttonClose;
        private DevComponents.DotNetBar.ButtonX buttonErrorDetail;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxIncludeTemplateFile;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxIncludeInputFile;
        private DevComponents.DotNetBar.ButtonX buttonSend;
        private DevComponents.DotNetBar.LabelX labelEmailAddress;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxNote;
        private System.Windows.Forms.ToolTip toolTip;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxEmail;
        private DevComponents.DotNetBar.Validator.RequiredFieldValidator emailRequiredFieldValidator;
        private DevComponents.DotNetBar.Validator.RegularExpressionValidator emailRegularExpressionValidator;
        /// <summary>
        /// Holds the report text that builds up in this dialog; buttonSend_Click sends its whole
        /// Text after the error message.
        /// </summary>
        private ScintillaNET.Scintilla scintillaResultViewer;
        private DevComponents.DotNetBar.LabelX labelNote;
        private DevComponents.DotNetBar.LabelX labelErrorDetails;
        /// <summary>
        /// Owns the tooltip, so disposing it in Dispose releases the tooltip as well.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Contains a error report detail
        /// </summary>
        private string m_ErrorDetail = string.Empty;
        /// <summary>
        /// To store error message 
        /// </summary>
		private string m_ErrorMsg = string.Empty;
        /// <summary>
        /// Store input file name
        /// </summary>
		private string m_InputDocFileName = string.Empty;
        /// <summary>
        /// Stores template name
        /// </summary>
        private string m_TemplateFileName = string.Empty;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ReportErrorForm class.
        /// </summary>
		public ReportErrorForm()
		{
			// Must run first, because the viewer settings that follow use the control it creates.
			InitializeComponent();
            // use UTF-8 for the results viewer and hide its first margin
            this.scintillaResultViewer.Encoding = System.Text.Encoding.UTF8;
            this.scintillaResultViewer.Margins[0].Width = 0;
		}


        /// <summary>
        /// Initializes a new instance of the ReportErrorForm class.
        /// </summary>
        /// <param name="errorMsg">The text describe error message</param>
        /// <param name="fullException">Full exception; include stack trace, source code line/colm etc.</param>
        /// <param name="inputDocFileName">An input doc file path</param>
        /// <param name="templateFileName">Full file name of template</param>
        public ReportErrorForm(string errorMsg, string fullException,
                      string inputDocFileName, string templateFileName) : this()
        {
            // The label is filled from this field only in the Load handler, so setting
            // ErrorMessage before the form is shown still takes effect.
            this.m_ErrorMsg = errorMsg;
            
            // Must not be null if ShowAsSupportDialog will be called, because that method calls
            // Trim on it.
            this.m_ErrorDetail = fullException;

            this.m_InputDocFileName = inputDocFileName;
            // A null, empty or whitespace-only path (for example "  ", which trims to length 0)
            // disables and unchecks the box, so no input file can be attached.
            if(this.m_InputDocFileName == null 
                || this.m_InputDocFileName.Trim().Length == 0)
            {
                this.checkBoxIncludeInputFile.Enabled = false;
                this.checkBoxIncludeInputFile.Checked = false ;
            }

            // The template path follows the same rule as the input path, acting on the template
            // checkbox.
            m_TemplateFileName = templateFileName;
            if(m_TemplateFileName == null 
                || m_TemplateFileName.Trim().Length == 0)
            {
                this.checkBoxIncludeTemplateFile.Enabled = false;
                this.checkBoxIncludeTemplateFile.Checked = false ;
            }
            // A height of 132 fits only the message and the top button row, whose buttons end at Y
            // 101. The email, note, checkboxes and viewer start at Y 119 or below and stay hidden
            // until the height is raised to 456.
            this.Height = 132;
            
        }

        #endregion

		/// <summary>
        /// Clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A true value means the call came from Dispose(), so the owned components are
			// released here; when it is false only the base class cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
        /// Designer support - do not modify the content of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonShowDetail = new DevComponents.DotNetBar.ButtonX();
            this.buttonClose = new DevComponents.DotNetBar.ButtonX();
            this.buttonErrorDetail = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxIncludeTemplateFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxIncludeInputFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonSend = new DevComponents.DotNetBar.ButtonX();
            this.labelEmailAddress = new DevComponents.DotNetBar.LabelX();
            this.textBoxNote = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textBoxEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.emailRequiredFieldValidator = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("Please enter email address");
            this.emailRegularExpressionValidator = new DevComponents.DotNetBar.Validator.RegularExpressionValidator();
            this.labelNote = new DevComponents.DotNetBar.LabelX();
            this.labelErrorDetails = new DevComponents.DotNetBar.LabelX();
            this.scintillaResultViewer = new ScintillaNET.Scintilla();
            ((System.ComponentModel.ISupportInitialize)(this.scintillaResultViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new System.Windows.Forms.Padding(15);
            this.labelInfo.Size = new System.Drawing.Size(180, 71);
            this.labelInfo.TabIndex = 3;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonShowDetail
            // 
            this.buttonShowDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonShowDetail.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonShowDetail.Location = new System.Drawing.Point(182, 77);
            this.buttonShowDetail.Name = "buttonShowDetail";
            this.buttonShowDetail.Size = new System.Drawing.Size(121, 24);
            this.buttonShowDetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonShowDetail.TabIndex = 1;
            this.buttonShowDetail.Text = "Show detail";
            this.buttonShowDetail.Click += new System.EventHandler(this.buttonShowDetail_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(309, 77);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 24);
            this.buttonClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonErrorDetail
            // 
            this.buttonErrorDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonErrorDetail.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonErrorDetail.Location = new System.Drawing.Point(6, 77);
            this.buttonErrorDetail.Name = "buttonErrorDetail";
            this.buttonErrorDetail.Size = new System.Drawing.Size(77, 24);
            this.buttonErrorDetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonErrorDetail.TabIndex = 4;
            this.buttonErrorDetail.Text = "Error Detail";
            this.buttonErrorDetail.Click += new System.EventHandler(this.buttonErrorDetail_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonCancel.Location = new System.Drawing.Point(102, 77);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(71, 24);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxIncludeTemplateFile
            // 
            // 
            // 
            // 
            this.checkBoxIncludeTemplateFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxIncludeTemplateFile.Checked = true;
            this.checkBoxIncludeTemplateFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeTemplateFile.CheckValue = "Y";
            this.checkBoxIncludeTemplateFile.Location = new System.Drawing.Point(196, 172);
            this.checkBoxIncludeTemplateFile.Name = "checkBoxIncludeTemplateFile";
            this.checkBoxIncludeTemplateFile.Size = new System.Drawing.Size(184, 23);
            this.checkBoxIncludeTemplateFile.TabIndex = 6;
            this.checkBoxIncludeTemplateFile.Text = "Include template file in the report";
            // 
            // checkBoxIncludeInputFile
            // 
            // 
            // 
            // 
            this.checkBoxIncludeInputFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxIncludeInputFile.Checked = true;
            this.checkBoxIncludeInputFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeInputFile.CheckValue = "Y";
            this.checkBoxIncludeInputFile.Location = new System.Drawing.Point(6, 172);
            this.checkBoxIncludeInputFile.Name = "checkBoxIncludeInputFile";
            this.checkBoxIncludeInputFile.Size = new System.Drawing.Size(184, 23);
            this.checkBoxIncludeInputFile.TabIndex = 7;
            this.checkBoxIncludeInputFile.Text = "Include input file in the report";
            // 
            // buttonSend
            // 
            this.buttonSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSend.Location = new System.Drawing.Point(309, 198);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(77, 24);
            this.buttonSend.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonSend.TabIndex = 9;
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // labelEmailAddress
            // 
            // 
            // 
            // 
            this.labelEmailAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEmailAddress.Location = new System.Drawing.Point(4, 122);
            this.labelEmailAddress.Name = "labelEmailAddress";
            this.labelEmailAddress.Size = new System.Drawing.Size(179, 14);
            this.labelEmailAddress.TabIndex = 68;
            this.labelEmailAddress.Text = "Your email (Optional)";
            this.labelEmailAddress.WordWrap = true;
            // 
            // textBoxNote
            // 
            this.textBoxNote.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxNote.Border.Class = "TextBoxBorder";
            this.textBoxNote.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxNote.ForeColor = System.Drawing.Color.Black;
            this.textBoxNote.Location = new System.Drawing.Point(145, 145);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(198, 40);
            this.textBoxNote.TabIndex = 87;
            this.textBoxNote.Text = "Hi, I encounter this error when triyng to clean the attached input document file " +
                "placing in zip file ";
            this.toolTip.SetToolTip(this.textBoxNote, "This content will be passed into the report");
            this.textBoxNote.WatermarkText = "Note";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxEmail.Border.Class = "TextBoxBorder";
            this.textBoxEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEmail.ForeColor = System.Drawing.Color.Black;
            this.textBoxEmail.Location = new System.Drawing.Point(145, 119);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(198, 22);
            this.textBoxEmail.TabIndex = 36;
            this.toolTip.SetToolTip(this.textBoxEmail, "Your email address");
            this.textBoxEmail.WatermarkText = "Your Email Address";
            this.textBoxEmail.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxEmail_Validating);
            // 
            // emailRequiredFieldValidator
            // 
            this.emailRequiredFieldValidator.ErrorMessage = "Please enter email address";
            this.emailRequiredFieldValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // emailRegularExpressionValidator
            // 
            this.emailRegularExpressionValidator.ErrorMessage = "Please enter email address";
            this.emailRegularExpressionValidator.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // labelNote
            // 
            // 
            // 
            // 
            this.labelNote.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelNote.Location = new System.Drawing.Point(4, 147);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(108, 23);
            this.labelNote.TabIndex = 86;
            this.labelNote.Text = "Note (optional):";
            // 
            // labelErrorDetails
            // 
            // 
            // 
            // 
            this.labelErrorDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelErrorDetails.Location = new System.Drawing.Point(4, 198);
            this.labelErrorDetails.Name = "labelErrorDetails";
            this.labelErrorDetails.Size = new System.Drawing.Size(77, 23);
            this.labelErrorDetails.TabIndex = 84;
            this.labelErrorDetails.Text = "Error details:";
            // 
            // scintillaResultViewer
            // 
            this.scintillaResultViewer.Location = new System.Drawing.Point(6, 224);
            this.scintillaResultViewer.Name = "scintillaResultViewer";
            this.scintillaResultViewer.Size = new System.Drawing.Size(378, 201);
            this.scintillaResultViewer.TabIndex = 28;
            // 
            // ReportErrorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(390, 431);
            this.Controls.Add(this.labelErrorDetails);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.scintillaResultViewer);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelEmailAddress);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.checkBoxIncludeInputFile);
            this.Controls.Add(this.checkBoxIncludeTemplateFile);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonErrorDetail);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonShowDetail);
            this.Controls.Add(this.labelInfo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Support by Email";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportErrorForm_FormClosing);
            this.Load += new System.EventHandler(this.ReportErrorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.scintillaResultViewer)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The label reads this value at Load, and buttonSend_Click puts it at the top of the
        /// report body.
        /// </summary>
        public string ErrorMessage
        {
            get { return this.m_ErrorMsg; }
            set { this.m_ErrorMsg = value; }
        }

        /// <summary>
        /// Load error form
        /// </summary>
        private void ReportErrorForm_Load(object sender, EventArgs e)
		{
			// Refresh repaints at once, so the new label text shows without waiting for the next
			// paint cycle.
			this.labelInfo.Text = this.m_ErrorMsg;
            this.Refresh();
        }

        /// <summary>
        /// To show error form as support request form
        /// </summary>
        public void ShowAsSupportDialog()
        {
            string _errDetail = string.Empty;
            // The title is changed only in this mode; the constructor path keeps the designer
            // title.
            this.Text = "Support Request Form";

            _errDetail = DateTime.Now.ToString() + Environment.NewLine;
            // If the exception text is blank, only the timestamp is appended, with no Status line
            // and no folder listing.
            if (this.m_ErrorDetail.Trim().Length > 0)
            {
                _errDetail = _errDetail + "Status: " + this.m_ErrorDetail + Environment.NewLine;
                _errDetail = _errDetail + this.GetWCDirFilesListWithMD5(System.Windows.Forms.Application.ExecutablePath);
            }

            // The block is appended after a newline rather than replacing the text, so each call
            // adds another block to the viewer.
            this.scintillaResultViewer.Text = this.scintillaResultViewer.Text + Environment.NewLine + _errDetail;
            
            this.scintillaResultViewer.Focus();
            // Try to get email from registry
            this.textBoxEmail.Text = RegistryHelper.GetEmailFromRegistry();
            // The email is taken from the registry first. If that gives a blank value, it falls
            // back to FolderHelper.ReadRegisterFile.
            if(this.textBoxEmail.Text.Trim().Length > 0)
            {
                // do nothing
            }
            else
            {
                this.textBoxEmail.Text = FolderHelper.ReadRegisterFile(AppRegistry.SupportEmail);
                // A value equal to FolderHelper.DefaultContent is treated as no stored email, so
                // the box is cleared.
                if(this.textBoxEmail.Text == FolderHelper.DefaultContent)
                {
                    this.textBoxEmail.Text = "";
                }
                else
                {
                    // do nothing
                }
            }
            // Set default
            this.Height = 456;

            // In support mode all four top buttons are hidden, which leaves Send as the only
            // button.
            this.buttonShowDetail.Visible = false;
            this.buttonErrorDetail.Visible = false;
            this.buttonCancel.Visible = false;
            this.buttonClose.Visible = false;
            // The email label moves up 41 pixels, from Y 122 to Y 81.
            this.labelEmailAddress.Location = new System.Drawing.Point(this.labelEmailAddress.Location.X,
                                                                this.labelEmailAddress.Location.Y - 41);
            
            // The dialog is modal, so this call blocks until the form closes; the caller should
            // not show it again.
            this.ShowDialog();
        }
        /// <summary>
        /// Expands the form and fills the report viewer with the error details
        /// </summary>
        private void buttonShowDetail_Click(object sender, System.EventArgs e)
        {
            // Unlike ShowAsSupportDialog, this handler always writes the Status line and the
            // folder listing, even when the exception text is empty.
            string _errDetail = DateTime.Now.ToString() + Environment.NewLine;
            _errDetail = _errDetail + "Status: " + this.m_ErrorDetail + Environment.NewLine;

            _errDetail = _errDetail + 
                this.GetWCDirFilesListWithMD5(System.Windows.Forms.Application.ExecutablePath);

            // Each click appends another block, so clicking twice shows the details twice.
            this.scintillaResultViewer.Text = this.scintillaResultViewer.Text + Environment.NewLine + _errDetail;
            this.scintillaResultViewer.Focus();
            // Try to get email from registry
            string email = RegistryHelper.GetEmailFromRegistry();
            // A blank registry value leaves whatever is already in the email box.
            if(email.Trim().Length > 0)
            {
                this.textBoxEmail.Text = email;
            }
            
            // A height of 456 reveals the email and note boxes, the checkboxes, Send and the
            // viewer, which ends at Y 425.
            this.Height = 456;
        }
        /// <summary>
        /// Lists each file in the application folder with its creation time, size and hash
        /// </summary>
        /// <param name="wcFullExePath">Word Cleaner application full path</param>
        public string GetWCDirFilesListWithMD5(string wcFullExePath)
        {
            // Get all files from current directory
            string currentDir = System.IO.Path.GetDirectoryName(wcFullExePath);
            // GetFiles returns only the files directly in the executable's folder; subfolders are
            // not searched.
            string[] myFiles = System.IO.Directory.GetFiles(currentDir);
            // The listing starts with a blank line, then the executable path on its own line.
            String result = System.Environment.NewLine + wcFullExePath + System.Environment.NewLine;
            for (int i = 0; i < myFiles.Length; i++)
            {
                string sFilePath = myFiles[i];
                // Each file is handled in its own try block. A file that cannot be opened or
                // hashed is left out of the listing, and the loop goes on to the next file.
                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sFilePath);
                    string _fileHashCode = string.Empty;
                    using (System.Security.Cryptography.MD5 md5Crypto = System.Security.Cryptography.MD5.Create())
                    using (var fs = fileInfo.OpenRead())
                    {
                        // MD5 gives 16 bytes, each written as two lowercase hex digits, so the
                        // hash string is 32 characters; for example, byte 10 becomes "0a".
                        byte[] hash = md5Crypto.ComputeHash(fs);
                        for (int j = 0; j < hash.Length; j++)
                        {
                            byte bt = hash[j];
                            _fileHashCode = _fileHashCode + bt.ToString("x2").ToLower();
                        }
                    }
                    // Each line gives the name, the creation time under the label "Version", the
                    // size in bytes and the hash, for example "app.exe (Version: <time>)
                    // (Size:2048) <hash>".
                    result = result + fileInfo.Name + " (Version: " 
                                    + fileInfo.CreationTime.ToString() + ") (Size:" + fileInfo.Length.ToString() + ") "
                                    + _fileHashCode + System.Environment.NewLine;
                }
                catch (Exception)
                {
                    // Do noting here, workaround for some files cannot be opened here
                }
            }

            return result;
        }
        /// <summary>
        /// Lists the referenced assemblies, indented by their depth
        /// </summary>
        /// <param name="targetAssemblyPath">Assembly EXE path</param>
        public static string GetReferencedAssembliesAsText(string targetAssemblyPath)
        {
            string s = "";

            ArrayList refList;
            // Stores list of reference info
            refList = StoreAssemblyReferenceInfo(targetAssemblyPath);
            // Loop through list and display
            for (int i = 0; i < refList.Count; i++)
            {
                ReportErrorForm.AssemblyEntry frameworkInfo = (ReportErrorForm.AssemblyEntry)refList[i];
                // Padding to the name length plus Depth*2 adds two leading spaces per level; a
                // 10-character name at depth 2 is padded to 14 characters, giving 4 spaces.
                s = s +
                    frameworkInfo.Name.PadLeft(frameworkInfo.Name.Length + (frameworkInfo.Depth * 2)) + Environment.NewLine;

            }
            return s;
        }

        /// <summary>
        /// To store assembly reference info
        /// </summary>
        /// <param name="targetAssemblyPath">Assmebly EXE path</param>
        public static ArrayList StoreAssemblyReferenceInfo(string targetAssemblyPath)
        {

            // Names of the assemblies already queued
            ArrayList refList = new ArrayList();

            // Assembly entries in the order they were processed
            ArrayList refList2 = new ArrayList();

            // Stack is based on a linked list
            Stack myStack = new Stack();

            // Objects
            ReportErrorForm.AssemblyEntry refInfo = null;
            // The root is loaded from a file path, while every referenced assembly is later loaded
            // by its display name.
            ReportErrorForm.AssemblyEntry frInfo = null;

            // Name strings
            string s = targetAssemblyPath;
            Assembly mainAssembly = Assembly.LoadFrom(s);

            // To keep track of level of linkage
            int level = 0;

            // Retrieve object for first Assembly.
            refInfo = new ReportErrorForm.AssemblyEntry(mainAssembly.ToString(), level);
            // The root entry is always first in the result, at depth 0.
            refList2.Add(refInfo);

            // Get list of referenced assemblies
            AssemblyName[] referenceList = mainAssembly.GetReferencedAssemblies();

            // Direct references get depth 1. They are pushed in reverse so that the first declared
            // reference is popped first. The refList name list stops the same assembly from being
            // queued twice.
            level++;

            // Iterate in reverse order... Push items to stack.
            for (int i = (referenceList.Length - 1); i >= 0; i--)
            {

                // So we can access the stored info later.
                refList.Add(referenceList[i].ToString());

                // Store in strings
                s = referenceList[i].ToString();

                // Store in struct
                refInfo = new ReportErrorForm.AssemblyEntry(s, level);

                // Push the object to the stack.
                myStack.Push(refInfo);

            }

            // For each themselves (retrieve), check referenced, push on stack if info hasn't already been retrieved, continue until stack size equals zero.
            while (myStack.Count > 0)
            {

                // Process the next Assembly object
                refInfo = (ReportErrorForm.AssemblyEntry)myStack.Pop();

                // Store
                refList2.Add(refInfo);

                // To indicate depth: one below the entry taken
                level = refInfo.Depth + 1;

                // Access Assembly; one that cannot be loaded is listed without its references
                Assembly currentAssembly;
                // Only IOException and its subclasses, such as FileNotFoundException, are caught.
                // An assembly that fails that way still appears in the list but has no children;
                // other exceptions propagate to the caller.
                try
                {
                    currentAssembly = Assembly.Load(refInfo.Name);
                }
                catch (IOException)
                {
                    continue;
                }

                // Get list of referenced Assemblies contained in current Assembly object
                AssemblyName[] list = currentAssembly.GetReferencedAssemblies();

                // Children are pushed in reverse and popped before their siblings, so the result
                // is pre-order. For example, if the root references A and B and A references C,
                // the order is root, A, C, B with depths 0, 1, 2, 1.
                for (int i = (list.Length - 1); i >= 0; i--)
                {
                    // If refList doesn't contain reference...?
                    if (refList.Contains(list[i].ToString()) == false)
                    {

                        // Marking a name before pushing it keeps it to one entry, at the depth
                        // where it was first found, even if several assemblies reference it.
                        refList.Add(list[i].ToString());
                        frInfo = new ReportErrorForm.AssemblyEntry(list[i].ToString(), level);

                        myStack.Push(frInfo);

                    }
                }

            }

            // The entries are returned in the order they were popped;
            // GetReferencedAssembliesAsText relies on this for its indented tree.
            return refList2;

        }

        /// <summary>
        /// Closes the error report
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is OK, so a modal caller gets OK back when the form
            // closes.
            this.Close();
        }
        /// <summary>
        /// Shows the error detail in a message box
        /// </summary>
        private void buttonErrorDetail_Click(object sender, System.EventArgs e)
        {
           // Shows the raw exception text passed to the constructor; it is empty when the
           // parameterless constructor was used.
           DevComponents.DotNetBar.MessageBoxEx.Show(this.m_ErrorDetail, "Error Detail");
        }

        /// <summary>
        /// Exits the whole application
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Exit ends the application's message loops, not just this dialog.
            Application.Exit();
        }

        /// <summary>
        /// Request support online
        /// </summary>
        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            byte[] templateContent = null;
            string templateFileName = string.Empty;
            byte[] inputDocContent = null;
            string inputDocFileName = string.Empty;

            // A file is attached only if its box is checked and the file exists at send time;
            // otherwise null content and an empty name are sent.
            if (this.checkBoxIncludeTemplateFile.Checked == true && File.Exists(this.m_TemplateFileName))
            {
                templateContent = System.IO.File.ReadAllBytes(this.m_TemplateFileName);
                templateFileName = Path.GetFileName(this.m_TemplateFileName);
            }
            if (this.checkBoxIncludeInputFile.Checked == true && File.Exists(this.m_InputDocFileName))
            {
                inputDocContent = System.IO.File.ReadAllBytes(this.m_InputDocFileName);
                inputDocFileName = Path.GetFileName(this.m_InputDocFileName);
            }
            // validation for email address
            if (this.textBoxEmail.Text.Trim().Length == 0)
            {
                // A blank email is rejected here, because the Validating handler checks the format
                // only of non-empty text.
                DevComponents.DotNetBar.MessageBoxEx.Show("Please input your email address", TextUtilities.ProgramTitle);
                this.textBoxEmail.Focus();
                return;
            }

            WCWebService.DCPWebServiceWrapper _service = new WCWebService.DCPWebServiceWrapper();

            // The report body is the error message, a newline and then the whole viewer text.
            string str = _service.ReportError(this.m_ErrorMsg + Environment.NewLine + this.scintillaResultViewer.Text,
                                                this.textBoxEmail.Text, 
                                                this.textBoxNote.Text, 
                                                templateFileName, templateContent, 
                                                inputDocFileName, inputDocContent);
            // An empty return string means success. Any other string is shown as the error, and
            // the form stays open so the user can try again.
            if (str == string.Empty)
            {
                // The email is saved only after a successful send; it then pre-fills the box the
                // next time through GetEmailFromRegistry.
                RegistryHelper.SaveEmailIntoRegistry(this.textBoxEmail.Text);
                DevComponents.DotNetBar.MessageBoxEx.Show("Your support request has been submitted successfully.", TextUtilities.ProgramTitle);
                this.Close();
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("Your support request is not submitted successfully. Error message: " + str, TextUtilities.ProgramTitle);
            }

        }

        /// <summary>
        /// Referenced assembly name and its depth in the reference tree
        /// </summary>
        internal class AssemblyEntry
        {
            /// <summary>
            /// Name is the assembly display name, and Depth is the number of reference levels below
            /// the root.
            /// </summary>
            public string Name;
            public int Depth;
            /// <summary>
            /// Initializes a new assembly entry
            /// </summary>
            /// <param name="_assemblyName"></param>
            /// <param name="countLevel"></param>
            public AssemblyEntry(string _assemblyName, int countLevel)
            {
                this.Name = _assemblyName;
                this.Depth = countLevel;
            }
        }

        /// <summary>
        /// The viewer is disposed explicitly as the form closes.
        /// </summary>
        private void ReportErrorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.scintillaResultViewer.Dispose();
        }

        private void textBoxEmail_Validating(object sender, CancelEventArgs e)
        {
            System.Text.RegularExpressions.Regex r;

            // Regular expression object to test email address format.
            r = new System.Text.RegularExpressions.Regex(@"^([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})$");

            // Verify email address with regular expression.
            if (this.textBoxEmail.Text.Length > 0)
            {
                if (!r.IsMatch(this.textBoxEmail.Text))
                {
                    // Indicate the address is not valid.
                    System.Windows.Forms.MessageBox.Show("Not a valid Email Address.", "Email Address",
                          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // Selects the text in the TextBox control.
                    this.textBoxEmail.SelectAll();
                    // Cancels the event.
                    e.Cancel = true;
                }
            }
        }
    }
}
