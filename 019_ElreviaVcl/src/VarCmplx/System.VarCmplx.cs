/*
 * Exposes complex arithmetic as static variant-typed functions that wrap TComplex and the
 * functions of the Complex unit. The static constructor first forces the System, Variants, Math
 * and Complex unit classes to initialize, then registers TComplex as a custom variant type and
 * keeps the returned code for VarComplex. The operations pass their arguments through ToComplex,
 * which accepts an existing TComplex, a numeric variant or a value to be parsed, so the same calls
 * work on plain numbers and text. Results are boxed TComplex values, except the magnitude and
 * angle functions and VarComplexToPolar, which produce doubles, and VarComplexSimplify, which can
 * return a plain real.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Complex;

namespace Elrevia.Vcl.VarCmplx
{
	public class Unit
	{
	  internal static int complexVariantType;
	  
	  static Unit()
	  {
	    // These run before registration so the classes it relies on have finished their static
	    // initialization.
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Complex.Unit).TypeHandle);
	    RegisterComplexVariantType();
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCreate()
	  {
	    return Elrevia.Vcl.Complex.TComplex.From(0.00);
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCreate([In] double AReal)
	  {
	    return Elrevia.Vcl.Complex.TComplex.From(AReal);
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCreate([In] double AReal, [In] double AImaginary)
	  {
	    return Elrevia.Vcl.Complex.TComplex.From(AReal,AImaginary);
	  }
	  
	  /// <summary>
	  /// Whatever TComplex.Parse does with text it cannot read, this overload and ToComplex do as
	  /// well.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCreate([In] string AText)
	  {
	    return Elrevia.Vcl.Complex.TComplex.Parse(AText);
	  }
	  public static int VarComplex()
	  {
	    return complexVariantType;
	  }
	  
	  /// <summary>
	  /// A plain type test, so a number or a string that would parse as complex still gives false.
	  /// </summary>
	  public static bool VarIsComplex([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return AValue is Elrevia.Vcl.Complex.TComplex;
	  }
	  
	  /// <summary>
	  /// Existing TComplex values pass through unchanged; numeric variants are converted with
	  /// VariantHelper.op_Implicit and built with TComplex.From; any other value is converted and
	  /// parsed with TComplex.Parse.
	  /// </summary>
	  internal static Elrevia.Vcl.Complex.TComplex ToComplex([In][Elrevia.Vcl.Variant] object Value)
	  {
	    Elrevia.Vcl.Complex.TComplex result;
	    if (VarIsComplex(Value))
	    {
	      result=(Elrevia.Vcl.Complex.TComplex)(Value);
	    }
	    else
	    {
	      if (Elrevia.Vcl.Variants.Unit.VarIsNumeric(Value))
	      {
	        result=Elrevia.Vcl.Complex.TComplex.From(Elrevia.Vcl.Variants.VariantHelper.op_Implicit(Value));
	      }
	      else
	      {
	        result=Elrevia.Vcl.Complex.TComplex.Parse(Elrevia.Vcl.Variants.VariantHelper.op_Implicit(Value));
	      }
	    }
	    return result;
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarAsComplex([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return ToComplex(AValue);
	  }
	  
	  /// <summary>
	  /// Turns a complex whose imaginary part IsZero accepts, with tolerance argument 0.00, into a
	  /// plain real variant, so 3+0i becomes 3. Any other input, including one that is not complex,
	  /// comes back unchanged rather than converted.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSimplify([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    object result;
	    if (VarIsComplex(AValue)&&Elrevia.Vcl.Math.Unit.IsZero(Elrevia.Vcl.Complex.TComplex.op_Implicit(AValue).Imaginary,0.00))
	      result=Elrevia.Vcl.Variants.VariantHelper.op_Implicit(Elrevia.Vcl.Complex.TComplex.op_Implicit(AValue).Real);
	    else
	      result=AValue;
	    return result;
	  }
	  /// <summary>
	  /// Unlike most functions here these three return doubles, not variants.
	  /// </summary>
	  public static double VarComplexAbsSqr([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.AbsSqr(ToComplex(AValue));
	  }
	  public static double VarComplexAbs([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Abs(ToComplex(AValue));
	  }
	  public static double VarComplexAngle([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Angle(ToComplex(AValue));
	  }
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSign([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Sign(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexConjugate([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.TComplex.Conjugate(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexInverse([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.TComplex.Inverse(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexExp([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Exp(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexLn([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Ln(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexLog2([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Log2(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexLog10([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Log10(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexLogN([In][Elrevia.Vcl.Variant] object AValue, [In] double X)
	  {
	    return Elrevia.Vcl.Complex.Unit.LogN(ToComplex(AValue),X);
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSqr([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Sqr(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSqrt([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Sqrt(ToComplex(AValue));
	  }
	  
	  /// <summary>
	  /// Both operands go through ToComplex, so a real or text exponent is accepted as well as a
	  /// complex one.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexPower([In][Elrevia.Vcl.Variant] object AValue, [In][Elrevia.Vcl.Variant] object APower)
	  {
	    return Elrevia.Vcl.Complex.Unit.Power(ToComplex(AValue),ToComplex(APower));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTimesPosI([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return ToComplex(AValue)*Elrevia.Vcl.Complex.TComplex.OneI();
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTimesNegI([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return ToComplex(AValue)*Elrevia.Vcl.Complex.TComplex.NegI();
	  }
	  
	  /// <summary>
	  /// Multiplies by 0 + AFactor·i: for 1+2i and AFactor 3 that is 3i + 6i², giving -6+3i. The
	  /// two functions above use the TComplex.OneI and TComplex.NegI values instead of building a
	  /// factor.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTimesImaginary([In][Elrevia.Vcl.Variant] object AValue, [In] double AFactor)
	  {
	    return ToComplex(AValue)*Elrevia.Vcl.Complex.TComplex.From(0.00,AFactor);
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTimesReal([In][Elrevia.Vcl.Variant] object AValue, [In] double AFactor)
	  {
	    return ToComplex(AValue)*Elrevia.Vcl.Complex.TComplex.From(AFactor);
	  }
	  
	  /// <summary>
	  /// This and the trigonometric, hyperbolic and inverse functions after it convert with
	  /// ToComplex and forward to the function of the same name in the Complex unit, so domain and
	  /// branch rules are that unit's.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCos([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Cos(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSin([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Sin(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTan([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Tan(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCot([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Cot(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSec([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Sec(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCsc([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.Csc(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCos([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCos(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcSin([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcSin(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcTan([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcTan(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCot([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCot(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcSec([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcSec(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCsc([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCsc(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCosH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.CosH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSinH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.SinH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexTanH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.TanH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCotH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.CotH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexSecH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.SecH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexCscH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.CscH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCosH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCosH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcSinH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcSinH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcTanH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcTanH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCotH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCotH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcSecH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcSecH(ToComplex(AValue));
	  }
	  
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexArcCscH([In][Elrevia.Vcl.Variant] object AValue)
	  {
	    return Elrevia.Vcl.Complex.Unit.ArcCscH(ToComplex(AValue));
	  }
	  
	  /// <summary>
	  /// Overwrites both ref parameters with the modulus and phase of the converted value. With
	  /// AFixTheta the phase is folded into (-π, π] by whole turns of 2π: 4.0 becomes 4.0 - 6.2832
	  /// ≈ -2.2832, and exactly -π becomes π.
	  /// </summary>
	  public static void VarComplexToPolar([In][Elrevia.Vcl.Variant] object AValue, ref double ARadius, ref double ATheta, [DefaultParameterValue(true)] bool AFixTheta)
	  {
	    Elrevia.Vcl.Complex.TComplex complexValue;
	    complexValue=ToComplex(AValue);
	    ARadius=complexValue.Modulus();
	    ATheta=complexValue.Phase();
	    if (AFixTheta)
	    {
	      while (ATheta>3.1415926535897931)
	        ATheta=ATheta-6.2831853071795862;
	      while (ATheta<=-3.1415926535897931)
	        ATheta=ATheta+6.2831853071795862;
	    }
	  }
	  
	  /// <summary>
	  /// Uses x = r·cos θ and y = r·sin θ; ARadius 2 with θ = π/2 gives a real part near 1.2e-16
	  /// rather than 0, because the cosine of the rounded π/2 is not zero.
	  /// </summary>
	  [return:Elrevia.Vcl.Variant]
	  public static object VarComplexFromPolar([In] double ARadius, [In] double ATheta)
	  {
	    return Elrevia.Vcl.Complex.TComplex.From(ARadius*global::System.Math.Cos(ATheta),ARadius*global::System.Math.Sin(ATheta));
	  }
	  /// <summary>
	  /// These three read TComplex's static settings on each call, so they report the values
	  /// current at that moment.
	  /// </summary>
	  public static string ComplexNumberSymbol()
	  {
	    return Elrevia.Vcl.Complex.TComplex.Symbol;
	  }
	  public static bool ComplexNumberSymbolBeforeImaginary()
	  {
	    return Elrevia.Vcl.Complex.TComplex.SymbolBeforeImaginary;
	  }
	  public static bool ComplexNumberDefuzzAtZero()
	  {
	    return Elrevia.Vcl.Complex.TComplex.DefuzzAtZero;
	  }
	  
	  /// <summary>
	  /// Called by the static constructor; stores the code that RegisterCustomVariantType returns
	  /// for TComplex in complexVariantType, which VarComplex returns.
	  /// </summary>
	  public static void RegisterComplexVariantType()
	  {
	    complexVariantType=Elrevia.Vcl.Variants.Unit.RegisterCustomVariantType(typeof(Elrevia.Vcl.Complex.TComplex));
	  }
	}
}
