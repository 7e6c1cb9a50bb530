using System;
using System.Globalization;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The FMTBcd unit: conversions between TBcd and the numeric and string types, as the data
    /// framework's values call them.
    /// </summary>
    public sealed class FMTBcd
    {
        public static TBcd NullBcd() => new TBcd { Fraction = new byte[TBcd.FractionSize] };

        public static TBcd IntegerToBcd(int AValue) => TBcd.FromDecimal(AValue);

        public static int BcdToInteger(TBcd ABcd, bool Truncate)
        {
            decimal Value = ABcd.ToDecimal();
            return (int)(Truncate ? decimal.Truncate(Value) : decimal.Round(Value, MidpointRounding.AwayFromZero));
        }

        public static TBcd DoubleToBcd(double AValue) => TBcd.FromDecimal((decimal)AValue);

        public static double BcdToDouble(TBcd ABcd) => (double)ABcd.ToDecimal();

        public static string BcdToStr(TBcd ABcd) => ABcd.ToDecimal().ToString(CultureInfo.CurrentCulture);

        /// <summary>The number with Format's decimal separator.</summary>
        public static string BcdToStr(TBcd ABcd, TFormatSettings Format) => ABcd.ToDecimal().ToString(CultureInfo.InvariantCulture).Replace(".", Format.DecimalSeparator ?? ".");

        public static TBcd StrToBcd(string AValue) => TBcd.FromDecimal(decimal.Parse(AValue, NumberStyles.Number, CultureInfo.CurrentCulture));

        public static int BcdCompare(TBcd A, TBcd B) => A.ToDecimal().CompareTo(B.ToDecimal());

        public static bool BCDToCurr(TBcd ABcd, ref Currency Curr)
        {
            Curr = (Currency)ABcd.ToDecimal();
            return true;
        }

        /// <summary>A Currency as a BCD of at most Precision digits and Decimals places.</summary>
        public static bool CurrToBCD(Currency Curr, ref TBcd ABcd, int Precision, int Decimals)
        {
            decimal Value = decimal.Round((decimal)Curr, Decimals, MidpointRounding.AwayFromZero);
            ABcd = TBcd.FromDecimal(Value);
            return ABcd.Precision <= Precision;
        }
    }
}
