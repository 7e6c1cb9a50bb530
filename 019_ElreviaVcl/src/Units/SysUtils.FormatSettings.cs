/*
 * Converts dates, times and floating-point numbers to and from text using the formats and
 * separators held in a TFormatSettings. Formatting turns the separators of a Delphi format into
 * quoted text and hands the result to FormatDateTime. Parsing turns the same format into a .NET
 * custom format and calls DateTime.TryParseExact under the invariant culture. Floats go through an
 * invariant NumberFormatInfo with the settings' decimal separator swapped in. Every failed parse
 * throws ConvertError with the SysConst message and the text as given.
 */
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    // The SysUtils routines that take their formats and separators from a TFormatSettings instead
    // of the unit's globals.
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Each "/" becomes the date separator and each ":" the time separator, wrapped in double
        /// quotes, which is how Delphi formats mark literal text: with DateSeparator "." the format
        /// DD/MM/YYYY becomes DD"."MM"."YYYY.
        /// </summary>
        private static string SettingsFormat(string AFormat, TFormatSettings Settings)
        {
            return AFormat.Replace("/", "\"" + Settings.DateSeparator + "\"").Replace(":", "\"" + Settings.TimeSeparator + "\"");
        }

        /// <summary>A Delphi date or time format as a .NET one, for parsing: YYYY, MM, DD, hh, nn, ss, zzz.</summary>
        private static string NetFormat(string AFormat, TFormatSettings Settings)
        {
            // Only these tokens are rewritten. MM and ss already mean month and seconds in .NET.
            // nn must become mm because .NET mm means minutes, and hh becomes HH for the 24-hour
            // clock. Any other letters reach TryParseExact unchanged.
            string R = AFormat.Replace("YYYY", "yyyy").Replace("DD", "dd").Replace("nn", "mm").Replace("hh", "HH").Replace("zzz", "fff");
            // Single quotes mark literal text in a .NET format, so hh:nn:ss with TimeSeparator ":"
            // ends as HH':'mm':'ss.
            return R.Replace("/", "'" + Settings.DateSeparator + "'").Replace(":", "'" + Settings.TimeSeparator + "'");
        }

        private static TDateTime ParseWith(string S, string AFormat, TFormatSettings Settings)
        {
            DateTime LValue;
            // NoCurrentDateDefault puts a time-only string on day one of year 1 instead of today;
            // the next line relies on that to tell a time from a date.
            if (!DateTime.TryParseExact(S.Trim(), NetFormat(AFormat, Settings), CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out LValue))
                throw ConvertError(SysConst.SInvalidDateTime, S);
            // A time alone becomes a fraction of a day, so 18:00:00 gives 0.75. Any other value
            // goes through the TDateTime conversion and its ToOADate.
            return LValue.Year == 1 ? (double)LValue.TimeOfDay.Ticks / TimeSpan.TicksPerDay : ((TDateTime)LValue).ToOADate();
        }

        public static string DateToStr(TDateTime ADate, TFormatSettings Settings) => FormatDateTime(SettingsFormat(Settings.ShortDateFormat, Settings), ADate);

        public static string TimeToStr(TDateTime ATime, TFormatSettings Settings) => FormatDateTime(SettingsFormat(Settings.LongTimeFormat, Settings), ATime);

        /// <summary>
        /// Joins date and time with a single space, the same shape StrToDateTime parses.
        /// </summary>
        public static string DateTimeToStr(TDateTime ADateTime, TFormatSettings Settings) => FormatDateTime(SettingsFormat(Settings.ShortDateFormat + " " + Settings.LongTimeFormat, Settings), ADateTime);

        public static TDateTime StrToDate(string S, TFormatSettings Settings) => ParseWith(S, Settings.ShortDateFormat, Settings);

        public static TDateTime StrToTime(string S, TFormatSettings Settings) => ParseWith(S, Settings.LongTimeFormat, Settings);

        /// <summary>A date and time, or a date alone.</summary>
        public static TDateTime StrToDateTime(string S, TFormatSettings Settings)
        {
            // A trimmed string with no space is taken as a date alone; any space sends it to the
            // joined date-and-time format.
            return S.Trim().IndexOf(' ') < 0 ? StrToDate(S, Settings) : ParseWith(S, Settings.ShortDateFormat + " " + Settings.LongTimeFormat, Settings);
        }

        private static NumberFormatInfo NumberFormat(TFormatSettings Settings)
        {
            // The invariant NumberFormatInfo is read-only, so each call clones it before changing
            // it.
            NumberFormatInfo R = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            // A null or empty DecimalSeparator leaves the invariant ".".
            if (!string.IsNullOrEmpty(Settings.DecimalSeparator)) R.NumberDecimalSeparator = Settings.DecimalSeparator;
            return R;
        }

        /// <summary>
        /// G15 keeps at most 15 significant digits, so 0.1 + 0.2 prints as 0.3, or as 0,3 with a
        /// comma separator.
        /// </summary>
        public static string FloatToStr(double Value, TFormatSettings Settings) => Value.ToString("G15", NumberFormat(Settings));

        public static bool TryStrToFloat(string S, out double Value, TFormatSettings Settings)
        {
            // NumberStyles.Float accepts surrounding spaces, a leading sign, a decimal point and
            // an exponent, but no group separators. On failure it returns false and leaves Value
            // at 0.
            return double.TryParse(S, NumberStyles.Float, NumberFormat(Settings), out Value);
        }

        public static double StrToFloat(string S, TFormatSettings Settings)
        {
            double Result;
            if (!TryStrToFloat(S, out Result, Settings))
                throw ConvertError(SysConst.SInvalidFloat, S);
            return Result;
        }
    }
}
