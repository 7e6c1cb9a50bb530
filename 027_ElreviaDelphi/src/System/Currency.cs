using System.Globalization;

namespace Elrevia.Delphi.System
{
    /// <summary>
    /// The Currency type: a fixed-point value held as a 64-bit integer of ten-thousandths, so four
    /// decimals are exact. It converts to and from decimal.
    /// </summary>
    [global::System.Serializable]
    public struct Currency
    {
        private long FValue;

        public static explicit operator Currency(decimal AValue) => new Currency { FValue = (long)decimal.Round(AValue * 10000m) };

        public static explicit operator Currency(double AValue) => (Currency)(decimal)AValue;

        /// <summary>The value an OLE currency holds (ten-thousandths in 64 bits, as this type).</summary>
        public static Currency FromOACurrency(long AValue) => new Currency { FValue = AValue };

        public static implicit operator decimal(Currency AValue) => AValue.FValue / 10000m;

        public override string ToString() => ((decimal)this).ToString(CultureInfo.CurrentCulture);
    }
}
