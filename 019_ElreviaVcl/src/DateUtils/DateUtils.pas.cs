using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.RTLConsts;
using static Elrevia.Vcl.Units.SysUtils;
namespace Elrevia.Vcl.DateUtils {
public class Unit {
public const byte DaysPerWeek = 7;
public const byte WeeksPerFortnight = 2;
public const byte MonthsPerYear = 12;
public const byte YearsPerDecade = 10;
public const byte YearsPerCentury = 100;
public const ushort YearsPerMillennium = 1000;
public const byte DayMonday = 1;
public const byte DayTuesday = 2;
public const byte DayWednesday = 3;
public const byte DayThursday = 4;
public const byte DayFriday = 5;
public const byte DaySaturday = 6;
public const byte DaySunday = 7;
/// <summary>
/// Fractions of a day, because a TDateTime counts whole days in its integer part and time of day in
/// its fraction. 1/24 = 0.041666..., 1/1440, 1/86400.
/// </summary>
public const double OneHour = 0.041666666666666664;
public const double OneMinute = 0.0006944444444444445;
public const double OneSecond = 1.1574074074074073e-5;
/* 1/(24*60*60) )  */
public const double OneMillisecond = (1.1574074074074074e-8);
/* 1/(24*60*60*1000) )  */
public static readonly ushort[] DaysPerYear = new ushort[]{
365, 
366};
/// <summary>
/// A sentinel for the Recode routines: a field passed as 65535 keeps its decoded value.
/// </summary>
public const ushort RecodeLeaveFieldAsIs = (65535);
/// <summary>
/// 365.25 / 12. The span functions divide by these, so YearSpan and MonthSpan are approximate.
/// </summary>
public static double ApproxDaysPerMonth = (30.4375);
/* (365.25 * 24 * 60 * 60 * 1000) / (12 * 24 * 60 * 60 * 1000) */
public static double ApproxDaysPerYear = (365.25);
/// <summary>
/// Indexed by DecodeDateFully's day of week minus 1, where 1 = Sunday. Entry 0 maps Sunday to 7.
/// </summary>
internal static readonly ushort[] IsoDayOfWeek = new ushort[]{
7, 
1, 
2, 
3, 
4, 
5, 
6};
/// <summary>
/// Added to a Modified Julian Date to give a Julian Date, and subtracted for the other direction.
/// </summary>
internal static TDateTime ModifiedJulianBase = (TDateTime)(2.4000005e+6);
/*
  extract the Date part from a DateTime
*/
public static TDateTime DateOf([In] TDateTime AValue) {
TDateTime Result = default;
  Result = (TDateTime)(TDateTime.op_Trunc(AValue));
  return Result;
}

/*
  extract the Time part from a DateTime
*/
public static TDateTime TimeOf([In] TDateTime AValue) {
TDateTime Result = default;
  Result = (TDateTime)(Elrevia.Delphi.Units.System.Frac((double)AValue));
  return Result;
}

/*
  returns whether a given date is in a leap year
*/
public static bool IsInLeapYear([In] TDateTime AValue) {
bool Result = default;
  Result = IsLeapYear(YearOf(AValue));
  return Result;
}

/*
  returns whether a given time is after noon
*/
public static bool IsPM([In] TDateTime AValue) {
bool Result = default;
  Result = (HourOf(AValue) >= (uint)(12));
  return Result;
} 

/* =====================================================================
 *
 *                       Date Validity Checks
 *
 * ===================================================================== */
/*
  returns whether the supplied date element values are valid
*/
public static bool IsValidDate([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay) {
bool Result = default;
  // The day is checked against the real month length, so February 29 is valid only in leap years.
  if ((AYear < 1) || (AYear > 9999) || (AMonth < 1) || (AMonth > 12) || (ADay < 1) || ((uint)ADay > DaysInAMonth(AYear, AMonth))) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/*
  returns whether the supplied time element values are valid
*/
public static bool IsValidTime([In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond) {
bool Result = default;
  // 24:00:00.000 is accepted as a valid end-of-day time, even though every other value needs the
  // hour to be below 24.
  if (((AHour >= 24) || (AMinute >= 60) || (ASecond >= 60) || (AMilliSecond >= 1000)) && ((AHour != 24) || (AMinute != 0) || (ASecond != 0) || (AMilliSecond != 0))) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/*
  returns whether the supplied date and time element values are valid
*/
public static bool IsValidDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond) {
bool Result = default;
  if (((!IsValidDate(AYear, AMonth, ADay)) || (!IsValidTime(AHour, AMinute, ASecond, AMilliSecond)))) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/*
  returns whether the supplied date element values are valid
*/
public static bool IsValidDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek) {
bool Result = default;
  // Any week from 1 to 5 is accepted for any month, without checking that the date exists. The
  // encoder can therefore roll into the next month.
  if ((AYear < 1) || (AYear > 9999) || (AMonth < 1) || (AMonth > 12) || (AWeekOfMonth < 1) || (AWeekOfMonth > 5) || (ADayOfWeek < 1) || (ADayOfWeek > 7)) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/*
  returns whether the supplied date element values are valid
*/
public static bool IsValidDateDay([In] ushort AYear, [In] ushort ADayOfYear) {
bool Result = default;
  if ((AYear < 1) || (AYear > 9999) || (ADayOfYear < 1) || ((uint)ADayOfYear > DaysInAYear(AYear))) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/*
  returns whether the supplied date element values are valid
*/
public static bool IsValidDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In] ushort ADayOfWeek) {
bool Result = default;
  // The week limit is 52 or 53 depending on the year. WeeksInAYear encodes January 1, so the year
  // bounds are tested first and the || stops the check before an out-of-range year reaches it.
  if ((AYear < 1) || (AYear > 9999) || (AWeekOfYear < 1) || ((uint)AWeekOfYear > (uint)WeeksInAYear(AYear)) || (ADayOfWeek < 1) || (ADayOfWeek > 7)) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
} 

/* =====================================================================
 *
 *                       Year/Month/Week Info
 *
 * ===================================================================== */
/*
  Returns the number of days in the year specified by aValue
*/
public static ushort DaysInYear([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(DaysInAYear(YearOf(AValue)));
  return Result;
}

/*
  Returns the number of days in a given year
*/
public static ushort DaysInAYear([In] ushort AYear) {
ushort Result = default;
  Result = (ushort)(DaysPerYear[IsLeapYear(AYear) ? 1 : 0]);
  return Result;
}

/*
  Returns the number of days in the month specified by aValue
*/
public static ushort DaysInMonth([In] TDateTime AValue) {
ushort Result = default;
ushort AYear = default, AMonth = default, ADay = default;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  Result = (ushort)(DaysInAMonth(AYear, AMonth));
  return Result;
}

/*
  Returns the number of days in a month for a given year
*/
public static ushort DaysInAMonth([In] ushort AYear, [In] ushort AMonth) {
ushort Result = default;
  // The row index is 1 only for a leap year with AMonth = 2. AMonth must be 1..12, because month 0
  // reads index -1 and the runtime throws.
  Result = (ushort)(MonthDays[IsLeapYear(AYear) && (AMonth == 2) ? 1 : 0][AMonth - 1]);
  return Result;
}

/*
  Returns the number of weeks in the year specified by aValue
*/
public static ushort WeeksInYear([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(WeeksInAYear(YearOf(AValue)));
  return Result;
}

/*
  Returns the number of weeks in a given year
*/
public static ushort WeeksInAYear([In] ushort AYear) {
ushort Result = default;
ushort ADayOfTheWeek = default;
  Result = 52;
  ADayOfTheWeek = (ushort)(DayOfTheWeek(EncodeDate(AYear, 1, 1)));
  // A year has 53 ISO weeks when January 1 is a Thursday, or a Wednesday in a leap year. Every
  // other year has 52.
  if (((ADayOfTheWeek == 4) || ((ADayOfTheWeek == 3) && IsLeapYear(AYear)))) {
    Result++;
  }
  return Result;
} 

public static TDateTime Today() {
TDateTime Result = default;
  Result = Date();
  return Result;
}

public static TDateTime Yesterday() {
TDateTime Result = default;
  Result = Date() - 1;
  return Result;
}

public static TDateTime Tomorrow() {
TDateTime Result = default;
  Result = Date() + 1;
  return Result;
} 

/* =====================================================================
 *
 *                       Period Checks
 *
 * ===================================================================== */
/*
  Returns whether the supplied date is within the current day (ToDay)
  The current day starts at 00:00:00.000 and ends at 23:59:59.999
*/
public static bool IsToday([In] TDateTime AValue) {
bool Result = default;
  Result = IsSameDay(AValue, Date());
  return Result;
}

/*
  Returns whether the supplied dates fall within the same day
*/
public static bool IsSameDay([In] TDateTime AValue, [In] TDateTime ABasis) {
bool Result = default;
  // A half-open day: values from trunc(ABasis) up to but not including the next midnight count as
  // the same day.
  if (((AValue < (TDateTime)(TDateTime.op_Trunc(ABasis))) || (AValue >= (TDateTime)(TDateTime.op_Trunc(ABasis) + 1L)))) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
} 

/* =====================================================================
 *
 *                       Partial Extractions
 *
 * ===================================================================== */
/*
  return the individual year (1-9999), month, week, and day-of-month
  parts of aValue encoded as a TDateTime value
*/
public static ushort YearOf([In] TDateTime AValue) {
ushort Result = default;
ushort AYear = default, AMonth = default, ADay = default;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  Result = AYear;
  return Result;
}

public static ushort MonthOf([In] TDateTime AValue) {
ushort Result = default;
ushort AYear = default, AMonth = default, ADay = default;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  Result = AMonth;
  return Result;
}

public static ushort WeekOf([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(WeekOfTheYear(AValue));
  return Result;
}

public static ushort DayOf([In] TDateTime AValue) {
ushort Result = default;
ushort AYear = default, AMonth = default, ADay = default;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  Result = ADay;
  return Result;
}

/*
  Return the individual hour (0-23), minute, second and
  millisecond parts of a TDateTime value
*/
public static ushort HourOf([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = AHour;
  return Result;
}

public static ushort MinuteOf([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = AMinute;
  return Result;
}

public static ushort SecondOf([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = ASecond;
  return Result;
}

public static ushort MilliSecondOf([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = AMilliSecond;
  return Result;
} 

/* =====================================================================
 *
 *                       Encode/Decode Helpers
 *
 * ===================================================================== */
/* -------- Encode/Decode Helpers: Common Period Boundaries ----------- */
/*
  return the date for the first day within the specified period
*/
public static TDateTime StartOfTheYear([In] TDateTime AValue) {
TDateTime Result = default;
  Result = EncodeDate(YearOf(AValue), 1, 1);
  return Result;
}

/*
  return the date for the last day within the specified period
*/
public static TDateTime EndOfTheYear([In] TDateTime AValue) {
TDateTime Result = default;
  Result = EndOfTheDay(EncodeDate(YearOf(AValue), 12, 31));
  return Result;
}

/*
  return the date for the first day within the specified period;
  e.g. StartOfTheMonth (2000-3-27) = 2000-3-1
*/
public static TDateTime StartOfTheMonth([In] TDateTime AValue) {
TDateTime Result = default;
  ushort Y = default, M = default, D = default;
  
  DecodeDate(AValue, ref Y, ref M, ref D);
  Result = EncodeDate(Y, M, 1);
  return Result;
}

/*
  return the date for the last day within the specified period
*/
public static TDateTime EndOfTheMonth([In] TDateTime AValue) {
TDateTime Result = default;
  ushort Y = default, M = default, D = default;
  
  DecodeDate(AValue, ref Y, ref M, ref D);
  Result = EndOfTheDay(EncodeDate(Y, M, DaysInAMonth(Y, M)));
  return Result;
}

/*
  return the date for the first day within the specified period;
  e.g. if StartOfTheWeek (2000-3-27) = 2000-3-27
*/
public static TDateTime StartOfTheWeek([In] TDateTime AValue) {
TDateTime Result = default;
  // Goes back to the Monday of the same week, because DayOfTheWeek is 1 on Monday. Truncation
  // drops the time, so the result is at midnight.
  Result = (TDateTime)(TDateTime.op_Trunc(AValue) - (DayOfTheWeek(AValue) - 1));
  return Result;
}

/*
  return the date for the last day within the specified period
*/
public static TDateTime EndOfTheWeek([In] TDateTime AValue) {
TDateTime Result = default;
  Result = EndOfTheDay(StartOfTheWeek(AValue) + 6);
  return Result;
}

public static TDateTime StartOfTheDay([In] TDateTime AValue) {
TDateTime Result = default;
  Result = (TDateTime)(TDateTime.op_Trunc(AValue));
  return Result;
}

public static TDateTime EndOfTheDay([In] TDateTime AValue) {
TDateTime Result = default;
  // Sets the time to 23:59:59.999 and keeps the date, through RecodeDateTime. An invalid date
  // raises an error there.
  Result = RecodeTime(AValue, 23, 59, 59, 999);
  return Result;
}

/* ------------------ Encode/Decode Helpers: General ------------------ */
/*
  return the date for the first day within the specified period
*/
public static TDateTime StartOfAYear([In] ushort AYear) {
TDateTime Result = default;
  Result = EncodeDate(AYear, 1, 1);
  return Result;
}

/*
  return the date for the last day within the specified period
*/
public static TDateTime EndOfAYear([In] ushort AYear) {
TDateTime Result = default;
  Result = EndOfTheDay(EncodeDate(AYear, 12, 31));
  return Result;
}

/*
  return the date for the first day within the specified period;
  e.g. StartOfAMonth (2000, 3) = 2000-3-1
*/
public static TDateTime StartOfAMonth([In] ushort AYear, [In] ushort AMonth) {
TDateTime Result = default;
  Result = EncodeDate(AYear, AMonth, 1);
  return Result;
}

/*
  Returns the last day of the supplied month
  e.g. EndOfAMonth (2000, 6) = 2000-6-30
*/
public static TDateTime EndOfAMonth([In] ushort AYear, [In] ushort AMonth) {
TDateTime Result = default;
  Result = EndOfTheDay(EncodeDate(AYear, AMonth, DaysInAMonth(AYear, AMonth)));
  return Result;
}

/*
  return the  date for the beginning of the week
  e.g. if AYear, AWeek, 1 = 2000-3-27 then StartOfAWeek (2000, 13) = 2000-3-27
*/
public static TDateTime StartOfAWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)(1))] ushort ADayOfWeek) {
TDateTime Result = default;
  Result = EncodeDateWeek(AYear, AWeekOfYear, ADayOfWeek);
  return Result;
}

/*
  Returns the last day of the supplied week
*/
public static TDateTime EndOfAWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)(7))] ushort ADayOfWeek) {
TDateTime Result = default;
  Result = EndOfTheDay(EncodeDateWeek(AYear, AWeekOfYear, ADayOfWeek));
  return Result;
}

public static TDateTime StartOfADay([In] ushort AYear, [In] ushort ADayOfYear) {
TDateTime Result = default;
  Result = EncodeDateDay(AYear, ADayOfYear);
  return Result;
}

public static TDateTime EndOfADay([In] ushort AYear, [In] ushort ADayOfYear) {
TDateTime Result = default;
  Result = EndOfTheDay(EncodeDateDay(AYear, ADayOfYear));
  return Result;
}

public static TDateTime StartOfADay([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay) {
TDateTime Result = default;
  // StartOfAMonth checks year and month, but the day is added without a check. A day past the
  // month end rolls into the next month.
  Result = StartOfAMonth(AYear, AMonth) + ADay - 1;
  return Result;
}

public static TDateTime EndOfADay([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay) {
TDateTime Result = default;
  Result = EndOfTheDay(StartOfAMonth(AYear, AMonth) + ADay - 1);
  return Result;
} 

/* =====================================================================
 *
 *                       Encode/Decode Helpers
 *
 * ===================================================================== */
/* ------------------- Encode/Decode Helpers: Year/Month/Week ------------------- */
/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort MonthOfTheYear([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(MonthOf(AValue));
  return Result;
}

/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort WeekOfTheYear([In] TDateTime AValue) {
ushort Result = default;
  ushort AYear = default, AWeekOfYear = default, ADayOfWeek = default;
  
  DecodeDateWeek(AValue, out AYear, out AWeekOfYear, out ADayOfWeek);
  Result = AWeekOfYear;
  return Result;
}

public static ushort WeekOfTheYear([In] TDateTime AValue, ref ushort AYear) {
ushort Result = default;
  ushort AWeekOfYear = default, ADayOfWeek = default;
  
  DecodeDateWeek(AValue, out AYear, out AWeekOfYear, out ADayOfWeek);
  Result = AWeekOfYear;
  return Result;
}

public static ushort DayOfTheYear([In] TDateTime AValue) {
ushort Result = default;
  // Whole days since January 1 at midnight, plus 1, so January 1 gives 1. The cast truncates, so
  // the time of day is ignored.
  Result = (ushort)((long)(double)(AValue - StartOfTheYear(AValue)) + 1L);
  return Result;
}

public static ushort HourOfTheYear([In] TDateTime AValue) {
ushort Result = default;
  // HourOfTheYear is a ushort. Day 366 at 23:00 gives 8783, which fits.
  Result = (ushort)(HourOf(AValue) + ((DayOfTheYear(AValue) - 1) * 24));
  return Result;
}

public static uint MinuteOfTheYear([In] TDateTime AValue) {
uint Result = default;
  Result = MinuteOf(AValue) + (HourOfTheYear(AValue) * 60u);
  return Result;
}

public static uint SecondOfTheYear([In] TDateTime AValue) {
uint Result = default;
  Result = SecondOf(AValue) + (MinuteOfTheYear(AValue) * 60u);
  return Result;
}

public static long MilliSecondOfTheYear([In] TDateTime AValue) {
long Result = default;
  Result = MilliSecondOf(AValue) + ((long)(SecondOfTheYear(AValue)) * 1000);
  return Result;
}

/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort WeekOfTheMonth([In] TDateTime AValue) {
ushort Result = default;
  ushort AYear = default, AMonth = default, ANthDayOfWeek = default, 
  ADayOfWeek = default;
  
  DecodeDateMonthWeek(AValue, out AYear, out AMonth, out ANthDayOfWeek, out ADayOfWeek);
  Result = ANthDayOfWeek;
  return Result;
}

public static ushort WeekOfTheMonth([In] TDateTime AValue, ref ushort AYear, ref ushort AMonth) {
ushort Result = default;
  ushort ANthDayOfWeek = default, ADayOfWeek = default;
  
  DecodeDateMonthWeek(AValue, out AYear, out AMonth, out ANthDayOfWeek, out ADayOfWeek);
  Result = ANthDayOfWeek;
  return Result;
}

public static ushort DayOfTheMonth([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(DayOf(AValue));
  return Result;
}

public static ushort HourOfTheMonth([In] TDateTime AValue) {
ushort Result = default;
  // Arithmetic is done in int before the cast to ushort. Wrapping is possible in MinuteOfTheMonth:
  // day 31 at 23:59 is 44639, which still fits.
  Result = (ushort)(HourOf(AValue) + ((DayOfTheMonth(AValue) - 1) * 24));
  return Result;
}

public static ushort MinuteOfTheMonth([In] TDateTime AValue) {
ushort Result = default;
  // Maximum 744 hours * 60 = 44640, which stays below 65536.
  Result = (ushort)(MinuteOf(AValue) + (HourOfTheMonth(AValue) * 60));
  return Result;
}

public static uint SecondOfTheMonth([In] TDateTime AValue) {
uint Result = default;
  Result = SecondOf(AValue) + (MinuteOfTheMonth(AValue) * 60u);
  return Result;
}

public static uint MilliSecondOfTheMonth([In] TDateTime AValue) {
uint Result = default;
  Result = MilliSecondOf(AValue) + (SecondOfTheMonth(AValue) * 1000u);
  return Result;
}

/*
  Returns the day of the week that the supplied value represents
  e.g. "EncodeDate (2000, 2, 28)" encodes the value to be the
    date "Monday, 28 February 2000", and "DayOfTheWeek()" returns 1
    (where Tuesday = 2 and so forth)
*/
public static ushort DayOfTheWeek([In] TDateTime AValue) {
ushort Result = default;
  // The timestamp day count modulo 7, shifted into 1..7, gives Monday = 1 .. Sunday = 7. The
  // example above this method says that 2000-02-28 gives 1.
  Result = (ushort)(((DateTimeToTimeStamp(AValue).Date - 1) % 7 + 1));
  return Result;
}

public static ushort HourOfTheWeek([In] TDateTime AValue) {
ushort Result = default;
  Result = (ushort)(HourOf(AValue) + ((DayOfTheWeek(AValue) - 1) * 24));
  return Result;
}

public static ushort MinuteOfTheWeek([In] TDateTime AValue) {
ushort Result = default;
  // A week has at most 168 hours * 60 = 10080 minutes, which fits in a ushort.
  Result = (ushort)(MinuteOf(AValue) + (HourOfTheWeek(AValue) * 60));
  return Result;
}

public static uint SecondOfTheWeek([In] TDateTime AValue) {
uint Result = default;
  Result = SecondOf(AValue) + (MinuteOfTheWeek(AValue) * 60u);
  return Result;
}

public static uint MilliSecondOfTheWeek([In] TDateTime AValue) {
uint Result = default;
  Result = MilliSecondOf(AValue) + (SecondOfTheWeek(AValue) * 1000u);
  return Result;
}

/* ---------------------- Encode/Decode Helpers: Day --------------------- */
/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort HourOfTheDay([In] TDateTime AValue) {
ushort Result = default;
  Result = HourOf(AValue);
  return Result;
}

public static ushort MinuteOfTheDay([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (ushort)(AMinute + (AHour * 60));
  return Result;
}

public static uint SecondOfTheDay([In] TDateTime AValue) {
uint Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (uint)(ASecond) + ((AMinute + AHour * 60u) * 60u);
  return Result;
}

public static uint MilliSecondOfTheDay([In] TDateTime AValue) {
uint Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (uint)(AMilliSecond) + ((ASecond + (AMinute + AHour * 60u) * 60u) * 1000u);
  return Result;
}

/* ------------------- Encode/Decode Helpers: Hour ------------------- */
/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort MinuteOfTheHour([In] TDateTime AValue) {
ushort Result = default;
  Result = MinuteOf(AValue);
  return Result;
}

public static ushort SecondOfTheHour([In] TDateTime AValue) {
ushort Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (ushort)(ASecond + (AMinute * 60));
  return Result;
}

public static uint MilliSecondOfTheHour([In] TDateTime AValue) {
uint Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (uint)(AMilliSecond) + ((ASecond + AMinute * 60u) * 1000u);
  return Result;
}

/* ------------------- Encode/Decode Helpers: Minute ------------------- */
/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort SecondOfTheMinute([In] TDateTime AValue) {
ushort Result = default;
  Result = SecondOf(AValue);
  return Result;
}

public static uint MilliSecondOfTheMinute([In] TDateTime AValue) {
uint Result = default;
  ushort AHour = default, AMinute = default, ASecond = default, 
  AMilliSecond = default;
  
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
  Result = (uint)(AMilliSecond) + ASecond * 1000u;
  return Result;
}

/* ------------------- Encode/Decode Helpers: Second ------------------- */
/*
  Returns the relevant portion of the DateTime aValue
*/
public static ushort MilliSecondOfTheSecond([In] TDateTime AValue) {
ushort Result = default;
  Result = MilliSecondOf(AValue);
  return Result;
} 

/* === Date/Time Within Period Check Functions === */
public static bool WithinPastYears([In] TDateTime ANow, [In] TDateTime AThen, [In] int AYears) {
bool Result = default;
  Result = (YearsBetween(ANow, AThen) <= AYears);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of month
*/
public static bool WithinPastMonths([In] TDateTime ANow, [In] TDateTime AThen, [In] int AMonths) {
bool Result = default;
  Result = (MonthsBetween(ANow, AThen) <= AMonths);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of weeks
*/
public static bool WithinPastWeeks([In] TDateTime ANow, [In] TDateTime AThen, [In] int AWeeks) {
bool Result = default;
  Result = (WeeksBetween(ANow, AThen) <= AWeeks);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of days
*/
public static bool WithinPastDays([In] TDateTime ANow, [In] TDateTime AThen, [In] int ADays) {
bool Result = default;
  Result = (DaysBetween(ANow, AThen) <= ADays);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of hours
*/
public static bool WithinPastHours([In] TDateTime ANow, [In] TDateTime AThen, [In] long AHours) {
bool Result = default;
  Result = (HoursBetween(ANow, AThen) <= AHours);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of minutes
*/
public static bool WithinPastMinutes([In] TDateTime ANow, [In] TDateTime AThen, [In] long AMinutes) {
bool Result = default;
  Result = (MinutesBetween(ANow, AThen) <= AMinutes);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of seconds
*/
public static bool WithinPastSeconds([In] TDateTime ANow, [In] TDateTime AThen, [In] long ASeconds) {
bool Result = default;
  Result = (SecondsBetween(ANow, AThen) <= ASeconds);
  return Result;
}

/*
  Returns a boolean to indicate if the two date is or is not
    more than within a given number of milli-seconds
*/
public static bool WithinPastMilliSeconds([In] TDateTime ANow, [In] TDateTime AThen, [In] long AMilliSeconds) {
bool Result = default;
  Result = (MilliSecondsBetween(ANow, AThen) <= AMilliSeconds);
  return Result;
} 

/* === Time Between Date/Time Helper Functions === */
public static int YearsBetween([In] TDateTime ANow, [In] TDateTime AThen) {
int Result = default;
  Result = (int)(YearSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of months between two dates (approx)
  e.g if MonthsBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 24
  then "now" is between 24 & 25 months after the 1st January 1999
*/
public static int MonthsBetween([In] TDateTime ANow, [In] TDateTime AThen) {
int Result = default;
  Result = (int)(MonthSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of weeks between two dates
  e.g if WeeksBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 24
  then "now" is between 24 & 25 weeks after the 1st January 1999
*/
public static int WeeksBetween([In] TDateTime ANow, [In] TDateTime AThen) {
int Result = default;
  Result = (int)(WeekSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of days between two dates
  e.g if DaysBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 24
  then "now" is between 24 & 25 days after the 1st January 1999
*/
public static int DaysBetween([In] TDateTime ANow, [In] TDateTime AThen) {
int Result = default;
  Result = (int)(DaySpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of hours between two dates
  e.g if HoursBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 24
  then "now" is between 24 & 25 hours after the 1st January 1999
*/
public static long HoursBetween([In] TDateTime ANow, [In] TDateTime AThen) {
long Result = default;
  Result = (long)(HourSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of minutes between two dates
  e.g if MinutesBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 2400
  then "now" is between 2400 & 2401 minutes after the 1st January 1999
*/
public static long MinutesBetween([In] TDateTime ANow, [In] TDateTime AThen) {
long Result = default;
  Result = (long)(MinuteSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of seconds between two dates
  e.g if SecondsBetween (now, EncodeDateTime (1999, 1, 1, 0, 0, 0, 0) ) = 86400
  then "now" is between 86400 & 86401 seconds after the 1st January 1999
*/
public static long SecondsBetween([In] TDateTime ANow, [In] TDateTime AThen) {
long Result = default;
  Result = (long)(SecondSpan(ANow, AThen));
  return Result;
}

/*
  Returns the number of milli-seconds between two dates
*/
public static long MilliSecondsBetween([In] TDateTime ANow, [In] TDateTime AThen) {
long Result = default;
  Result = (long)(MilliSecondSpan(ANow, AThen));
  return Result;
} 

/* === Time Between Date/Time Span Functions === */
internal static double SpanOfNowAndThen([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  // Always returns the absolute difference in days, so the order of the arguments does not matter
  // for any span or Between function.
  if (ANow < AThen) {
    Result = AThen - ANow;
  }
  else {
    Result = ANow - AThen;
  }
  return Result;
}

/* raises an overflow when a floating point result is not a finite number */
internal static double CheckFinite([In] double AValue) {
  if (double.IsNaN(AValue) || double.IsInfinity(AValue)) {
    throw new OverflowException();
  }
  return AValue;
}

public static double YearSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  // The division is approximate; Between then truncates the result toward zero.
  Result = CheckFinite(DaySpan(ANow, AThen) / ApproxDaysPerYear);
  return Result;
}

public static double MonthSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(DaySpan(ANow, AThen) / ApproxDaysPerMonth);
  return Result;
}

public static double WeekSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(DaySpan(ANow, AThen) / DaysPerWeek);
  return Result;
}

public static double DaySpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = SpanOfNowAndThen(ANow, AThen);
  return Result;
}

public static double HourSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(24 * SpanOfNowAndThen(ANow, AThen));
  return Result;
}

public static double MinuteSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(1440 * SpanOfNowAndThen(ANow, AThen));
  return Result;
}

public static double SecondSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(86400 * SpanOfNowAndThen(ANow, AThen));
  return Result;
}

public static double MilliSecondSpan([In] TDateTime ANow, [In] TDateTime AThen) {
double Result = default;
  Result = CheckFinite(8.64e7 * SpanOfNowAndThen(ANow, AThen));
  return Result;
} 

/* === Date/Time Encode/Decode Helper Functions === */
public static TDateTime IncYear([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfYears) {
TDateTime Result = default;
  Result = IncMonth(AValue, ANumberOfYears * 12);
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfWeeks before/after date aValue
*/
public static TDateTime IncWeek([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfWeeks) {
TDateTime Result = default;
  Result = AValue + (ANumberOfWeeks * DaysPerWeek);
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfDays before/after date aValue
*/
public static TDateTime IncDay([In] TDateTime AValue, [In, DefaultParameterValue(1)] int ANumberOfDays) {
TDateTime Result = default;
  Result = AValue + ANumberOfDays;
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfHours before/after date aValue
*/
public static TDateTime IncHour([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfHours) {
TDateTime Result = default;
  // Works in whole hours, then divides back to days. CheckFinite turns NaN or infinity into an
  // OverflowException.
  Result = (TDateTime)(CheckFinite(((double)AValue * 24 + CheckFinite(ANumberOfHours)) / 24));
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfMinutes before/after date aValue
*/
public static TDateTime IncMinute([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfMinutes) {
TDateTime Result = default;
  Result = (TDateTime)(CheckFinite(((double)AValue * 1440 + CheckFinite(ANumberOfMinutes)) / 1440));
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfSeconds before/after date aValue
*/
public static TDateTime IncSecond([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfSeconds) {
TDateTime Result = default;
  Result = (TDateTime)(CheckFinite(((double)AValue * 86400 + CheckFinite(ANumberOfSeconds)) / 86400));
  return Result;
}

/*
  Returns a TDateTime set to aNumberOfMilliSeconds before/after date aValue
*/
public static TDateTime IncMilliSecond([In] TDateTime AValue, [In, DefaultParameterValue(1L)] long ANumberOfMilliSeconds) {
TDateTime Result = default;
  Result = (TDateTime)(CheckFinite(((double)AValue * 8.64e+7 + CheckFinite(ANumberOfMilliSeconds)) / 8.64e7));
  return Result;
}

/*
  encodes a date and time into a TDateTime suitable for use with
  the date/time calculation routines in this unit

  The day, month and year values must be within the ranges shown
  Validity check is made on the input values, an exception is raised
  if the input would create a date outside the supported range
*/
public static TDateTime EncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond) {
TDateTime Result = default;
  // The base date is 0, so DateTimeFieldToStr shows fields left as 65535 with the missing-field
  // text rather than a decoded value.
  if (!TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out Result)) InvalidDateTimeError(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, (TDateTime)(0));
  return Result;
}

/*
  decodes a TDateTime to the separate year, month, day, hour, minute,
  second and millisecond subwords
*/
public static void DecodeDateTime([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ADay, out ushort AHour, out ushort AMinute, out ushort ASecond, out ushort AMilliSecond) {
  // The out parameters are zeroed first, because DecodeDate and DecodeTime take them by ref.
  AYear = 0; AMonth = 0; ADay = 0; AHour = 0; AMinute = 0; ASecond = 0; AMilliSecond = 0;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  DecodeTime(AValue, ref AHour, ref AMinute, ref ASecond, ref AMilliSecond);
}

/*
  accepts the year, week number, and week day number (of the year)
  as input. returns a DateTime representing the equivalent of those.
*/
public static TDateTime EncodeDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, [In, DefaultParameterValue((ushort)(1))] ushort ADayOfWeek) {
TDateTime Result = default;
  if (!TryEncodeDateWeek(AYear, AWeekOfYear, out Result, ADayOfWeek)) InvalidDateWeekError(AYear, AWeekOfYear, ADayOfWeek);
  return Result;
}

/*
  returns the year, week number and week day of a given datetime
*/
public static void DecodeDateWeek([In] TDateTime AValue, out ushort AYear, out ushort AWeekOfYear, out ushort ADayOfWeek) {
int ADayOfYear = 0;
ushort TempDayOfWeek = default;
bool PrevYear = default;
ushort Week1day = default, Temp = default, WeekMonday = default;
  AYear = 0;
  ADayOfWeek = 0;
  // Decodes year and day of week in one call; month and day go to a scratch variable. The returned
  // flag is kept because it shifts the first weekday in the week 53 check further down.
  PrevYear = DecodeDateFully(AValue, ref AYear, ref Temp, ref Temp, ref ADayOfWeek);
  // DecodeDateFully gives 1 = Sunday .. 7 = Saturday; the table remaps it to ISO order, where
  // Monday is 1 and Sunday is 7.
  ADayOfWeek = (ushort)(IsoDayOfWeek[ADayOfWeek - 1]);
  TDateTime Week1 = EncodeDate(AYear, 1, 1);
  ADayOfYear = (int)(double)(AValue - Week1 + 1);
  TempDayOfWeek = (ushort)(DayOfTheWeek(Week1));
  // If January 1 is a Friday, Saturday or Sunday (5..7), week 1 starts on the following Monday, so
  // the days before it are taken off. Otherwise the days of that week that fall in the old year
  // are added. For example, January 1 on a Thursday (4) adds 3, so January 1 counts as day 4 of
  // week 1.
  if (((TempDayOfWeek >= 5) && (TempDayOfWeek < 8))) {
    ADayOfYear -= 8 - TempDayOfWeek;
  }
  else {
    ADayOfYear += TempDayOfWeek - 1;
  }
  // Zero or less means the date comes before the Monday of week 1, so it is decoded as December 31
  // of the year before. That gives the year and week (52 or 53) of the earlier year; the day of
  // week already set above is not changed.
  if ((ADayOfYear <= 0)) {
  /* last week of last year */
    DecodeDateWeek(Week1 - 1, out AYear, out AWeekOfYear, out WeekMonday);
  }
  else {
    // Ceiling division: days 1..7 give week 1 and day 8 gives week 2.
    AWeekOfYear = (ushort)(ADayOfYear / 7);
    if (((ADayOfYear % 7) != 0)) {
      AWeekOfYear = (ushort)(AWeekOfYear + 1);
    }
    // A week 53 only stays in this year if the year really has one. When January 1 falls
    // Monday..Wednesday (after the shift for PrevYear), the late days go to week 1 of the next
    // year.
    if (AWeekOfYear > 52) {
      Week1day = TempDayOfWeek;
      if (PrevYear) {
        if (Week1day == 7) {
          Week1day = 1;
        }
        else {
          Week1day++;
        }
      }
      if (((Week1day >= 1) && (Week1day < 4))) {
        AYear++;
        AWeekOfYear = 1;
      }
    }
  }
}

/*
  accepts the year and day number (of the year) as input and returns a
  DateTime representing the equivalent of those.
*/
public static TDateTime EncodeDateDay([In] ushort AYear, [In] ushort ADayOfYear) {
TDateTime Result = default;
  if (!TryEncodeDateDay(AYear, ADayOfYear, out Result)) InvalidDateDayError(AYear, ADayOfYear);
  return Result;
}

/*
  returns the year and day number of a given DateTime
*/
public static void DecodeDateDay([In] TDateTime AValue, out ushort AYear, out ushort ADayOfYear) {
  AYear = YearOf(AValue);
  ADayOfYear = DayOfTheYear(AValue);
}

/*
  accepts the year, month, the N'th occurance in the month (of the
  target day-of-the-week), and the day-of-the-week number
  as input. returns a DateTime representing the equivalent of those.
*/
public static TDateTime EncodeDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek) {
TDateTime Result = default;
  if (!TryEncodeDateMonthWeek(AYear, AMonth, AWeekOfMonth, ADayOfWeek, ref Result)) InvalidDateMonthWeekError(AYear, AMonth, AWeekOfMonth, ADayOfWeek);
  return Result;
}

/*
  returns the year, month, the N'th occurance in a month (of the target
  day-of-the-week) and the  day-of-the-week number of a given datetime
*/
public static void DecodeDateMonthWeek([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort AWeekOfMonth, out ushort ADayOfWeek) {
int ADayOfMonth = 0;
ushort DaysInTempMonth = default, 
 TempDayOfWeek = default, TempDayOfMonth = default;
  
  AYear = 0;
  AMonth = 0;
  ADayOfWeek = 0;
  // Only the year, month, day of month and day of week are used from this decode.
  DecodeDateFully(AValue, ref AYear, ref AMonth, ref TempDayOfMonth, ref ADayOfWeek);
  // Converts day of week to ISO numbering (Monday = 1 .. Sunday = 7), the same as in
  // DecodeDateWeek.
  ADayOfWeek = (ushort)(IsoDayOfWeek[ADayOfWeek - 1]);
  TDateTime FirstDayOfMonth = EncodeDate(AYear, AMonth, 1);
  ushort AFirstDayOfWeek = DayOfTheWeek(FirstDayOfMonth);
  ADayOfMonth = TempDayOfMonth;
  // The same rule as ISO week 1, applied to a month. Week 1 of a month is the first Monday-based
  // week holding at least four days of that month. If the 1st falls Friday..Sunday, those days
  // belong to the last week of the month before.
  if (((AFirstDayOfWeek >= 5) && (AFirstDayOfWeek < 8))) {
    ADayOfMonth -= 8 - AFirstDayOfWeek;
  }
  else {
    ADayOfMonth += AFirstDayOfWeek - 1;
  }
  // The date comes before the first Monday-based week of the month, so it takes the month and week
  // of the last day of the month before. The day-of-week result goes to a scratch variable, which
  // keeps the ISO day already found.
  if ((ADayOfMonth <= 0)) {
  /* the case of last W of prev month */
    DecodeDateMonthWeek(FirstDayOfMonth - 1, out AYear, out AMonth, out AWeekOfMonth, out TempDayOfMonth);
  }
  else {
    AWeekOfMonth = (ushort)(ADayOfMonth / 7);
    if (((ADayOfMonth % 7) != 0)) {
      AWeekOfMonth = (ushort)(AWeekOfMonth + 1);
    }
    DaysInTempMonth = DaysInAMonth(AYear, AMonth);
    TempDayOfWeek = DayOfTheWeek(EncodeDate(AYear, AMonth, DaysInTempMonth));
    // If the month ends Monday..Wednesday, the last few days (fewer than that weekday number) sit
    // in a week that is mostly in the next month, so they are reported as week 1 of the next
    // month. Month 13 wraps to January of the next year.
    if (((((TempDayOfWeek >= 1) && (TempDayOfWeek < 4)) && ((DaysInTempMonth - TempDayOfMonth) < TempDayOfWeek)))) {
      AMonth++;
      if (AMonth == 13) {
        AMonth = 1;
        AYear++;
      }
      AWeekOfMonth = 1;
    }
  }
}

public static bool TryEncodeDateTime([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, out TDateTime AValue) {
bool Result = default;
  Result = TDateTime.TryEncodeDateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out AValue);
  return Result;
}

public static bool TryEncodeDateWeek([In] ushort AYear, [In] ushort AWeekOfYear, out TDateTime AValue, [In, DefaultParameterValue((ushort)(1))] ushort ADayOfWeek) {
bool Result = default;
int DaysInTempWeek = 0;
  AValue = default(TDateTime);
  Result = IsValidDateWeek(AYear, AWeekOfYear, ADayOfWeek);
  if (Result) {
    AValue = EncodeDate(AYear, 1, 1);
    ushort FirstDayOfWeek = DayOfTheWeek(AValue);
    // The offset in days from January 1 if week 1 began on that day. The correction below moves it
    // to the real first Monday: +1..+3 when January 1 is Fri..Sun, or a step back of up to 3 days
    // when it is Mon..Thu. For example, January 1 on a Thursday (4) with week 1, day 1 gives 0 - 3
    // = -3, the Monday of December 29.
    DaysInTempWeek = (AWeekOfYear - 1) * 7 + ADayOfWeek - 1;
    if (((FirstDayOfWeek >= 5) && (FirstDayOfWeek < 8))) {
      DaysInTempWeek += 8 - FirstDayOfWeek;
    }
    else {
      DaysInTempWeek -= FirstDayOfWeek - 1;
    }
    AValue = AValue + DaysInTempWeek;
  }
  return Result;
}

public static bool TryEncodeDateDay([In] ushort AYear, [In] ushort ADayOfYear, out TDateTime AValue) {
bool Result = default;
  AValue = default(TDateTime);
  Result = IsValidDateDay(AYear, ADayOfYear);
  if (Result) {
    // The day of year has already been checked against the length of the year, so the sum stays in
    // the same year.
    AValue = StartOfAYear(AYear) + (uint)(ADayOfYear) - 1;
  }
  return Result;
}

public static bool TryEncodeDateMonthWeek([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek, ref TDateTime AValue) {
bool Result = default;
  Result = IsValidDateMonthWeek(AYear, AMonth, AWeekOfMonth, ADayOfWeek);
  if (Result) {
    AValue = EncodeDate(AYear, AMonth, 1);
    ushort FirstDayOfWeek = DayOfTheWeek(AValue);
    // The same alignment as TryEncodeDateWeek, with month weeks in place of year weeks. The result
    // can fall in the month before or after the one given, since IsValidDateMonthWeek accepts week
    // 5 in every month.
    int DaysInTempMonth = (AWeekOfMonth - 1) * 7 + ADayOfWeek - 1;
    if (((FirstDayOfWeek >= 5) && (FirstDayOfWeek < 8))) {
      DaysInTempMonth += 8 - FirstDayOfWeek;
    }
    else {
      DaysInTempMonth -= FirstDayOfWeek - 1;
    }
    AValue = AValue + DaysInTempMonth;
  }
  return Result;
}

/*
  recodes (changes) only the Year portion of aValue. Returns the
  changed value

  aValue = 26/02/2001

  RecodeYear (aValue, 1977) = 26/02/1977
  and so forth
*/
public static TDateTime RecodeYear([In] TDateTime AValue, [In] ushort AYear) {
TDateTime Result = default;
  // 65535 is RecodeLeaveFieldAsIs; every field except the year keeps its decoded value.
  Result = RecodeDateTime(AValue, AYear, 65535, 65535, 65535, 65535, 65535, 65535);
  return Result;
}

public static TDateTime RecodeMonth([In] TDateTime AValue, [In] ushort AMonth) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, AMonth, 65535, 65535, 65535, 65535, 65535);
  return Result;
}

public static TDateTime RecodeDay([In] TDateTime AValue, [In] ushort ADay) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, ADay, 65535, 65535, 65535, 65535);
  return Result;
}

public static TDateTime RecodeHour([In] TDateTime AValue, [In] ushort AHour) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, 65535, AHour, 65535, 65535, 65535);
  return Result;
}

public static TDateTime RecodeMinute([In] TDateTime AValue, [In] ushort AMinute) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, 65535, 65535, AMinute, 65535, 65535);
  return Result;
}

public static TDateTime RecodeSecond([In] TDateTime AValue, [In] ushort ASecond) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, 65535, 65535, 65535, ASecond, 65535);
  return Result;
}

public static TDateTime RecodeMilliSecond([In] TDateTime AValue, [In] ushort AMilliSecond) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, 65535, 65535, 65535, 65535, AMilliSecond);
  return Result;
}

public static TDateTime RecodeDate([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, AYear, AMonth, ADay, 65535, 65535, 65535, 65535);
  return Result;
}

public static TDateTime RecodeTime([In] TDateTime AValue, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond) {
TDateTime Result = default;
  Result = RecodeDateTime(AValue, 65535, 65535, 65535, AHour, AMinute, ASecond, AMilliSecond);
  return Result;
}

/*
  recodes (changes) only the selected portion of aValue. Returns the
  changed value

  if any of the RecodeXXX parameters are RecodeLeaveFieldAsIs, it leaves
  the corresponding aValue bits unchanged.

  example; recode aValue to 26/02/1977 12:34:45:341 with:
  NewDate := RecodeDateTime (aValue, 1977, RecodeLeaveFieldAsIs, RecodeLeaveFieldAsIs, 12, 34, 45, 341)
*/
public static TDateTime RecodeDateTime([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond) {
TDateTime Result = default;
  if (!TryRecodeDateTime(AValue, AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, out Result)) 
  InvalidDateTimeError(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond, AValue);
  return Result;
}

public static bool TryRecodeDateTime([In] TDateTime AValue, [In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, out TDateTime AResult) {
bool Result = default;
  ushort OldYear = default, OldMonth = default, OldDay = default, 
  OldHour = default, OldMinute = default, OldSecond = default, 
  OldMilliSecond = default;
  
  DecodeDateTime(AValue, out OldYear, out OldMonth, out OldDay, out OldHour, out OldMinute, out OldSecond, out OldMilliSecond);
  if (AYear != (65535)) {
    OldYear = AYear;
  }
  if (AMonth != (65535)) {
    OldMonth = AMonth;
  }
  if (ADay != (65535)) {
    OldDay = ADay;
  }
  if (AHour != (65535)) {
    OldHour = AHour;
  }
  if (AMinute != (65535)) {
    OldMinute = AMinute;
  }
  if (ASecond != (65535)) {
    OldSecond = ASecond;
  }
  if (AMilliSecond != (65535)) {
    OldMilliSecond = AMilliSecond;
  }
  // All fields are validated together after merging. A day kept from the old value can become
  // invalid with the new month; for example, day 31 recoded to month 4 fails.
  Result = TryEncodeDateTime(OldYear, OldMonth, OldDay, OldHour, OldMinute, OldSecond, OldMilliSecond, out AResult);
  return Result;
} /* == DateTime Value/Function Helpers == */
/*
  returns the equivalence of the two supplied datetimes to within
  1 millisec. The return values can be interpreted as:

  LessThanValue :     A < B               <= -1
  EqualsValue:        A is equal to B     = 0
  GreaterThanValue:   A > B               >= 1
*/
public static TValueRelationship CompareDateTime([In] TDateTime A, [In] TDateTime B) {
TValueRelationship Result = default;
  // The values are equal when they are less than 1 ms apart. Otherwise the result is the sign of A
  // - B, as the relationship's minimum or maximum.
  if (CheckFinite(System.Math.Abs((double)A - (double)B)) < OneMillisecond) {
    Result = (TValueRelationship)(0);
  }
  else {
    if (A < B) {
      Result = TValueRelationship.MinValue;
    }
    else {
      Result = TValueRelationship.MaxValue;
    }
  }
  return Result;
}

/*
  returns whether the two date times are the same within a millisecond
*/
public static bool SameDateTime([In] TDateTime A, [In] TDateTime B) {
bool Result = default;
  Result = CheckFinite(System.Math.Abs((double)A - (double)B)) < OneMillisecond;
  return Result;
}

/*
  returns the equivalence of the two supplied dates to within a
  day. The return values can be interpreted as:

  LessThanValue :     A < B               <= -1
  EqualsValue:        A is equal to B     = 0
  GreaterThanValue:   A > B               >= 1
*/
public static TValueRelationship CompareDate([In] TDateTime A, [In] TDateTime B) {
TValueRelationship Result = default;
  // Only the whole days are compared; the time of day is ignored.
  if (TDateTime.op_Trunc(A) == TDateTime.op_Trunc(B)) {
    Result = (TValueRelationship)(0);
  }
  else {
    if (A < B) {
      Result = TValueRelationship.MinValue;
    }
    else {
      Result = TValueRelationship.MaxValue;
    }
  }
  return Result;
}

/*
  returns whether the two dates are the same
*/
public static bool SameDate([In] TDateTime A, [In] TDateTime B) {
bool Result = default;
  Result = TDateTime.op_Trunc(A) == TDateTime.op_Trunc(B);
  return Result;
}

/*
  returns the equivalence of the two supplied time to within a
  millisecond. The return values can be interpreted as:

  LessThanValue :     A < B               <= -1
  EqualsValue:        A is equal to B     = 0
  GreaterThanValue:   A > B               >= 1
*/
public static TValueRelationship CompareTime([In] TDateTime A, [In] TDateTime B) {
TValueRelationship Result = default;
  // Only the time-of-day fractions are compared, to within 1 ms. Times near midnight on either
  // side are therefore not treated as close.
  if (CheckFinite(System.Math.Abs(CheckFinite(Elrevia.Delphi.Units.System.Frac((double)A) - Elrevia.Delphi.Units.System.Frac((double)B)))) < OneMillisecond) {
    Result = (TValueRelationship)(0);
  }
  else {
    if (Elrevia.Delphi.Units.System.Frac((double)A) < Elrevia.Delphi.Units.System.Frac((double)B)) {
      Result = TValueRelationship.MinValue;
    }
    else {
      Result = TValueRelationship.MaxValue;
    }
  }
  return Result;
}

/*
  returns whether the two times are the same
*/
public static bool SameTime([In] TDateTime A, [In] TDateTime B) {
bool Result = default;
  Result = CheckFinite(System.Math.Abs(CheckFinite(Elrevia.Delphi.Units.System.Frac((double)A) - Elrevia.Delphi.Units.System.Frac((double)B)))) < OneMillisecond;
  return Result;
}

/*
  returns the nth occurance of a given day-of-the-week during the month
  represented by aValue. range 1 .. 5. 5 representing the last such day
  of the month.
*/
public static ushort NthDayOfWeek([In] TDateTime AValue) {
ushort Result = default;
  // Days 1..7 give 1, days 8..14 give 2, and so on. Day 29 and later give 5.
  Result = (ushort)(((DayOfTheMonth(AValue) - 1) / DaysPerWeek + 1));
  return Result;
}

/*
  returns the year, month, the N'th occurance in the month (of the target
  day-of-the-week), and day-of-the-week number.
*/
public static void DecodeDayOfWeekInMonth([In] TDateTime AValue, out ushort AYear, out ushort AMonth, out ushort ANthDayOfWeek, out ushort ADayOfWeek) {
ushort DayOfMonth = default;
  AYear = 0;
  AMonth = 0;
  DecodeDate(AValue, ref AYear, ref AMonth, ref DayOfMonth);
  ANthDayOfWeek = (ushort)(((DayOfMonth - 1) / DaysPerWeek + 1));
  ADayOfWeek = DayOfTheWeek(AValue);
}

/*
  accepts the year, month, the N'th occurance in the month (of the target
  day-of-the-week), and day-of-the-week number.
  returns a DateTime representing the equivalent of those.

*/
public static TDateTime EncodeDayOfWeekInMonth([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek) {
TDateTime Result = default;
  if (!TryEncodeDayOfWeekInMonth(AYear, AMonth, ANthDayOfWeek, ADayOfWeek, out Result)) 
  InvalidDayOfWeekInMonthError(AYear, AMonth, ANthDayOfWeek, ADayOfWeek);
  return Result;
}

public static bool TryEncodeDayOfWeekInMonth([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek, out TDateTime AValue) {
bool Result = default;
  ushort ADayOfMonth = default, AStartDay = default;
  AStartDay = DayOfTheWeek(StartOfAMonth(AYear, AMonth));
  // Days from the weekday of the 1st forward to the target weekday, plus whole weeks. A result
  // past the month end makes TryEncodeDate fail.
  if (AStartDay <= ADayOfWeek) {
    ADayOfMonth = (ushort)(ADayOfWeek - AStartDay + 1 + 7 * (ANthDayOfWeek - 1));
  }
  else {
    ADayOfMonth = (ushort)(DaysPerWeek - AStartDay + 1 + ADayOfWeek + 7 * (ANthDayOfWeek - 1));
  }
  Result = TryEncodeDate(AYear, AMonth, ADayOfMonth, out AValue);
  return Result;
}

/* === DateTime Value/Function Helpers === */
/*
  returns the Julian Date equivalent for aValue
*/
public static double DateTimeToJulianDate([In] TDateTime AValue) {
double Result = default;
  ushort AYear = default, AMonth = default, ADay = default;
  DecodeDate(AValue, ref AYear, ref AMonth, ref ADay);
  // Integer Gregorian-to-Julian-Day arithmetic. Integer division truncates toward zero, and the
  // (AMonth - 14) / 12 term is -1 for January and February and 0 for other months. The -0.5 puts
  // the Julian day start at noon, and the time fraction is then added.
  Result = CheckFinite(1461 * (AYear + 4800 + (AMonth - 14) / 12) / 4 + 367 * (AMonth - 2 - 12 * ((AMonth - 14) / 12)) / 12 - 3 * ((AYear + 4900 + (AMonth - 14) / 12) / 100) / 4 + ADay - 32075.5 + Elrevia.Delphi.Units.System.Frac((double)AValue));
  return Result;
}

/*
  given an valid Julian Date, it will return the equivalent TDateTime
  value. Raises exception if outside TDateTime range.
*/
public static TDateTime JulianDateToDateTime([In] double AValue) {
TDateTime Result = default;
  if (!TryJulianDateToDateTime(AValue, out Result)) 
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidJulianDate"), new object[]{AValue});
  return Result;
}

public static bool TryJulianDateToDateTime([In] double AValue, out TDateTime ADateTime) {
bool Result = default;
// The inverse integer algorithm. The cast truncates the fractional day, which is added back
// afterwards with a 0.5 shift, because Julian days begin at noon.
int A = (int)((long)(AValue) + 68570L);

int T = default, C = default, B = default, Day = default;

  C = 4 * A / 146097;
  A -= (146097 * C + 3) / 4;
  B = 4000 * (A + 1) / 1461001;
  A = A - 1461 * B / 4 + 31;
  T = 80 * A / 2447;
  Day = A - 2447 * T / 80;
  A = T / 11;
  T = T + 2 - 12 * A;
  B = 100 * (C - 49) + B + A;
  // The ushort casts can wrap out-of-range results. TryEncodeDate then checks the year, month and
  // day.
  Result = TryEncodeDate((ushort)(B), (ushort)(T), (ushort)(Day), out ADateTime);
  if (Result) ADateTime = ADateTime + Elrevia.Delphi.Units.System.Frac(AValue) + 0.5;
  return Result;
}

/*
  given a TDateTime value, it converts the local date/time to
  Modified Julian Date.
*/
public static double DateTimeToModifiedJulianDate([In] TDateTime AValue) {
double Result = default;
  Result = (TDateTime)(DateTimeToJulianDate(AValue)) - ModifiedJulianBase;
  return Result;
}

/*
  given a valid Modified Julian Date, it will return the equivalent TDateTime
  value. Raises exception if outside TDateTime range.
*/
public static TDateTime ModifiedJulianDateToDateTime([In] double AValue) {
TDateTime Result = default;
  Result = JulianDateToDateTime((TDateTime)(AValue) + ModifiedJulianBase);
  return Result;
}

public static bool TryModifiedJulianDateToDateTime([In] double AValue, out TDateTime ADateTime) {
bool Result = default;
  Result = TryJulianDateToDateTime((TDateTime)(AValue) + ModifiedJulianBase, out ADateTime);
  return Result;
}

/*
  given a TDatetime value, it converts the local date/time to unix time.
*/
public static long DateTimeToUnix([In] TDateTime AValue) {
long Result = default;
double D8 = default;
  D8 = (double)(AValue);
  // 25569 is the TDateTime day number of the Unix epoch. Days are scaled to whole milliseconds, and
  // the division to seconds truncates toward zero.
  Result = (long)System.Math.Round((D8 - 25569) * 86400000) / 1000;
  return Result;
}

public static TDateTime UnixToDateTime([In] long AValue) {
TDateTime Result = default;
double D1 = default;
  D1 = CheckFinite((double)(AValue));
  Result = (TDateTime)(CheckFinite(D1 / 86400 + 25569));
  return Result;
} 

/* =====================================================================
 *
 *                       Incorrect Date Handling
 *
 * ===================================================================== */
/* Converts a Datetime part to a string for safe use in exception handlers */
internal static string DateTimeFieldToStr([In] ref BaseDateFrame Frame, [In] ushort Decoded, [In] ushort Supplied) {
string Result = default;
  // A field left as 65535 shows the value decoded from the base date. If there is no base date
  // (0), the missing-field text is shown.
  if (Supplied == (65535)) {
    if (Frame.ABaseDate == (TDateTime)(0)) {
      Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SMissingDateTimeField");
    }
    else {
      Result = IntToStr(Decoded);
    }
  }
  else {
    Result = IntToStr(Supplied);
  }
  return Result;
}

public static void InvalidDateTimeError([In] ushort AYear, [In] ushort AMonth, [In] ushort ADay, [In] ushort AHour, [In] ushort AMinute, [In] ushort ASecond, [In] ushort AMilliSecond, [In, DefaultParameterValue(0)] TDateTime ABaseDate) {
BaseDateFrame Frame;
  Frame.ABaseDate = ABaseDate;
  ushort Year = default, Month = default, Day = default, Hour = default, Minute = default, Second = default, MilliSecond = default;
  // The base date is decoded once so that fields the caller did not supply can still appear in the
  // message.
  DecodeDate(Frame.ABaseDate, ref Year, ref Month, ref Day);
  DecodeTime(Frame.ABaseDate, ref Hour, ref Minute, ref Second, ref MilliSecond);
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SInvalidDateTime"), new object[]{DateTimeFieldToStr(ref Frame, Year, AYear) + DateSeparator + DateTimeFieldToStr(ref Frame, Month, AMonth) + DateSeparator + DateTimeFieldToStr(ref Frame, Day, ADay) + " " + DateTimeFieldToStr(ref Frame, Hour, AHour) + TimeSeparator + DateTimeFieldToStr(ref Frame, Minute, AMinute) + TimeSeparator + DateTimeFieldToStr(ref Frame, Second, ASecond) + DecimalSeparator + DateTimeFieldToStr(ref Frame, MilliSecond, AMilliSecond)});
}

public static void InvalidDateWeekError([In] ushort AYear, [In] ushort AWeekOfYear, [In] ushort ADayOfWeek) {
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidDateWeek"), new object[]{AYear, AWeekOfYear, ADayOfWeek});
}

public static void InvalidDateDayError([In] ushort AYear, [In] ushort ADayOfYear) {
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidDateDay"), new object[]{AYear, ADayOfYear});
}

public static void InvalidDateMonthWeekError([In] ushort AYear, [In] ushort AMonth, [In] ushort AWeekOfMonth, [In] ushort ADayOfWeek) {
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidDateMonthWeek"), new object[]{AYear, AMonth, AWeekOfMonth, ADayOfWeek});
}

public static void InvalidDayOfWeekInMonthError([In] ushort AYear, [In] ushort AMonth, [In] ushort ANthDayOfWeek, [In] ushort ADayOfWeek) {
  throw SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidDayOfWeekInMonth"), new object[]{AYear, AMonth, ANthDayOfWeek, ADayOfWeek});
}

public static void InitializeUnit() {
}

} /* Unit */

/* Shares the base date between the error reporting routines */
internal struct BaseDateFrame {
public TDateTime ABaseDate;
}
} /* DateUtils */
