/*
 * Declares three theme size kinds numbered 0 to 2 and tags them with the UxTheme unit, so
 * default(THEMESIZE) is TS_MIN.
 */
namespace Elrevia.Vcl
{
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    [TUnitName("Elrevia.Vcl.UxTheme")]
    public enum THEMESIZE : byte
    {
        
        TS_MIN = 0,
        
        TS_TRUE = 1,
        
        TS_DRAW = 2,
    }
}
