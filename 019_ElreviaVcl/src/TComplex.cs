/*
 * Represents a complex number as two doubles and provides construction, constant values,
 * elementary and trigonometric functions, arithmetic operators, text parsing and formatting, and
 * IConvertible conversions. Most results pass through From, which applies Defuzz whenever the
 * static DefuzzAtZero flag is set. Nearly every arithmetic step is wrapped as "IsFinite(x = expr)
 * ? x : throw OverflowException", so any intermediate that becomes infinite or NaN raises
 * OverflowException instead of propagating. The static Symbol and SymbolBeforeImaginary settings
 * are shared by every value, and both Parse and ToString read them, so changing them changes how
 * all values are read and written. Narrowing conversions all go through the explicit double or
 * integer casts, which first reject a nonzero imaginary part.
 */
#pragma warning disable 109
namespace Elrevia.Vcl
{
  using Elrevia.Delphi;
  /// <summary>
  /// Sequential layout with Pack=1 places Real first and Imaginary second, 16 bytes in all, with no
  /// padding between them.
  /// </summary>
  [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1)]
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Complex")]
  public struct TComplex : System.IComparable, System.IConvertible
  {
    /// <summary>
    /// Real part; the constants and the implicit conversions assign it directly, bypassing From and
    /// therefore Defuzz.
    /// </summary>
    public System.Double Real;
    /// <summary>
    /// Imaginary part; the implicit conversions leave it at the default 0.
    /// </summary>
    public System.Double Imaginary;
    /// <summary>
    /// Text written for the imaginary unit; the static constructor sets it to "i". Parse matches it
    /// case-insensitively and ToString passes it to the format string.
    /// </summary>
    public static System.String Symbol;
    /// <summary>
    /// Chooses whether Symbol comes before or after the imaginary digits, both when parsing and
    /// when picking the entry of cFormats in ToString.
    /// </summary>
    public static System.Boolean SymbolBeforeImaginary;
    /// <summary>
    /// When true, which the static constructor makes the default, From replaces parts that
    /// Math.IsZero accepts with an exact 0.
    /// </summary>
    public static System.Boolean DefuzzAtZero;
    /// <summary>
    /// Builds a purely real value; with DefuzzAtZero set, a real part accepted by Math.IsZero
    /// becomes exactly 0.
    /// </summary>
    public static TComplex From(System.Double AReal)
    {
      TComplex Result;
      Result.Real = AReal;
      Result.Imaginary = 0;
      if (DefuzzAtZero)
      {
        Result.Defuzz();
      }
      return Result;
    }
    
    /// <summary>
    /// Main constructor that most functions and operators funnel their results through, so the
    /// Defuzz step applies to nearly every computed value.
    /// </summary>
    public static TComplex From(System.Double AReal, System.Double AImaginary)
    {
      TComplex Result;
      Result.Real = AReal;
      Result.Imaginary = AImaginary;
      if (DefuzzAtZero)
      {
        Result.Defuzz();
      }
      return Result;
    }
    
    /// <summary>
    /// Converts an arbitrary object: null gives Zero, a boxed TComplex is unboxed, and anything
    /// else is first turned into text through VariantHelper and parsed.
    /// </summary>
    public static TComplex FromObject(System.Object AObject)
    {
      TComplex Result;
      if (AObject == null)
      {
        Result = Zero();
      }
      else
        if (AObject is TComplex)
      {
        Result = ((TComplex)(AObject));
      }
      else
      {
        // If parsing throws for any reason, the object is converted again through VariantHelper,
        // this time to a number for the real-only From overload.
        try
        {
          Result = Parse(VariantHelper.op_Implicit(AObject));
        }
        catch (System.Exception Ex)
        {
          // A non-Exception throw arrives wrapped in RuntimeWrappedException; the wrapped object
          // is unwrapped so CurrentException holds what was actually thrown.
          System.Object E = Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Ex).WrappedException : Ex;
          // CurrentException is exposed only while the fallback conversion runs and is cleared to
          // null right after it.
          Elrevia.Delphi.Units.System.CurrentException = E;
          Result = From(VariantHelper.op_Implicit(AObject));
          Elrevia.Delphi.Units.System.CurrentException = null;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Converts polar form to rectangular as (modulus·cos phase, modulus·sin phase); for example,
    /// modulus 2 and phase 0 give (2, 0).
    /// </summary>
    public static TComplex FromPolar(System.Double AModulus, System.Double APhase)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam6;
      System.Double exceptionParam8;
      Result = From(double.IsFinite(exceptionParam6 = AModulus*Elrevia.Delphi.Units.System.Cos(APhase)) ? exceptionParam6 : throw new System.OverflowException(), double.IsFinite(exceptionParam8 = AModulus*Elrevia.Delphi.Units.System.Sin(APhase)) ? exceptionParam8 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Computes sqrt(Real² + Imaginary²) without rescaling, so the sum of squares can overflow
    /// first: (1e200, 0) gives 1e400, which is infinite, and raises OverflowException even though
    /// the modulus 1e200 is representable.
    /// </summary>
    public System.Double Modulus()
    {
      System.Double Result = default(System.Double);
      System.Double exceptionParam2;
      Result = Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam2 = Real*Real + Imaginary*Imaginary) ? exceptionParam2 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Returns Atan2(Imaginary, Real), in the range −π to π; for example, (0, 1) gives π/2 and (−1,
    /// 0) gives π.
    /// </summary>
    public System.Double Phase()
    {
      System.Double Result = default(System.Double);
      System.Double ALeft = Imaginary;
      System.Double ARight = Real;
      Result = System.Math.Atan2(ALeft, ARight);
      return Result;
    }
    
    /// <summary>
    /// The constants from here on set their fields directly instead of calling From, so they never
    /// go through Defuzz.
    /// </summary>
    public static TComplex One()
    {
      TComplex Result;
      Result.Real = 1;
      Result.Imaginary = 0;
      return Result;
    }
    
    public static TComplex Neg()
    {
      TComplex Result;
      Result.Real = -1;
      Result.Imaginary = 0;
      return Result;
    }
    
    public static TComplex OneI()
    {
      TComplex Result;
      Result.Real = 0;
      Result.Imaginary = 1;
      return Result;
    }
    
    public static TComplex NegI()
    {
      TComplex Result;
      Result.Real = 0;
      Result.Imaginary = -1;
      return Result;
    }
    
    /// <summary>
    /// Carries π/2 as a real value; ArcCos adds it and Tan compares against it.
    /// </summary>
    public static TComplex HalfPi()
    {
      TComplex Result;
      Result.Real = 1.5707963267948966;
      Result.Imaginary = 0;
      return Result;
    }
    
    public static TComplex Zero()
    {
      TComplex Result;
      Result.Real = 0;
      Result.Imaginary = 0;
      return Result;
    }
    
    /// <summary>
    /// True only when Math.IsZero, called with tolerance argument 0, accepts both parts; any
    /// nonzero part makes it false.
    /// </summary>
    public System.Boolean IsZero()
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LFlag = default(System.Int32);
      if (!Elrevia.Vcl.Units.Math.IsZero(Real, 0) || !Elrevia.Vcl.Units.Math.IsZero(Imaginary, 0))
      {
        LFlag = 0;
      }
      else
      {
        LFlag = 1;
      }
      Result = LFlag != 0;
      return Result;
    }
    
    /// <summary>
    /// Represents complex infinity as NaN in both parts. Defuzz skips values like this, and
    /// IsComplexInfinite and ToString recognise them.
    /// </summary>
    public static TComplex ComplexInfinity()
    {
      TComplex Result = default(TComplex);
      Result = From(double.NaN, double.NaN);
      return Result;
    }
    
    /// <summary>
    /// Real +∞ with imaginary 0. It is built through From, whose Defuzz leaves the infinite real
    /// part alone and keeps the 0 imaginary part.
    /// </summary>
    public static TComplex PositiveInfinity()
    {
      TComplex Result = default(TComplex);
      Result = From(double.PositiveInfinity, 0);
      return Result;
    }
    
    public static TComplex NegativeInfinity()
    {
      TComplex Result = default(TComplex);
      Result = From(double.NegativeInfinity, 0);
      return Result;
    }
    
    /// <summary>
    /// True when either part is infinite, so (∞, 5) and (5, −∞) both count.
    /// </summary>
    public System.Boolean IsInfinite()
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LFlag = default(System.Int32);
      if (!Elrevia.Vcl.Units.Math.IsInfinite(Real) && !Elrevia.Vcl.Units.Math.IsInfinite(Imaginary))
      {
        LFlag = 0;
      }
      else
      {
        LFlag = 1;
      }
      Result = LFlag != 0;
      return Result;
    }
    
    /// <summary>
    /// True only when both parts are NaN, which is the shape ComplexInfinity produces.
    /// </summary>
    public System.Boolean IsComplexInfinite()
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LFlag = default(System.Int32);
      if (!Elrevia.Vcl.Units.Math.IsNan(Real) || !Elrevia.Vcl.Units.Math.IsNan(Imaginary))
      {
        LFlag = 0;
      }
      else
      {
        LFlag = 1;
      }
      Result = LFlag != 0;
      return Result;
    }
    
    public System.Boolean IsNaN()
    {
      System.Boolean Result = default(System.Boolean);
      Result = Elrevia.Vcl.Units.Math.IsNan(Real) ^ Elrevia.Vcl.Units.Math.IsNan(Imaginary);
      return Result;
    }
    
    /// <summary>
    /// Guard used by every explicit conversion to a real or integer type; it raises EConvertError
    /// with the value's text when Math.IsZero does not accept the imaginary part.
    /// </summary>
    public static void AssertImaginaryIsZero(TComplex AValue)
    {
      if (!Elrevia.Vcl.Units.Math.IsZero(AValue.Imaginary, 0))
      {
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SImaginaryNotZero"), new System.Object[]{AValue.ToString(null)});
      }
    }
    
    public static System.Double Abs(TComplex AValue)
    {
      System.Double Result = default(System.Double);
      Result = AValue.Modulus();
      return Result;
    }
    
    /// <summary>
    /// Returns the squared modulus without a square root; the same overflow rule as Modulus applies
    /// to the sum of squares.
    /// </summary>
    public static System.Double AbsSqr(TComplex AValue)
    {
      System.Double Result = default(System.Double);
      System.Double exceptionParam2;
      Result = double.IsFinite(exceptionParam2 = AValue.Real*AValue.Real + AValue.Imaginary*AValue.Imaginary) ? exceptionParam2 : throw new System.OverflowException();
      return Result;
    }
    
    public static System.Double Angle(TComplex AValue)
    {
      System.Double Result = default(System.Double);
      Result = AValue.Phase();
      return Result;
    }
    
    /// <summary>
    /// Returns z/|z|, a value of modulus 1 pointing the same way; for example, (3, 4) becomes (0.6,
    /// 0.8). Zero is returned unchanged so that the division by 0 is never reached.
    /// </summary>
    public static TComplex Sign(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = Zero();
      }
      else
      {
        Result = AValue/Sqrt(From(AbsSqr(AValue), 0));
      }
      return Result;
    }
    
    /// <summary>
    /// Negates only the imaginary part, so (3, 4) becomes (3, −4).
    /// </summary>
    public static TComplex Conjugate(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      Result = From(AValue.Real, double.IsFinite(exceptionParam4 = -AValue.Imaginary) ? exceptionParam4 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Computes conj(z)/|z|², which for (0, 2) gives LDiv 4 and the result (0, −0.5). A squared
    /// modulus that Math.IsZero accepts is reported through ZeroDivideError before any division.
    /// </summary>
    public static TComplex Inverse(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double LDiv = AbsSqr(AValue);
      if (Elrevia.Vcl.Units.Math.IsZero(LDiv, 0))
      {
        Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
      }
      System.Double exceptionParam5;
      System.Double exceptionParam7;
      Result = From(double.IsFinite(exceptionParam5 = AValue.Real/LDiv) ? exceptionParam5 : throw new System.OverflowException(), double.IsFinite(exceptionParam7 = -(AValue.Imaginary/LDiv)) ? exceptionParam7 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses e^a·(cos b + i·sin b); for example, (0, π) gives roughly (−1, 1.2e−16), and From's
    /// Defuzz may clear that residue.
    /// </summary>
    public static TComplex Exp(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double LExp = Elrevia.Delphi.Units.System.Exp(AValue.Real);
      System.Double exceptionParam4;
      System.Double exceptionParam8;
      Result = From(double.IsFinite(exceptionParam4 = LExp*Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam8 = LExp*Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)) ? exceptionParam8 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Principal logarithm ln|z| + i·phase, so the imaginary part lies in −π..π; zero maps to
    /// NegativeInfinity instead of calling Ln(0).
    /// </summary>
    public static TComplex Ln(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = From(Elrevia.Delphi.Units.System.Ln(AValue.Modulus()), AValue.Phase());
      }
      return Result;
    }
    
    /// <summary>
    /// Divides the natural logarithm by the real constant ln 10 through the complex division
    /// operator; Log2 below follows the same pattern with ln 2.
    /// </summary>
    public static TComplex Log10(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = From(Elrevia.Delphi.Units.System.Ln(AValue.Modulus()), AValue.Phase())/From(Elrevia.Delphi.Units.System.Ln(10), 0);
      }
      return Result;
    }
    
    public static TComplex Log2(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = From(Elrevia.Delphi.Units.System.Ln(AValue.Modulus()), AValue.Phase())/From(Elrevia.Delphi.Units.System.Ln(2), 0);
      }
      return Result;
    }
    
    /// <summary>
    /// Divides the natural logarithm by Ln(X). The zero shortcut applies only for a base above 0
    /// other than 1; with X = 1, Ln gives (0, 0) and the division reports a zero divide.
    /// </summary>
    public static TComplex LogN(TComplex AValue, System.Double X)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero() && X > 0 && X != 1)
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = From(Elrevia.Delphi.Units.System.Ln(AValue.Modulus()), AValue.Phase())/Ln(From(X, 0));
      }
      return Result;
    }
    
    /// <summary>
    /// Squares as (a² − b², 2ab); for example, (1, 2) gives (−3, 4).
    /// </summary>
    public static TComplex Sqr(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double exceptionParam8;
      Result = From(double.IsFinite(exceptionParam4 = AValue.Real*AValue.Real - AValue.Imaginary*AValue.Imaginary) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam8 = AValue.Real*AValue.Imaginary + AValue.Imaginary*AValue.Real) ? exceptionParam8 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Principal square root computed with half-angle formulas that branch on the sign of the real
    /// part, so that each divisor stays nonzero.
    /// </summary>
    public static TComplex Sqrt(TComplex AValue)
    {
      System.Double LValue;
      TComplex Result = default(TComplex);
      System.Double exceptionParam6;
      System.Double exceptionParam8;
      System.Double exceptionParam11;
      System.Double exceptionParam14;
      System.Double exceptionParam19;
      System.Double exceptionParam21;
      System.Double exceptionParam24;
      System.Double exceptionParam30;
      System.Double exceptionParam33;
      System.Double exceptionParam35;
      System.Double exceptionParam39;
      System.Double exceptionParam42;
      System.Double exceptionParam46;
      System.Double exceptionParam51;
      // Zero is returned as is, because the formulas below would divide by sqrt(0).
      if (AValue.IsZero())
      {
        Result = AValue;
      }
      else
        if (AValue.Real > 0)
      {
        // For a > 0, LValue = |z| + a is strictly positive; for 3+4i, LValue = 8, so the real part
        // is sqrt(4) = 2, the imaginary part is 4/sqrt(16) = 1, and the result is 2+i.
        LValue = double.IsFinite(exceptionParam6 = Abs(AValue) + AValue.Real) ? exceptionParam6 : throw new System.OverflowException();
        Result = From(Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam8 = LValue/2) ? exceptionParam8 : throw new System.OverflowException()), double.IsFinite(exceptionParam14 = AValue.Imaginary/Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam11 = LValue*2) ? exceptionParam11 : throw new System.OverflowException())) ? exceptionParam14 : throw new System.OverflowException());
      }
      else
      {
        // For a ≤ 0 with z nonzero, LValue = |z| − a is at least |z| and so positive; for −4+0i,
        // LValue = 8 and the result is 0 + 2i.
        LValue = double.IsFinite(exceptionParam19 = Abs(AValue) - AValue.Real) ? exceptionParam19 : throw new System.OverflowException();
        // The imaginary part of the root takes the sign of the input's imaginary part, which keeps
        // the result on the principal branch; a zero imaginary part takes the positive branch.
        if (AValue.Imaginary < 0)
        {
          Result = From(double.IsFinite(exceptionParam35 = (double.IsFinite(exceptionParam30 = System.Math.Abs(AValue.Imaginary)) ? exceptionParam30 : throw new System.OverflowException())/Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam33 = LValue*2) ? exceptionParam33 : throw new System.OverflowException())) ? exceptionParam35 : throw new System.OverflowException(), double.IsFinite(exceptionParam24 = -Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam21 = LValue/2) ? exceptionParam21 : throw new System.OverflowException())) ? exceptionParam24 : throw new System.OverflowException());
        }
        else
        {
          Result = From(double.IsFinite(exceptionParam46 = (double.IsFinite(exceptionParam42 = System.Math.Abs(AValue.Imaginary)) ? exceptionParam42 : throw new System.OverflowException())/Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam39 = LValue*2) ? exceptionParam39 : throw new System.OverflowException())) ? exceptionParam46 : throw new System.OverflowException(), Elrevia.Delphi.Units.System.Sqrt(double.IsFinite(exceptionParam51 = LValue/2) ? exceptionParam51 : throw new System.OverflowException()));
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Computes z^w as exp(w·ln z); for example, i^2 follows Ln(i) = (0, π/2), doubles it to (0,
    /// π), and returns roughly (−1, 0).
    /// </summary>
    public static TComplex Power(TComplex AValue, TComplex APower)
    {
      TComplex Result = default(TComplex);
      // A zero base is handled before Ln: 0^0 gives One and 0 raised to any nonzero power gives
      // Zero, both tested through the squared modulus.
      if (Elrevia.Vcl.Units.Math.IsZero(AbsSqr(AValue), 0))
      {
        if (Elrevia.Vcl.Units.Math.IsZero(AbsSqr(APower), 0))
        {
          Result = One();
        }
        else
        {
          Result = Zero();
        }
      }
      else
      {
        Result = Exp(Ln(AValue)*APower);
      }
      return Result;
    }
    
    /// <summary>
    /// Uses cos(a + bi) = cos a·cosh b − i·sin a·sinh b.
    /// </summary>
    public static TComplex Cos(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double LCos = Elrevia.Delphi.Units.System.Cos(AValue.Real);
      // These locals named Real and Imaginary are temporaries of the static method, not the
      // struct's fields.
      System.Double Real;
      System.Double exceptionParam6;
      Real = double.IsFinite(exceptionParam6 = LCos*System.Math.Cosh(AValue.Imaginary)) ? exceptionParam6 : throw new System.OverflowException();
      System.Double exceptionParam8;
      System.Double Imaginary;
      System.Double exceptionParam10;
      System.Double exceptionParam12;
      exceptionParam10 = Elrevia.Delphi.Units.System.Sin(AValue.Real);
      Imaginary = double.IsFinite(exceptionParam8 = -exceptionParam10) ? exceptionParam8 : throw new System.OverflowException();
      Result = From(Real, double.IsFinite(exceptionParam12 = Imaginary*System.Math.Sinh(AValue.Imaginary)) ? exceptionParam12 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses sin(a + bi) = sin a·cosh b + i·cos a·sinh b; the locals again hide the field names.
    /// </summary>
    public static TComplex Sin(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double LSin = Elrevia.Delphi.Units.System.Sin(AValue.Real);
      System.Double Real;
      System.Double exceptionParam4;
      {
        System.Double exceptionParam6;
        exceptionParam6 = System.Math.Cosh(AValue.Imaginary);
        Real = double.IsFinite(exceptionParam4 = LSin*exceptionParam6) ? exceptionParam4 : throw new System.OverflowException();
      }
      System.Double Imaginary = Elrevia.Delphi.Units.System.Cos(AValue.Real);
      System.Double exceptionParam10;
      System.Double exceptionParam12;
      exceptionParam10 = System.Math.Sinh(AValue.Imaginary);
      Result = From(Real, double.IsFinite(exceptionParam12 = Imaginary*exceptionParam10) ? exceptionParam12 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses tan z = (sin 2a + i·sinh 2b)/(cos 2a + cosh 2b), with one shared real denominator.
    /// </summary>
    public static TComplex Tan(TComplex AValue)
    {
      System.Double LCos;
      System.Double LDiv;
      System.Double LSin;
      TComplex Result = default(TComplex);
      System.Double exceptionParam8;
      System.Double exceptionParam10;
      System.Double exceptionParam15;
      System.Double exceptionParam18;
      System.Double exceptionParam23;
      System.Double exceptionParam26;
      System.Double exceptionParam32;
      // At π/2 the denominator is cos π + cosh 0 = −1 + 1 = 0, so that exact point is answered
      // with ComplexInfinity; other points where the denominator is 0, such as 3π/2, go to the
      // IsZero check below.
      if (AValue == HalfPi())
      {
        Result = ComplexInfinity();
      }
      else
      {
        LCos = Elrevia.Delphi.Units.System.Cos(double.IsFinite(exceptionParam8 = 2*AValue.Real) ? exceptionParam8 : throw new System.OverflowException());
        LDiv = double.IsFinite(exceptionParam15 = LCos + System.Math.Cosh(double.IsFinite(exceptionParam10 = 2*AValue.Imaginary) ? exceptionParam10 : throw new System.OverflowException())) ? exceptionParam15 : throw new System.OverflowException();
        if (Elrevia.Vcl.Units.Math.IsZero(LDiv, 0))
        {
          Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
        }
        LSin = double.IsFinite(exceptionParam23 = Elrevia.Delphi.Units.System.Sin(double.IsFinite(exceptionParam18 = 2*AValue.Real) ? exceptionParam18 : throw new System.OverflowException())/LDiv) ? exceptionParam23 : throw new System.OverflowException();
        Result = From(LSin, double.IsFinite(exceptionParam32 = System.Math.Sinh(double.IsFinite(exceptionParam26 = 2*AValue.Imaginary) ? exceptionParam26 : throw new System.OverflowException())/LDiv) ? exceptionParam32 : throw new System.OverflowException());
      }
      return Result;
    }
    
    /// <summary>
    /// Computes cos/sin; only exact zero is caught here, and other zeros of sin reach the
    /// zero-divide check in the division operator.
    /// </summary>
    public static TComplex Cot(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = Cos(AValue)/Sin(AValue);
      }
      return Result;
    }
    
    public static TComplex Csc(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = One()/Sin(AValue);
      }
      return Result;
    }
    
    /// <summary>
    /// Cos is computed twice, once for the comparison and once for the division; the comparison
    /// uses the tolerant == against Zero.
    /// </summary>
    public static TComplex Sec(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (Cos(AValue) == Zero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = One()/Cos(AValue);
      }
      return Result;
    }
    
    /// <summary>
    /// Uses arccos z = π/2 + i·ln(iz + sqrt(1 − z²)), which is π/2 minus the ArcSin expression
    /// below.
    /// </summary>
    public static TComplex ArcCos(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = HalfPi() + OneI()*Ln(OneI()*AValue + Sqrt(One() - Sqr(AValue)));
      return Result;
    }
    
    public static TComplex ArcSin(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = NegI()*Ln(OneI()*AValue + Sqrt(One() - Sqr(AValue)));
      return Result;
    }
    
    /// <summary>
    /// Uses arctan z = (i/2)·(ln(1 − iz) − ln(1 + iz)); at ±i one logarithm is of zero, and
    /// subtracting the infinite result raises OverflowException.
    /// </summary>
    public static TComplex ArcTan(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = OneI()/((TComplex)(2))*(Ln(One() - OneI()*AValue) - Ln(OneI()*AValue + One()));
      return Result;
    }
    
    /// <summary>
    /// Computes arctan(1/z); at zero the Inverse call reports the zero divide.
    /// </summary>
    public static TComplex ArcCot(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = ArcTan(Inverse(AValue));
      return Result;
    }
    
    public static TComplex ArcCsc(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = ArcSin(Inverse(AValue));
      }
      return Result;
    }
    
    public static TComplex ArcSec(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = ArcCos(Inverse(AValue));
      }
      return Result;
    }
    
    /// <summary>
    /// Uses cosh(a + bi) = cosh a·cos b + i·sinh a·sin b.
    /// </summary>
    public static TComplex CosH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double ALeft = AValue.Real;
      System.Double exceptionParam6;
      Result = From(double.IsFinite(exceptionParam4 = System.Math.Cosh(ALeft)*Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam6 = System.Math.Sinh(ALeft)*Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)) ? exceptionParam6 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses sinh(a + bi) = sinh a·cos b + i·cosh a·sin b.
    /// </summary>
    public static TComplex SinH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double ALeft = AValue.Real;
      System.Double exceptionParam6;
      Result = From(double.IsFinite(exceptionParam4 = System.Math.Sinh(ALeft)*Elrevia.Delphi.Units.System.Cos(AValue.Imaginary)) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam6 = System.Math.Cosh(ALeft)*Elrevia.Delphi.Units.System.Sin(AValue.Imaginary)) ? exceptionParam6 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Computes sinh/cosh, mapping exact zero straight to Zero.
    /// </summary>
    public static TComplex TanH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = Zero();
      }
      else
      {
        Result = SinH(AValue)/CosH(AValue);
      }
      return Result;
    }
    
    /// <summary>
    /// Takes the inverse of TanH; zero is caught first because TanH(0) is Zero and Inverse of that
    /// would report a zero divide.
    /// </summary>
    public static TComplex CotH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = Inverse(TanH(AValue));
      }
      return Result;
    }
    
    public static TComplex CscH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = Inverse(SinH(AValue));
      }
      return Result;
    }
    
    public static TComplex SecH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = Inverse(CosH(AValue));
      return Result;
    }
    
    /// <summary>
    /// Uses arccosh z = ln(z + sqrt(z − 1)·sqrt(z + 1)). The two separate roots keep the branch
    /// consistent for negative real z, which a single sqrt(z² − 1) would not.
    /// </summary>
    public static TComplex ArcCosH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = Ln(AValue + Sqrt(AValue - One())*Sqrt(AValue + One()));
      return Result;
    }
    
    /// <summary>
    /// Uses arcsinh z = −i·arcsin(iz).
    /// </summary>
    public static TComplex ArcSinH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      Result = ArcSin(AValue*OneI())*NegI();
      return Result;
    }
    
    /// <summary>
    /// Uses arctanh z = −i·arctan(iz). The ±1 checks are needed because arctan(±i) takes the
    /// logarithm of zero and would raise OverflowException, so the infinities are returned
    /// directly.
    /// </summary>
    public static TComplex ArcTanH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue == One())
      {
        Result = PositiveInfinity();
      }
      else
        if (AValue == Neg())
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = ArcTan(AValue*OneI())*NegI();
      }
      return Result;
    }
    
    /// <summary>
    /// Computes arctanh(1/z) and reuses the same ±1 answers, since 1/±1 is ±1 again.
    /// </summary>
    public static TComplex ArcCotH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue == One())
      {
        Result = PositiveInfinity();
      }
      else
        if (AValue == Neg())
      {
        Result = NegativeInfinity();
      }
      else
      {
        Result = ArcTanH(Inverse(AValue));
      }
      return Result;
    }
    
    public static TComplex ArcCscH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = ArcSinH(Inverse(AValue));
      }
      return Result;
    }
    
    public static TComplex ArcSecH(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      if (AValue.IsZero())
      {
        Result = ComplexInfinity();
      }
      else
      {
        Result = ArcCosH(Inverse(AValue));
      }
      return Result;
    }
    
    /// <summary>
    /// Parses with a null provider, under the current Symbol settings.
    /// </summary>
    public static TComplex Parse(System.String AText)
    {
      TComplex Result = default(TComplex);
      Result = Parse(AText, null);
      return Result;
    }
    
    /// <summary>
    /// Reads "real", or "real ± imaginary" with Symbol before or after the imaginary digits,
    /// consuming the text step by step into LRest. Every failure goes through Parse_Error, which
    /// always throws.
    /// </summary>
    public static TComplex Parse(System.String AText, System.IFormatProvider AProvider)
    {
      TComplex Result = default(TComplex);
      System.Int32 LMultiplier;
      System.Double exceptionParam34;
      System.String LText;
      System.String LRest = AText;
      System.Double LReal;
      System.Double LImaginary;
      // The real part is mandatory; TryGetReal leaves in LText whatever follows the number.
      if (!TryGetReal(LRest, out LText, out LReal))
      {
        Parse_Error(AText, LRest, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SCouldNotParseReal"));
      }
      // If only spaces or nothing remain after the real part, the value is purely real.
      if (!StripSpaces(LText, out LRest))
      {
        Result = From(LReal);
      }
      else
      {
        // The next non-space character must be '+' or '-'; it becomes a ±1 multiplier that is
        // applied to the imaginary digits later.
        LMultiplier = 1;
        if (LRest[0] == '-')
        {
          LMultiplier = -1;
        }
        else if (LRest[0] != '+')
        {
          Parse_Error(AText, LRest, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SCouldNotParsePlus"));
        }
        // Copy from position 2 removes that single sign character, since Copy counts positions
        // from 1.
        LText = Elrevia.Delphi.Units.System.Copy(LRest, 2, System.Int32.MaxValue);
        StripSpaces(LText, out LRest);
        if (SymbolBeforeImaginary)
        {
          // Symbol is compared case-insensitively against the same number of leading characters;
          // for example, Symbol "i" accepts "I4" and leaves "4".
          if (System.String.Compare(Elrevia.Delphi.Units.System.Copy(LRest, 1, (Symbol != null) ? Symbol.Length : 0), Symbol, true) != 0)
          {
            Parse_Error(AText, LRest, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol"), new System.Object[]{Symbol}));
          }
          LText = Elrevia.Delphi.Units.System.Copy(LRest, ((Symbol != null) ? Symbol.Length : 0) + 1, System.Int32.MaxValue);
          StripSpaces(LText, out LRest);
        }
        if (!TryGetReal(LRest, out LText, out LImaginary))
        {
          Parse_Error(AText, LRest, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SCouldNotParseImaginary"));
        }
        // Applies the sign read earlier, so "3 - 4i" gives imaginary −4.
        LImaginary = double.IsFinite(exceptionParam34 = LImaginary*LMultiplier) ? exceptionParam34 : throw new System.OverflowException();
        // In the default layout, where the symbol follows the digits, the symbol check runs after
        // the imaginary number.
        if (!SymbolBeforeImaginary)
        {
          StripSpaces(LText, out LRest);
          if (System.String.Compare(Elrevia.Delphi.Units.System.Copy(LRest, 1, (Symbol != null) ? Symbol.Length : 0), Symbol, true) != 0)
          {
            Parse_Error(AText, LRest, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SCouldNotParseSymbol"), new System.Object[]{Symbol}));
          }
          LText = Elrevia.Delphi.Units.System.Copy(LRest, ((Symbol != null) ? Symbol.Length : 0) + 1, System.Int32.MaxValue);
        }
        // Only spaces may follow; any other leftover character raises SUnexpectedChars.
        StripSpaces(LText, out LRest);
        if (Elrevia.Delphi.Units.System.CompareStr(LRest, "") != 0)
        {
          Parse_Error(AText, LRest, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SUnexpectedChars"));
        }
        Result = From(LReal, LImaginary);
      }
      return Result;
    }
    
    public override System.String ToString()
    {
      System.String Result = default(System.String);
      Result = this.ToString(null);
      return Result;
    }
    
    public static System.Int32 Compare(TComplex Left, TComplex Right)
    {
      System.Int32 Result = default(System.Int32);
      if (Left == Right)
      {
        Result = 0;
      }
      else
      {
        Result = -1;
      }
      return Result;
    }
    
    public static System.Boolean Equals(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = Left == Right;
      return Result;
    }
    
    /// <summary>
    /// A boxed value of any other type is never equal, even a number with the same real value; ==
    /// decides the rest.
    /// </summary>
    public override System.Boolean Equals(System.Object AValue)
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LFlag = default(System.Int32);
      if (!(AValue is TComplex) || !(this == ((TComplex)(AValue))))
      {
        LFlag = 0;
      }
      else
      {
        LFlag = 1;
      }
      Result = LFlag != 0;
      return Result;
    }
    
    /// <summary>
    /// Rounds the real part with Math.Round, which rounds halves to even, so 2.5 gives 2; the
    /// double cast first rejects a nonzero imaginary part, and the checked cast throws
    /// OverflowException beyond the Int64 range.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static System.Int64 op_Round(TComplex AValue)
    {
      System.Int64 Result = default(System.Int64);
      Result = checked((System.Int64)(System.Math.Round(((System.Double)(AValue)))));
      return Result;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public static System.Int64 op_Trunc(TComplex AValue)
    {
      System.Int64 Result = default(System.Int64);
      Result = Elrevia.Delphi.Units.System.Round(((System.Double)(AValue)));
      return Result;
    }
    
    /// <summary>
    /// Compares each part with Math.SameValue, passing tolerance argument 0, so this is not a
    /// bitwise comparison; both parts must match.
    /// </summary>
    public static System.Boolean operator ==(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LFlag = default(System.Int32);
      if (!Elrevia.Vcl.Units.Math.SameValue(Left.Real, Right.Real, 0) || !Elrevia.Vcl.Units.Math.SameValue(Left.Imaginary, Right.Imaginary, 0))
      {
        LFlag = 0;
      }
      else
      {
        LFlag = 1;
      }
      Result = LFlag != 0;
      return Result;
    }
    
    public static System.Boolean operator !=(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = !(Left == Right);
      return Result;
    }
    
    public static System.Boolean operator <(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = false;
      return Result;
    }
    
    /// <summary>
    /// With &lt; always false, &lt;= and &gt;= hold exactly when == does.
    /// </summary>
    public static System.Boolean operator <=(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = Left == Right;
      return Result;
    }
    
    public static System.Boolean operator >(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = false;
      return Result;
    }
    
    public static System.Boolean operator >=(TComplex Left, TComplex Right)
    {
      System.Boolean Result = default(System.Boolean);
      Result = Left == Right;
      return Result;
    }
    
    /// <summary>
    /// Adds part by part; an infinite or NaN sum raises OverflowException.
    /// </summary>
    public static TComplex operator +(TComplex Left, TComplex Right)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double exceptionParam6;
      Result = From(double.IsFinite(exceptionParam4 = Left.Real + Right.Real) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam6 = Left.Imaginary + Right.Imaginary) ? exceptionParam6 : throw new System.OverflowException());
      return Result;
    }
    
    public static TComplex operator -(TComplex Left, TComplex Right)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double exceptionParam6;
      Result = From(double.IsFinite(exceptionParam4 = Left.Real - Right.Real) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam6 = Left.Imaginary - Right.Imaginary) ? exceptionParam6 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses (a+bi)(c+di) = (ac − bd) + (ad + bc)i; for example, (1, 2)·(3, 4) gives (−5, 10).
    /// </summary>
    public static TComplex operator *(TComplex Left, TComplex Right)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      System.Double exceptionParam9;
      Result = From(double.IsFinite(exceptionParam4 = Left.Real*Right.Real - Left.Imaginary*Right.Imaginary) ? exceptionParam4 : throw new System.OverflowException(), double.IsFinite(exceptionParam9 = Left.Real*Right.Imaginary + Left.Imaginary*Right.Real) ? exceptionParam9 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Uses ((ac + bd) + (bc − ad)i)/(c² + d²); for example, (1+2i)/(3+4i) has LDiv 25 and gives
    /// (0.44, 0.08). A divisor whose squared modulus Math.IsZero accepts is reported through
    /// ZeroDivideError.
    /// </summary>
    public static TComplex operator /(TComplex Left, TComplex Right)
    {
      System.Double LDiv;
      TComplex Result = default(TComplex);
      System.Double exceptionParam5;
      System.Double exceptionParam7;
      System.Double exceptionParam12;
      LDiv = double.IsFinite(exceptionParam5 = Right.Real*Right.Real + Right.Imaginary*Right.Imaginary) ? exceptionParam5 : throw new System.OverflowException();
      if (Elrevia.Vcl.Units.Math.IsZero(LDiv, 0))
      {
        Elrevia.Vcl.Units.SysUtils.ZeroDivideError();
      }
      Result = From(double.IsFinite(exceptionParam7 = (Left.Real*Right.Real + Left.Imaginary*Right.Imaginary)/LDiv) ? exceptionParam7 : throw new System.OverflowException(), double.IsFinite(exceptionParam12 = (Left.Imaginary*Right.Real - Left.Real*Right.Imaginary)/LDiv) ? exceptionParam12 : throw new System.OverflowException());
      return Result;
    }
    
    public static TComplex operator -(TComplex AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam5;
      System.Double exceptionParam7;
      Result = From(double.IsFinite(exceptionParam5 = -AValue.Real) ? exceptionParam5 : throw new System.OverflowException(), double.IsFinite(exceptionParam7 = -AValue.Imaginary) ? exceptionParam7 : throw new System.OverflowException());
      return Result;
    }
    
    /// <summary>
    /// Builds a real value with Imaginary left at 0 and without Defuzz, because From is not called.
    /// </summary>
    public static implicit operator TComplex(System.Double AValue)
    {
      TComplex Result = default(TComplex);
      Result.Real = AValue;
      return Result;
    }
    
    public static implicit operator TComplex(System.Int32 AValue)
    {
      TComplex Result = default(TComplex);
      Result.Real = AValue;
      return Result;
    }
    
    /// <summary>
    /// Widens through double, so magnitudes above 2^53 lose precision; for example, 2^53 + 1
    /// becomes 2^53.
    /// </summary>
    public static implicit operator TComplex(System.Int64 AValue)
    {
      TComplex Result = default(TComplex);
      System.Double exceptionParam4;
      Result.Real = double.IsFinite(exceptionParam4 = ((System.Double)(AValue))) ? exceptionParam4 : throw new System.OverflowException();
      return Result;
    }
    
    /// <summary>
    /// A boxed TComplex is unboxed unchanged; any other object is converted to a number by
    /// VariantHelper and stored as the real part.
    /// </summary>
    public static implicit operator TComplex([Variant()] System.Object AValue)
    {
      System.Object LObject = AValue;
      TComplex Result = default(TComplex);
      if (LObject is TComplex)
      {
        Result = ((TComplex)(LObject));
      }
      else
      {
        Result.Real = VariantHelper.op_Implicit(AValue);
      }
      return Result;
    }
    
    /// <summary>
    /// The base of every narrowing conversion: it raises EConvertError unless the imaginary part is
    /// zero, then returns Real.
    /// </summary>
    public static explicit operator System.Double(TComplex AValue)
    {
      System.Double Result = default(System.Double);
      AssertImaginaryIsZero(AValue);
      Result = AValue.Real;
      return Result;
    }
    
    /// <summary>
    /// Rounds through Int64 and then range-checks with one unsigned comparison: adding 2^31 maps
    /// −2147483648..2147483647 onto 0..4294967295, so 2147483648 becomes 4294967296 and raises a
    /// range error.
    /// </summary>
    public static explicit operator System.Int32(TComplex AValue)
    {
      System.Int64 LValue;
      System.Int32 Result = default(System.Int32);
      AssertImaginaryIsZero(AValue);
      LValue = checked((System.Int64)(System.Math.Round(AValue.Real)));
      if ((System.UInt64)(LValue + 2147483648) > (System.UInt64)4294967295)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.Int32)(LValue));
      return Result;
    }
    
    public static explicit operator System.Int64(TComplex AValue)
    {
      System.Int64 Result = default(System.Int64);
      AssertImaginaryIsZero(AValue);
      Result = checked((System.Int64)(System.Math.Round(AValue.Real)));
      return Result;
    }
    
    /// <summary>
    /// A non-TComplex argument goes through FromObject, so null is compared as Zero and a string is
    /// parsed.
    /// </summary>
    public System.Int32 CompareTo(System.Object Right)
    {
      System.Int32 Result = default(System.Int32);
      TComplex RightComplex;
      if (Right is TComplex)
      {
        RightComplex = ((TComplex)(Right));
      }
      else
      {
        RightComplex = TComplex.FromObject(Right);
      }
      Result = TComplex.Compare(this, RightComplex);
      return Result;
    }
    
    public System.TypeCode GetTypeCode()
    {
      System.TypeCode Result = default(System.TypeCode);
      Result = System.TypeCode.Object;
      return Result;
    }
    
    /// <summary>
    /// Any nonzero real part gives true; a nonzero imaginary part raises EConvertError.
    /// </summary>
    public System.Boolean ToBoolean(System.IFormatProvider AProvider)
    {
      System.Boolean Result = default(System.Boolean);
      Result = ((System.Double)(this)) != 0;
      return Result;
    }
    
    /// <summary>
    /// The uint cast makes negative values wrap to large numbers, so one comparison rejects both
    /// ends; for example, −1 becomes 4294967295 &gt; 255.
    /// </summary>
    public System.Byte ToByte(System.IFormatProvider AProvider)
    {
      System.Byte Result = default(System.Byte);
      System.Int32 LValue;
      LValue = ((System.Int32)(this));
      if ((System.UInt32)LValue > (System.UInt32)255)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.Byte)(LValue));
      return Result;
    }
    
    /// <summary>
    /// Takes the first character of the formatted text, so complex infinity gives 'C' from "CInf".
    /// </summary>
    public System.Char ToChar(System.IFormatProvider AProvider)
    {
      System.Char Result = default(System.Char);
      Result = this.ToString(AProvider)[0];
      return Result;
    }
    
    /// <summary>
    /// The real part is read as an OLE Automation date.
    /// </summary>
    public System.DateTime ToDateTime(System.IFormatProvider AProvider)
    {
      System.DateTime Result = default(System.DateTime);
      Result = System.DateTime.FromOADate(((System.Double)(this)));
      return Result;
    }
    
    /// <summary>
    /// The Decimal constructor throws OverflowException for real parts outside the Decimal range.
    /// </summary>
    public System.Decimal ToDecimal(System.IFormatProvider AProvider)
    {
      System.Decimal Result = default(System.Decimal);
      Result = new System.Decimal(((System.Double)(this)));
      return Result;
    }
    
    public System.Double ToDouble(System.IFormatProvider AProvider)
    {
      System.Double Result = default(System.Double);
      Result = ((System.Double)(this));
      return Result;
    }
    
    /// <summary>
    /// Offsets by 32768 so that −32768..32767 maps onto 0..65535; for example, 40000 becomes 72768
    /// and raises a range error.
    /// </summary>
    public System.Int16 ToInt16(System.IFormatProvider AProvider)
    {
      System.Int32 LValue;
      System.Int16 Result = default(System.Int16);
      LValue = ((System.Int32)(this));
      if ((System.UInt32)(LValue + 32768) > (System.UInt32)65535)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.Int16)(LValue));
      return Result;
    }
    
    public System.Int32 ToInt32(System.IFormatProvider AProvider)
    {
      System.Int32 Result = default(System.Int32);
      Result = ((System.Int32)(this));
      return Result;
    }
    
    public System.Int64 ToInt64(System.IFormatProvider AProvider)
    {
      System.Int64 Result = default(System.Int64);
      Result = ((System.Int64)(this));
      return Result;
    }
    
    public System.SByte ToSByte(System.IFormatProvider AProvider)
    {
      System.SByte Result = default(System.SByte);
      System.Int32 LValue;
      LValue = ((System.Int32)(this));
      if ((System.UInt32)(LValue + 128) > (System.UInt32)255)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.SByte)(LValue));
      return Result;
    }
    
    /// <summary>
    /// Narrowing a double above the float range yields infinity, which the IsFinite check turns
    /// into OverflowException; for example, 1e39.
    /// </summary>
    public System.Single ToSingle(System.IFormatProvider AProvider)
    {
      System.Single Result = default(System.Single);
      System.Single exceptionParam2;
      Result = float.IsFinite(exceptionParam2 = ((System.Single)(((System.Double)(this))))) ? exceptionParam2 : throw new System.OverflowException();
      return Result;
    }
    
    /// <summary>
    /// Formats both parts with the provider. The entry of cFormats is chosen by
    /// SymbolBeforeImaginary and the entry of cSign by the sign of the imaginary part, and the
    /// absolute value of the imaginary part is printed so that the sign appears only once.
    /// </summary>
    public System.String ToString(System.IFormatProvider AProvider)
    {
      System.String Result = default(System.String);
      System.Double x;
      // Only values with NaN in both parts print as "CInf"; a NaN in just one part is formatted as
      // a number.
      if (!IsComplexInfinite())
      {
        System.String LReal = System.Convert.ToString(Real, AProvider);
        System.String LImg = System.Convert.ToString(double.IsFinite(x = System.Math.Abs(Imaginary)) ? x : throw new System.OverflowException(), AProvider);
        Result = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Units.Complex.cFormats[(SymbolBeforeImaginary ? 1 : 0)], new System.Object[]{Symbol, Elrevia.Vcl.Units.Complex.cSign[(Imaginary >= 0 ? 1 : 0)], LReal, LImg});
      }
      else
      {
        Result = "CInf";
      }
      return Result;
    }
    
    /// <summary>
    /// Dispatches on the target's TypeCode to the matching To* method, so every numeric target
    /// inherits the zero-imaginary check.
    /// </summary>
    public System.Object ToType(System.Type AType, System.IFormatProvider AProvider)
    {
      System.Object Result = this;
      switch (System.Type.GetTypeCode(AType))
      {
        case System.TypeCode.Boolean:
          Result = ToBoolean(AProvider);
          break;
        
        case System.TypeCode.Byte:
          Result = ToByte(AProvider);
          break;
        
        case System.TypeCode.Char:
          Result = ToChar(AProvider);
          break;
        
        case System.TypeCode.DateTime:
          Result = ToDateTime(AProvider);
          break;
        
        case System.TypeCode.Decimal:
          Result = ToDecimal(AProvider);
          break;
        
        case System.TypeCode.Double:
          Result = ToDouble(AProvider);
          break;
        
        // Type.GetTypeCode gives Empty for a null type, which maps to a null result.
        case System.TypeCode.Empty:
          Result = null;
          break;
        
        case System.TypeCode.Int16:
          Result = ToInt16(AProvider);
          break;
        
        case System.TypeCode.Int32:
          Result = ToInt32(AProvider);
          break;
        
        case System.TypeCode.Int64:
          Result = ToInt64(AProvider);
          break;
        
        case System.TypeCode.SByte:
          Result = ToSByte(AProvider);
          break;
        
        case System.TypeCode.Single:
          Result = ToSingle(AProvider);
          break;
        
        case System.TypeCode.String:
          Result = ToString(AProvider);
          break;
        
        case System.TypeCode.UInt16:
          Result = ToUInt16(AProvider);
          break;
        
        case System.TypeCode.UInt32:
          Result = ToUInt32(AProvider);
          break;
        
        case System.TypeCode.UInt64:
          Result = ToUInt64(AProvider);
          break;
        
        // Object targets return this value boxed, provided the type accepts it, such as object or
        // IComparable.
        case System.TypeCode.Object:
          if (!AType.IsInstanceOfType(this))
          {
            throw new System.InvalidCastException();
          }
          break;
        
        default:
          throw new System.InvalidCastException();
      }
      return Result;
    }
    
    /// <summary>
    /// The uint cast rejects negatives by wrapping, as in ToByte; for example, 70000 raises a range
    /// error.
    /// </summary>
    public System.UInt16 ToUInt16(System.IFormatProvider AProvider)
    {
      System.Int32 LValue;
      System.UInt16 Result = default(System.UInt16);
      LValue = ((System.Int32)(this));
      if ((System.UInt32)LValue > (System.UInt32)65535)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.UInt16)(LValue));
      return Result;
    }
    
    /// <summary>
    /// Goes through Int64 so that values above Int32 still fit, then rejects negatives by wrapping
    /// them to huge unsigned values; for example, −1 becomes 18446744073709551615.
    /// </summary>
    public System.UInt32 ToUInt32(System.IFormatProvider AProvider)
    {
      System.Int64 LValue;
      System.UInt32 Result = default(System.UInt32);
      LValue = ((System.Int64)(this));
      if ((System.UInt64)LValue > (System.UInt64)4294967295)
      {
        throw ((System.Exception)Elrevia.Delphi.Units.System.CreateRangeError());
      }
      Result = (( System.UInt32)(LValue));
      return Result;
    }
    
    /// <summary>
    /// Converts through decimal, whose cast to ulong truncates toward zero and throws
    /// OverflowException out of range, so 2.7 gives 2 here, while the Int64-based conversions above
    /// give 3.
    /// </summary>
    public System.UInt64 ToUInt64(System.IFormatProvider AProvider)
    {
      System.UInt64 Result = default(System.UInt64);
      Result = ((System.UInt64)(((System.Decimal)(((System.Double)(this))))));
      return Result;
    }
    
    static TComplex()
    {
      // Forces the Complex unit's static initialisation first, because ToString indexes its
      // cFormats and cSign tables.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Complex).TypeHandle);
      Symbol = "i";
      SymbolBeforeImaginary = false;
      DefuzzAtZero = true;
    }
    
    /// <summary>
    /// Replaces each part that Math.IsZero accepts with an exact 0, leaving values with NaN in both
    /// parts untouched; it changes this instance in place.
    /// </summary>
    private void Defuzz()
    {
      if (!IsComplexInfinite())
      {
        if (Elrevia.Vcl.Units.Math.IsZero(Real, 0))
        {
          Real = 0;
        }
        if (Elrevia.Vcl.Units.Math.IsZero(Imaginary, 0))
        {
          Imaginary = 0;
        }
      }
    }
    
    /// <summary>
    /// Converts AText as a number through the helper call, which reports a position in LCode. When
    /// LCode is nonzero, the text from that position onward becomes ARest and only the prefix
    /// before it is converted again; for example, LCode 2 on "3+4i" leaves "+4i" and converts "3".
    /// </summary>
    private static System.Boolean TryGetReal(System.String AText, out System.String ARest, out System.Double ANumber)
    {
      System.Boolean Result = default(System.Boolean);
      System.Int32 LCode = default(System.Int32);
      Result = true;
      ARest = "";
      ANumber = Elrevia.Delphi.Units.System.__nc2c159e84b433db553fafc5e(AText, ref LCode);
      // A zero LCode on the whole text means there is no remainder, so ARest stays empty and the
      // first number stands.
      if (LCode != 0)
      {
        ARest = Elrevia.Delphi.Units.System.Copy(AText, LCode, System.Int32.MaxValue);
        ANumber = Elrevia.Delphi.Units.System.__nc2c159e84b433db553fafc5e(Elrevia.Delphi.Units.System.Copy(AText, 1, LCode - 1), ref LCode);
        if (LCode != 0)
        {
          Result = false;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Removes leading ' ' characters only (tabs remain) and reports whether anything is left;
    /// empty input gives an empty ARest and false.
    /// </summary>
    private static System.Boolean StripSpaces(System.String AText, out System.String ARest)
    {
      System.Int32 I = 1;
      System.Boolean Result = default(System.Boolean);
      ARest = "";
      if (Elrevia.Delphi.Units.System.CompareStr(AText, "") != 0)
      {
        while (I <= AText.Length && AText[I - 1] == ' ')
        {
          I = I + 1;
        }
        ARest = Elrevia.Delphi.Units.System.Copy(AText, I, System.Int32.MaxValue);
      }
      Result = Elrevia.Delphi.Units.System.CompareStr(ARest, "") != 0;
      return Result;
    }
    
    /// <summary>
    /// Always throws EConvertError. The message splits AText into the consumed prefix and the
    /// leftover; for example, AText "3+x" with leftover "x" shows "3+" and "x".
    /// </summary>
    private static void Parse_Error(System.String AText, System.String ALeftOver, System.String AMessage)
    {
      throw ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaEConvertError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SErrorSuffix"), new System.Object[]{AMessage, Elrevia.Delphi.Units.System.Copy(AText, 1, (AText != null ? AText.Length : 0) - (ALeftOver != null ? ALeftOver.Length : 0)), Elrevia.Delphi.Units.System.Copy(AText, (AText != null ? AText.Length : 0) - (ALeftOver != null ? ALeftOver.Length : 0) + 1, System.Int32.MaxValue)});
    }
  }
}
