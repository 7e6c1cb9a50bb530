/*
 * Two conversion types turn a value into its family's common unit and back again. One multiplies
 * or divides by a fixed factor. The other hands both directions to conversion procedures supplied
 * by the caller. Each static constructor first forces the ConvUtils unit's class constructor to
 * run, so unit-level state is set up before either class is used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[Delphi.TUnitName("Elrevia.Vcl.ConvUtils")]
	public class TConvTypeFactor : TConvTypeInfo
	{

		  internal double FFactor;
	  
		  protected internal double Factor { get {  double result = FFactor; return result; } }

		  public TConvTypeFactor([In] [TConvFamily()] ushort AConvFamily, [In] string ADescription, [In] double AFactor) : base(AConvFamily, ADescription)
		  {
		    // A zero factor would make every FromCommon division infinite or NaN, so construction
		    // is refused here, with the description formatted into the resource message.
		    if (AFactor == 0.0)
		    {
		      throw ExceptionHelper.CreateFmt(Delphi.Units.System.ClassHandleToClass(typeof(DivideByZeroException).TypeHandle), Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SConvFactorZero"), new object[] { ADescription });
		    }
		    ; // if 
		    FFactor = AFactor;
		  }

		  // TConvTypeFactor
		  public override double ToCommon([In] double AValue)
		  {
		    double result;
		    // Example: with factor 1000, a value of 2.5 gives 2500. A product that overflows to
		    // infinity, or a NaN input, raises OverflowException instead of being returned.
		    result = AValue * FFactor;
		    if (double.IsNaN(result) || double.IsInfinity(result))
		    {
		      throw new OverflowException();
		    }
		    return result;
		  }

		  // ToCommon
		  public override double FromCommon([In] double AValue)
		  {
		    double result;
		    // This is the inverse of ToCommon: with factor 1000, 2500 gives 2.5. A NaN or infinite
		    // quotient raises OverflowException.
		    result = AValue / FFactor;
		    if (double.IsNaN(result) || double.IsInfinity(result))
		    {
		      throw new OverflowException();
		    }
		    return result;
		  }

		  // FromCommon
			
			static TConvTypeFactor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ConvUtils).TypeHandle);
			}
    }

	[Delphi.TUnitName("Elrevia.Vcl.ConvUtils")]
	public class TConvTypeProcs : TConvTypeInfo
	{

		  internal TConversionProc FToCommonProc;
		  internal TConversionProc FFromCommonProc;
		  public TConvTypeProcs([In] [TConvFamily()] ushort AConvFamily, [In] string ADescription, [In] TConversionProc AToCommonProc, [In] TConversionProc AFromCommonProc) : base(AConvFamily, ADescription)
		  {
		    FToCommonProc = AToCommonProc;
		    FFromCommonProc = AFromCommonProc;
		  }

		  // TConvTypeProcs
		  public override double ToCommon([In] double AValue)
		  {
		    double result;
		    // The procedure's result is passed through unchanged; unlike the factor class, there
		    // is no NaN or infinity check here.
		    result = FToCommonProc(AValue);
		    return result;
		  }

		  // ToCommon
		  public override double FromCommon([In] double AValue)
		  {
		    double result;
		    result = FFromCommonProc(AValue);
		    return result;
		  }
			
			static TConvTypeProcs()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ConvUtils).TypeHandle);
			}
		}
}
