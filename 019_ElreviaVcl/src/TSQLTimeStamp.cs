using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A date and time of the SqlTimSt unit, field by field as a database hands it: year to second
    /// and the fractions of a second in milliseconds.
    /// </summary>
    [Serializable]
    public struct TSQLTimeStamp
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fractions;

        public void __Initialize__()
        {
        }

        public static TSQLTimeStamp FromObject(object AValue)
        {
            if (AValue is TSQLTimeStamp) return (TSQLTimeStamp)AValue;
            return Units.SqlTimSt.DateTimeToSQLTimeStamp((TDateTime)System.Convert.ToDateTime(AValue));
        }
    }

    /// <summary>A TSQLTimeStamp with the offset of its time zone from UTC.</summary>
    [Serializable]
    public struct TSQLTimeStampOffset
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fractions;
        public short TimeZoneHour;
        public short TimeZoneMinute;

        public void __Initialize__()
        {
        }

        public static TSQLTimeStampOffset FromObject(object AValue)
        {
            if (AValue is TSQLTimeStampOffset) return (TSQLTimeStampOffset)AValue;
            if (AValue is string) return Units.SqlTimSt.StrToSQLTimeStampOffset((string)AValue);
            DateTimeOffset Value = AValue is DateTimeOffset ? (DateTimeOffset)AValue : new DateTimeOffset(System.Convert.ToDateTime(AValue));
            return Units.SqlTimSt.FromDateTimeOffset(Value);
        }
    }
}
