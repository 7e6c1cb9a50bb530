using System;
using System.Globalization;

namespace Elrevia.Delphi;

/// <summary>
/// A date and time as days since 30 December 1899: the integer part counts days, the fraction the
/// time of day. It converts to and from double freely, and to and from DateTime through the OLE
/// Automation date that uses the same scale.
/// </summary>
[Serializable]
public struct TDateTime : IComparable
{
    private double FValue;

    public TDateTime(double AValue)
    {
        FValue = AValue;
    }

    public static implicit operator double(TDateTime AValue) => AValue.FValue;

    public static implicit operator TDateTime(double AValue) => new TDateTime(AValue);

    public static explicit operator DateTime(TDateTime AValue) => DateTime.FromOADate(AValue.FValue);

    public static explicit operator TDateTime(DateTime AValue) => new TDateTime(AValue.ToOADate());

    public static TDateTime Now()
    {
        TDateTime Result = (TDateTime)DateTime.Now;
        return Result;
    }

    public static TDateTime FromOADate(double AValue)
    {
        TDateTime Result = new TDateTime(AValue);
        return Result;
    }

    public double ToOADate()
    {
        double Result = FValue;
        return Result;
    }

    /// <summary>
    /// Reads a date, a time or both in the current culture's format; a bad string raises
    /// FormatException.
    /// </summary>
    public static TDateTime Parse(string S)
    {
        TDateTime Result = (TDateTime)DateTime.Parse(S, CultureInfo.CurrentCulture);
        return Result;
    }

    /// <summary>
    /// A DateTime, a number of days or a string that Convert.ToDateTime reads.
    /// </summary>
    public static TDateTime FromObject(object AValue)
    {
        TDateTime Result;
        if (AValue is TDateTime)
            Result = (TDateTime)AValue;
        else if (AValue is double || AValue is float || AValue is int || AValue is long || AValue is decimal)
            Result = new TDateTime(Convert.ToDouble(AValue, CultureInfo.InvariantCulture));
        else
            Result = (TDateTime)Convert.ToDateTime(AValue, CultureInfo.CurrentCulture);
        return Result;
    }

    /// <summary>
    /// Builds the value from its parts; false, and AValue unchanged, when a part is out of range.
    /// </summary>
    public static bool TryEncodeDateTime(ushort AYear, ushort AMonth, ushort ADay, ushort AHour, ushort AMinute,
        ushort ASecond, ushort AMilliSecond, out TDateTime AValue)
    {
        AValue = default(TDateTime);
        if (AYear < 1 || AYear > 9999 || AMonth < 1 || AMonth > 12 || ADay < 1 || ADay > DateTime.DaysInMonth(AYear, AMonth)
            || AHour > 23 || AMinute > 59 || ASecond > 59 || AMilliSecond > 999)
            return false;
        AValue = (TDateTime)new DateTime(AYear, AMonth, ADay, AHour, AMinute, ASecond, AMilliSecond);
        return true;
    }

    /// <summary>
    /// Whole days toward zero, as Pascal's Trunc.
    /// </summary>
    public static long op_Trunc(TDateTime AValue)
    {
        long Result = (long)AValue.FValue;
        return Result;
    }

    /// <summary>
    /// Nearest whole day, halves to even, as Pascal's Round.
    /// </summary>
    public static long op_Round(TDateTime AValue)
    {
        long Result = (long)Math.Round(AValue.FValue);
        return Result;
    }

    public int CompareTo(object AValue)
    {
        int Result = FValue.CompareTo(FromObject(AValue).FValue);
        return Result;
    }

    public override string ToString()
    {
        string Result = ((DateTime)this).ToString(CultureInfo.CurrentCulture);
        return Result;
    }
}
