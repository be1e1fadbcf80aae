using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Management;
using DevComponents.DotNetBar;

namespace WordCleaner
{
  public partial class TemplateManagement : Office2007Form
  {
    #region "WEB_Template_Save_Checking"
        internal string BuildTemplateText(CleanerOptions Template_DataSave)
        {
            string text = StringResolver3.GetResourceString(45957);
            text += StringResolver3.GetResourceString(46186);
            text += StringResolver3.GetResourceString(46087);
            if (Template_DataSave != null)
            {
                if ((int)Template_DataSave.CleanMode == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(3), TextCleaner.FormatOnOff((ConversionMode)EmbeddedTables.GetInt32(1)));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(3), TextCleaner.FormatOnOff((ConversionMode)EmbeddedTables.GetInt32(0)));

                if ((int)Template_DataSave.OutputFormat == EmbeddedTables.GetInt32(3))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(3)).ToString());
                else if ((int)Template_DataSave.OutputFormat == 0)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(0)).ToString());
                else if ((int)Template_DataSave.OutputFormat == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(1)).ToString());
                else if ((int)Template_DataSave.OutputFormat == EmbeddedTables.GetInt32(87))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(87)).ToString());
                else if ((int)Template_DataSave.OutputFormat == EmbeddedTables.GetInt32(39))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(39)).ToString());
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(2)).ToString());

                if (Template_DataSave.IsSilent)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(28), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(28), StringResolver3.GetResourceString(46110));
                if (Template_DataSave.DateCode == StringResolver3.GetResourceString(46106))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(84), StringResolver3.GetResourceString(46106));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(84), Template_DataSave.DateCode);
                int num3 = Template_DataSave.Dpi;
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(16), num3.ToString());
                if (Template_DataSave.LogEnabled)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(68), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(68), StringResolver3.GetResourceString(46110));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(5), ImageFileUtils.GetImageExtension(Template_DataSave.ImageFormat));
                if ((int)Template_DataSave.ImageFormat == EmbeddedTables.GetInt32(39))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(4), Template_DataSave.ImageDpi.ToString());
                if (Template_DataSave.EmbedImages)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(7), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(7), StringResolver3.GetResourceString(46110));
                if (Template_DataSave.KeepIntermediateFiles)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(6), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(6), StringResolver3.GetResourceString(46110));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(82), Template_DataSave.ImageScale.ToString());

                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(19), TextProcessor.CssTypeToString(Template_DataSave.CssMode));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(39), Template_DataSave.OutputSuffix);
                if (Template_DataSave.HeaderText != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(1), Template_DataSave.HeaderText);
                if (Template_DataSave.ImagesFolder != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(2), Template_DataSave.ImagesFolder);
                if (Template_DataSave.FooterText != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(146), Template_DataSave.FooterText);
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(87), GetEncodingName(Template_DataSave.InputEncoding, Template_DataSave.UseNumbering));

                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(36), GetEncodingName(Template_DataSave.OutputEncoding, Template_DataSave.KeepComments));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(29), Template_DataSave.LineEnding.ToString());
                if (Template_DataSave.AllowOverwrite)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(41), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(41), StringResolver3.GetResourceString(46110));
                if (Template_DataSave.ShowHiddenText)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(53), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(53), StringResolver3.GetResourceString(46110));

                if ((int)Template_DataSave.EntityKind == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1)).ToString());
                else if ((int)Template_DataSave.EntityKind == EmbeddedTables.GetInt32(2))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2)).ToString());
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(0)).ToString());

                if (Template_DataSave.PrettyPrint)
                {
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(182), StringResolver3.GetResourceString(46099));
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(281), Template_DataSave.Indentation);
                }
                else
                {
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(182), StringResolver3.GetResourceString(46110));
                    if (Template_DataSave.CleanHtml)
                        text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(72), StringResolver3.GetResourceString(46099));
                    else
                        text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(72), StringResolver3.GetResourceString(46110));
                }
            }
            text += StringResolver3.GetResourceString(46126);
            text += StringResolver3.GetResourceString(46140);
            return text;
        }
    #endregion"WEB_Template_Save_Checking"
  }
}
