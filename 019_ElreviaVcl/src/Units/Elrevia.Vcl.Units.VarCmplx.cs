/*
 * Wraps complex numbers as loosely typed object values. The creation overloads build TComplex
 * values directly. Most other operations first pass their argument through VarToComplex, which
 * accepts a TComplex, a numeric value or text. They then delegate to Complex or TComplex and
 * return the result boxed as object. The static constructor forces several dependent units to
 * initialise and then registers TComplex as a custom variant type, keeping the resulting code in
 * FVarType.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl.Complex;
	using Variants = Elrevia.Vcl.Variants.Unit;
	using Math = Elrevia.Vcl.Math.Unit;
	using System;
	using System.Runtime.InteropServices;

	using System.Runtime.CompilerServices;

	public sealed class VarCmplx
	{
		/// <summary>
		/// Type code returned by Variants.RegisterCustomVariantType, written by
		/// RegisterComplexVarType and read by VarComplex; another registration call overwrites it
		/// with whatever that call returns.
		/// </summary>
		internal static int FVarType;

		/// <summary>
		/// The other units' class constructors are run first so their static state is set up before
		/// RegisterComplexVarType calls into Variants; because this class has an explicit static
		/// constructor, it completes before any member here is used.
		/// </summary>
		static VarCmplx()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Complex).TypeHandle);
			RegisterComplexVarType();
		}

		[return: Variant]
		public static object VarComplexCreate() /*overload*/
		{
			// Zero-argument form yields a complex zero.
			return TComplex.From(0);
		}

		[return: Variant]
		public static object VarComplexCreate([In] double AReal) /*overload*/
		{
			return TComplex.From(AReal);
		}

		[return: Variant]
		public static object VarComplexCreate([In] double AReal, [In] double AImaginary) /*overload*/
		{
			return TComplex.From(AReal, AImaginary);
		}

		[return: Variant]
		public static object VarComplexCreate([In] string AText) /*overload*/
		{
			// Text format and failure behaviour are whatever TComplex.Parse defines.
			return TComplex.Parse(AText);
		}

		public static int VarComplex()
		{
			return FVarType;
		}

		public static bool VarIsComplex([In, Variant] object AValue)
		{
			// A pure type test: a plain number such as 2.5 gives false here even though
			// VarToComplex would accept it.
			return AValue is TComplex;
		}

		/// <summary>
		/// Conversion is tried in order: an existing TComplex is unboxed as-is, a numeric value
		/// becomes a complex with that real part, and anything else is turned into a string and
		/// parsed. For example, 2.5 gives the value built by TComplex.From(2.5), while the text
		/// form goes through TComplex.Parse.
		/// </summary>
		internal static TComplex VarToComplex([In, Variant] object AValue)
		{
			if (VarIsComplex(AValue))
			{ 
			return (TComplex)(AValue);
			}else if (Variants.VarIsNumeric(AValue))
			{ 
			return TComplex.From(global::System.Convert.ToDouble(AValue));
			}else
			{
			return TComplex.Parse(global::System.Convert.ToString(AValue));
			}
		}

		[return: Variant]
		public static object VarAsComplex([In, Variant] object AValue)
		{
			return VarToComplex(AValue);
		}

		[return: Variant]
		public static object VarComplexSimplify([In, Variant] object AValue)
		{
			// Only a TComplex whose imaginary part Math.IsZero accepts is reduced to its real part
			// as a double. Every other input comes back unchanged, including numbers and strings,
			// which are not converted first.
			if (VarIsComplex(AValue) && Math.IsZero(((TComplex)(AValue)).Imaginary))
			{ 
			return ((TComplex)(AValue)).Real;
			}else
			{
			return AValue;
			}
		}

		public static double VarComplexAbsSqr([In, Variant] object AValue)
		{
			// Because the argument goes through VarToComplex, a plain number or parsable text is
			// accepted as well as a TComplex.
			return Complex.AbsSqr(VarToComplex(AValue));
		}

		public static double VarComplexAbs([In, Variant] object AValue)
		{
			return Complex.Abs(VarToComplex(AValue));
		}

		public static double VarComplexAngle([In, Variant] object AValue)
		{
			return Complex.Angle(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSign([In, Variant] object AValue)
		{
			return Complex.Sign(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexConjugate([In, Variant] object AValue)
		{
			return TComplex.Conjugate(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexInverse([In, Variant] object AValue)
		{
			return TComplex.Inverse(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexExp([In, Variant] object AValue)
		{
			return Complex.Exp(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexLn([In, Variant] object AValue)
		{
			return Complex.Ln(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexLog2([In, Variant] object AValue)
		{
			return Complex.Log2(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexLog10([In, Variant] object AValue)
		{
			return Complex.Log10(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexLogN([In, Variant] object AValue, [In] double X)
		{
			// X is passed through unchanged; only the first argument is converted.
			return Complex.LogN(VarToComplex(AValue), X);
		}

		[return: Variant]
		public static object VarComplexSqr([In, Variant] object AValue)
		{
			return Complex.Sqr(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSqrt([In, Variant] object AValue)
		{
			return Complex.Sqrt(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexPower([In, Variant] object AValue, [In, Variant] object APower)
		{
			// Each operand is converted on its own, so a plain number such as 2 as the power
			// becomes the value TComplex.From(2) builds.
			return Complex.Power(VarToComplex(AValue), VarToComplex(APower));
		}

		[return: Variant]
		public static object VarComplexTimesPosI([In, Variant] object AValue)
		{
			return VarToComplex(AValue) * TComplex.OneI();
		}

		[return: Variant]
		public static object VarComplexTimesNegI([In, Variant] object AValue)
		{
			return VarToComplex(AValue) * TComplex.NegI();
		}

		[return: Variant]
		public static object VarComplexTimesImaginary([In, Variant] object AValue, [In] double AFactor)
		{
			// The factor is wrapped as a complex with zero real part before multiplying.
			return VarToComplex(AValue) * TComplex.From(0, AFactor);
		}

		[return: Variant]
		public static object VarComplexTimesReal([In, Variant] object AValue, [In] double AFactor)
		{
			// The factor is wrapped as a complex with zero imaginary part, then the TComplex
			// multiplication operator is applied.
			return VarToComplex(AValue) * TComplex.From(AFactor);
		}

		[return: Variant]
		public static object VarComplexCos([In, Variant] object AValue)
		{
			return Complex.Cos(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSin([In, Variant] object AValue)
		{
			return Complex.Sin(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexTan([In, Variant] object AValue)
		{
			return Complex.Tan(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexCot([In, Variant] object AValue)
		{
			return Complex.Cot(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSec([In, Variant] object AValue)
		{
			return Complex.Sec(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexCsc([In, Variant] object AValue)
		{
			return Complex.Csc(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCos([In, Variant] object AValue)
		{
			// Domain handling for the inverse functions, such as inputs outside [-1, 1] for
			// ArcCos, lies entirely in Complex.
			return Complex.ArcCos(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcSin([In, Variant] object AValue)
		{
			return Complex.ArcSin(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcTan([In, Variant] object AValue)
		{
			return Complex.ArcTan(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCot([In, Variant] object AValue)
		{
			return Complex.ArcCot(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcSec([In, Variant] object AValue)
		{
			return Complex.ArcSec(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCsc([In, Variant] object AValue)
		{
			return Complex.ArcCsc(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexCosH([In, Variant] object AValue)
		{
			return Complex.CosH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSinH([In, Variant] object AValue)
		{
			return Complex.SinH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexTanH([In, Variant] object AValue)
		{
			return Complex.TanH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexCotH([In, Variant] object AValue)
		{
			return Complex.CotH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexSecH([In, Variant] object AValue)
		{
			return Complex.SecH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexCscH([In, Variant] object AValue)
		{
			return Complex.CscH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCosH([In, Variant] object AValue)
		{
			return Complex.ArcCosH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcSinH([In, Variant] object AValue)
		{
			return Complex.ArcSinH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcTanH([In, Variant] object AValue)
		{
			return Complex.ArcTanH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCotH([In, Variant] object AValue)
		{
			return Complex.ArcCotH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcSecH([In, Variant] object AValue)
		{
			return Complex.ArcSecH(VarToComplex(AValue));
		}

		[return: Variant]
		public static object VarComplexArcCscH([In, Variant] object AValue)
		{
			return Complex.ArcCscH(VarToComplex(AValue));
		}

		/// <summary>
		/// Radius comes from Modulus and angle from Phase. With AFixTheta the angle is shifted by
		/// whole turns into the half-open range (-π, π]. Example: a phase of 4 rad becomes 4 − 2π ≈
		/// −2.283.
		/// </summary>
		public static void VarComplexToPolar([In, Variant] object AValue, ref double ARadius, ref double ATheta, [DefaultParameterValue(true)] bool AFixTheta /*= true*/)
		{
			var LComplex = VarToComplex(AValue);
			ARadius = LComplex.Modulus();
			ATheta = LComplex.Phase();
			if (AFixTheta)
			{
				// One full turn is subtracted per pass until the angle is no longer above π.
				while (ATheta > global::System.Math.PI)
				{
					double LTheta = ATheta - 2 * global::System.Math.PI;
					// An infinite angle stays infinite after subtracting 2π, which would loop
					// forever, so it raises OverflowException instead. A NaN angle never enters
					// either loop and is returned as NaN.
					if (double.IsNaN(LTheta) || double.IsInfinity(LTheta)) { throw new OverflowException(); }
					ATheta = LTheta;
				}
				// The lower test uses <= so that exactly −π is moved to +π, keeping the range
				// half-open.
				while (ATheta <= -global::System.Math.PI)
				{
					double LTheta = ATheta + 2 * global::System.Math.PI;
					if (double.IsNaN(LTheta) || double.IsInfinity(LTheta)) { throw new OverflowException(); }
					ATheta = LTheta;
				}
			}
		}

		[return: Variant]
		public static object VarComplexFromPolar([In] double ARadius, [In] double ATheta)
		{
			// Uses real part r·cos θ and imaginary part r·sin θ. With r = 2 and θ = π/2 the real
			// part is about 1.2e−16 rather than exactly 0, because cos of the double nearest π/2
			// is not zero.
			return TComplex.From(ARadius * global::System.Math.Cos(ATheta), ARadius * global::System.Math.Sin(ATheta));
		}

		/// <summary>
		/// These three read the current TComplex static settings at call time, so any later change
		/// there shows up here.
		/// </summary>
		public static string ComplexNumberSymbol()
		{
			return TComplex.Symbol;
		}

		public static bool ComplexNumberSymbolBeforeImaginary()
		{
			return TComplex.SymbolBeforeImaginary;
		}

		public static bool ComplexNumberDefuzzAtZero()
		{
			return TComplex.DefuzzAtZero;
		}

		/// <summary>
		/// Public, so it can be called again; each call registers TComplex anew and replaces
		/// FVarType with the new code.
		/// </summary>
		public static void RegisterComplexVarType()
		{
			FVarType = Variants.RegisterCustomVariantType(typeof(TComplex));
		}
	}
}
