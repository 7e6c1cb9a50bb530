// Stands in for the J# class library: java.text's number and message formats, on .NET's own
// number formatting.
using System.Globalization;
using System.Text;

namespace java.text
{
    /// <summary>Where a field lies in formatted text; the callers only pass it along.</summary>
    public class FieldPosition
    {
        private readonly int field;

        public FieldPosition(int field) { this.field = field; }

        public virtual int getField() { return field; }
    }

    /// <summary>Formats numbers by a pattern such as "###,###" or "#,##0.00".</summary>
    public class DecimalFormat
    {
        private readonly NumberFormatInfo info;
        private readonly string pattern;

        /// <summary>The grouping size is the count of digits after the last ',' of the integer part;
        /// the count of '0' or '#' after '.' gives the fraction digits ('0' always shown).</summary>
        public DecimalFormat(string pattern)
        {
            int dot = pattern.IndexOf('.');
            string integer = dot < 0 ? pattern : pattern.Substring(0, dot);
            string fraction = dot < 0 ? "" : pattern.Substring(dot + 1);
            int comma = integer.LastIndexOf(',');
            info = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            info.NumberGroupSizes = new[] { comma < 0 ? 0 : integer.Length - comma - 1 };
            var sb = new StringBuilder(comma < 0 ? "0" : "#,0");
            if (fraction.Length > 0)
            {
                sb.Append('.');
                foreach (char c in fraction)
                    if (c == '0' || c == '#') sb.Append(c);
            }
            this.pattern = sb.ToString();
        }

        public virtual string format(long number) { return number.ToString(pattern, info); }
        public virtual string format(double number) { return number.ToString(pattern, info); }

        public virtual java.lang.StringBuffer format(long number, java.lang.StringBuffer toAppendTo, FieldPosition pos)
        {
            return toAppendTo.append(format(number));
        }

        public virtual java.lang.StringBuffer format(double number, java.lang.StringBuffer toAppendTo, FieldPosition pos)
        {
            return toAppendTo.append(format(number));
        }
    }

    public class MessageFormat
    {
        /// <summary>Puts the arguments in place of {0}, {1} ...; text in single quotes is taken as it
        /// is and '' stands for one quote.</summary>
        public static string format(string pattern, object[] arguments)
        {
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { sb.Append('\''); i++; }
                    else quoted = !quoted;
                }
                else if (c == '{' && !quoted)
                {
                    int end = pattern.IndexOf('}', i);
                    string spec = pattern.Substring(i + 1, end - i - 1);
                    int comma = spec.IndexOf(',');
                    int index = int.Parse(comma < 0 ? spec.Trim() : spec.Substring(0, comma).Trim(), CultureInfo.InvariantCulture);
                    sb.Append(arguments != null && index < arguments.Length ? java.lang.JavaText.of(arguments[index]) : "{" + index + "}");
                    i = end;
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
