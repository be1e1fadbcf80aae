// Stand-in for Aspose.Words (paid library, not used here): the label text ("1.", "a)", bullet) of each list
// paragraph, counted in document order from the numbering read with the document.
using System;
using System.Collections.Generic;
using System.Text;

namespace Aspose.Words
{
    internal static class ListLabels
    {
        public static Dictionary<Paragraph, string> Compute(Document document)
        {
            var labels = new Dictionary<Paragraph, string>();
            var counters = new Dictionary<int, int[]>();
            foreach (Paragraph paragraph in document.GetChildNodes(NodeType.Paragraph, true))
            {
                ListInfo list;
                if (paragraph.ListId <= 0 || !document.lists.TryGetValue(paragraph.ListId, out list))
                {
                    continue;
                }
                var level = Math.Max(0, Math.Min(8, paragraph.ListLevel));
                int[] count;
                if (!counters.TryGetValue(paragraph.ListId, out count))
                {
                    count = new int[9];
                    for (var i = 0; i < 9; i++)
                    {
                        count[i] = list.Starts[i] - 1;
                    }
                    counters[paragraph.ListId] = count;
                }
                count[level]++;
                for (var i = level + 1; i < 9; i++)
                {
                    count[i] = list.Starts[i] - 1;
                }
                labels[paragraph] = Label(list, level, count);
            }
            return labels;
        }

        public static bool IsBullet(Document document, Paragraph paragraph)
        {
            ListInfo list;
            return document.lists.TryGetValue(paragraph.ListId, out list) && list.Formats[Math.Max(0, Math.Min(8, paragraph.ListLevel))] == "bullet";
        }

        private static string Label(ListInfo list, int level, int[] count)
        {
            var format = list.Formats[level] ?? "decimal";
            var text = list.LevelTexts[level] ?? ("%" + (level + 1) + ".");
            if (format == "bullet")
            {
                return text.Length == 0 || (text[0] >= '\uF000' && text[0] <= '\uF0FF') ? "\u2022" : text;
            }
            if (format == "none")
            {
                return string.Empty;
            }
            var label = new StringBuilder(text);
            for (var i = 0; i <= level; i++)
            {
                label.Replace("%" + (i + 1), Number(Math.Max(1, count[i]), list.Formats[i] ?? "decimal"));
            }
            return label.ToString();
        }

        private static string Number(int value, string format)
        {
            switch (format)
            {
                case "lowerLetter":
                    return Letters(value).ToLowerInvariant();
                case "upperLetter":
                    return Letters(value);
                case "lowerRoman":
                    return Roman(value).ToLowerInvariant();
                case "upperRoman":
                    return Roman(value);
                case "decimalZero":
                    return value.ToString("00");
                default:
                    return value.ToString();
            }
        }

        private static string Letters(int value)
        {
            var letter = (char)('A' + (value - 1) % 26);
            return new string(letter, (value - 1) / 26 + 1);
        }

        private static string Roman(int value)
        {
            var numerals = new[] { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            var values = new[] { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            var result = new StringBuilder();
            for (var i = 0; i < values.Length; i++)
            {
                while (value >= values[i])
                {
                    result.Append(numerals[i]);
                    value -= values[i];
                }
            }
            return result.ToString();
        }
    }
}
