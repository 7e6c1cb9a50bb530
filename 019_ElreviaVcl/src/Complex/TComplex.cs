/*
 * Implements a complex number as a pair of doubles, with arithmetic, elementary and inverse
 * functions, text parsing and formatting, and IConvertible conversions. Values are usually built
 * through From, which can zero near-zero parts depending on the shared DefuzzAtZero flag. The
 * arithmetic operators and the directly computed functions pass each component through
 * CheckFinite, so overflow or NaN becomes an OverflowException rather than a non-finite part. The
 * higher functions are composed from Ln, Exp, Sqrt, Sqr, Inverse and those operators. The static
 * Symbol and SymbolBeforeImaginary settings are process-wide and drive both Parse and ToString,
 * and every conversion to a scalar type first requires a zero imaginary part.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.Complex {
  /// <summary>
  /// Sequential layout with Pack = 1 stores Real then Imaginary in declaration order with no
  /// padding between the two doubles.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct TComplex : System.IComparable, IConvertible {

    public double Real;

    public double Imaginary;

    /// <summary>
    /// Text for the imaginary unit, written by ToString and required by Parse whenever an imaginary
    /// part is present.
    /// </summary>
    public static string Symbol;

    /// <summary>
    /// When true the symbol precedes the imaginary number in both Parse and ToString (format index
    /// 1); when false it follows it (index 0).
    /// </summary>
    public static bool SymbolBeforeImaginary;

    /// <summary>
    /// Read by both From overloads; when true, components that Math.Unit.IsZero reports as zero are
    /// stored as exact 0. The constant factories such as One and Zero assign fields directly and
    /// skip this step.
    /// </summary>
    public static bool DefuzzAtZero;

    /// <summary>
    /// Forces the class constructor of Units.Complex to run first, because ToString reads that
    /// unit's cFormats and cSign tables.
    /// </summary>
    static TComplex() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Complex).TypeHandle);
      Symbol = "i";
      SymbolBeforeImaginary = false;
      DefuzzAtZero = true;
    }

    /// <summary>
    /// Each component is tested on its own, so only a near-zero part is replaced and the other
    /// keeps its value.
    /// </summary>
    private void Defuzz() {
      if (Elrevia.Vcl.Math.Unit.IsZero(Real, 0)) Real = 0;
      if (Elrevia.Vcl.Math.Unit.IsZero(Imaginary, 0)) Imaginary = 0;
    }

    public static TComplex From([In] double AReal) {
      TComplex result;
      result.Real = AReal;
      result.Imaginary = 0;
      if (DefuzzAtZero) result.Defuzz();
      return result;
    }

    public static TComplex From([In] double AReal, [In] double AImaginary) {
      TComplex result;
      result.Real = AReal;
      result.Imaginary = AImaginary;
      if (DefuzzAtZero) result.Defuzz();
      return result;
    }

    public static TComplex FromObject(object AObject) {
      TComplex result;
      if (AObject == null) {
        result = Zero();
      } else if (AObject is TComplex) {
        result = (TComplex)AObject;
      } else {
        // Any other non-null value is turned into text and parsed first, so a string such as
        // "1+2i" is accepted here.
        try {
          result = Parse(VariantHelper.ToStr(AObject, ""));
        } catch (System.Exception E) {
          // Objects that are not Exception instances arrive wrapped in RuntimeWrappedException, so
          // the wrapped object is stored instead of the wrapper.
          object exceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
          Elrevia.Delphi.Units.System.CurrentException = exceptObject;
          result = From((double)VariantHelper.CopyAsSystemType(AObject, typeof(double), true));
          Elrevia.Delphi.Units.System.CurrentException = null;
        }
      }
      return result;
    }

    /// <summary>
    /// Example: modulus 2 and phase 0 give 2 * cos 0 = 2 and 2 * sin 0 = 0, which is 2 + 0i.
    /// </summary>
    public static TComplex FromPolar([In] double AModulus, [In] double APhase) {
      return From(CheckFinite(AModulus * Elrevia.Delphi.Units.System.Cos(APhase)), CheckFinite(AModulus * Elrevia.Delphi.Units.System.Sin(APhase)));
    }

    /// <summary>
    /// Returns the squared magnitude Real² + Imaginary², not its root: 3 + 4i gives 25. Because the
    /// square is checked, 1e200 + 0i throws OverflowException here, since 1e400 is not a finite
    /// double.
    /// </summary>
    public double Modulus() {
      return CheckFinite(Real * Real + Imaginary * Imaginary);
    }

    /// <summary>
    /// ArcTan2 takes the imaginary part first, so the angle lies on the correct side for every
    /// quadrant; for -1 + 0i it is π.
    /// </summary>
    public double Phase() => Elrevia.Vcl.Math.Unit.ArcTan2(Imaginary, Real);

    /// <summary>
    /// The constant factories assign their fields directly rather than calling From.
    /// </summary>
    public static TComplex One() {
      TComplex result;
      result.Real = 1;
      result.Imaginary = 0;
      return result;
    }

    public static TComplex Neg() {
      TComplex result;
      result.Real = -1;
      result.Imaginary = 0;
      return result;
    }

    public static TComplex OneI() {
      TComplex result;
      result.Real = 0;
      result.Imaginary = 1;
      return result;
    }

    public static TComplex NegI() {
      TComplex result;
      result.Real = 0;
      result.Imaginary = -1;
      return result;
    }

    public static TComplex HalfPi() {
      TComplex result;
      result.Real = System.Math.PI / 2;
      result.Imaginary = 0;
      return result;
    }

    public static TComplex Zero() {
      TComplex result;
      result.Real = 0;
      result.Imaginary = 0;
      return result;
    }

    public bool IsZero() => Elrevia.Vcl.Math.Unit.IsZero(Real, 0) && Elrevia.Vcl.Math.Unit.IsZero(Imaginary, 0);

    /// <summary>
    /// Both parts NaN mark the unsigned infinity returned at poles by Tan, Cot, Csc and the
    /// reciprocal inverse functions; IsComplexInfinite tests exactly this pattern.
    /// </summary>
    public static TComplex ComplexInfinity() {
      TComplex result;
      result.Real = System.Double.NaN;
      result.Imaginary = System.Double.NaN;
      return result;
    }

    /// <summary>
    /// These are built through From without CheckFinite, so infinite results can exist, but passing
    /// one to any operator or checked function throws OverflowException.
    /// </summary>
    public static TComplex PositiveInfinity() => From(System.Double.PositiveInfinity, 0);

    public static TComplex NegativeInfinity() => From(System.Double.NegativeInfinity, 0);

    public bool IsInfinite() => Elrevia.Vcl.Math.Unit.IsInfinite(Real) || Elrevia.Vcl.Math.Unit.IsInfinite(Imaginary);

    public bool IsComplexInfinite() => Elrevia.Vcl.Math.Unit.IsNan(Real) && Elrevia.Vcl.Math.Unit.IsNan(Imaginary);

    /// <summary>
    /// True only when exactly one part is NaN; the both-NaN ComplexInfinity pattern gives false
    /// here.
    /// </summary>
    public bool IsNaN() => Elrevia.Vcl.Math.Unit.IsNan(Real) != Elrevia.Vcl.Math.Unit.IsNan(Imaginary);

    /// <summary>
    /// Throws EConvertError carrying the formatted value; every scalar conversion goes through
    /// this, so 1 + 2i cannot be cast to double.
    /// </summary>
    public static void AssertImaginaryIsZero([In] TComplex AValue) {
      if (!Elrevia.Vcl.Math.Unit.IsZero(AValue.Imaginary, 0)) throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SImaginaryNotZero"), new object[] {
          AValue.ToString()
        });
    }

    /// <summary>
    /// AbsSqr is Modulus, the sum of squares, so 3 + 4i gives 25 and then 5.
    /// </summary>
    public static double Abs([In] TComplex AValue) => Elrevia.Delphi.Units.System.Sqrt(AbsSqr(AValue));

    public static double AbsSqr([In] TComplex AValue) => AValue.Modulus();

    public static double Angle([In] TComplex AValue) => AValue.Phase();

    /// <summary>
    /// Dividing by the root of the squared magnitude gives the unit vector: 3 + 4i gives 25, root
    /// 5, then 0.6 + 0.8i. Zero returns Zero because dividing by it would reach the
    /// zero-denominator path.
    /// </summary>
    public static TComplex Sign([In] TComplex AValue) {
      return AValue.IsZero() ? Zero() : AValue / Sqrt(From(AbsSqr(AValue), 0));
    }

    public static TComplex Conjugate([In] TComplex AValue) {
      return From(AValue.Real, CheckFinite(-AValue.Imaginary));
    }

    /// <summary>
    /// Uses 1/z = conj(z)/|z|²: for 2i the modulus is 4, giving 0 − 0.5i. A zero modulus calls
    /// ZeroDivideError before either division.
    /// </summary>
    public static TComplex Inverse([In] TComplex AValue) {
      var modulus = AbsSqr(AValue);
      if (Elrevia.Vcl.Math.Unit.IsZero(modulus, 0)) Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
      return From(CheckFinite(AValue.Real / modulus), CheckFinite(-(AValue.Imaginary / modulus)));
    }

    /// <summary>
    /// e^(a+bi) = e^a(cos b + i sin b); an overflowing e^a surfaces through CheckFinite.
    /// </summary>
    public static TComplex Exp([In] TComplex AValue) {
      var scale = Elrevia.Delphi.Units.System.Exp(AValue.Real);
      return From(CheckFinite(scale * Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)), CheckFinite(scale * Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)));
    }

    /// <summary>
    /// The principal logarithm: the real part is ln|z| and the imaginary part is the phase. Zero
    /// returns NegativeInfinity without calling Ln on 0.
    /// </summary>
    public static TComplex Ln([In] TComplex AValue) {
      return AValue.IsZero() ? NegativeInfinity() : From(Elrevia.Delphi.Units.System.Ln(Abs(AValue)), AValue.Phase());
    }

    /// <summary>
    /// This is the principal log divided by the real ln 10. The zero shortcut avoids dividing an
    /// infinite part, which the division operator's CheckFinite would reject.
    /// </summary>
    public static TComplex Log10([In] TComplex AValue) {
      return AValue.IsZero() ? NegativeInfinity() : From(Elrevia.Delphi.Units.System.Ln(Abs(AValue)), AValue.Phase()) / From(Elrevia.Delphi.Units.System.Ln(10), 0);
    }

    public static TComplex Log2([In] TComplex AValue) {
      return AValue.IsZero() ? NegativeInfinity() : From(Elrevia.Delphi.Units.System.Ln(Abs(AValue)), AValue.Phase()) / From(Elrevia.Delphi.Units.System.Ln(2), 0);
    }

    /// <summary>
    /// The NegativeInfinity shortcut applies only when AValue is zero and X is a positive base
    /// other than 1. The divisor comes from this type's Ln, and X = 1 gives Ln(1) = 0, which takes
    /// the zero-denominator path of operator /.
    /// </summary>
    public static TComplex LogN([In] TComplex AValue, [In] double X) {
      return AValue.IsZero() && X > 0 && X != 1 ? NegativeInfinity() : From(Elrevia.Delphi.Units.System.Ln(Abs(AValue)), AValue.Phase()) / Ln(From(X, 0));
    }

    /// <summary>
    /// (a+bi)² = a² − b² + 2abi; 3 + 4i gives −7 + 24i.
    /// </summary>
    public static TComplex Sqr([In] TComplex AValue) {
      return From(CheckFinite(AValue.Real * AValue.Real - AValue.Imaginary * AValue.Imaginary), CheckFinite(AValue.Real * AValue.Imaginary + AValue.Imaginary * AValue.Real));
    }

    /// <summary>
    /// Zero is returned unchanged, so the sum used below is never 0 when it is divided by.
    /// </summary>
    public static TComplex Sqrt([In] TComplex AValue) {
      if (AValue.IsZero()) return AValue;
      double sum;
      // With sum = |z| + Real, the root is sqrt(sum/2) + i·Imaginary/sqrt(2·sum); for 3 + 4i, |z|
      // = 5 and sum = 8, giving 2 + 1i.
      if (AValue.Real > 0) {
        sum = CheckFinite(Abs(AValue) + AValue.Real);
        return From(Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum / 2)), CheckFinite(AValue.Imaginary / Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum * 2))));
      } else {
        // For Real <= 0, |z| − Real adds two non-negative amounts. The real part is
        // |Imaginary|/sqrt(2·sum) and the imaginary part takes Imaginary's sign. For −3 − 4i, sum
        // = 8, giving 1 − 2i. An Imaginary of exactly 0 takes the positive branch, so −4 gives 0 +
        // 2i.
        sum = CheckFinite(Abs(AValue) - AValue.Real);
        if (AValue.Imaginary < 0) return From(CheckFinite(CheckFinite(System.Math.Abs(AValue.Imaginary)) / Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum * 2))), CheckFinite(-Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum / 2))));
        else return From(CheckFinite(CheckFinite(System.Math.Abs(AValue.Imaginary)) / Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum * 2))), Elrevia.Delphi.Units.System.Sqrt(CheckFinite(sum / 2)));
      }
    }

    /// <summary>
    /// For a zero base, 0^0 gives One and any other exponent gives Zero. Otherwise the result is
    /// exp(p·ln z) on the principal log: i² becomes exp(2·(π/2)i) = exp(πi), about −1.
    /// </summary>
    public static TComplex Power([In] TComplex AValue, [In] TComplex APower) => Elrevia.Vcl.Math.Unit.IsZero(AbsSqr(AValue), 0) ? Elrevia.Vcl.Math.Unit.IsZero(AbsSqr(APower), 0) ? One() : Zero() : Exp(Ln(AValue) * APower);

    /// <summary>
    /// cos(a+bi) = cos a·cosh b − i·sin a·sinh b.
    /// </summary>
    public static TComplex Cos([In] TComplex AValue) {
      return From(CheckFinite(Elrevia.Delphi.Units.System.Cos(AValue.Real) * Elrevia.Vcl.Math.Unit.Cosh(AValue.Imaginary)), CheckFinite(-Elrevia.Delphi.Units.System.Sin(AValue.Real) * Elrevia.Vcl.Math.Unit.Sinh(AValue.Imaginary)));
    }

    /// <summary>
    /// sin(a+bi) = sin a·cosh b + i·cos a·sinh b.
    /// </summary>
    public static TComplex Sin([In] TComplex AValue) {
      return From(CheckFinite(Elrevia.Delphi.Units.System.Sin(AValue.Real) * Elrevia.Vcl.Math.Unit.Cosh(AValue.Imaginary)), CheckFinite(Elrevia.Delphi.Units.System.Cos(AValue.Real) * Elrevia.Vcl.Math.Unit.Sinh(AValue.Imaginary)));
    }

    /// <summary>
    /// Uses tan(a+bi) = (sin 2a + i·sinh 2b)/(cos 2a + cosh 2b). At exactly π/2 the denominator is
    /// cos π + cosh 0 = −1 + 1 = 0, so that value is matched first by == and returns
    /// ComplexInfinity. Any other zero denominator calls ZeroDivideError.
    /// </summary>
    public static TComplex Tan([In] TComplex AValue) {
      if (AValue == HalfPi()) return ComplexInfinity();
      var denominator = CheckFinite(Elrevia.Delphi.Units.System.Cos(CheckFinite(2 * AValue.Real)) + Elrevia.Vcl.Math.Unit.Cosh(CheckFinite(2 * AValue.Imaginary)));
      if (Elrevia.Vcl.Math.Unit.IsZero(denominator, 0)) Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
      return From(CheckFinite(Elrevia.Delphi.Units.System.Sin(CheckFinite(2 * AValue.Real)) / denominator), CheckFinite(Elrevia.Vcl.Math.Unit.Sinh(CheckFinite(2 * AValue.Imaginary)) / denominator));
    }

    /// <summary>
    /// sin 0 = 0 makes zero a pole here and in Csc. Sec returns One at zero because cos 0 = 1.
    /// </summary>
    public static TComplex Cot([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : Cos(AValue) / Sin(AValue);

    public static TComplex Csc([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : One() / Sin(AValue);

    public static TComplex Sec([In] TComplex AValue) => AValue.IsZero() ? One() : One() / Cos(AValue);

    /// <summary>
    /// Shares the log term L = Ln(i·z + sqrt(1 − z²)) with ArcSin, so ArcCos(z) = π/2 + iL = HalfPi
    /// − ArcSin(z).
    /// </summary>
    public static TComplex ArcCos([In] TComplex AValue) => HalfPi() + OneI() * Ln(OneI() * AValue + Sqrt(One() - Sqr(AValue)));

    public static TComplex ArcSin([In] TComplex AValue) => NegI() * Ln(OneI() * AValue + Sqrt(One() - Sqr(AValue)));

    /// <summary>
    /// Computes (i/2)(ln(1 − iz) − ln(1 + iz)). At z = i, 1 + iz is 0, so Ln returns
    /// NegativeInfinity and the subtraction's CheckFinite throws OverflowException; z = −i fails
    /// the same way through the first log.
    /// </summary>
    public static TComplex ArcTan([In] TComplex AValue) => From(0, 0.5) * (Ln(One() - OneI() * AValue) - Ln(One() + OneI() * AValue));

    /// <summary>
    /// The reciprocal goes through Inverse, so zero reaches ZeroDivideError here rather than
    /// returning ComplexInfinity.
    /// </summary>
    public static TComplex ArcCot([In] TComplex AValue) => ArcTan(Inverse(AValue));

    public static TComplex ArcCsc([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : ArcSin(Inverse(AValue));

    public static TComplex ArcSec([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : ArcCos(Inverse(AValue));

    /// <summary>
    /// cosh(a+bi) = cosh a·cos b + i·sinh a·sin b; SinH swaps cosh and sinh on the real part.
    /// </summary>
    public static TComplex CosH([In] TComplex AValue) {
      return From(CheckFinite(Elrevia.Vcl.Math.Unit.Cosh(AValue.Real) * Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)), CheckFinite(Elrevia.Vcl.Math.Unit.Sinh(AValue.Real) * Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)));
    }

    public static TComplex SinH([In] TComplex AValue) {
      return From(CheckFinite(Elrevia.Vcl.Math.Unit.Sinh(AValue.Real) * Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)), CheckFinite(Elrevia.Vcl.Math.Unit.Cosh(AValue.Real) * Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)));
    }

    public static TComplex TanH([In] TComplex AValue) => AValue.IsZero() ? Zero() : SinH(AValue) / CosH(AValue);

    public static TComplex CotH([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : Inverse(TanH(AValue));

    public static TComplex CscH([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : Inverse(SinH(AValue));

    /// <summary>
    /// No zero test is needed because cosh 0 = 1; any zero of CosH reaches Inverse's
    /// ZeroDivideError.
    /// </summary>
    public static TComplex SecH([In] TComplex AValue) => Inverse(CosH(AValue));

    /// <summary>
    /// Computes ln(z + sqrt(z − 1)·sqrt(z + 1)) as a product of two separate roots. At z = 1,
    /// Sqrt(0) returns 0 and the result is ln 1 = 0.
    /// </summary>
    public static TComplex ArcCosH([In] TComplex AValue) => Ln(AValue + Sqrt(AValue - One()) * Sqrt(AValue + One()));

    /// <summary>
    /// Identity asinh z = −i·asin(iz).
    /// </summary>
    public static TComplex ArcSinH([In] TComplex AValue) => ArcSin(AValue * OneI()) * NegI();

    /// <summary>
    /// z = 1 and z = −1 are answered first because they make iz = ±i, the points where ArcTan
    /// throws.
    /// </summary>
    public static TComplex ArcTanH([In] TComplex AValue) => AValue == One() ? PositiveInfinity() : AValue == Neg() ? NegativeInfinity() : ArcTan(AValue * OneI()) * NegI();

    public static TComplex ArcCotH([In] TComplex AValue) => AValue == One() ? PositiveInfinity() : AValue == Neg() ? NegativeInfinity() : ArcTanH(Inverse(AValue));

    public static TComplex ArcCscH([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : ArcSinH(Inverse(AValue));

    public static TComplex ArcSecH([In] TComplex AValue) => AValue.IsZero() ? ComplexInfinity() : ArcCosH(Inverse(AValue));

    public static TComplex Parse([In] string AText) => Parse(AText, null);

    /// <summary>
    /// Accepted layout: a real number and optional spaces, then either the end of the text (a pure
    /// real) or '+' or '-', spaces, and the imaginary number with Symbol before or after it per
    /// SymbolBeforeImaginary, followed only by spaces. RaiseParseError always throws, so no step
    /// runs after a failed check.
    /// </summary>
    public static TComplex Parse([In] string AText, [In] System.IFormatProvider AProvider) {
      int sign;
      TComplex result;
      string rest;
      double realPart, imaginaryPart;
      string text = AText;
      if (!ParseNumber(text, out rest, out realPart)) {
        RaiseParseError(AText, text, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCouldNotParseReal"));
      }
      // If nothing follows the real number the result is a pure real, and no symbol is required.
      if (!SkipSpaces(rest, out text)) {
        result = From(realPart);
      } else {
        sign = 1;
        // Any character other than '+' or '-' at this point is an error; Copy(text, 2, ...) then
        // drops the sign character, since Copy indexes from 1.
        if (text[0] == '-') {
          sign = -1;
        } else if (text[0] != '+') {
          RaiseParseError(AText, text, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCouldNotParsePlus"));
        }
        rest = Elrevia.Delphi.Units.System.Copy(text, 2, int.MaxValue);
        SkipSpaces(rest, out text);
        if (SymbolBeforeImaginary) {
          // Only the first Symbol.Length characters are compared, with WideSameText, against
          // Symbol.
          if (!Elrevia.Vcl.Units.SysUtils.WideSameText(Elrevia.Delphi.Units.System.Copy(text, 1, (Symbol == null) ? 0 : Symbol.Length), Symbol)) {
            RaiseParseError(AText, text, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol"), new object[] {
                Symbol
              }));
          }
          rest = Elrevia.Delphi.Units.System.Copy(text, ((Symbol == null) ? 0 : Symbol.Length) + 1, int.MaxValue);
          SkipSpaces(rest, out text);
        }
        if (!ParseNumber(text, out rest, out imaginaryPart)) {
          RaiseParseError(AText, text, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCouldNotParseImaginary"));
        }
        // The sign is applied after reading, so '-' followed by 4 gives −4.
        imaginaryPart = CheckFinite(imaginaryPart * sign);
        if (!SymbolBeforeImaginary) {
          SkipSpaces(rest, out text);
          if (!Elrevia.Vcl.Units.SysUtils.WideSameText(Elrevia.Delphi.Units.System.Copy(text, 1, (Symbol == null) ? 0 : Symbol.Length), Symbol)) {
            RaiseParseError(AText, text, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol"), new object[] {
                Symbol
              }));
          }
          rest = Elrevia.Delphi.Units.System.Copy(text, ((Symbol == null) ? 0 : Symbol.Length) + 1, int.MaxValue);
        }
        SkipSpaces(rest, out text);
        // Anything other than trailing spaces after the imaginary part is rejected.
        if (Elrevia.Delphi.Units.System.CompareStr(text, "") != 0) {
          RaiseParseError(AText, text, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnexpectedChars"));
        }
        result = From(realPart, imaginaryPart);
      }
      return result;
    }

    /// <summary>
    /// A null provider makes Convert.ToString use the current culture.
    /// </summary>
    public override string ToString() => ToString(null);

    /// <summary>
    /// Returns 0 for equal values and −1 otherwise, so it never reports Left as greater; CompareTo
    /// inherits this.
    /// </summary>
    public static int Compare([In] TComplex Left, [In] TComplex Right) => Left == Right ? 0 : -1;

    public static bool Equals([In] TComplex Left, [In] TComplex Right) => Left == Right;

    public override bool Equals(object AValue) => AValue is TComplex && this == (TComplex)AValue;

    /// <summary>
    /// The double cast first asserts a zero imaginary part. Math.Round rounds halves to even, so
    /// 2.5 gives 2 and 3.5 gives 4, and the checked cast throws OverflowException outside the long
    /// range.
    /// </summary>
    [SpecialName]
    public static long op_Round([In] TComplex AValue) => checked((long)System.Math.Round((double)AValue));

    /// <summary>
    /// Uses the same asserting double cast, then hands the value to the Delphi-unit Round helper.
    /// </summary>
    [SpecialName]
    public static long op_Trunc([In] TComplex AValue) => Elrevia.Delphi.Units.System.Round((double)AValue);

    /// <summary>
    /// Equality is SameValue per component with an epsilon argument of 0; every other comparison
    /// operator derives from it.
    /// </summary>
    public static bool operator ==([In] TComplex Left, [In] TComplex Right) => Elrevia.Vcl.Math.Unit.SameValue(Left.Real, Right.Real, 0) && Elrevia.Vcl.Math.Unit.SameValue(Left.Imaginary, Right.Imaginary, 0);

    public static bool operator !=([In] TComplex Left, [In] TComplex Right) => !(Left == Right);

    /// <summary>
    /// No ordering exists: &lt; and &gt; are always false, and &lt;= and &gt;= reduce to ==.
    /// </summary>
    public static bool operator <([In] TComplex Left, [In] TComplex Right) => false;

    public static bool operator <=([In] TComplex Left, [In] TComplex Right) => Left == Right;

    public static bool operator >([In] TComplex Left, [In] TComplex Right) => false;

    public static bool operator >=([In] TComplex Left, [In] TComplex Right) => Left == Right;

    public static TComplex operator +([In] TComplex Left, [In] TComplex Right) {
      return From(CheckFinite(Left.Real + Right.Real), CheckFinite(Left.Imaginary + Right.Imaginary));
    }

    public static TComplex operator -([In] TComplex Left, [In] TComplex Right) {
      return From(CheckFinite(Left.Real - Right.Real), CheckFinite(Left.Imaginary - Right.Imaginary));
    }

    public static TComplex operator *([In] TComplex Left, [In] TComplex Right) {
      return From(CheckFinite(Left.Real * Right.Real - Left.Imaginary * Right.Imaginary), CheckFinite(Left.Real * Right.Imaginary + Left.Imaginary * Right.Real));
    }

    public static TComplex operator /([In] TComplex Left, [In] TComplex Right) {
      double denominator;
      denominator = CheckFinite(Right.Real * Right.Real + Right.Imaginary * Right.Imaginary);
      if (Elrevia.Vcl.Math.Unit.IsZero(denominator, 0)) Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
      return From(CheckFinite((Left.Real * Right.Real + Left.Imaginary * Right.Imaginary) / denominator), CheckFinite((Left.Imaginary * Right.Real - Left.Real * Right.Imaginary) / denominator));
    }

    public static TComplex operator -([In] TComplex AValue) {
      return From(CheckFinite(-AValue.Real), CheckFinite(-AValue.Imaginary));
    }

    /// <summary>
    /// These conversions set Real directly and bypass From, so no defuzzing happens.
    /// </summary>
    public static implicit operator TComplex([In] double AValue) {
      TComplex result = default(TComplex);
      result.Real = AValue;
      return result;
    }

    public static implicit operator TComplex([In] int AValue) {
      TComplex result = default(TComplex);
      result.Real = AValue;
      return result;
    }

    public static implicit operator TComplex([In] long AValue) {
      TComplex result = default(TComplex);
      result.Real = CheckFinite((double)AValue);
      return result;
    }

    /// <summary>
    /// A boxed TComplex is passed through. Anything else is converted to a double by VariantHelper
    /// with imaginary part 0, and Parse is never called, unlike in FromObject.
    /// </summary>
    [SpecialName]
    public static TComplex op_Implicit([In] [Variant] object AValue) {
      object value = AValue;
      TComplex result = default(TComplex);
      if (value is TComplex) {
        result = (TComplex)value;
      } else {
        result.Real = (double)VariantHelper.CopyAsSystemType(AValue, typeof(double), true);
      }
      return result;
    }

    public static explicit operator double([In] TComplex AValue) {
      AssertImaginaryIsZero(AValue);
      return AValue.Real;
    }

    public static explicit operator int([In] TComplex AValue) {
      AssertImaginaryIsZero(AValue);
      long rounded = checked((long)System.Math.Round(AValue.Real));
      // Adding 2^31 maps the int range onto 0 to UInt32.MaxValue: −2147483648 becomes 0 and
      // passes, while 2147483648 becomes 2^32 and raises the range error.
      if ((ulong)(rounded + 2147483648L) > UInt32.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (int)rounded;
    }

    public static explicit operator long([In] TComplex AValue) {
      AssertImaginaryIsZero(AValue);
      return checked((long)System.Math.Round(AValue.Real));
    }

    public int CompareTo(object Right) {
      TComplex other;
      // Non-TComplex arguments go through FromObject, so null compares as Zero.
      if (Right is TComplex) other = (TComplex)Right; else other = FromObject(Right);
      return Compare(this, other);
    }

    public TypeCode GetTypeCode() => TypeCode.Object;

    /// <summary>
    /// True for any nonzero real part; the double cast throws if the imaginary part is not zero.
    /// </summary>
    public bool ToBoolean(System.IFormatProvider AProvider) => (double)this != (float)0;

    public byte ToByte(System.IFormatProvider AProvider) {
      int value = (int)this;
      // Casting to uint makes negatives huge, so −1 becomes 4294967295 and fails the same test as
      // 256.
      if ((uint)value > byte.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (byte)value;
    }

    /// <summary>
    /// Returns the first character of the formatted text produced by ToString with this provider.
    /// </summary>
    public char ToChar(System.IFormatProvider AProvider) => ToString(AProvider)[0];

    /// <summary>
    /// The real part is read as an OLE Automation date number.
    /// </summary>
    public DateTime ToDateTime(System.IFormatProvider AProvider) => DateTime.FromOADate((double)this);

    public decimal ToDecimal(System.IFormatProvider AProvider) => new decimal((double)this);

    public double ToDouble(System.IFormatProvider AProvider) => (double)this;

    public short ToInt16(System.IFormatProvider AProvider) {
      int value = (int)this;
      // Subtracting short.MinValue shifts the range to 0 to 65535: 32768 becomes 65536 and is
      // rejected.
      if ((uint)(value - short.MinValue) > ushort.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (short)value;
    }

    public int ToInt32(System.IFormatProvider AProvider) => (int)this;

    public long ToInt64(System.IFormatProvider AProvider) => (long)this;

    public sbyte ToSByte(System.IFormatProvider AProvider) {
      int value = (int)this;
      // The same shift as ToInt16 with an offset of 128: 128 becomes 256 and is rejected.
      if ((uint)(value - SByte.MinValue) > byte.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (sbyte)value;
    }

    public float ToSingle(System.IFormatProvider AProvider) {
      float result = (float)(double)this;
      // Narrowing turns values beyond the float range, such as 1e39, into infinity, which is
      // rejected here.
      if (Single.IsNaN(result) || Single.IsInfinity(result)) throw new OverflowException();
      return result;
    }

    /// <summary>
    /// The imaginary part is printed as an absolute value, and its sign comes from cSign: index 1
    /// when Imaginary &gt;= 0, including −0.0, and index 0 otherwise. The cFormats entry arranges
    /// the arguments Symbol, sign, real and imaginary.
    /// </summary>
    public string ToString(System.IFormatProvider AProvider) {
      string realText = System.Convert.ToString(Real, AProvider);
      string imaginaryText;
      imaginaryText = System.Convert.ToString(System.Math.Abs(Imaginary), AProvider);
      return Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Units.Complex.cFormats[SymbolBeforeImaginary ? 1 : 0], new object[] {
          Symbol,
          Elrevia.Vcl.Units.Complex.cSign[Imaginary >= (float)0 ? 1 : 0],
          realText,
          imaginaryText
        });
    }

    /// <summary>
    /// The conversion is dispatched on the target's TypeCode; Empty yields null.
    /// </summary>
    public object ToType(Type AType, System.IFormatProvider AProvider) {
      var typeCode = System.Type.GetTypeCode(AType);
      object result;
      if (typeCode == TypeCode.Boolean) {
        result = ToBoolean(AProvider);
      } else if (typeCode == TypeCode.Byte) {
        result = ToByte(AProvider);
      } else if (typeCode == TypeCode.Char) {
        result = ToChar(AProvider);
      } else if (typeCode == TypeCode.DateTime) {
        result = ToDateTime(AProvider);
      } else if (typeCode == TypeCode.Decimal) {
        result = ToDecimal(AProvider);
      } else if (typeCode == TypeCode.Double) {
        result = ToDouble(AProvider);
      } else if (typeCode == TypeCode.Empty) {
        result = null;
      } else if (typeCode == TypeCode.Int16) {
        result = ToInt16(AProvider);
      } else if (typeCode == TypeCode.Int32) {
        result = ToInt32(AProvider);
      } else if (typeCode == TypeCode.Int64) {
        result = ToInt64(AProvider);
      } else if (typeCode == TypeCode.SByte) {
        result = ToSByte(AProvider);
      } else if (typeCode == TypeCode.Single) {
        result = ToSingle(AProvider);
      } else if (typeCode == TypeCode.String) {
        result = ToString(AProvider);
      } else if (typeCode == TypeCode.UInt16) {
        result = ToUInt16(AProvider);
      } else if (typeCode == TypeCode.UInt32) {
        result = ToUInt32(AProvider);
      } else if (typeCode == TypeCode.UInt64) {
        result = ToUInt64(AProvider);
      } else if (typeCode == TypeCode.Object) {
        // Object targets such as object or IComparable accept the boxed value; any other type with
        // this code is rejected.
        if (!AType.IsInstanceOfType(this)) throw new InvalidCastException();
        result = this;
      } else {
        // Among the defined type codes, only DBNull reaches this branch.
        throw new InvalidCastException();
      }
      return result;
    }

    public ushort ToUInt16(System.IFormatProvider AProvider) {
      int value = (int)this;
      if ((uint)value > ushort.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (ushort)value;
    }

    public uint ToUInt32(System.IFormatProvider AProvider) {
      // The value goes through long because the uint range exceeds int; negatives wrap to huge
      // ulong values and fail the check.
      long value = (long)this;
      if ((ulong)value > UInt32.MaxValue) throw (System.Exception)(object)Elrevia.Delphi.Units.System.CreateRangeError();
      return (uint)value;
    }

    /// <summary>
    /// The double goes to decimal and then to ulong, which truncates and throws OverflowException
    /// for negatives. So 2.7 gives 2 here, while ToUInt32 rounds it to 3.
    /// </summary>
    public ulong ToUInt64(System.IFormatProvider AProvider) => (ulong)(decimal)(double)this;

    /// <summary>
    /// A nonzero errorPos is used as a 1-based position: text from there on becomes ARest and the
    /// prefix before it is converted again. The result is false only if that second conversion also
    /// reports a nonzero errorPos, and a zero errorPos on the first call leaves ARest empty.
    /// </summary>
    private static bool ParseNumber([In] string AText, out string ARest, out double AValue) {
      var result = true;
      ARest = "";
      int errorPos = 0;
      AValue = Elrevia.Delphi.Units.System.__nc2c159e84b433db553fafc5e(AText, ref errorPos);
      if (errorPos != 0) {
        ARest = Elrevia.Delphi.Units.System.Copy(AText, errorPos, int.MaxValue);
        string number = Elrevia.Delphi.Units.System.Copy(AText, 1, errorPos - 1);
        AValue = Elrevia.Delphi.Units.System.__nc2c159e84b433db553fafc5e(number, ref errorPos);
        if (errorPos != 0) {
          result = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Skips only ' ' characters, not tabs, and reports whether anything remains: "  +4i" gives
    /// "+4i" and true, while "   " gives "" and false.
    /// </summary>
    private static bool SkipSpaces([In] string AText, out string ARest) {
      int index = 1;
      ARest = "";
      if (Elrevia.Delphi.Units.System.CompareStr(AText, "") != 0) {
        while (index <= AText.Length && AText[index - 1] == ' ') {
          index++;
        }
        ARest = Elrevia.Delphi.Units.System.Copy(AText, index, int.MaxValue);
      }
      return Elrevia.Delphi.Units.System.CompareStr(ARest, "") != 0;
    }

    /// <summary>
    /// Always throws EConvertError, and it splits AText at length(AText) − length(ARest): for AText
    /// "3 x" and ARest "x", the consumed part is "3 " and the rest is "x".
    /// </summary>
    private static void RaiseParseError([In] string AText, [In] string ARest, [In] string AMessage) {
      throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SErrorSuffix"), new object[] {
          AMessage,
          Elrevia.Delphi.Units.System.Copy(AText, 1, ((AText == null) ? 0 : AText.Length) - ((ARest == null) ? 0 : ARest.Length)),
          Elrevia.Delphi.Units.System.Copy(AText, ((AText == null) ? 0 : AText.Length) - ((ARest == null) ? 0 : ARest.Length) + 1, int.MaxValue)
        });
    }

    /// <summary>
    /// This is the single guard that turns NaN or ±Infinity into OverflowException.
    /// </summary>
    private static double CheckFinite(double AValue) {
      if (Double.IsNaN(AValue) || Double.IsInfinity(AValue)) throw new OverflowException();
      return AValue;
    }
  }
}
