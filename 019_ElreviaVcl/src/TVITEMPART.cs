/*
 * Declares one member, TVGIPR_BUTTON = 1, so default(TVITEMPART), which is 0, names no member.
 */
namespace Elrevia.Vcl
{
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    [TUnitName("Elrevia.Vcl.CommCtrl")]
    public enum TVITEMPART : byte
    {
        
        TVGIPR_BUTTON = 1,
    }
}
