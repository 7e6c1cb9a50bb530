/*
 * Declares the four rectangle split sides, srLeft through srBottom, numbered 0 to 3, so
 * default(TSplitRectType) is srLeft.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.RTLConsts;
    using System.Security;
    
    [TUnitName("Elrevia.Vcl.Types")]
    public enum TSplitRectType : byte
    {
        
        srLeft = 0,
        
        srRight = 1,
        
        srTop = 2,
        
        srBottom = 3,
    }
}
