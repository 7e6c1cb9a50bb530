using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A binary-coded decimal of the FMTBcd unit: Precision digits packed two to a byte in
    /// Fraction (the high nibble first), the sign in the top bit of SignSpecialPlaces and the count
    /// of decimal places in its low six bits. The data framework's values hand it on as it is.
    /// </summary>
    [Serializable]
    public struct TBcd
    {
        public const int FractionSize = 32;

        public byte Precision;
        public byte SignSpecialPlaces;
        public byte[] Fraction;

        /// <summary>Gives the record its digit buffer, as a new record of the unit has one.</summary>
        public void __Initialize__()
        {
            if (Fraction == null) Fraction = new byte[FractionSize];
        }

        public void __InitializeWithFields__() => __nc8d204cec111633a37a5c28c();

        /// <summary>Makes the digit buffer the record's own, so a copy shares none with its source.</summary>
        public void __nc8d204cec111633a37a5c28c()
        {
            Fraction = Fraction == null ? new byte[FractionSize] : (byte[])Fraction.Clone();
        }

        /// <summary>The record as the wire holds it: precision, sign and places, then the 32 digit bytes.</summary>
        public static byte[] ToBytes(TBcd Value)
        {
            byte[] Result = new byte[2 + FractionSize];
            Result[0] = Value.Precision;
            Result[1] = Value.SignSpecialPlaces;
            if (Value.Fraction != null) Array.Copy(Value.Fraction, 0, Result, 2, System.Math.Min(FractionSize, Value.Fraction.Length));
            return Result;
        }

        public static TBcd FromBytes(byte[] Data, int Offset)
        {
            TBcd Result = new TBcd { Precision = Data[Offset], SignSpecialPlaces = Data[Offset + 1], Fraction = new byte[FractionSize] };
            Array.Copy(Data, Offset + 2, Result.Fraction, 0, FractionSize);
            return Result;
        }

        public static TBcd FromDecimal(decimal AValue)
        {
            bool Negative = AValue < 0;
            string Digits = System.Math.Abs(AValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
            int Point = Digits.IndexOf('.');
            int Places = Point < 0 ? 0 : Digits.Length - Point - 1;
            Digits = Digits.Replace(".", "").TrimStart('0');
            if (Digits.Length < Places) Digits = Digits.PadLeft(Places, '0');
            if (Digits.Length == 0) Digits = "0";
            TBcd Result = new TBcd { Fraction = new byte[FractionSize] };
            Result.Precision = (byte)Digits.Length;
            Result.SignSpecialPlaces = (byte)((Negative ? 0x80 : 0) | Places);
            for (int I = 0; I < Digits.Length; I++)
            {
                int Digit = Digits[I] - '0';
                Result.Fraction[I / 2] |= (byte)(I % 2 == 0 ? Digit << 4 : Digit);
            }
            return Result;
        }

        public decimal ToDecimal()
        {
            decimal Result = 0;
            for (int I = 0; I < Precision; I++)
            {
                byte B = Fraction == null ? (byte)0 : Fraction[I / 2];
                Result = Result * 10 + (I % 2 == 0 ? B >> 4 : B & 0x0F);
            }
            for (int I = 0; I < (SignSpecialPlaces & 0x3F); I++) Result /= 10;
            return (SignSpecialPlaces & 0x80) != 0 ? -Result : Result;
        }
    }
}
