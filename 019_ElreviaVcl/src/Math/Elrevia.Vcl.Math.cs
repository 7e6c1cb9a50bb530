using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Math {
	/// <summary>
	/// Static-only container; every member is called through the type name, and methods call one
	/// another fully qualified.
	/// </summary>
	public class Unit {
		public static readonly float MinSingle = float.MinValue;

		public static readonly float MaxSingle = float.MaxValue;

		public static readonly double MinDouble = double.MinValue;

		public static readonly double MaxDouble = double.MaxValue;

		/// <summary>
		/// MinExtended and MaxExtended hold the same values as MinDouble and MaxDouble, so code
		/// using them gets plain double range.
		/// </summary>
		public static readonly double MinExtended = double.MinValue;

		public static readonly double MaxExtended = double.MaxValue;

		public static readonly long MinComp = -9223372036854775807L;

		public static readonly long MaxComp = 9223372036854775807L;

		public const double NaN = double.NaN;

		public const double Infinity = double.PositiveInfinity;

		public const double NegInfinity = double.NegativeInfinity;

		public const sbyte NegativeValue = -1;

		public const byte ZeroValue = 0;

		public const sbyte PositiveValue = 1;

		public const ushort FuzzFactor = 1000;

		/// <summary>
		/// Floor tolerance that SameValue(double) and IsZero(double) use when Epsilon is 0; it also
		/// becomes FuzzRelative for Converged.
		/// </summary>
		public const double DoubleResolution = 1E-12;

		/// <summary>
		/// Floor tolerance for SameValue(float) when Epsilon is 0; IsZero(float) uses the literal
		/// 0.0001f instead.
		/// </summary>
		public const double SingleResolution = 9.999999999999999E-05;

		/// <summary>
		/// Converged accepts a Newton step when its size is below FuzzAbsolute plus FuzzRelative
		/// times the magnitude of the current estimate, e.g. 1E-15 + 1E-12 * 2 for an estimate of
		/// 2.
		/// </summary>
		internal static readonly double FuzzAbsolute = 1E-15;

		internal static readonly double FuzzRelative = DoubleResolution;

		/// <summary>
		/// Integer quotient and remainder through the out-style refs. A zero Divisor raises
		/// DivideByZeroException from the uint division. Both casts narrow to ushort, so the
		/// quotient is only meaningful when it fits in 16 bits; Dividend 70000 with Divisor 1 does
		/// not.
		/// </summary>
		public static void DivMod(uint Dividend, ushort Divisor, ref ushort Result, ref ushort Remainder) {
			Result = (ushort) (Dividend / Divisor);
			Remainder = (ushort) (Dividend % Divisor);
		}

		/// <summary>
		/// ADigit is the power of ten to round to: d = 10^ADigit, AValue/d is rounded to a whole
		/// number, and the result is scaled back by d. Example: 1234.567 with ADigit 2 gives d 100,
		/// 12.34567 rounds to 12, result 1200; with ADigit -2, d is 0.01 and 123456.7 becomes
		/// 123457, result 1234.57.
		/// </summary>
		public static double RoundTo([In] double AValue, [In] TRoundToRange ADigit) {
			double d = Elrevia.Vcl.Math.Unit.IntPower(10.0, (sbyte) ADigit);
			double rounded;
			// System.Math.Round with no mode rounds halves to even, so 2.5 becomes 2. The checked
			// cast to long throws OverflowException when the scaled value is outside the long
			// range, before the finite check on the product is reached.
			return IsFinite(rounded = (double) checked((long) System.Math.Round(AValue / d)) * d) ? rounded : throw new System.OverflowException();
		}

		/// <summary>
		/// Same scaling as RoundTo, but the scaled value is shifted half a unit away from zero
		/// before Round, with the sign test choosing the direction; the default ADigit of -2 works
		/// in hundredths. Example: 1.234 gives d 0.01, scaled value 123.4, and 123.9 is passed to
		/// Round.
		/// </summary>
		public static double SimpleRoundTo([In] double AValue, [In] TRoundToRange ADigit = (TRoundToRange) (-2)) {
			double d = Elrevia.Vcl.Math.Unit.IntPower(10.0, (sbyte) ADigit);
			if (AValue < 0.0) {
				double d3;
				return IsFinite(d3 = (double) Elrevia.Delphi.Units.System.Round(AValue / d - 0.5) * d) ? d3 : throw new System.OverflowException();
			}
			double d5;
			return IsFinite(d5 = (double) Elrevia.Delphi.Units.System.Round(AValue / d + 0.5) * d) ? d5 : throw new System.OverflowException();
		}

		/// <summary>
		/// Always throws EInvalidArgument carrying the caller's name, so code after a call to it
		/// only runs when the guarding condition was false.
		/// </summary>
		internal static void ArgError([In] string functionName) {
			throw new EInvalidArgument(functionName);
		}

		/// <summary>
		/// Each direct angle conversion multiplies by one fixed factor (RadToCycle divides by it)
		/// and throws OverflowException when the product is not finite, which also covers NaN or
		/// infinite input.
		/// </summary>
		[return: Extended]
		public static double DegToRad([In, Extended] double Degrees) {
			double d;
			return IsFinite(d = Degrees * 0.017453292519943295) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double RadToDeg([In, Extended] double Radians) {
			double d;
			return IsFinite(d = Radians * 57.29577951308232) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double GradToRad([In, Extended] double Grads) {
			double d;
			return IsFinite(d = Grads * 0.015707963267948967) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double RadToGrad([In, Extended] double Radians) {
			double d;
			return IsFinite(d = Radians * 63.66197723675813) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double CycleToRad([In, Extended] double Cycles) {
			double d;
			return IsFinite(d = Cycles * 6.283185307179586) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double RadToCycle([In, Extended] double Radians) {
			double d;
			return IsFinite(d = Radians / 6.283185307179586) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Conversions between two non-radian units pass through radians, so they round twice and
		/// carry both overflow checks.
		/// </summary>
		[return: Extended]
		public static double DegToGrad([In, Extended] double Degrees) {
			return Elrevia.Vcl.Math.Unit.RadToGrad(Elrevia.Vcl.Math.Unit.DegToRad(Degrees));
		}

		[return: Extended]
		public static double DegToCycle([In, Extended] double Degrees) {
			return Elrevia.Vcl.Math.Unit.RadToCycle(Elrevia.Vcl.Math.Unit.DegToRad(Degrees));
		}

		[return: Extended]
		public static double GradToDeg([In, Extended] double Grads) {
			return Elrevia.Vcl.Math.Unit.RadToDeg(Elrevia.Vcl.Math.Unit.GradToRad(Grads));
		}

		[return: Extended]
		public static double GradToCycle([In, Extended] double Grads) {
			return Elrevia.Vcl.Math.Unit.RadToCycle(Elrevia.Vcl.Math.Unit.GradToRad(Grads));
		}

		[return: Extended]
		public static double CycleToDeg([In, Extended] double Cycles) {
			return Elrevia.Vcl.Math.Unit.RadToDeg(Elrevia.Vcl.Math.Unit.CycleToRad(Cycles));
		}

		[return: Extended]
		public static double CycleToGrad([In, Extended] double Cycles) {
			return Elrevia.Vcl.Math.Unit.RadToGrad(Elrevia.Vcl.Math.Unit.CycleToRad(Cycles));
		}

		/// <summary>
		/// Forms 1 + X first and then takes Ln of that sum, so the result is Ln(1 + X); an infinite
		/// 1 + X throws before Ln is called.
		/// </summary>
		[return: Extended]
		public static double LnXP1([In, Extended] double X) {
			double d;
			return Elrevia.Delphi.Units.System.Ln(IsFinite(d = 1.0 + X) ? d : throw new System.OverflowException());
		}

		/// <summary>
		/// Binary exponentiation: the exponent magnitude is halved while even, squaring factor each
		/// time, and when odd the current factor is folded into result. Example: Base 3, Exponent
		/// 5: 5 is odd so result 3 and remaining 4; 4 and 2 are even so factor becomes 9 then 81
		/// and remaining 1; 1 is odd so result 243. Exponent 0 returns 1.0. Math.Abs throws
		/// OverflowException for int.MinValue.
		/// </summary>
		[return: Extended]
		public static double IntPower([In, Extended] double Base, [In] int Exponent) {
			int remaining = System.Math.Abs(Exponent);
			double result = 1.0;
			double factor = Base;
			double d;
			while (remaining > 0) {
				while ((remaining & 1) == 0) {
					remaining >>= 1;
					factor = (IsFinite(d = factor * factor) ? d : throw new System.OverflowException());
				}
				remaining--;
				result = (IsFinite(d = result * factor) ? d : throw new System.OverflowException());
			}
			// Negative exponents are handled by inverting the positive power, so the positive
			// power must itself stay finite: IntPower(10, -400) throws instead of returning a tiny
			// value.
			if (Exponent < 0) {
				result = (IsFinite(d = 1.0 / result) ? d : throw new System.OverflowException());
			}
			return result;
		}

		/// <summary>
		/// Growth factor (1 + rate)^periods; a negative periods value gives the reciprocal through
		/// IntPower.
		/// </summary>
		[return: Extended]
		internal static double Compound([In, Extended] double rate, int periods) {
			double d;
			return Elrevia.Vcl.Math.Unit.IntPower(IsFinite(d = 1.0 + rate) ? d : throw new System.OverflowException(), periods);
		}

		/// <summary>
		/// Returns the annuity factor for periods payments and writes the matching growth factor (1
		/// + rate)^periods to compound. Example: rate 0.1 and periods 2 give compound 1.21 and
		/// result (1.21 - 1) / 0.1 = 2.1, or 2.1 * 1.1 = 2.31 for payments at the start of each
		/// period.
		/// </summary>
		[return: Extended]
		internal static double Annuity([In, Extended] double rate, int periods, TPaymentTime paymentTime, [Extended] ref double compound) {
			double result;
			// A zero rate would divide by zero in the general formula, so it returns the payment
			// count directly with compound 1.
			if (rate == 0.0) {
				compound = 1.0;
				result = (double) periods;
			}
			else {
				double d;
				// Below this fixed threshold on the rate magnitude, compound is computed as
				// Exp(periods * LnXP1(rate)) and the factor comes from the closed form periods *
				// (1 + (periods - 1) * rate / 2) instead of dividing by the tiny rate.
				if ((IsFinite(d = System.Math.Abs(rate)) ? d : throw new System.OverflowException()) < 6.1E-05) {
					compound = Elrevia.Delphi.Units.System.Exp(IsFinite(d = (double) periods * Elrevia.Vcl.Math.Unit.LnXP1(rate)) ? d : throw new System.OverflowException());
					result = (IsFinite(d = (double) periods * (1.0 + (double) (periods - 1) * rate / 2.0)) ? d : throw new System.OverflowException());
				}
				else {
					compound = Elrevia.Vcl.Math.Unit.Compound(rate, periods);
					result = (IsFinite(d = (compound - 1.0) / rate) ? d : throw new System.OverflowException());
				}
				// Start-of-period payments each earn one more period of growth, so the factor is
				// scaled by (1 + rate); a zero rate skips this.
				if (paymentTime == TPaymentTime.ptStartOfPeriod) {
					result = (IsFinite(d = result * (1.0 + rate)) ? d : throw new System.OverflowException());
				}
			}
			return result;
		}

		/// <summary>
		/// Evaluates the cash-flow polynomial sum of cashFlows[i] * x^i by Horner's rule, walking
		/// from the last element to the first, keeping nonnegative and negative flows in separate
		/// sums. Example: [-100, 60, 60] at x = 1 gives Pos 120, Neg -100, DPos 180 and DNeg 0. A
		/// null or empty array leaves all four outputs at zero.
		/// </summary>
		internal static void PolyX([In] double[] cashFlows, [Extended] double x, ref TPoly poly) {
			double neg = 0.0;
			double pos = 0.0;
			double dNeg = 0.0;
			double dPos = 0.0;
			int count;
			if (cashFlows == null) {
				count = 0;
			}
			else {
				count = cashFlows.Length;
			}
			int i = count - 1;
			double d;
			if (i >= 0) {
				do {
					// Each derivative accumulator is updated with the old value of its sum before
					// that sum is multiplied by x, which is the Horner rule for the derivative;
					// swapping the two lines would give wrong derivatives.
					dNeg = (IsFinite(d = x * dNeg + neg) ? d : throw new System.OverflowException());
					neg = (IsFinite(d = neg * x) ? d : throw new System.OverflowException());
					dPos = (IsFinite(d = x * dPos + pos) ? d : throw new System.OverflowException());
					pos = (IsFinite(d = pos * x) ? d : throw new System.OverflowException());
					if (cashFlows[i] >= 0.0) {
						pos = (IsFinite(d = pos + cashFlows[i]) ? d : throw new System.OverflowException());
					}
					else {
						neg = (IsFinite(d = neg + cashFlows[i]) ? d : throw new System.OverflowException());
					}
				}
				while (--i != -1);
			}
			poly.Neg = neg;
			poly.Pos = pos;
			// Multiplying the derivatives by x makes DNeg and DPos the sums of i * cashFlows[i] *
			// x^i, which InternalRateOfReturn divides by Neg and Pos as derivatives of their
			// logarithms with respect to ln x.
			poly.DNeg = (IsFinite(d = dNeg * x) ? d : throw new System.OverflowException());
			poly.DPos = (IsFinite(d = dPos * x) ? d : throw new System.OverflowException());
		}

		/// <summary>
		/// True when |delta| is below FuzzAbsolute + FuzzRelative * |value|; a NaN or infinite
		/// argument throws instead of returning false.
		/// </summary>
		internal static bool Converged([In, Extended] double delta, [In, Extended] double value) {
			double absDelta;
			double absValue;
			double tolerance;
			return (IsFinite(absDelta = System.Math.Abs(delta)) ? absDelta : throw new System.OverflowException()) < (IsFinite(tolerance = Elrevia.Vcl.Math.Unit.FuzzAbsolute + Elrevia.Vcl.Math.Unit.FuzzRelative * (IsFinite(absValue = System.Math.Abs(value)) ? absValue : throw new System.OverflowException())) ? tolerance : throw new System.OverflowException());
		}

		/// <summary>
		/// Both inverse functions go through ArcTan2 with Sqrt(1 - X*X) as the other side. Example:
		/// ArcCos(1) becomes ArcTan2(0, 1).
		/// </summary>
		[return: Extended]
		public static double ArcCos([In, Extended] double X) {
			double d;
			return Elrevia.Vcl.Math.Unit.ArcTan2(Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = 1.0 - X * X) ? d : throw new System.OverflowException()), X);
		}

		[return: Extended]
		public static double ArcSin([In, Extended] double X) {
			double d;
			return Elrevia.Vcl.Math.Unit.ArcTan2(X, Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = 1.0 - X * X) ? d : throw new System.OverflowException()));
		}

		[return: Extended]
		public static double ArcTan2([In, Extended] double Y, [In, Extended] double X) {
			return System.Math.Atan2(Y, X);
		}

		[return: Extended]
		public static double Tan([In, Extended] double X) {
			return System.Math.Tan(X);
		}

		/// <summary>
		/// Cotan, Secant and Cosecant take the reciprocal of Tan, Cos and Sin, so an argument where
		/// that function returns exactly zero, such as Cotan(0), throws OverflowException rather
		/// than returning an infinity.
		/// </summary>
		[return: Extended]
		public static double Cotan([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Vcl.Math.Unit.Tan(X)) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double Secant([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Delphi.Units.System.Cos(X)) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double Cosecant([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Delphi.Units.System.Sin(X)) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Factors out the larger magnitude so no argument is squared directly: large * Sqrt(1 +
		/// (small/large)^2). Example: X 3 and Y 4 give ratio 0.75, 1.5625 under the root, 1.25 * 4
		/// = 5.
		/// </summary>
		[return: Extended]
		public static double Hypot([In, Extended] double X, [In, Extended] double Y) {
			double d;
			double small = (IsFinite(d = System.Math.Abs(X)) ? d : throw new System.OverflowException());
			double large = (IsFinite(d = System.Math.Abs(Y)) ? d : throw new System.OverflowException());
			if (small > large) {
				double temp = small;
				small = large;
				large = temp;
			}
			// Returning early covers both arguments being zero, where small/large would be 0/0.
			if (small == 0.0) {
				return large;
			}
			double ratio = small / large;
			double sumOfSquares;
			return IsFinite(d = large * Elrevia.Delphi.Units.System.Sqrt(IsFinite(sumOfSquares = 1.0 + ratio * ratio) ? sumOfSquares : throw new System.OverflowException())) ? d : throw new System.OverflowException();
		}

		public static void SinCos([In, Extended] double Theta, [Extended] ref double ASin, [Extended] ref double ACos) {
			ASin = Elrevia.Delphi.Units.System.Sin(Theta);
			ACos = Elrevia.Delphi.Units.System.Cos(Theta);
		}

		/// <summary>
		/// Reads the IEEE 754 biased exponent from bits 52 to 62 of X, adds 1 after removing the
		/// bias, then rebuilds a double from the masked and patched bit pattern and halves it for
		/// Mantissa. Example: X 8 has exponent field 1026, so Exponent is 1026 - 1023 + 1 = 4.
		/// </summary>
		public static void Frexp([In, Extended] double X, [Extended] ref double Mantissa, ref int Exponent) {
			long bits = BitConverter.DoubleToInt64Bits(X);
			Exponent = ((int) (bits >> 52) & 2047) - 1023 + 1;
			bits = bits & -9218868437227405313L | 4607182418800017408L;
			double d;
			Mantissa = (IsFinite(d = BitConverter.ToDouble(BitConverter.GetBytes(bits), 0) / 2.0) ? d : throw new System.OverflowException());
		}

		/// <summary>
		/// Scales X by 2^P through IntPower, so a large negative P throws as IntPower does rather
		/// than yielding zero.
		/// </summary>
		[return: Extended]
		public static double Ldexp([In, Extended] double X, [In] int P) {
			double d;
			return IsFinite(d = X * Elrevia.Vcl.Math.Unit.IntPower(2.0, P)) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Ceiling and Floor already give whole numbers; Convert.ToInt32 then throws
		/// OverflowException when the value lies outside the int range.
		/// </summary>
		public static int Ceil([In, Extended] double X) {
			return System.Convert.ToInt32(System.Math.Ceiling(X));
		}

		public static int Floor([In, Extended] double X) {
			return System.Convert.ToInt32(System.Math.Floor(X));
		}

		[return: Extended]
		public static double Log10([In, Extended] double X) {
			return System.Math.Log10(X);
		}

		[return: Extended]
		public static double Log2([In, Extended] double X) {
			return System.Math.Log(X, 2.0);
		}

		/// <summary>
		/// Base comes first here but second in Math.Log, so LogN(2, 8) evaluates Math.Log(8, 2) =
		/// 3.
		/// </summary>
		[return: Extended]
		public static double LogN([In, Extended] double Base, [In, Extended] double X) {
			return System.Math.Log(X, Base);
		}

		/// <summary>
		/// Horner evaluation where Coefficients[0] is the constant term and the last element has
		/// the highest degree. Example: Poly(2, 1, 2, 3) starts at 3, then 3*2 + 2 = 8, then 8*2 +
		/// 1 = 17.
		/// </summary>
		[return: Extended]
		public static double Poly([In, Extended] double X, [In] params double[] Coefficients) {
			int count;
			if (Coefficients == null) {
				count = 0;
			}
			else {
				count = Coefficients.Length;
			}
			// The highest coefficient is read before any length test, so an empty array throws
			// IndexOutOfRangeException and a null one NullReferenceException.
			double result = Coefficients[count - 1];
			int i = count - 1 - 1;
			double d;
			if (i >= 0) {
				do {
					result = (IsFinite(d = result * X + Coefficients[i]) ? d : throw new System.OverflowException());
				}
				while (--i != -1);
			}
			return result;
		}

		[return: Extended]
		public static double Power([In, Extended] double Base, [In, Extended] double Exponent) {
			return System.Math.Pow(Base, Exponent);
		}

		[return: Extended]
		public static double Cosh([In, Extended] double X) {
			return System.Math.Cosh(X);
		}

		[return: Extended]
		public static double Sinh([In, Extended] double X) {
			return System.Math.Sinh(X);
		}

		[return: Extended]
		public static double Tanh([In, Extended] double X) {
			return System.Math.Tanh(X);
		}

		/// <summary>
		/// Evaluates Ln(X + Sqrt((X - 1)/(X + 1)) * (X + 1)); X = -1 makes the quotient infinite or
		/// NaN and throws OverflowException.
		/// </summary>
		[return: Extended]
		public static double ArcCosh([In, Extended] double X) {
			double d;
			double d2;
			return Elrevia.Delphi.Units.System.Ln(IsFinite(d2 = X + Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = (X - 1.0) / (X + 1.0)) ? d : throw new System.OverflowException()) * (X + 1.0)) ? d2 : throw new System.OverflowException());
		}

		[return: Extended]
		public static double ArcSinh([In, Extended] double X) {
			double d;
			double d2;
			return Elrevia.Delphi.Units.System.Ln(IsFinite(d2 = X + Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = X * X + 1.0) ? d : throw new System.OverflowException())) ? d2 : throw new System.OverflowException());
		}

		/// <summary>
		/// X is narrowed to float and compared with 1 and -1 through SameValue(float) with its
		/// default tolerance of about 1E-4, so values such as 0.99995 return an infinity instead of
		/// a large finite result. A value beyond the float range becomes infinite in the cast and
		/// throws.
		/// </summary>
		[return: Extended]
		public static double ArcTanh([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.SameValue(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 1f, 0f)) {
				return double.PositiveInfinity;
			}
			if (Elrevia.Vcl.Math.Unit.SameValue(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), -1f, 0f)) {
				return double.NegativeInfinity;
			}
			double quotient;
			double result;
			// Away from the two poles the result is 0.5 * Ln((1 + X) / (1 - X)).
			return IsFinite(result = 0.5 * Elrevia.Delphi.Units.System.Ln(IsFinite(quotient = (1.0 + X) / (1.0 - X)) ? quotient : throw new System.OverflowException())) ? result : throw new System.OverflowException();
		}

		[return: Extended]
		public static double Cot([In, Extended] double X) {
			return Elrevia.Vcl.Math.Unit.Cotan(X);
		}

		[return: Extended]
		public static double Sec([In, Extended] double X) {
			return Elrevia.Vcl.Math.Unit.Secant(X);
		}

		[return: Extended]
		public static double Csc([In, Extended] double X) {
			return Elrevia.Vcl.Math.Unit.Cosecant(X);
		}

		[return: Extended]
		public static double CotH([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Vcl.Math.Unit.Tanh(X)) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double SecH([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Vcl.Math.Unit.Cosh(X)) ? d : throw new System.OverflowException();
		}

		[return: Extended]
		public static double CscH([In, Extended] double X) {
			double d;
			return IsFinite(d = 1.0 / Elrevia.Vcl.Math.Unit.Sinh(X)) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// IsZero(float) with its default 0.0001 tolerance treats any |X| up to that as zero and
		/// returns the fixed constant instead of dividing by X; otherwise the result is
		/// ArcTan(1/X).
		/// </summary>
		[return: Extended]
		public static double ArcCot([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.IsZero(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 0f)) {
				return 1.5707963267948966;
			}
			double reciprocal;
			return Elrevia.Delphi.Units.System.ArcTan(IsFinite(reciprocal = 1.0 / X) ? reciprocal : throw new System.OverflowException());
		}

		/// <summary>
		/// ArcSec and ArcCsc share the same near-zero test, returning positive infinity there, and
		/// otherwise pass 1/X to ArcCos or ArcSin.
		/// </summary>
		[return: Extended]
		public static double ArcSec([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.IsZero(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 0f)) {
				return double.PositiveInfinity;
			}
			double reciprocal;
			return Elrevia.Vcl.Math.Unit.ArcCos(IsFinite(reciprocal = 1.0 / X) ? reciprocal : throw new System.OverflowException());
		}

		[return: Extended]
		public static double ArcCsc([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.IsZero(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 0f)) {
				return double.PositiveInfinity;
			}
			double reciprocal;
			return Elrevia.Vcl.Math.Unit.ArcSin(IsFinite(reciprocal = 1.0 / X) ? reciprocal : throw new System.OverflowException());
		}

		/// <summary>
		/// Same float tolerance test as ArcTanh, at the poles X = 1 and X = -1; elsewhere 0.5 *
		/// Ln((X + 1)/(X - 1)).
		/// </summary>
		[return: Extended]
		public static double ArcCotH([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.SameValue(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 1f, 0f)) {
				return double.PositiveInfinity;
			}
			if (Elrevia.Vcl.Math.Unit.SameValue(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), -1f, 0f)) {
				return double.NegativeInfinity;
			}
			double quotient;
			double result;
			return IsFinite(result = 0.5 * Elrevia.Delphi.Units.System.Ln(IsFinite(quotient = (X + 1.0) / (X - 1.0)) ? quotient : throw new System.OverflowException())) ? result : throw new System.OverflowException();
		}

		/// <summary>
		/// Two short-cuts come first: values near zero return positive infinity and values near 1
		/// return 0, both using the float tolerances; otherwise Ln((Sqrt(1 - X*X) + 1) / X).
		/// </summary>
		[return: Extended]
		public static double ArcSecH([In, Extended] double X) {
			float single;
			if (Elrevia.Vcl.Math.Unit.IsZero(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 0f)) {
				return double.PositiveInfinity;
			}
			if (Elrevia.Vcl.Math.Unit.SameValue(IsFinite(single = (float) X) ? single : throw new System.OverflowException(), 1f, 0f)) {
				return 0.0;
			}
			double difference;
			double quotient;
			return Elrevia.Delphi.Units.System.Ln(IsFinite(quotient = (Elrevia.Delphi.Units.System.Sqrt(IsFinite(difference = 1.0 - X * X) ? difference : throw new System.OverflowException()) + 1.0) / X) ? quotient : throw new System.OverflowException());
		}

		/// <summary>
		/// Forms 1 + 1/(X*X) + 1/X and takes Ln of its square root; X = 0 makes the sum infinite
		/// and throws OverflowException.
		/// </summary>
		[return: Extended]
		public static double ArcCscH([In, Extended] double X) {
			double d;
			return Elrevia.Delphi.Units.System.Ln(Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = 1.0 + 1.0 / (X * X) + 1.0 / X) ? d : throw new System.OverflowException()));
		}

		public static bool IsNan([In] float AValue) {
			return float.IsNaN(AValue);
		}

		public static bool IsNan([In] double AValue) {
			return double.IsNaN(AValue);
		}

		/// <summary>
		/// double.IsFinite, which the framework this builds on lacks.
		/// </summary>
		internal static bool IsFinite(double AValue) {
			// False for NaN and for both infinities; every OverflowException thrown by the inline
			// checks in this class comes from this test failing.
			return !double.IsNaN(AValue) && !double.IsInfinity(AValue);
		}

		internal static bool IsFinite(float AValue) {
			return !float.IsNaN(AValue) && !float.IsInfinity(AValue);
		}

		public static bool IsInfinite([In] double AValue) {
			return double.IsInfinity(AValue);
		}

		/// <summary>
		/// Sum treats null as empty, so null or empty Data reaches 0 / 0 here and throws
		/// OverflowException.
		/// </summary>
		[return: Extended]
		public static double Mean([In] params double[] Data) {
			double sum = Elrevia.Vcl.Math.Unit.Sum(Data);
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			return IsFinite(d = sum / (double) count) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Seeds the result with Data[0], so null or empty Data throws before the loop. Comparisons
		/// with NaN are false, so a NaN element is never picked unless it is the first.
		/// </summary>
		public static double MinValue([In] params double[] Data) {
			double result = Data[0];
			for (int count = (Data != null) ? Data.Length : 0, i = 1; i != count; i++) {
				if (result > Data[i]) {
					result = Data[i];
				}
			}
			return result;
		}

		public static int MinIntValue([In] params int[] Data) {
			int result = Data[0];
			for (int count = (Data != null) ? Data.Length : 0, i = 1; i != count; i++) {
				if (result > Data[i]) {
					result = Data[i];
				}
			}
			return result;
		}

		public static int Min([In] int A, [In] int B) {
			return System.Math.Min(A, B);
		}

		public static long Min([In] long A, [In] long B) {
			return System.Math.Min(A, B);
		}

		public static float Min([In] float A, [In] float B) {
			return System.Math.Min(A, B);
		}

		public static double Min([In] double A, [In] double B) {
			return System.Math.Min(A, B);
		}

		public static double MaxValue([In] params double[] Data) {
			double result = Data[0];
			for (int count = (Data != null) ? Data.Length : 0, i = 1; i != count; i++) {
				if (result < Data[i]) {
					result = Data[i];
				}
			}
			return result;
		}

		public static int MaxIntValue([In] params int[] Data) {
			int result = Data[0];
			for (int count = (Data != null) ? Data.Length : 0, i = 1; i != count; i++) {
				if (result < Data[i]) {
					result = Data[i];
				}
			}
			return result;
		}

		public static int Max([In] int A, [In] int B) {
			return System.Math.Max(A, B);
		}

		public static long Max([In] long A, [In] long B) {
			return System.Math.Max(A, B);
		}

		public static float Max([In] float A, [In] float B) {
			return System.Math.Max(A, B);
		}

		public static double Max([In] double A, [In] double B) {
			return System.Math.Max(A, B);
		}

		public static TValueSign Sign([In] int AValue) {
			return (TValueSign) System.Math.Sign(AValue);
		}

		public static TValueSign Sign([In] long AValue) {
			return (TValueSign) System.Math.Sign(AValue);
		}

		/// <summary>
		/// Math.Sign throws ArithmeticException for NaN; for other values the -1, 0 or 1 it returns
		/// is cast straight to TValueSign.
		/// </summary>
		public static TValueSign Sign([In] double AValue) {
			return (TValueSign) System.Math.Sign(AValue);
		}

		/// <summary>
		/// Tolerance comes first: values that SameValue accepts are reported equal even when A &lt;
		/// B. Otherwise A &lt; B gives the MinValue member and anything else the MaxValue member.
		/// NaN input throws OverflowException from inside SameValue.
		/// </summary>
		public static TValueRelationship CompareValue([In] double A, [In] double B, [In] double Epsilon = 0.0) {
			if (Elrevia.Vcl.Math.Unit.SameValue(A, B, Epsilon)) {
				return (TValueRelationship) 0;
			}
			if (A < B) {
				return TValueRelationship.MinValue;
			}
			return TValueRelationship.MaxValue;
		}

		public static TValueRelationship CompareValue([In] float A, [In] float B, [In] float Epsilon = 0f) {
			if (Elrevia.Vcl.Math.Unit.SameValue(A, B, Epsilon)) {
				return (TValueRelationship) 0;
			}
			if (A < B) {
				return TValueRelationship.MinValue;
			}
			return TValueRelationship.MaxValue;
		}

		public static TValueRelationship CompareValue([In] int A, [In] int B) {
			if (A == B) {
				return (TValueRelationship) 0;
			}
			if (A >= B) {
				return TValueRelationship.MaxValue;
			}
			return TValueRelationship.MinValue;
		}

		public static TValueRelationship CompareValue([In] long A, [In] long B) {
			if (A == B) {
				return (TValueRelationship) 0;
			}
			if (A >= B) {
				return TValueRelationship.MaxValue;
			}
			return TValueRelationship.MinValue;
		}

		/// <summary>
		/// With Epsilon 0, the tolerance becomes the larger of DoubleResolution and
		/// DoubleResolution times the smaller magnitude, so it grows with the values compared. The
		/// difference is taken larger minus smaller so it is never negative.
		/// </summary>
		public static bool SameValue([In] double A, [In] double B, [In] double Epsilon = 0.0) {
			if (Epsilon == 0.0) {
				double absA;
				double absB;
				double scaled;
				// Example: A 1000 and B 1000.0000000005 give Epsilon max(1000 * 1E-12, 1E-12) =
				// 1E-9; the difference 5E-10 is within it, so they are the same. Infinite or NaN
				// inputs throw here.
				Epsilon = Elrevia.Vcl.Math.Unit.Max(IsFinite(scaled = Elrevia.Vcl.Math.Unit.Min(IsFinite(absA = System.Math.Abs(A)) ? absA : throw new System.OverflowException(), IsFinite(absB = System.Math.Abs(B)) ? absB : throw new System.OverflowException()) * DoubleResolution) ? scaled : throw new System.OverflowException(), DoubleResolution);
			}
			double difference;
			if (A > B) {
				return (IsFinite(difference = A - B) ? difference : throw new System.OverflowException()) <= Epsilon;
			}
			return (IsFinite(difference = B - A) ? difference : throw new System.OverflowException()) <= Epsilon;
		}

		/// <summary>
		/// The default tolerance is computed in double and narrowed to float; the difference itself
		/// is taken in float, so a float subtraction that overflows throws.
		/// </summary>
		public static bool SameValue([In] float A, [In] float B, [In] float Epsilon = 0f) {
			if (Epsilon == 0f) {
				double absA;
				double absB;
				double scaled;
				float tolerance;
				Epsilon = IsFinite(tolerance = (float) Elrevia.Vcl.Math.Unit.Max(IsFinite(scaled = Elrevia.Vcl.Math.Unit.Min(IsFinite(absA = System.Math.Abs((double) A)) ? absA : throw new System.OverflowException(), IsFinite(absB = System.Math.Abs((double) B)) ? absB : throw new System.OverflowException()) * SingleResolution) ? scaled : throw new System.OverflowException(), SingleResolution)) ? tolerance : throw new System.OverflowException();
			}
			float difference;
			if (A > B) {
				return (IsFinite(difference = A - B) ? difference : throw new System.OverflowException()) <= Epsilon;
			}
			return (IsFinite(difference = B - A) ? difference : throw new System.OverflowException()) <= Epsilon;
		}

		/// <summary>
		/// Absolute test only: |A| &lt;= Epsilon, with 1E-12 substituted for a zero Epsilon, so a
		/// caller cannot request an exact-zero test.
		/// </summary>
		public static bool IsZero([In] double A, [In] double Epsilon = 0.0) {
			if (Epsilon == 0.0) {
				Epsilon = DoubleResolution;
			}
			double absA;
			return (IsFinite(absA = System.Math.Abs(A)) ? absA : throw new System.OverflowException()) <= Epsilon;
		}

		public static bool IsZero([In] float A, [In] float Epsilon = 0f) {
			if (Epsilon == 0f) {
				Epsilon = 0.0001f;
			}
			double absA;
			return (IsFinite(absA = System.Math.Abs((double) A)) ? absA : throw new System.OverflowException()) <= Epsilon;
		}

		/// <summary>
		/// Both candidate values are evaluated by the caller before the call, so IfThen cannot be
		/// used to skip work or guard a failing expression.
		/// </summary>
		public static int IfThen(bool AValue, [In] int ATrue, [In] int AFalse = 0) {
			if (AValue) {
				return ATrue;
			}
			return AFalse;
		}

		public static long IfThen(bool AValue, [In] long ATrue, [In] long AFalse = 0L) {
			if (AValue) {
				return ATrue;
			}
			return AFalse;
		}

		public static double IfThen(bool AValue, [In] double ATrue, [In] double AFalse = 0.0) {
			if (AValue) {
				return ATrue;
			}
			return AFalse;
		}

		/// <summary>
		/// Order of the bounds does not matter; they are swapped so low &lt;= high and widened to
		/// long so high - low cannot overflow.
		/// </summary>
		public static int RandomRange([In] int AFrom, [In] int ATo) {
			long low;
			long high;
			if (AFrom > ATo) {
				low = (long) ATo;
				high = (long) AFrom;
			}
			else {
				low = (long) AFrom;
				high = (long) ATo;
			}
			long range = high - low;
			int result;
			// A span that fits below int.MaxValue is drawn in one call to Random and shifted by
			// low.
			if (range < 2147483647L) {
				result = (int) (Elrevia.Delphi.Units.System.Random((int) range) + low);
			}
			else {
				// Wider spans are split into three parts: Random(3) chooses one, and a draw inside
				// it is offset by the part's start. Example: int.MinValue to int.MaxValue gives
				// range 4294967295 and third 1431655765; the last part starts at 2863311530 and
				// draws Random(1431655765), after which low is added.
				long third = range / 3L;
				switch (Elrevia.Delphi.Units.System.Random(3)) {
				case 0:
					result = Elrevia.Delphi.Units.System.Random((int) third);
					break;
				case 1:
					result = (int) (Elrevia.Delphi.Units.System.Random((int) third) + third);
					break;
				default:
					result = (int) (Elrevia.Delphi.Units.System.Random((int) (range - third * 2L)) + third * 2L);
					break;
				}
				result = (int) (result + low);
			}
			return result;
		}

		/// <summary>
		/// Picks a random index below the array length; null or empty arrays are not handled before
		/// the indexing.
		/// </summary>
		public static int RandomFrom([In] params int[] AValues) {
			return AValues[Elrevia.Delphi.Units.System.Random((AValues != null) ? AValues.Length : 0)];
		}

		public static long RandomFrom([In] params long[] AValues) {
			return AValues[Elrevia.Delphi.Units.System.Random((AValues != null) ? AValues.Length : 0)];
		}

		public static double RandomFrom([In] params double[] AValues) {
			return AValues[Elrevia.Delphi.Units.System.Random((AValues != null) ? AValues.Length : 0)];
		}

		/// <summary>
		/// Both bounds are inclusive; the double version returns false when any argument is NaN.
		/// </summary>
		public static bool InRange([In] int AValue, [In] int AMin, [In] int AMax) {
			return AValue >= AMin && AValue <= AMax;
		}

		public static bool InRange([In] long AValue, [In] long AMin, [In] long AMax) {
			return AValue >= AMin && AValue <= AMax;
		}

		public static bool InRange([In] double AValue, [In] double AMin, [In] double AMax) {
			return AValue >= AMin && AValue <= AMax;
		}

		/// <summary>
		/// Clamps AValue into [AMin, AMax]. When AMin &gt; AMax the Assert call runs, and if
		/// execution continues the lower clamp is applied first and the upper clamp wins:
		/// EnsureRange(5, 10, 3) sets 10 and then 3.
		/// </summary>
		public static int EnsureRange([In] int AValue, [In] int AMin, [In] int AMax) {
			int result = AValue;
			if (AMin > AMax) {
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.Math.pas", 1143);
			}
			if (result < AMin) {
				result = AMin;
			}
			if (result > AMax) {
				result = AMax;
			}
			return result;
		}

		public static long EnsureRange([In] long AValue, [In] long AMin, [In] long AMax) {
			long result = AValue;
			if (AMin > AMax) {
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.Math.pas", 1153);
			}
			if (result < AMin) {
				result = AMin;
			}
			if (result > AMax) {
				result = AMax;
			}
			return result;
		}

		/// <summary>
		/// The negated test also routes NaN bounds into the Assert branch, since every comparison
		/// with NaN is false.
		/// </summary>
		public static double EnsureRange([In] double AValue, [In] double AMin, [In] double AMax) {
			double result = AValue;
			if (!(AMin <= AMax)) {
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.Math.pas", 1163);
			}
			if (result < AMin) {
				result = AMin;
			}
			if (result > AMax) {
				result = AMax;
			}
			return result;
		}

		/// <summary>
		/// Two passes: the mean from Sum, then the sum of squared deviations from it, divided by
		/// count - 1 for the sample standard deviation. Example: [2, 4, 6] gives mean 4, squared
		/// deviations 4 + 0 + 4 = 8, 8 / 2 = 4, StdDev 2. Empty or null Data throws
		/// OverflowException at 0 / 0.
		/// </summary>
		public static void MeanAndStdDev([In] double[] Data, [Extended] ref double Mean, [Extended] ref double StdDev) {
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			if (count == 1) {
				Mean = Data[0];
				StdDev = Data[0];
			}
			else {
				double d;
				Mean = (IsFinite(d = Elrevia.Vcl.Math.Unit.Sum(Data) / (double) count) ? d : throw new System.OverflowException());
				double sumOfDeviations = 0.0;
				for (int i = 0; i <= count - 1; i++) {
					double deviation = Mean - Data[i];
					sumOfDeviations = (IsFinite(d = sumOfDeviations + deviation * deviation) ? d : throw new System.OverflowException());
				}
				StdDev = Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = sumOfDeviations / (double) (count - 1)) ? d : throw new System.OverflowException());
			}
		}

		/// <summary>
		/// One pass accumulates the sums of x, x^2, x^3 and x^4, and the central moments are then
		/// formed from those raw means. Skew is M3 / M2^1.5 and Kurtosis is M4 / M2^2, so data
		/// whose values are all equal gives M2 = 0 and throws OverflowException.
		/// </summary>
		public static void MomentSkewKurtosis([In] double[] Data, [Extended] ref double M1, [Extended] ref double M2, [Extended] ref double M3, [Extended] ref double M4, [Extended] ref double Skew, [Extended] ref double Kurtosis) {
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			// An empty or null Data makes 1 / 0 infinite, so the method throws before reading
			// anything.
			double reciprocal = (IsFinite(d = 1.0 / (double) count) ? d : throw new System.OverflowException());
			double sum = 0.0;
			double sumOfSquares = 0.0;
			double sumOfCubes = 0.0;
			double sumOfQuads = 0.0;
			for (int i = 0; i <= count - 1; i++) {
				sum = (IsFinite(d = sum + Data[i]) ? d : throw new System.OverflowException());
				double value = Data[i];
				double term = (IsFinite(d = value * value) ? d : throw new System.OverflowException());
				sumOfSquares = (IsFinite(d = sumOfSquares + term) ? d : throw new System.OverflowException());
				term = (IsFinite(d = term * Data[i]) ? d : throw new System.OverflowException());
				sumOfCubes = (IsFinite(d = sumOfCubes + term) ? d : throw new System.OverflowException());
				sumOfQuads = (IsFinite(d = sumOfQuads + term * Data[i]) ? d : throw new System.OverflowException());
			}
			M1 = (IsFinite(d = sum * reciprocal) ? d : throw new System.OverflowException());
			double mean = M1;
			double meanSquared = (IsFinite(d = mean * mean) ? d : throw new System.OverflowException());
			double meanOfSquares = (IsFinite(d = sumOfSquares * reciprocal) ? d : throw new System.OverflowException());
			double meanOfCubes = (IsFinite(d = sumOfCubes * reciprocal) ? d : throw new System.OverflowException());
			// Central moments from raw means m1..m4: M2 = m2 - m1^2, M3 = m3 - 3 m1 m2 + 2 m1^3,
			// M4 = m4 - 4 m1 m3 + 6 m1^2 m2 - 3 m1^4. Example: [1, 2, 3] gives m1 2, m2 14/3 and
			// M2 2/3.
			M2 = (IsFinite(d = meanOfSquares - meanSquared) ? d : throw new System.OverflowException());
			M3 = (IsFinite(d = meanOfCubes - M1 * 3.0 * meanOfSquares + 2.0 * meanSquared * M1) ? d : throw new System.OverflowException());
			M4 = (IsFinite(d = sumOfQuads * reciprocal - M1 * 4.0 * meanOfCubes + (meanSquared * 6.0 * meanOfSquares - 3.0 * (meanSquared * meanSquared))) ? d : throw new System.OverflowException());
			Skew = (IsFinite(d = M3 * Elrevia.Vcl.Math.Unit.Power(M2, -1.5)) ? d : throw new System.OverflowException());
			double variance = M2;
			Kurtosis = (IsFinite(d = M4 / (variance * variance)) ? d : throw new System.OverflowException());
		}

		/// <summary>
		/// Euclidean length: square root of SumOfSquares, so null or empty Data gives 0.
		/// </summary>
		[return: Extended]
		public static double Norm([In] params double[] Data) {
			return Elrevia.Delphi.Units.System.Sqrt(Elrevia.Vcl.Math.Unit.SumOfSquares(Data));
		}

		[return: Extended]
		public static double PopnStdDev([In] params double[] Data) {
			return Elrevia.Delphi.Units.System.Sqrt(Elrevia.Vcl.Math.Unit.PopnVariance(Data));
		}

		/// <summary>
		/// Population variance: TotalVariance divided by count, unlike Variance which divides by
		/// count - 1.
		/// </summary>
		[return: Extended]
		public static double PopnVariance([In] params double[] Data) {
			double totalVariance = Elrevia.Vcl.Math.Unit.TotalVariance(Data);
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			return IsFinite(d = totalVariance / (double) count) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Polar rejection method: draws points with both coordinates between -1 and 1 until one
		/// lands strictly inside the unit circle, then scales the first coordinate by Sqrt(-2 Ln(s)
		/// / s) to get a standard normal value, which is stretched by StdDev and shifted by Mean.
		/// </summary>
		[return: Extended]
		public static double RandG([Extended] double Mean, [Extended] double StdDev) {
			double u;
			double s;
			double d;
			do {
				u = (IsFinite(d = 2.0 * Elrevia.Delphi.Units.System.Random() - 1.0) ? d : throw new System.OverflowException());
				double uSquared = u * u;
				double v = 2.0 * Elrevia.Delphi.Units.System.Random() - 1.0;
				s = (IsFinite(d = uSquared + v * v) ? d : throw new System.OverflowException());
			}
			while (!(s < 1.0));
			double result;
			return IsFinite(result = Elrevia.Delphi.Units.System.Sqrt(IsFinite(d = -2.0 * Elrevia.Delphi.Units.System.Ln(s) / s) ? d : throw new System.OverflowException()) * u * StdDev + Mean) ? result : throw new System.OverflowException();
		}

		[return: Extended]
		public static double StdDev([In] params double[] Data) {
			return Elrevia.Delphi.Units.System.Sqrt(Elrevia.Vcl.Math.Unit.Variance(Data));
		}

		/// <summary>
		/// Adds ints without a finite check; null or empty Data gives 0.
		/// </summary>
		public static int SumInt([In] params int[] Data) {
			int result = 0;
			for (int last = ((Data != null) ? Data.Length : 0) - 1, i = 0; i <= last; i++) {
				result += Data[i];
			}
			return result;
		}

		/// <summary>
		/// Null or empty Data gives 0; a running total that becomes infinite throws
		/// OverflowException at that element.
		/// </summary>
		[return: Extended]
		public static double Sum([In] params double[] Data) {
			double result = 0.0;
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			for (int i = 0; i <= count - 1; i++) {
				result = (IsFinite(d = result + Data[i]) ? d : throw new System.OverflowException());
			}
			return result;
		}

		[return: Extended]
		public static double SumOfSquares([In] params double[] Data) {
			double result = 0.0;
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			for (int i = 0; i <= count - 1; i++) {
				double value = Data[i];
				result = (IsFinite(d = result + value * value) ? d : throw new System.OverflowException());
			}
			return result;
		}

		/// <summary>
		/// Both outputs are reset to zero first, so values passed in by the caller are ignored, and
		/// both totals are built in the same loop.
		/// </summary>
		public static void SumsAndSquares([In] double[] Data, [Extended] ref double Sum, [Extended] ref double SumOfSquares) {
			Sum = 0.0;
			SumOfSquares = 0.0;
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			for (int i = 0; i <= count - 1; i++) {
				Sum = (IsFinite(d = Sum + Data[i]) ? d : throw new System.OverflowException());
				SumOfSquares = (IsFinite(d = SumOfSquares + Data[i] * Data[i]) ? d : throw new System.OverflowException());
			}
		}

		/// <summary>
		/// Sum of squared deviations from the mean, computed as sumOfSquares - sum^2 / count.
		/// Example: [1, 2, 3] gives 14 - 36 / 3 = 2. Empty or null Data reaches 0 / 0 and throws
		/// OverflowException.
		/// </summary>
		[return: Extended]
		public static double TotalVariance([In] params double[] Data) {
			double sum = 0.0;
			double sumOfSquares = 0.0;
			Elrevia.Vcl.Math.Unit.SumsAndSquares(Data, ref sum, ref sumOfSquares);
			double sumSquared = sum * sum;
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			return IsFinite(d = sumOfSquares - sumSquared / (double) count) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Sample variance divides by count - 1, so a single value gives 0 / 0 and throws
		/// OverflowException, and empty input throws inside TotalVariance.
		/// </summary>
		[return: Extended]
		public static double Variance([In] params double[] Data) {
			double totalVariance = Elrevia.Vcl.Math.Unit.TotalVariance(Data);
			int count;
			if (Data == null) {
				count = 0;
			}
			else {
				count = Data.Length;
			}
			double d;
			return IsFinite(d = totalVariance / (double) (count - 1)) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Arguments outside the accepted ranges (Period below 1 or beyond Life, Life below 1, Cost
		/// not above Salvage) return 0 rather than raising an error.
		/// </summary>
		[return: Extended]
		public static double DoubleDecliningBalance([In, Extended] double Cost, [In, Extended] double Salvage, int Life, int Period) {
			double result = 0.0;
			double d;
			if (Period >= 1 && Life >= Period && Life >= 1 && !(Cost <= Salvage)) {
				// With a life of one or two periods the whole depreciable amount is charged in
				// period 1 and nothing afterwards.
				if (Life <= 2) {
					if (Period == 1) {
						result = (IsFinite(d = Cost - Salvage) ? d : throw new System.OverflowException());
					}
					else {
						result = 0.0;
					}
				}
				else {
					// Rate is 2 / Life and the book value before this period is Cost * (1 -
					// rate)^(Period - 1); the charge is rate times that book value, capped so the
					// book value never drops below Salvage. Example: Cost 1000, Salvage 100, Life
					// 5: period 2 charges 0.4 * 600 = 240, while period 5 would charge 51.84 but
					// is capped at 129.6 - 100 = 29.6.
					double rate = (IsFinite(d = 2.0 / (double) Life) ? d : throw new System.OverflowException());
					double remaining;
					double bookValue = (IsFinite(d = Cost * Elrevia.Vcl.Math.Unit.IntPower(IsFinite(remaining = 1.0 - rate) ? remaining : throw new System.OverflowException(), Period - 1)) ? d : throw new System.OverflowException());
					result = (IsFinite(d = rate * bookValue) ? d : throw new System.OverflowException());
					if (result > (IsFinite(d = bookValue - Salvage) ? d : throw new System.OverflowException())) {
						result = (IsFinite(d = bookValue - Salvage) ? d : throw new System.OverflowException());
					}
					if (result < 0.0) {
						result = 0.0;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Life below 1 throws EInvalidArgument; otherwise the same (Cost - Salvage) / Life is
		/// charged every period.
		/// </summary>
		[return: Extended]
		public static double SLNDepreciation([In, Extended] double Cost, [In, Extended] double Salvage, int Life) {
			if (Life < 1) {
				Elrevia.Vcl.Math.Unit.ArgError("SLNDepreciation");
			}
			double d;
			return IsFinite(d = (Cost - Salvage) / (double) Life) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Charges (Cost - Salvage) * 2(Life - Period + 1) / (Life(Life + 1)), returning 0 for
		/// out-of-range arguments. Example: Cost 1000, Salvage 100, Life 4, Period 1 gives 900 * 8
		/// / 20 = 360.
		/// </summary>
		[return: Extended]
		public static double SYDDepreciation([In, Extended] double Cost, [In, Extended] double Salvage, int Life, int Period) {
			double result = 0.0;
			if (Period >= 1 && Life >= Period && !(Cost <= Salvage)) {
				double numerator = (double) (2 * (Life - Period + 1));
				double denominator = (double) (Life * (Life + 1));
				double d;
				result = (IsFinite(d = (Cost - Salvage) * numerator / denominator) ? d : throw new System.OverflowException());
			}
			return result;
		}

		/// <summary>
		/// Returns the position just past the last negative flow, or 0 when there is none or when
		/// the running total of the flows up to that point ever reaches zero or above. Examples:
		/// [-100, 60, 60] gives 1, [-100, 60, -20, 80] gives 3, [-100, 150, -20, 80] gives 0. Null
		/// or empty input gives 0 without indexing.
		/// </summary>
		internal static int CountInitialOutflows([In] params double[] cashFlows) {
			int count;
			if (cashFlows == null) {
				count = 0;
			}
			else {
				count = cashFlows.Length;
			}
			int result = count - 1;
			// Skips trailing nonnegative flows from the end; the increment after the loop turns
			// the index of the last negative flow into a count.
			while (result >= 0 && cashFlows[result] >= 0.0) {
				result--;
			}
			result++;
			if (result > 0) {
				double total = 0.0;
				for (int i = 0; i < result; i++) {
					double d;
					total = (IsFinite(d = total + cashFlows[i]) ? d : throw new System.OverflowException());
					if (total >= 0.0) {
						result = 0;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Works in the variable x = -ln(1 + rate), so the discount factor Exp(x) is always
		/// positive and the answer is Exp(-x) - 1. Each step evaluates PolyX at Exp(x) and makes a
		/// Newton step on ln(-Neg) - ln(Pos), which is zero when inflows and outflows balance.
		/// Example: [-100, 60, 60] starts at x 0 and the first step gives a rate of about 0.129,
		/// approaching the root near 0.131.
		/// </summary>
		[return: Extended]
		public static double InternalRateOfReturn([In, Extended] double Guess, [In] params double[] CashFlows) {
			TPoly poly = default(TPoly);
			double result = 0.0;
			int outflows = Elrevia.Vcl.Math.Unit.CountInitialOutflows(CashFlows);
			if (outflows < 0) {
				Elrevia.Vcl.Math.Unit.ArgError("InternalRateOfReturn");
			}
			double x;
			double d;
			// Guess is used as the starting point only when CountInitialOutflows returned 0; a
			// Guess of -1 or below would leave 1 + Guess nonpositive, so it is rejected before
			// LnXP1.
			if (outflows == 0) {
				if (Guess <= -1.0) {
					Elrevia.Vcl.Math.Unit.ArgError("InternalRateOfReturn");
				}
				x = (IsFinite(d = -Elrevia.Vcl.Math.Unit.LnXP1(Guess)) ? d : throw new System.OverflowException());
			}
			else {
				x = 0.0;
			}
			int iterations = 15;
			do {
				Elrevia.Vcl.Math.Unit.PolyX(CashFlows, Elrevia.Delphi.Units.System.Exp(x), ref poly);
				// PolyX keeps Pos nonnegative and Neg nonpositive because Exp(x) is positive, so
				// this test fails only when both sums are zero.
				if (poly.Pos <= poly.Neg) {
					Elrevia.Vcl.Math.Unit.ArgError("InternalRateOfReturn");
				}
				// When either all flows are nonnegative or all are negative there is no balancing
				// rate, and -1 is returned instead of an error.
				if (poly.Neg >= 0.0 || poly.Pos <= 0.0) {
					return -1.0;
				}
				double ratio;
				// The divisor is the derivative of ln(-Neg) - ln(Pos) with respect to x, built
				// from the DNeg/Neg and DPos/Pos ratios PolyX prepared.
				double delta = (IsFinite(d = Elrevia.Delphi.Units.System.Ln(IsFinite(ratio = -poly.Neg / poly.Pos) ? ratio : throw new System.OverflowException()) / (poly.DNeg / poly.Neg - poly.DPos / poly.Pos)) ? d : throw new System.OverflowException());
				x = (IsFinite(d = x - delta) ? d : throw new System.OverflowException());
				if (Elrevia.Vcl.Math.Unit.Converged(delta, x)) {
					double negated;
					// Undoes the change of variable: 1 + rate = Exp(-x).
					return IsFinite(d = Elrevia.Delphi.Units.System.Exp(IsFinite(negated = -x) ? negated : throw new System.OverflowException()) - 1.0) ? d : throw new System.OverflowException();
				}
				iterations--;
			}
			while (iterations != 0);
			// Reached after 15 steps without convergence.
			Elrevia.Vcl.Math.Unit.ArgError("InternalRateOfReturn");
			return result;
		}

		/// <summary>
		/// Discounts by 1 / (1 + Rate) with Horner's rule from the last flow back, so CashFlows[i]
		/// is discounted i periods; end-of-period timing applies one more period to every flow.
		/// Example: Rate 0.1 with [110, 121] gives 110 + 110 = 220 for start-of-period and 200 for
		/// end-of-period.
		/// </summary>
		[return: Extended]
		public static double NetPresentValue([In, Extended] double Rate, [In] double[] CashFlows, TPaymentTime PaymentTime) {
			// A Rate of -1 or below would make 1 + Rate zero or negative, so it is rejected before
			// the division.
			if (Rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("NetPresentValue");
			}
			double d;
			double discount = (IsFinite(d = 1.0 / (1.0 + Rate)) ? d : throw new System.OverflowException());
			double result = 0.0;
			int count;
			if (CashFlows == null) {
				count = 0;
			}
			else {
				count = CashFlows.Length;
			}
			int i = count - 1;
			if (i >= 0) {
				do {
					result = (IsFinite(d = discount * result + CashFlows[i]) ? d : throw new System.OverflowException());
				}
				while (--i != -1);
			}
			if (PaymentTime == TPaymentTime.ptEndOfPeriod) {
				result = (IsFinite(d = discount * result) ? d : throw new System.OverflowException());
			}
			return result;
		}

		/// <summary>
		/// Returns the principal part of the payment for the given period and writes the interest
		/// part to interest. previousCompound is the growth over the period - 1 periods already
		/// elapsed and compound the growth over all nPeriods; the interest formula matches
		/// InterestPayment.
		/// </summary>
		[return: Extended]
		internal static double PaymentParts(int period, int nPeriods, [Extended] double rate, [Extended] double presentValue, [Extended] double futureValue, TPaymentTime paymentTime, [Extended] ref double interest) {
			if (rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("PaymentParts");
			}
			double previousCompound = Elrevia.Vcl.Math.Unit.Compound(rate, period - 1);
			double compound = 0.0;
			double annuity = Elrevia.Vcl.Math.Unit.Annuity(rate, nPeriods, paymentTime, ref compound);
			double d;
			interest = (IsFinite(d = (futureValue * (previousCompound - 1.0) - presentValue * (compound - previousCompound)) / annuity) ? d : throw new System.OverflowException());
			return IsFinite(d = (-futureValue - presentValue) * previousCompound / annuity) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Value after NPeriods: -(Payment * annuity factor) - PresentValue * growth. Example: Rate
		/// 0.1, 2 periods, Payment -100, PresentValue 0 gives 210 for end-of-period payments and
		/// 231 for start-of-period ones.
		/// </summary>
		[return: Extended]
		public static double FutureValue([In, Extended] double Rate, int NPeriods, [In, Extended] double Payment, [In, Extended] double PresentValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("FutureValue");
			}
			double compound = 0.0;
			double annuity = Elrevia.Vcl.Math.Unit.Annuity(Rate, NPeriods, PaymentTime, ref compound);
			// Growth beyond this fixed limit is rejected with EInvalidArgument rather than
			// returned.
			if (compound > 1E+16) {
				Elrevia.Vcl.Math.Unit.ArgError("FutureValue");
			}
			double d;
			return IsFinite(d = -Payment * annuity - PresentValue * compound) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Period must lie in 1..NPeriods and Rate above -1; the interest share is taken from the
		/// growth before the period and the growth over the whole term, divided by the annuity
		/// factor.
		/// </summary>
		[return: Extended]
		public static double InterestPayment([In, Extended] double Rate, int Period, int NPeriods, [In, Extended] double PresentValue, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0 || Period < 1 || Period > NPeriods) {
				Elrevia.Vcl.Math.Unit.ArgError("InterestPayment");
			}
			double previousCompound = Elrevia.Vcl.Math.Unit.Compound(Rate, Period - 1);
			double compound = 0.0;
			double annuity = Elrevia.Vcl.Math.Unit.Annuity(Rate, NPeriods, PaymentTime, ref compound);
			double d;
			return IsFinite(d = (FutureValue * (previousCompound - 1.0) - PresentValue * (compound - previousCompound)) / annuity) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Solves for the rate by Newton iteration in a logarithmic variable x, starting from x 0
		/// (rate 0), with at most 15 steps.
		/// </summary>
		[return: Extended]
		public static double InterestRate(int NPeriods, [In, Extended] double Payment, [In, Extended] double PresentValue, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			double result = 0.0;
			if (NPeriods <= 0) {
				Elrevia.Vcl.Math.Unit.ArgError("InterestRate");
			}
			double d;
			double payment = Payment;
			double present;
			double future;
			// Folds the timing into the two balances: an end-of-period payment is combined with
			// FutureValue, a start-of-period one with PresentValue.
			if (PaymentTime == TPaymentTime.ptEndOfPeriod) {
				present = PresentValue;
				future = (IsFinite(d = FutureValue + Payment) ? d : throw new System.OverflowException());
			}
			else {
				present = (IsFinite(d = PresentValue + Payment) ? d : throw new System.OverflowException());
				future = FutureValue;
			}
			bool reversedSign = false;
			// When present and payment have the same sign the two balances are swapped and
			// reversedSign is set, so the final conversion of x has to be flipped.
			if ((IsFinite(d = present * Payment) ? d : throw new System.OverflowException()) > 0.0) {
				reversedSign = true;
				double temp = present;
				present = future;
				future = temp;
			}
			// Normalises signs so present is negative; after that, a zero present or a negative
			// future leaves no solution and throws EInvalidArgument.
			if (present > 0.0) {
				present = (IsFinite(d = -present) ? d : throw new System.OverflowException());
				payment = (IsFinite(d = -payment) ? d : throw new System.OverflowException());
				future = (IsFinite(d = -future) ? d : throw new System.OverflowException());
			}
			if (present == 0.0 || future < 0.0) {
				Elrevia.Vcl.Math.Unit.ArgError("InterestRate");
			}
			double x = 0.0;
			int iterations = 15;
			do {
				double growth = Elrevia.Delphi.Units.System.Exp(IsFinite(d = NPeriods * x) ? d : throw new System.OverflowException());
				// When adding 1 no longer changes growth, the growth term dominates and the rate
				// is taken from the limiting ratio -payment / present; for swapped balances it is
				// converted through 1 / (1 + r) - 1.
				if (growth == (IsFinite(d = growth + 1.0) ? d : throw new System.OverflowException())) {
					result = (IsFinite(d = -payment / present) ? d : throw new System.OverflowException());
					if (!reversedSign) {
						return result;
					}
					double exponent;
					result = (IsFinite(d = Elrevia.Delphi.Units.System.Exp(IsFinite(exponent = -Elrevia.Vcl.Math.Unit.LnXP1(result)) ? exponent : throw new System.OverflowException()) - 1.0) ? d : throw new System.OverflowException());
					return result;
				}
				double factor = Elrevia.Delphi.Units.System.Exp(x);
				double factorMinusOne = (IsFinite(d = factor - 1.0) ? d : throw new System.OverflowException());
				double annuity;
				double derivative;
				// factor = Exp(x) equal to 1 would divide by zero in the geometric sum, so fixed
				// values are used for the annuity term and its derivative.
				if (factorMinusOne == 0.0) {
					annuity = NPeriods;
					derivative = (IsFinite(d = annuity * (annuity - 1.0) / 2.0) ? d : throw new System.OverflowException());
				}
				else {
					double power;
					annuity = (IsFinite(d = factor * (Elrevia.Delphi.Units.System.Exp(IsFinite(power = (NPeriods - 1) * x) ? power : throw new System.OverflowException()) - 1.0) / factorMinusOne) ? d : throw new System.OverflowException());
					derivative = (IsFinite(d = (NPeriods * growth - factor - annuity * factor) / factorMinusOne) ? d : throw new System.OverflowException());
				}
				double balance = (IsFinite(d = payment * annuity + future * growth) ? d : throw new System.OverflowException());
				double ratio;
				// Newton step on ln(balance) - ln(-present), whose derivative with respect to x is
				// (payment * derivative + future * NPeriods * growth) / balance.
				double delta = (IsFinite(d = Elrevia.Delphi.Units.System.Ln(IsFinite(ratio = balance / -present) ? ratio : throw new System.OverflowException()) / ((payment * derivative + future * NPeriods * growth) / balance)) ? d : throw new System.OverflowException());
				x = (IsFinite(d = x - delta) ? d : throw new System.OverflowException());
				if (Elrevia.Vcl.Math.Unit.Converged(delta, x)) {
					// x is negated when the balances were not swapped, and the rate is then Exp(x)
					// - 1.
					if (!reversedSign) {
						x = (IsFinite(d = -x) ? d : throw new System.OverflowException());
					}
					result = (IsFinite(d = Elrevia.Delphi.Units.System.Exp(x) - 1.0) ? d : throw new System.OverflowException());
					return result;
				}
				iterations--;
			}
			while (iterations != 0);
			Elrevia.Vcl.Math.Unit.ArgError("InterestRate");
			return result;
		}

		/// <summary>
		/// Solves for the number of periods in closed form: ln(1 + ratio) / ln(1 + Rate). Example:
		/// Rate 0.1, Payment -100, PresentValue 0, FutureValue 210, end-of-period gives denominator
		/// -100, ratio 0.21 and ln(1.21) / ln(1.1) = 2.
		/// </summary>
		[return: Extended]
		public static double NumberOfPeriods([In, Extended] double Rate, [Extended] double Payment, [In, Extended] double PresentValue, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("NumberOfPeriods");
			}
			double d;
			// Start-of-period payments are scaled up by one period of growth so the end-of-period
			// formula can be reused.
			if (PaymentTime == TPaymentTime.ptStartOfPeriod) {
				Payment = (IsFinite(d = Payment * (1.0 + Rate)) ? d : throw new System.OverflowException());
			}
			double denominator = (IsFinite(d = PresentValue * Rate + Payment) ? d : throw new System.OverflowException());
			if (denominator == 0.0) {
				Elrevia.Vcl.Math.Unit.ArgError("NumberOfPeriods");
			}
			double result;
			// Below this fixed rate threshold the linear form -(PresentValue + FutureValue) /
			// denominator is used instead of the logarithms.
			if ((IsFinite(d = System.Math.Abs(Rate)) ? d : throw new System.OverflowException()) < 6.1E-05) {
				result = (IsFinite(d = -(PresentValue + FutureValue) / denominator) ? d : throw new System.OverflowException());
			}
			else {
				double ratio = (IsFinite(d = -(PresentValue + FutureValue) * Rate / denominator) ? d : throw new System.OverflowException());
				// A ratio of -1 or below would make 1 + ratio nonpositive for the logarithm, so it
				// is rejected first.
				if (ratio <= -1.0) {
					Elrevia.Vcl.Math.Unit.ArgError("NumberOfPeriods");
				}
				result = (IsFinite(d = Elrevia.Vcl.Math.Unit.LnXP1(ratio) / Elrevia.Vcl.Math.Unit.LnXP1(Rate)) ? d : throw new System.OverflowException());
			}
			return result;
		}

		/// <summary>
		/// Payment per period: (-PresentValue * growth - FutureValue) / annuity factor. Example:
		/// Rate 0.1, 2 periods, PresentValue 0, FutureValue 210 gives -210 / 2.1 = -100, matching
		/// the FutureValue example.
		/// </summary>
		[return: Extended]
		public static double Payment([Extended] double Rate, int NPeriods, [In, Extended] double PresentValue, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("Payment");
			}
			double compound = 0.0;
			double annuity = Elrevia.Vcl.Math.Unit.Annuity(Rate, NPeriods, PaymentTime, ref compound);
			double d;
			// For growth beyond the fixed limit the term is treated as unbounded and only the
			// PresentValue part is kept, with the numeric value of PaymentTime deciding whether
			// one extra factor of Rate enters the divisor.
			if (compound > 1E+16) {
				return IsFinite(d = -PresentValue * Rate / (1.0 + (byte) PaymentTime * Rate)) ? d : throw new System.OverflowException();
			}
			return IsFinite(d = (-PresentValue * compound - FutureValue) / annuity) ? d : throw new System.OverflowException();
		}

		/// <summary>
		/// Validates Period and Rate itself and returns only the principal part from PaymentParts;
		/// the interest part written to the local is discarded.
		/// </summary>
		[return: Extended]
		public static double PeriodPayment([In, Extended] double Rate, int Period, int NPeriods, [In, Extended] double PresentValue, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0 || Period < 1 || Period > NPeriods) {
				Elrevia.Vcl.Math.Unit.ArgError("PeriodPayment");
			}
			double interest = 0.0;
			return Elrevia.Vcl.Math.Unit.PaymentParts(Period, NPeriods, Rate, PresentValue, FutureValue, PaymentTime, ref interest);
		}

		/// <summary>
		/// Present value: (-Payment * annuity factor - FutureValue) / growth. Example: Rate 0.1, 2
		/// periods, Payment -100, FutureValue 0, end-of-period gives 210 / 1.21, about 173.55.
		/// </summary>
		[return: Extended]
		public static double PresentValue([In, Extended] double Rate, int NPeriods, [In, Extended] double Payment, [In, Extended] double FutureValue, TPaymentTime PaymentTime) {
			if (Rate <= -1.0) {
				Elrevia.Vcl.Math.Unit.ArgError("PresentValue");
			}
			double compound = 0.0;
			double annuity = Elrevia.Vcl.Math.Unit.Annuity(Rate, NPeriods, PaymentTime, ref compound);
			double d;
			// Same growth limit as Payment: beyond it FutureValue is dropped and only the payment
			// stream divided by Rate remains.
			if (compound > 1E+16) {
				return IsFinite(d = -(Payment / Rate * (1.0 + (byte) PaymentTime * Rate))) ? d : throw new System.OverflowException();
			}
			return IsFinite(d = (-Payment * annuity - FutureValue) / compound) ? d : throw new System.OverflowException();
		}
	}
}
