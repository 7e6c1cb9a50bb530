/*
 * A conversion type tied to the common unit by one constant factor. ToCommon multiplies by the
 * factor and FromCommon divides by it. Each one throws OverflowException on a NaN or infinite
 * result.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.RTLConsts.Unit;
using static Elrevia.Delphi.Units.System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ConvUtils
{
    public class TConvTypeFactor : TConvTypeInfo
    {
        internal double Factor_;
        protected internal double Factor => this.Factor_;
        public TConvTypeFactor([In, TConvFamily] ushort AConvFamily, [In] string ADescription, [In] double AFactor) : base(AConvFamily, ADescription)
        {
            // A zero factor would make FromCommon divide by zero, so it is refused with a
            // DivideByZeroException-class error that names the description.
            if (AFactor == 0)
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(DivideByZeroException).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvFactorZero"), new object[] { ADescription });
            this.Factor_ = AFactor;
        }
        public override double ToCommon([In] double AValue)
        {
            // With a factor of 1000, 2.5 becomes 2500, and FromCommon turns 2500 back into 2.5. A
            // NaN input also gives NaN and throws.
            double Result = AValue * this.Factor_;
            return !System.Double.IsNaN(Result) && !System.Double.IsInfinity(Result) ? Result : throw new System.OverflowException();
        }
        public override double FromCommon([In] double AValue)
        {
            double Result = AValue / this.Factor_;
            return !System.Double.IsNaN(Result) && !System.Double.IsInfinity(Result) ? Result : throw new System.OverflowException();
        }
        static TConvTypeFactor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
