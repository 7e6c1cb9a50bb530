using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Complex;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Apart from Frac, Int and the three aliases, every public function passes its argument
    /// unchanged to a TComplex member. NaN, infinite and zero inputs therefore follow TComplex's
    /// own rules, and nothing here checks or alters them.
    /// </summary>
    public sealed class Complex
    {
        internal static string[] cFormats;
        internal static string[] cSign;

        /// <summary>
        /// Runs once, before any member of this class is first used. Both tables are therefore
        /// filled before atz is called and before any caller can read them.
        /// </summary>
        static Complex()
        {
            // INITIALIZATION of Elrevia.Vcl.Units.Complex
            Elrevia.Vcl.Units.Complex.cFormats = new string[] {"%2:s %1:s %3:s%0:s", "%2:s %1:s %0:s%3:s"};
            // Index 0 holds the minus sign and index 1 the plus sign.
            Elrevia.Vcl.Units.Complex.cSign = new string[] {"-", "+"};
            Elrevia.Vcl.Units.Complex.atz();
        }

        public static bool IsNan([In] TComplex AValue)
        {
            bool Result = AValue.IsNaN();
            return Result;
        }

        public static bool IsInfinite([In] TComplex AValue)
        {
            bool Result = AValue.IsInfinite();
            return Result;
        }

        public static bool SameValue([In] TComplex Left, [In] TComplex Right)
        {
            // Equality is exactly what TComplex's == operator defines; no tolerance is added here.
            bool Result = Left == Right;
            return Result;
        }

        public static bool IsZero([In] TComplex AValue)
        {
            bool Result = AValue.IsZero();
            return Result;
        }

        public static double Abs([In] TComplex AValue)
        {
            double Result = TComplex.Abs(AValue);
            return Result;
        }

        public static double AbsSqr([In] TComplex AValue)
        {
            double Result = TComplex.AbsSqr(AValue);
            return Result;
        }

        public static double Angle([In] TComplex AValue)
        {
            // The result is whatever TComplex.Phase returns; no range is imposed here.
            double Result = AValue.Phase();
            return Result;
        }

        public static double Frac([In] TComplex AValue)
        {
            // Works on the double given by TComplex's explicit conversion, so the result is real,
            // not complex. Delphi's Frac keeps the sign; for example, -2.75 gives -0.75.
            double Result = Elrevia.Delphi.Units.System.Frac((double) ((double) AValue));
            return Result;
        }

        public static double Int([In] TComplex AValue)
        {
            // Uses the same conversion as Frac. Delphi's Int truncates toward zero and returns a
            // double; for example, -2.75 gives -2.0.
            double Result = Elrevia.Delphi.Units.System.Int((double) ((double) AValue));
            return Result;
        }

        public static TComplex Sign([In] TComplex AValue)
        {
            TComplex Result = TComplex.Sign(AValue);
            return Result;
        }

        public static TComplex Exp([In] TComplex AValue)
        {
            TComplex Result = TComplex.Exp(AValue);
            return Result;
        }

        public static TComplex Ln([In] TComplex AValue)
        {
            TComplex Result = TComplex.Ln(AValue);
            return Result;
        }

        public static TComplex Log10([In] TComplex AValue)
        {
            TComplex Result = TComplex.Log10(AValue);
            return Result;
        }

        public static TComplex Log2([In] TComplex AValue)
        {
            TComplex Result = TComplex.Log2(AValue);
            return Result;
        }

        public static TComplex LogN([In] TComplex AValue, [In] double X)
        {
            TComplex Result = TComplex.LogN(AValue, X);
            return Result;
        }

        public static TComplex Sqr([In] TComplex AValue)
        {
            TComplex Result = TComplex.Sqr(AValue);
            return Result;
        }

        public static TComplex Sqrt([In] TComplex AValue)
        {
            TComplex Result = TComplex.Sqrt(AValue);
            return Result;
        }

        public static TComplex Power([In] TComplex AValue, [In] TComplex APower)
        {
            TComplex Result = TComplex.Power(AValue, APower);
            return Result;
        }

        public static TComplex Cos([In] TComplex AValue)
        {
            TComplex Result = TComplex.Cos(AValue);
            return Result;
        }

        public static TComplex Sin([In] TComplex AValue)
        {
            TComplex Result = TComplex.Sin(AValue);
            return Result;
        }

        public static TComplex Tan([In] TComplex AValue)
        {
            TComplex Result = TComplex.Tan(AValue);
            return Result;
        }

        public static TComplex Cot([In] TComplex AValue)
        {
            TComplex Result = TComplex.Cot(AValue);
            return Result;
        }

        public static TComplex Csc([In] TComplex AValue)
        {
            TComplex Result = TComplex.Csc(AValue);
            return Result;
        }

        public static TComplex Sec([In] TComplex AValue)
        {
            TComplex Result = TComplex.Sec(AValue);
            return Result;
        }

        public static TComplex ArcCos([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCos(AValue);
            return Result;
        }

        public static TComplex ArcSin([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcSin(AValue);
            return Result;
        }

        public static TComplex ArcTan([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcTan(AValue);
            return Result;
        }

        public static TComplex ArcCot([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCot(AValue);
            return Result;
        }

        public static TComplex ArcCsc([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCsc(AValue);
            return Result;
        }

        public static TComplex ArcSec([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcSec(AValue);
            return Result;
        }

        public static TComplex CosH([In] TComplex AValue)
        {
            TComplex Result = TComplex.CosH(AValue);
            return Result;
        }

        public static TComplex SinH([In] TComplex AValue)
        {
            TComplex Result = TComplex.SinH(AValue);
            return Result;
        }

        public static TComplex TanH([In] TComplex AValue)
        {
            TComplex Result = TComplex.TanH(AValue);
            return Result;
        }

        public static TComplex CotH([In] TComplex AValue)
        {
            TComplex Result = TComplex.CotH(AValue);
            return Result;
        }

        public static TComplex CscH([In] TComplex AValue)
        {
            TComplex Result = TComplex.CscH(AValue);
            return Result;
        }

        public static TComplex SecH([In] TComplex AValue)
        {
            TComplex Result = TComplex.SecH(AValue);
            return Result;
        }

        public static TComplex ArcCosH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCosH(AValue);
            return Result;
        }

        public static TComplex ArcSinH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcSinH(AValue);
            return Result;
        }

        public static TComplex ArcTanH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcTanH(AValue);
            return Result;
        }

        public static TComplex ArcCotH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCotH(AValue);
            return Result;
        }

        public static TComplex ArcCscH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcCscH(AValue);
            return Result;
        }

        public static TComplex ArcSecH([In] TComplex AValue)
        {
            TComplex Result = TComplex.ArcSecH(AValue);
            return Result;
        }

        /// <summary>
        /// Cotan, Secant and Cosecant go through this class's Cot, Sec and Csc. Each therefore
        /// always returns the same value as the function it calls.
        /// </summary>
        public static TComplex Cotan([In] TComplex AValue)
        {
            TComplex Result = Elrevia.Vcl.Units.Complex.Cot(AValue);
            return Result;
        }

        public static TComplex Secant([In] TComplex AValue)
        {
            TComplex Result = Elrevia.Vcl.Units.Complex.Sec(AValue);
            return Result;
        }

        public static TComplex Cosecant([In] TComplex AValue)
        {
            TComplex Result = Elrevia.Vcl.Units.Complex.Csc(AValue);
            return Result;
        }

        public static void atz()
        {
        }

        private sealed class pu
        {
            private TComplex TComplex;
        }
    }
}
