/*
 * Marks a value as a conversion type identifier; GetImplType reports ushort as its storage type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using System;

namespace Elrevia.Vcl.ConvUtils
{
    public class TConvType : TUniqueTypeModifier
    {
        public static Type GetImplType() => typeof(ushort);
    }
}
