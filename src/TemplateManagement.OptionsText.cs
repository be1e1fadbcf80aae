/*
 * Turns a CleanerOptions template into one block of text. The block has an opening made of three
 * resource strings, then one OptionLine.Build entry per option in a fixed order, then a closing
 * made of two resource strings. Each entry pairs a FieldCode, cast from an EmbeddedTables value,
 * with the option's value rendered as text. Several entries are written only under conditions, so
 * the set of lines varies with the options. With null options, only the opening and closing are
 * produced.
 */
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
        /// <summary>
        /// Builds the result by appending to text step by step and returns the finished string. It
        /// keeps no state between calls, so the output depends only on the options passed in.
        /// </summary>
        internal string BuildTemplateText(CleanerOptions templateOptions)
        {
            // The opening is three resource strings in a fixed order, and it is written even when
            // templateOptions is null.
            string text = StringResolver3.GetResourceString(45957);
            text += StringResolver3.GetResourceString(46186);
            text += StringResolver3.GetResourceString(46087);
            // Null options skip every option entry, so the result is just the opening followed by
            // the closing.
            if (templateOptions != null)
            {
                // Only two outcomes are possible here. A CleanMode equal to EmbeddedTables entry 1
                // writes the FormatOnOff text of the ConversionMode from that same entry, and any
                // other mode writes the one from entry 0.
                if ((int)templateOptions.CleanMode == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(3), TextCleaner.FormatOnOff((ConversionMode)EmbeddedTables.GetInt32(1)));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(3), TextCleaner.FormatOnOff((ConversionMode)EmbeddedTables.GetInt32(0)));

                // A format matching one of the listed table entries writes the OutputType name
                // cast from that same entry. HTML5 is compared with the enum member directly but
                // writes the name cast from entry 0. Any format that matches none of these falls
                // back to the name cast from entry 2.
                if ((int)templateOptions.OutputFormat == EmbeddedTables.GetInt32(3))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(3)).ToString());
                else if (templateOptions.OutputFormat == OutputType.HTML5)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(0)).ToString());
                else if ((int)templateOptions.OutputFormat == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(1)).ToString());
                else if ((int)templateOptions.OutputFormat == EmbeddedTables.GetInt32(87))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(87)).ToString());
                else if ((int)templateOptions.OutputFormat == EmbeddedTables.GetInt32(39))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(39)).ToString());
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(0), ((OutputType)EmbeddedTables.GetInt32(2)).ToString());

                // Booleans are written as one of two resource strings, 46099 for true and 46110
                // for false. Every boolean option below uses the same pair.
                if (templateOptions.SplitOutput)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(28), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(28), StringResolver3.GetResourceString(46110));
                if (templateOptions.SplitMarker == StringResolver3.GetResourceString(46106))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(84), StringResolver3.GetResourceString(46106));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(84), templateOptions.SplitMarker);
                // The split start number is written with default int formatting, so a negative
                // value keeps its minus sign.
                int num3 = templateOptions.SplitStartNumber;
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(16), num3.ToString());
                if (templateOptions.SplitIndex)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(68), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(68), StringResolver3.GetResourceString(46110));
                // The image format is written as the extension ImageFileUtils returns for it, not
                // as an enum name.
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(5), ImageFileUtils.GetImageExtension(templateOptions.ImageFormat));
                // The DPI entry is added only when the image format equals EmbeddedTables entry
                // 39. For any other format it is left out entirely rather than written empty.
                if ((int)templateOptions.ImageFormat == EmbeddedTables.GetInt32(39))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(4), templateOptions.ImageDpi.ToString());
                if (templateOptions.EmbedImages)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(7), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(7), StringResolver3.GetResourceString(46110));
                if (templateOptions.KeepIntermediateFiles)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(6), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(6), StringResolver3.GetResourceString(46110));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(82), templateOptions.ImageScale.ToString());

                // The CSS mode goes through TextProcessor.CssTypeToString rather than ToString.
                // The output suffix on the next line is written with no null check.
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(19), TextProcessor.CssTypeToString(templateOptions.CssMode));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(39), templateOptions.OutputSuffix);
                // Header text, images folder and images name are skipped only when null. An empty
                // string still produces an entry.
                if (templateOptions.HeaderText != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(1), templateOptions.HeaderText);
                if (templateOptions.ImagesFolder != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(2), templateOptions.ImagesFolder);
                if (templateOptions.ImagesName != null)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(146), templateOptions.ImagesName);
                // Each encoding is passed along with its own detect flag to GetEncodingName. That
                // one helper renders both the input entry here and the output entry two lines
                // below.
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(87), GetEncodingName(templateOptions.InputEncoding, templateOptions.DetectInputEncoding));

                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(36), GetEncodingName(templateOptions.OutputEncoding, templateOptions.DetectOutputEncoding));
                text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(29), templateOptions.LineEnding.ToString());
                if (templateOptions.AllowOverwrite)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(41), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(41), StringResolver3.GetResourceString(46110));
                if (templateOptions.ShowHiddenText)
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(53), StringResolver3.GetResourceString(46099));
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(53), StringResolver3.GetResourceString(46110));

                // Entity kind has three outcomes. Entries 1 and 2 each write their own ENTITY_TYPE
                // name, and any other kind writes the name cast from entry 0.
                if ((int)templateOptions.EntityKind == EmbeddedTables.GetInt32(1))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1)).ToString());
                else if ((int)templateOptions.EntityKind == EmbeddedTables.GetInt32(2))
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2)).ToString());
                else
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(24), ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(0)).ToString());

                // PrettyPrint decides which follow-up entry appears. When set, the indentation is
                // written; when clear, the CleanHtml flag is written instead, so the two never
                // appear together.
                if (templateOptions.PrettyPrint)
                {
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(182), StringResolver3.GetResourceString(46099));
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(281), templateOptions.Indentation);
                }
                else
                {
                    text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(182), StringResolver3.GetResourceString(46110));
                    if (templateOptions.CleanHtml)
                        text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(72), StringResolver3.GetResourceString(46099));
                    else
                        text += OptionLine.Build((FieldCode)EmbeddedTables.GetInt32(72), StringResolver3.GetResourceString(46110));
                }
            }
            // The closing is two resource strings. It is appended after the option entries, or
            // straight after the opening when the options are null.
            text += StringResolver3.GetResourceString(46126);
            text += StringResolver3.GetResourceString(46140);
            return text;
        }
    #endregion"WEB_Template_Save_Checking"
  }
}
