/*
 * Declares the registry value kinds 0x0 to 0x4. rdUnknown is 0, so default(TRegDataType) and any
 * zeroed field read as rdUnknown.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.RTLConsts;
    using System.Security;

    [TUnitName("Elrevia.Vcl.Registry")]
    public enum TRegDataType : byte
    {
        
        rdUnknown = 0x0,
        
        rdString = 0x1,
        
        rdExpandString = 0x2,
        
        rdInteger = 0x3,
        
        rdBinary = 0x4
    }
}
