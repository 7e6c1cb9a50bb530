/*
 * Declares the simple variant categories and the null-comparison rules. TSimpleType sets stErr = 0
 * and numbers the rest implicitly, so stEmp is 1 and stObj is 12.
 */
namespace Elrevia.Vcl
{
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;

    [TUnitName("Elrevia.Vcl.Variants")]
    public enum TSimpleType: byte
    {
        stErr = 0,
        stEmp ,
        stNul ,
        stBoo ,
        stI32 ,
        stU32 ,
        stI64 ,
        stU64 ,
        stDec ,
        stDtm ,
        stDbl ,
        stStr ,
        stObj ,
    }
    
    [TUnitName("Elrevia.Vcl.Variants")]
    public enum TNullCompareRule : byte
    {
        ncrError = 0,
        ncrStrict = 1,
        ncrLoose = 2,
    }
}
