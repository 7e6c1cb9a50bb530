using System;
using System.Globalization;

namespace Elrevia.Delphi;

/// <summary>
/// The Currency type: a fixed-point value held as a 64-bit integer of ten-thousandths, so four
/// decimals are exact. It converts to and from decimal, double and the integers.
/// </summary>
[Serializable]
public struct Currency : IComparable
{
    private long FValue;

    public static explicit operator Currency(decimal AValue) => new Currency { FValue = (long)decimal.Round(AValue * 10000m) };

    public static explicit operator Currency(double AValue) => (Currency)(decimal)AValue;

    public static explicit operator Currency(long AValue) => new Currency { FValue = checked(AValue * 10000) };

    public static implicit operator decimal(Currency AValue) => AValue.FValue / 10000m;

    public static explicit operator double(Currency AValue) => (double)(decimal)AValue;

    public static bool operator <=(Currency L, Currency R) => L.FValue <= R.FValue;

    public static bool operator >=(Currency L, Currency R) => L.FValue >= R.FValue;

    public static bool operator <(Currency L, Currency R) => L.FValue < R.FValue;

    public static bool operator >(Currency L, Currency R) => L.FValue > R.FValue;

    public int CompareTo(object AValue) => FValue.CompareTo(((Currency)AValue).FValue);

    public override string ToString() => ((decimal)this).ToString(CultureInfo.CurrentCulture);
}
