/*
 * A conversion type whose mappings are two caller-supplied delegates. Their results are returned
 * without checks, unlike TConvTypeFactor. The base constructor validates the family before the
 * delegates are stored.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ConvUtils
{
    public class TConvTypeProcs : TConvTypeInfo
    {
        internal TConversionProc FToCommonProc;
        internal TConversionProc FFromCommonProc;
        public TConvTypeProcs([In, TConvFamily] ushort AConvFamily, [In] string ADescription, [In] TConversionProc AToCommonProc, [In] TConversionProc AFromCommonProc) : base(AConvFamily, ADescription)
        {
            this.FToCommonProc = AToCommonProc;
            this.FFromCommonProc = AFromCommonProc;
        }
        /// <summary>
        /// A null delegate throws NullReferenceException here when called, not when the object is
        /// constructed.
        /// </summary>
        public override double ToCommon([In] double AValue) => this.FToCommonProc(AValue);
        public override double FromCommon([In] double AValue) => this.FFromCommonProc(AValue);
        static TConvTypeProcs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
