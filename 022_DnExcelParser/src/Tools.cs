using System;
using Pass.AddIn.Core;

namespace DnExcelParser
{
    /// <summary>
    /// Helpers of the parser: column letters as numbers, cell text as numbers, and the line
    /// breaks that cells write as a backslash and n.
    /// </summary>
    internal static class Tools
    {
        /// <summary>
        /// The 1-based number of a column given by its letters ("A" 1, "Z" 26, "AA" 27); 0 when
        /// the text is no column name.
        /// </summary>
        public static int ConvertExcelColumnToInt(string column)
        {
            int result = 0;
            foreach (char c in column.Trim().ToUpperInvariant())
            {
                if (c < 'A' || c > 'Z')
                    return 0;
                result = result * 26 + (c - 'A' + 1);
            }
            return result;
        }

        /// <summary>
        /// The integer a cell shows; a text that is none is logged with the cell's address and
        /// counts as 0.
        /// </summary>
        public static int ConvertToInt(string text, string cell)
        {
            int value;
            if (int.TryParse(text.Trim(), out value))
                return value;
            if (AddInComponent.StaticApplicationTools != null)
                AddInComponent.StaticApplicationTools.WriteLog(string.Format(Properties.Resources.InvalidNumberInCell,
                    Properties.Resources.ExcelParserName, text, cell), ATLogType.ERROR);
            return 0;
        }

        /// <summary>A cell's backslash-n sequences as the tool's line breaks.</summary>
        public static string MapLineBreaks(string text)
        {
            return text.Replace("\\n", "\r\n");
        }

        /// <summary>
        /// The tool's line breaks written back as a backslash and n (style 0, the only one the
        /// parser asks for).
        /// </summary>
        public static string UnmapLineBreaks(string text, int style)
        {
            return text.Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
