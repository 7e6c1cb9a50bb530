/*
 * Exposes complex-number math as static free functions, each forwarding its argument unchanged to
 * the matching member of TComplex, so callers can write Sqrt(z) rather than TComplex.Sqrt(z). The
 * only state is two string tables, filled once by the static constructor and read by no method
 * here. Tests and magnitudes return bool or double, and the remaining functions return a TComplex.
 * The three long trigonometric names route through this class's own short forms rather than
 * calling TComplex directly.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Complex;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    public sealed class Complex
    {
        /// <summary>
        /// Two format patterns built from positional arguments 0 to 3. They differ only in whether
        /// argument 0 or argument 3 ends the string. Being internal, they can be read from
        /// elsewhere in the assembly.
        /// </summary>
        internal static string[] cFormats;
        /// <summary>
        /// Index 0 holds the minus sign and index 1 the plus sign, so a 0/1 value can select the
        /// sign text directly.
        /// </summary>
        internal static string[] cSign;

        /// <summary>
        /// Runs once, before the first access to any member. Both tables are assigned before atz is
        /// called, so atz already sees them filled.
        /// </summary>
        static Complex()
        {
            // INITIALIZATION of Elrevia.Vcl.Units.Complex
            Elrevia.Vcl.Units.Complex.cFormats = new string[] {"%2:s %1:s %3:s%0:s", "%2:s %1:s %0:s%3:s"};
            Elrevia.Vcl.Units.Complex.cSign = new string[] {"-", "+"};
            Elrevia.Vcl.Units.Complex.atz();
        }

        public static bool IsNan([In] TComplex AValue)
        {
            return AValue.IsNaN();
        }

        public static bool IsInfinite([In] TComplex AValue)
        {
            return AValue.IsInfinite();
        }

        /// <summary>
        /// No tolerance is taken here. The result is exactly what TComplex's == operator decides,
        /// so two values that differ only by rounding count as equal only if that operator allows
        /// it.
        /// </summary>
        public static bool SameValue([In] TComplex Left, [In] TComplex Right)
        {
            return Left == Right;
        }

        public static bool IsZero([In] TComplex AValue)
        {
            return AValue.IsZero();
        }

        public static double Abs([In] TComplex AValue)
        {
            return TComplex.Abs(AValue);
        }

        public static double AbsSqr([In] TComplex AValue)
        {
            return TComplex.AbsSqr(AValue);
        }

        /// <summary>
        /// The angle is taken from TComplex.Phase. Any change to the range or sign convention of
        /// Phase shows up here unchanged.
        /// </summary>
        public static double Angle([In] TComplex AValue)
        {
            return AValue.Phase();
        }

        /// <summary>
        /// The TComplex is first reduced to a single double by its explicit conversion operator.
        /// Only that double reaches Frac, so whatever part of the complex value the conversion
        /// discards cannot affect the result.
        /// </summary>
        public static double Frac([In] TComplex AValue)
        {
            return Elrevia.Delphi.Units.System.Frac((double) ((double) AValue));
        }

        /// <summary>
        /// Uses the same explicit conversion to double as Frac. Int therefore works on that one
        /// real number, not on both parts of the complex value.
        /// </summary>
        public static double Int([In] TComplex AValue)
        {
            return Elrevia.Delphi.Units.System.Int((double) ((double) AValue));
        }

        public static TComplex Sign([In] TComplex AValue)
        {
            return TComplex.Sign(AValue);
        }

        public static TComplex Exp([In] TComplex AValue)
        {
            return TComplex.Exp(AValue);
        }

        public static TComplex Ln([In] TComplex AValue)
        {
            return TComplex.Ln(AValue);
        }

        public static TComplex Log10([In] TComplex AValue)
        {
            return TComplex.Log10(AValue);
        }

        public static TComplex Log2([In] TComplex AValue)
        {
            return TComplex.Log2(AValue);
        }

        /// <summary>
        /// X is handed to TComplex.LogN as given, with no check for zero, one or negative values.
        /// What happens on such input is decided there.
        /// </summary>
        public static TComplex LogN([In] TComplex AValue, [In] double X)
        {
            return TComplex.LogN(AValue, X);
        }

        public static TComplex Sqr([In] TComplex AValue)
        {
            return TComplex.Sqr(AValue);
        }

        public static TComplex Sqrt([In] TComplex AValue)
        {
            return TComplex.Sqrt(AValue);
        }

        public static TComplex Power([In] TComplex AValue, [In] TComplex APower)
        {
            return TComplex.Power(AValue, APower);
        }

        public static TComplex Cos([In] TComplex AValue)
        {
            return TComplex.Cos(AValue);
        }

        public static TComplex Sin([In] TComplex AValue)
        {
            return TComplex.Sin(AValue);
        }

        public static TComplex Tan([In] TComplex AValue)
        {
            return TComplex.Tan(AValue);
        }

        public static TComplex Cot([In] TComplex AValue)
        {
            return TComplex.Cot(AValue);
        }

        public static TComplex Csc([In] TComplex AValue)
        {
            return TComplex.Csc(AValue);
        }

        public static TComplex Sec([In] TComplex AValue)
        {
            return TComplex.Sec(AValue);
        }

        public static TComplex ArcCos([In] TComplex AValue)
        {
            return TComplex.ArcCos(AValue);
        }

        public static TComplex ArcSin([In] TComplex AValue)
        {
            return TComplex.ArcSin(AValue);
        }

        public static TComplex ArcTan([In] TComplex AValue)
        {
            return TComplex.ArcTan(AValue);
        }

        public static TComplex ArcCot([In] TComplex AValue)
        {
            return TComplex.ArcCot(AValue);
        }

        public static TComplex ArcCsc([In] TComplex AValue)
        {
            return TComplex.ArcCsc(AValue);
        }

        public static TComplex ArcSec([In] TComplex AValue)
        {
            return TComplex.ArcSec(AValue);
        }

        public static TComplex CosH([In] TComplex AValue)
        {
            return TComplex.CosH(AValue);
        }

        public static TComplex SinH([In] TComplex AValue)
        {
            return TComplex.SinH(AValue);
        }

        public static TComplex TanH([In] TComplex AValue)
        {
            return TComplex.TanH(AValue);
        }

        public static TComplex CotH([In] TComplex AValue)
        {
            return TComplex.CotH(AValue);
        }

        public static TComplex CscH([In] TComplex AValue)
        {
            return TComplex.CscH(AValue);
        }

        public static TComplex SecH([In] TComplex AValue)
        {
            return TComplex.SecH(AValue);
        }

        public static TComplex ArcCosH([In] TComplex AValue)
        {
            return TComplex.ArcCosH(AValue);
        }

        public static TComplex ArcSinH([In] TComplex AValue)
        {
            return TComplex.ArcSinH(AValue);
        }

        public static TComplex ArcTanH([In] TComplex AValue)
        {
            return TComplex.ArcTanH(AValue);
        }

        public static TComplex ArcCotH([In] TComplex AValue)
        {
            return TComplex.ArcCotH(AValue);
        }

        public static TComplex ArcCscH([In] TComplex AValue)
        {
            return TComplex.ArcCscH(AValue);
        }

        public static TComplex ArcSecH([In] TComplex AValue)
        {
            return TComplex.ArcSecH(AValue);
        }

        /// <summary>
        /// Goes through this class's Cot rather than TComplex.Cot, so any change made to Cot here
        /// also changes Cotan. Secant and Cosecant depend on Sec and Csc in the same way.
        /// </summary>
        public static TComplex Cotan([In] TComplex AValue)
        {
            return Elrevia.Vcl.Units.Complex.Cot(AValue);
        }

        public static TComplex Secant([In] TComplex AValue)
        {
            return Elrevia.Vcl.Units.Complex.Sec(AValue);
        }

        public static TComplex Cosecant([In] TComplex AValue)
        {
            return Elrevia.Vcl.Units.Complex.Csc(AValue);
        }

        /// <summary>
        /// Has an empty body. The only call to it is the last step of the static constructor.
        /// </summary>
        public static void atz()
        {
        }

        private sealed class pu
        {
            private TComplex TComplex;
        }
    }
}
