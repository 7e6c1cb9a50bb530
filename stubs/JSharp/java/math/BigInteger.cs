// Stands in for the J# class library: java.math.BigInteger, as far as parsing a number of any
// length and taking its low 64 bits.
namespace java.math
{
    public class BigInteger
    {
        private readonly string digits;
        private readonly int radix;

        public BigInteger(string val, int radix)
        {
            if (val.Length == 0 || global::System.Convert.ToInt32(radix) < 2) throw new java.lang.NumberFormatException(val);
            foreach (char c in val.TrimStart('-'))
                if (global::System.Char.IsWhiteSpace(c) || java.lang.Character.digit(c, radix) < 0) throw new java.lang.NumberFormatException(val);
            digits = val;
            this.radix = radix;
        }

        /// <summary>The low 64 bits, as Java's longValue gives them.</summary>
        public long longValue()
        {
            ulong v = 0;
            foreach (char c in digits.TrimStart('-'))
                v = unchecked(v * (ulong)radix + (ulong)java.lang.Character.digit(c, radix));
            return digits.StartsWith("-") ? unchecked(-(long)v) : unchecked((long)v);
        }
    }
}
