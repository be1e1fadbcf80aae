using System;
using System.IO;
using System.Text;

public partial class TextCleaner {
    private bool TryApplyOption (FieldCode code, string value) {
        if (code == (FieldCode)EmbeddedTables.GetInt32(17)) {
            ValueAssigner.hht(this, value, ref settings.cxy);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(53)) {
            ValueAssigner.hht(this, value, ref settings.cxz);
            return true;
        }
        if (code == 0) {
            if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(3);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(87)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(87);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(39)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(39);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(5)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(5);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(4)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(4);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(7)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(7);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(82)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(82);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(6)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(6);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(19)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(19);
            } else if (value.Trim().ToUpper() == ((WordCleaner.OutputType)EmbeddedTables.GetInt32(36)).ToString()) {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(36);
            } else {
                settings.cwy = (WordCleaner.OutputType)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(14)) {
            ValueAssigner.hht(this, value, ref settings.cxq);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(3)) {
            settings.cww = PageRangeParser.hhv(value.Trim());
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(28)) {
            ValueAssigner.hht(this, value, ref settings.cwq);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(84)) {
            if (value.Trim().ToUpper() == StringResolver3.GetResourceString(89352)) {
                settings.cwr = StringResolver3.GetResourceString(89352);
            } else {
                settings.cwr = value.Trim();
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(68)) {
            ValueAssigner.hht(this, value, ref settings.cws);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(5)) {
            settings.cwz = SingletonHolder191.fry(value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(7)) {
            ValueAssigner.hht(this, value, ref settings.cxb);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(6)) {
            ValueAssigner.hht(this, value, ref settings.cxd);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(272)) {
            ValueAssigner.hht(this, value, ref settings.cxv);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(4)) {
            if (!int.TryParse(value, out settings.cxa)) {
                ErrorReporter.hbl(StringResolver3.GetResourceString(89372) + value + StringResolver3.GetResourceString(89556) + settings.cwo + StringResolver3.GetResourceString(89561), TextUtilities.FallbackValue, errorLog);
                settings.cxa = EmbeddedTables.GetInt32(250);
            }
            if (settings.cxa < 1 || settings.cxa > EmbeddedTables.GetInt32(95)) {
                ErrorReporter.hbl(StringResolver3.GetResourceString(89372) + value + StringResolver3.GetResourceString(89556) + settings.cwo + StringResolver3.GetResourceString(89599), TextUtilities.FallbackValue, errorLog);
                settings.cxa = EmbeddedTables.GetInt32(250);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(82)) {
            if (!int.TryParse(value, out settings.cxc)) {
                ErrorReporter.hbl(StringResolver3.GetResourceString(89517) + value + StringResolver3.GetResourceString(89556) + settings.cwo + StringResolver3.GetResourceString(89690), TextUtilities.FallbackValue, errorLog);
                settings.cxc = EmbeddedTables.GetInt32(216);
            }
            if (settings.cxc <= 0) {
                settings.cxc = EmbeddedTables.GetInt32(216);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(19)) {
            settings.cxj = ColorParser.hhx(value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(13)) {
            settings.cxk = value.Trim();
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(102)) {
            ValueAssigner.hht(this, value, ref settings.dap);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(215)) {
            if (value != null) {
                settings.daq = value;
                return true;
            }
            ErrorReporter.hbl(StringResolver3.GetResourceString(89712) + value + StringResolver3.GetResourceString(89556) + settings.cwo, TextUtilities.FallbackValue, errorLog);
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(205)) {
            if (value.Trim().ToUpper() == ((WordCleaner.FileNameCase)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.das = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(1);
            } else {
                if (value.Trim().ToUpper() == ((WordCleaner.FileNameCase)EmbeddedTables.GetInt32(2)).ToString()) {
                    settings.das = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(2);
                } else {
                    settings.das = (WordCleaner.FileNameCase)EmbeddedTables.GetInt32(0);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(110)) {
            ValueAssigner.hht(this, value, ref settings.dar);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(39)) {
            settings.cwx = ListParser.hhz(this, value);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(1)) {
            if (value.Trim().Length > 0) {
                settings.cxe = value;
                if (!Directory.Exists(value)) {
                    string message = StringResolver3.GetResourceString(89630) + settings.cwo + StringResolver3.GetResourceString(89642) + value + StringResolver3.GetResourceString(89811);
                    settings.cyb += message;
                    ErrorReporter.hbl(message, TextUtilities.PrimaryValue, errorLog);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(2)) {
            if (value.Trim().Length > 0) {
                settings.cxf = value;
                try {
                    if (!Path.IsPathRooted(settings.cxf)) {
                        settings.cxf = PathResolver.hib(this, settings.cxf);
                    } else {
                        if (!Directory.Exists(value)) {
                            string entry_error = StringResolver3.GetResourceString(89748) + settings.cwo + StringResolver3.GetResourceString(89642) + value + StringResolver3.GetResourceString(89811);
                            settings.cyb += entry_error;
                            ErrorReporter.hbl(entry_error, TextUtilities.PrimaryValue, errorLog);
                        }
                    }
                } catch (Exception ex) {
                    ErrorReporter.hbl(StringResolver3.GetResourceString(89760) + settings.cwo + StringResolver3.GetResourceString(89782) + value + StringResolver3.GetResourceString(89941) + ex.Message, TextUtilities.PrimaryValue, errorLog);
                }
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(289)) {
            settings.cxi = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(146)) {
            settings.cxg = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(87)) {
            settings.cxm = SingletonHolder420.gjp(value);
            if (settings.cxm == null) {
                settings.cxm = Encoding.UTF8;
            }
            if (settings.cxm == Encoding.Unicode) {
                settings.cxo = true;
            } else {
                settings.cxo = false;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(36)) {
            settings.cxn = SingletonHolder420.gjp(value);
            if (settings.cxn == null) {
                settings.cxn = new UTF8Encoding(false);
            }
            if (settings.cxn.CodePage == Encoding.Unicode.CodePage) {
                settings.cxp = true;
            } else {
                settings.cxp = false;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(11)) {
            settings.cxu = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(41)) {
            ValueAssigner.hht(this, value, ref settings.cxx);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(72)) {
            ValueAssigner.hht(this, value, ref settings.cxr);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(182)) {
            ValueAssigner.hht(this, value, ref settings.cxs);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(281)) {
            settings.cxt = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(23)) {
            ValueAssigner.hht(this, value, ref settings.cyc);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(16)) {
            if (int.TryParse(value, out settings.cwt)) { return true; }
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(24)) {
            if (value.Trim().ToUpper() == ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.cyd = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(2);
            } else if (value.Trim().ToUpper() == ((EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.cyd = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(1);
            } else {
                settings.cyd = (EntityConverter.ENTITY_TYPE)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(29)) {
            if (value.Trim().ToUpper() == ((WordCleaner.EndlineType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.cye = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.EndlineType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.cye = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(2);
            } else {
                settings.cye = (WordCleaner.EndlineType)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(58)) {
            settings.cyf = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(33)) {
            settings.cyg = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(62)) {
            settings.cyh = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(15)) {
            settings.cyi = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(71)) {
            ValueAssigner.hht(this, value, ref settings.cyj);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(118)) {
            ValueAssigner.hht(this, value, ref settings.cyk);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(47)) {
            settings.cyl = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(290)) {
            ValueAssigner.hht(this, value, ref settings.cyn);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(115)) {
            ValueAssigner.hht(this, value, ref settings.cys);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(237)) {
            ValueAssigner.hht(this, value, ref settings.cyr);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(103)) {
            ValueAssigner.hht(this, value, ref settings.cxh);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(291)) {
            ValueAssigner.hht(this, value, ref settings.cyt);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(150)) {
            ValueAssigner.hht(this, value, ref settings.cyu);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(56)) {
            ValueAssigner.hht(this, value, ref settings.cyv);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(221)) {
            ValueAssigner.hht(this, value, ref settings.cyw);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(249)) {
            ValueAssigner.hht(this, value, ref settings.cyx);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(292)) {
            ValueAssigner.hht(this, value, ref settings.cyz);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(86)) {
            ValueAssigner.hht(this, value, ref settings.cza);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(358)) {
            ValueAssigner.hht(this, value, ref settings.czb);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(140)) {
            ValueAssigner.hht(this, value, ref settings.czc);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(138)) {
            ValueAssigner.hht(this, value, ref settings.czd);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(141)) {
            ValueAssigner.hht(this, value, ref settings.cyo);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(155)) {
            if (value.Trim().ToUpper() == ((WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.cze = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.cze = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(2);
            } else {
                settings.cze = (WordCleaner.ApolloMathMode)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(285)) {
            ValueAssigner.hht(this, value, ref settings.czu);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(189)) {
            ValueAssigner.hht(this, value, ref settings.czv);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(108)) {
            ValueAssigner.hht(this, value, ref settings.czw);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(245)) {
            ValueAssigner.hht(this, value, ref settings.czx);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(260)) {
            ValueAssigner.hht(this, value, ref settings.czy);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(251)) {
            ValueAssigner.hht(this, value, ref settings.daa);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(286)) {
            if (value.Trim().ToUpper() == ((WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.czz = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.czz = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(2);
            } else {
                settings.czz = (WordCleaner.FixedHtmlPageAlignment)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(22)) {
            if (!double.TryParse(value, out settings.dab)) {
                ErrorReporter.hbl(StringResolver3.GetResourceString(89870) + value + StringResolver3.GetResourceString(90051) + settings.cwo + StringResolver3.GetResourceString(90069), TextUtilities.FallbackValue, errorLog);
                settings.dab = EmbeddedTables.GetDouble(8);
            }
            if (settings.dab < EmbeddedTables.GetDouble(7)) {
                settings.dab = EmbeddedTables.GetDouble(7);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(287)) {
            if (!double.TryParse(value, out settings.dad)) {
                ErrorReporter.hbl(StringResolver3.GetResourceString(90102) + value + StringResolver3.GetResourceString(90051) + settings.cwo + StringResolver3.GetResourceString(90029), TextUtilities.FallbackValue, errorLog);
                settings.dad = EmbeddedTables.GetDouble(15);
            }
            if (settings.dad < EmbeddedTables.GetDouble(3)) {
                settings.dad = EmbeddedTables.GetDouble(3);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(288)) {
            ValueAssigner.hht(this, value, ref settings.dae);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(54)) {
            ValueAssigner.hht(this, value, ref settings.daf);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(223)) {
            ValueAssigner.hht(this, value, ref settings.dac);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(282)) {
            ValueAssigner.hht(this, value, ref settings.czn);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(250)) {
            if (!double.TryParse(value, out settings.czp)) {
                NumericWarner.hid(this, value);
                settings.czp = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(283)) {
            if (!double.TryParse(value, out settings.czo)) {
                NumericWarner.hid(this, value);
                settings.czo = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(26)) {
            if (!double.TryParse(value, out settings.czq)) {
                NumericWarner.hid(this, value);
                settings.czq = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(89)) {
            if (!double.TryParse(value, out settings.czr)) {
                NumericWarner.hid(this, value);
                settings.czr = EmbeddedTables.GetDouble(8);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(172)) {
            if (!int.TryParse(value, out settings.czs)) {
                settings.czs = 0;
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(139)) {
            if (value.Trim().ToUpper() == ((WordCleaner.PageOrientation)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.czt = (WordCleaner.PageOrientation)EmbeddedTables.GetInt32(0);
            } else {
                settings.czt = (WordCleaner.PageOrientation)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(234)) {
            ValueAssigner.hht(this, value, ref settings.dag);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(262)) {
            ValueAssigner.hht(this, value, ref settings.dah);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(247)) {
            if (value.Trim().ToUpper() == ((WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.daj = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.daj = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(2);
            } else {
                settings.daj = (WordCleaner.ImagesSaveType)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(18)) {
            settings.dak = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(275)) {
            settings.dam = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(147)) {
            settings.dal = value;
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(196)) {
            ValueAssigner.hht(this, value, ref settings.dan);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(257)) {
            if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.dao = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.dao = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.dao = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(3);
            } else {
                settings.dao = (WordCleaner.HeadersAndFootersMode)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(159)) {
            if (value.Trim().ToUpper() == ((WordCleaner.ApolloListType)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.cyy = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.ApolloListType)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.cyy = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(2);
            } else {
                settings.cyy = (WordCleaner.ApolloListType)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(218)) {
            if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.czh = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.czh = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(1);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(3)).ToString()) {
                settings.czh = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(3);
            } else {
                settings.czh = (WordCleaner.PdfCompliance)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(119)) {
            if (value.Trim().ToUpper() == ((WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.czi = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(2);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.czi = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(1);
            } else {
                settings.czi = (WordCleaner.PdfFontEmbeddingMode)EmbeddedTables.GetInt32(0);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(284)) {
            ValueAssigner.hht(this, value, ref settings.czj);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(143)) {
            ValueAssigner.hht(this, value, ref settings.czk);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(248)) {
            ValueAssigner.hht(this, value, ref settings.czl);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(111)) {
            ValueAssigner.hht(this, value, ref settings.czm);
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(77)) {
            if (value.Trim().ToUpper() == ((WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.czf = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(2)).ToString()) {
                settings.czf = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(2);
            } else {
                settings.czf = (WordCleaner.PdfConversionMode)EmbeddedTables.GetInt32(1);
            }
            return true;
        }
        if (code == (FieldCode)EmbeddedTables.GetInt32(158)) {
            if (value.Trim().ToUpper() == ((WordCleaner.PropertyState)EmbeddedTables.GetInt32(0)).ToString()) {
                settings.czg = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(0);
            } else if (value.Trim().ToUpper() == ((WordCleaner.PropertyState)EmbeddedTables.GetInt32(1)).ToString()) {
                settings.czg = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(1);
            } else {
                settings.czg = (WordCleaner.PropertyState)EmbeddedTables.GetInt32(2);
            }
            return true;
        }
        return false;
    }
}
