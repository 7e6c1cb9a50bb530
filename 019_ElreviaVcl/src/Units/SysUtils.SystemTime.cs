using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>Keeps the date part of ADateTime and takes the time of day of NewTime.</summary>
        public static void ReplaceTime(ref TDateTime ADateTime, TDateTime NewTime)
        {
            double Date = TDateTime.op_Trunc(ADateTime);
            double Time = System.Math.Abs((double)NewTime - TDateTime.op_Trunc(NewTime));
            ADateTime = Date >= 0 ? Date + Time : Date - Time;
        }

        /// <summary>Keeps the time of day of ADateTime and takes the date of NewDate.</summary>
        public static void ReplaceDate(ref TDateTime ADateTime, TDateTime NewDate)
        {
            TDateTime Result = NewDate;
            ReplaceTime(ref Result, ADateTime);
            ADateTime = Result;
        }

        /// <summary>A date and time as the system's record (day of week 0 for Sunday).</summary>
        public static void DateTimeToSystemTime(TDateTime ADateTime, ref _SYSTEMTIME SystemTime)
        {
            ushort DOW = 0;
            DecodeDateFully(ADateTime, ref SystemTime.wYear, ref SystemTime.wMonth, ref SystemTime.wDay, ref DOW);
            SystemTime.wDayOfWeek = (ushort)(DOW - 1);
            DecodeTime(ADateTime, ref SystemTime.wHour, ref SystemTime.wMinute, ref SystemTime.wSecond, ref SystemTime.wMilliseconds);
        }

        public static TDateTime SystemTimeToDateTime(_SYSTEMTIME SystemTime)
        {
            return (double)EncodeDate(SystemTime.wYear, SystemTime.wMonth, SystemTime.wDay)
                + EncodeTime(SystemTime.wHour, SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds);
        }
    }
}
