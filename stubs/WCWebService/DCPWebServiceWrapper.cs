// Stand-in for the maker's web service client WCWebService.DCPWebServiceWrapper (error reports, update check,
// notices): a local replacement that calls no network address. A report is written with its attachments to a
// folder of its own under LocalApplicationData\DocConverterPro\ErrorReports; the update check answers with the
// running version, so no update is offered; there is no message unless ServerMessage is set; a notice is accepted;
// a licence activation is always refused.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace WCWebService
{
    public class DCPWebServiceWrapper
    {
        /// <summary>The notice the server has for its users; none by default.</summary>
        public static string ServerMessage = string.Empty;

        /// <summary>Writes the report and its attachments; returns "" on success, else the error message.</summary>
        public string ReportError(string errorText, string email, string note, string templateFileName, byte[] templateContent, string inputDocFileName, byte[] inputDocContent)
        {
            try
            {
                string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DocConverterPro", "ErrorReports");
                string folder = Path.Combine(root, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff"));
                Directory.CreateDirectory(folder);
                StringBuilder report = new StringBuilder();
                report.AppendLine("Date: " + DateTime.Now.ToString("u"));
                report.AppendLine("Email: " + email);
                report.AppendLine("Note: " + note);
                report.AppendLine("Template: " + templateFileName);
                report.AppendLine("Input document: " + inputDocFileName);
                report.AppendLine();
                report.AppendLine(errorText);
                File.WriteAllText(Path.Combine(folder, "report.txt"), report.ToString(), Encoding.UTF8);
                if (templateContent != null && !string.IsNullOrEmpty(templateFileName))
                {
                    File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(templateFileName)), templateContent);
                }
                if (inputDocContent != null && !string.IsNullOrEmpty(inputDocFileName))
                {
                    File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(inputDocFileName)), inputDocContent);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>True when a version newer than the given one is out; the newest known is the calling program's.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNewVersionAvailable(string currentVersion, int registeredApp, ref string updateUrl)
        {
            Version running = Assembly.GetCallingAssembly().GetName().Version;
            Version current;
            if (!Version.TryParse(currentVersion, out current))
            {
                return false;
            }
            Version newest = new Version(running.ToString(currentVersion.Split('.').Length));
            return newest > current;
        }

        /// <summary>The server's notice, if it has one.</summary>
        public bool GetMessage(ref string message)
        {
            message = ServerMessage;
            return message.Length > 0;
        }

        /// <summary>The licence check: the server accepts no key here.</summary>
        public bool ActivateLicense(string userName, string licenseKey, ref string message)
        {
            message = "The licence key was not accepted.";
            return false;
        }

        /// <summary>Accepts the notice.</summary>
        public bool Notify(string version, object data)
        {
            return true;
        }
    }
}
