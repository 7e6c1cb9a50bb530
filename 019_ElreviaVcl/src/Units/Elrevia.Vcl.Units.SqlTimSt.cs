/*
 * Converts between the SQL time-stamp records, TDateTime, DateTimeOffset and text by copying the
 * date and time parts one by one through System.DateTime. An all-zero record stands for a null
 * time stamp. A zero year, month and day maps to a TDateTime of 0. Offsets split into a signed
 * hour and a minute, and text follows the current culture.
 */
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The SqlTimSt unit: conversions between TSQLTimeStamp(Offset), TDateTime and text, as the
    /// data framework's values call them.
    /// </summary>
    public sealed class SqlTimSt
    {
        /// <summary>
        /// A default record has every field 0, which SQLTimeStampToDateTime turns into a TDateTime
        /// of 0.
        /// </summary>
        public static TSQLTimeStamp NullSQLTimeStamp() => new TSQLTimeStamp();

        public static TSQLTimeStampOffset NullSQLTimeStampOffset() => new TSQLTimeStampOffset();

        public static TSQLTimeStamp DateTimeToSQLTimeStamp(TDateTime DateTime)
        {
            // Fractions receives milliseconds, so anything finer is dropped. For example,
            // 10:15:30.1237 gives Second 30 and Fractions 123.
            DateTime Value = (DateTime)DateTime;
            return new TSQLTimeStamp
            {
                Year = (short)Value.Year, Month = (ushort)Value.Month, Day = (ushort)Value.Day,
                Hour = (ushort)Value.Hour, Minute = (ushort)Value.Minute, Second = (ushort)Value.Second,
                Fractions = (uint)Value.Millisecond
            };
        }

        public static TDateTime SQLTimeStampToDateTime(TSQLTimeStamp DateTime)
        {
            if (DateTime.Year == 0 && DateTime.Month == 0 && DateTime.Day == 0) return (TDateTime)0;
            // Any other record goes through the DateTime constructor. It throws for out-of-range
            // parts, such as a month of 13, or a day of 0 when the month is set.
            return (TDateTime)new DateTime(DateTime.Year, DateTime.Month, DateTime.Day, DateTime.Hour, DateTime.Minute, DateTime.Second, (int)DateTime.Fractions);
        }

        internal static TSQLTimeStampOffset FromDateTimeOffset(DateTimeOffset Value)
        {
            // The offset splits into signed hours and unsigned minutes. For example, -05:30 gives
            // TimeZoneHour -5 and TimeZoneMinute 30, because Offset.Minutes is -30 and its sign is
            // dropped.
            return new TSQLTimeStampOffset
            {
                Year = (short)Value.Year, Month = (ushort)Value.Month, Day = (ushort)Value.Day,
                Hour = (ushort)Value.Hour, Minute = (ushort)Value.Minute, Second = (ushort)Value.Second,
                Fractions = (uint)Value.Millisecond,
                TimeZoneHour = (short)Value.Offset.Hours, TimeZoneMinute = (short)System.Math.Abs(Value.Offset.Minutes)
            };
        }

        /// <summary>The time stamp as text in Format (the short date and long time when empty), then its offset as +hh:mm.</summary>
        public static string SQLTimeStampOffsetToStr(string Format, TSQLTimeStampOffset DateTime)
        {
            DateTime Value = new DateTime(DateTime.Year, DateTime.Month, DateTime.Day, DateTime.Hour, DateTime.Minute, DateTime.Second, (int)DateTime.Fractions);
            string Text = string.IsNullOrEmpty(Format) ? Value.ToString(CultureInfo.CurrentCulture) : Value.ToString(Format, CultureInfo.CurrentCulture);
            // A +05:30 offset appends " +05:30" after a space. The hour is written as its absolute
            // value in two digits.
            return Text + (DateTime.TimeZoneHour < 0 ? " -" : " +") + System.Math.Abs((int)DateTime.TimeZoneHour).ToString("00") + ":" + DateTime.TimeZoneMinute.ToString("00");
        }

        public static TSQLTimeStampOffset StrToSQLTimeStampOffset(string S)
        {
            // Parse reads the text in the current culture and throws FormatException when it
            // cannot. Text without an offset takes the local zone's offset.
            return FromDateTimeOffset(DateTimeOffset.Parse(S, CultureInfo.CurrentCulture));
        }
    }
}
