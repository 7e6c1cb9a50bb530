namespace Elrevia.Delphi.Units {

public static partial class System
{
    /// <summary>
    /// The double nearest to a 10-byte Extended value (64-bit mantissa with its integer bit,
    /// then the sign and the 15-bit exponent biased by 16383), as form files hold them.
    /// </summary>
    public static double ExtendedAsBytesToDouble(byte[] Bytes)
    {
        ulong Mantissa = global::System.BitConverter.ToUInt64(Bytes, 0);
        int SignExponent = global::System.BitConverter.ToUInt16(Bytes, 8);
        int Exponent = SignExponent & 0x7FFF;
        bool Negative = (SignExponent & 0x8000) != 0;
        double Result;
        if (Exponent == 0x7FFF)
            Result = (Mantissa << 1) == 0 ? double.PositiveInfinity : double.NaN;
        else
            Result = Mantissa * global::System.Math.Pow(2, Exponent - 16383 - 63);
        return Negative ? -Result : Result;
    }
}
}
