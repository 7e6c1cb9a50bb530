/*
 * Declares type-information enumerations: ordinal kinds for parameters, interfaces, methods,
 * floats, ordinals and types, plus [Flags] set forms for three of them. In each set type, the
 * member for an element of ordinal n is 1 << n, and that shift is how a value moves between the
 * ordinal and set forms. A direct cast between same-named members lands on the wrong member. Each
 * ...Base enum repeats its set twin member for member.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.RTLConsts;
    using System;
    using System.Security;
    
    /// <summary>
    /// pfOut, ordinal 5 in TParamFlag, becomes 1 &lt;&lt; 5 = 32. All six bits fit in a byte, and
    /// pfVar | pfConst = 3.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.TypInfo")]
    [TSetElementType(typeof(Elrevia.Vcl.TParamFlag))]
    public enum TParamFlags : byte
    {
        
        pfVar = 1,
        
        pfConst = 2,
        
        pfArray = 4,
        
        pfAddress = 8,
        
        pfReference = 16,
        
        pfOut = 32,
    }
    
    /// <summary>
    /// Its values and element type are identical to TParamFlags, so a cast between the two keeps
    /// each member.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.TypInfo")]
    [TSetElementType(typeof(Elrevia.Vcl.TParamFlag))]
    public enum TParamFlagsBase : byte
    {
        
        pfVar = 1,
        
        pfConst = 2,
        
        pfArray = 4,
        
        pfAddress = 8,
        
        pfReference = 16,
        
        pfOut = 32,
    }
    
    /// <summary>
    /// These are ordinals 0 to 5. Casting pfConst (1) straight to TParamFlags gives pfVar (1), not
    /// pfConst (2).
    /// </summary>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TParamFlag : byte
    {
        
        pfVar = 0,
        
        pfConst = 1,
        
        pfArray = 2,
        
        pfAddress = 3,
        
        pfReference = 4,
        
        pfOut = 5,
    }
    
    /// <summary>
    /// ifDispatch, ordinal 2, becomes 4, so ifHasGuid | ifDispatch = 5.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.TypInfo")]
    [TSetElementType(typeof(Elrevia.Vcl.TIntfFlag))]
    public enum TIntfFlags : byte
    {
        
        ifHasGuid = 1,
        
        ifDispInterface = 2,
        
        ifDispatch = 4,
    }
    
    /// <summary>
    /// Its values match TIntfFlags exactly, so a cast between them keeps each member.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.TypInfo")]
    [TSetElementType(typeof(Elrevia.Vcl.TIntfFlag))]
    public enum TIntfFlagsBase : byte
    {
        
        ifHasGuid = 1,
        
        ifDispInterface = 2,
        
        ifDispatch = 4,
    }
    
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TIntfFlag : byte
    {
        
        ifHasGuid = 0,
        
        ifDispInterface = 1,
        
        ifDispatch = 2,
    }
    
    /// <summary>
    /// The ten kinds are numbered 0 to 9 in declaration order.
    /// </summary>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TMethodKind : byte
    {
        
        mkProcedure = 0,
        
        mkFunction = 1,
        
        mkConstructor = 2,
        
        mkDestructor = 3,
        
        mkClassProcedure = 4,
        
        mkClassFunction = 5,
        
        mkClassConstructor = 6,
        
        mkOperatorOverload = 7,
        
        mkSafeProcedure = 8,
        
        mkSafeFunction = 9,
    }
    
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TFloatType : byte
    {
        
        ftSingle = 0,
        
        ftDouble = 1,
        
        ftExtended = 2,
        
        ftComp = 3,
        
        ftCurr = 4,
    }
    
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TOrdType : byte
    {
        
        otSByte = 0,
        
        otUByte = 1,
        
        otSWord = 2,
        
        otUWord = 3,
        
        otSLong = 4,
        
        otULong = 5,
    }
    
    /// <summary>
    /// The ordinals run from 0 to 17, and tkDynArray's 17 is the highest.
    /// </summary>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public enum TTypeKind : byte
    {
        
        tkUnknown = 0,
        
        tkInteger = 1,
        
        tkChar = 2,
        
        tkEnumeration = 3,
        
        tkFloat = 4,
        
        tkString = 5,
        
        tkSet = 6,
        
        tkClass = 7,
        
        tkMethod = 8,
        
        tkWChar = 9,
        
        tkLString = 10,
        
        tkWString = 11,
        
        tkVariant = 12,
        
        tkArray = 13,
        
        tkRecord = 14,
        
        tkInterface = 15,
        
        tkInt64 = 16,
        
        tkDynArray = 17,
    }
    
    /// <summary>
    /// This is the set form of TTypeKind: tkDynArray, ordinal 17, becomes 1 &lt;&lt; 17 = 131072,
    /// which is larger than a ushort can hold, so the underlying type is uint. For example,
    /// tkInteger | tkInt64 = 2 + 65536 = 65538.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.TypInfo")]
    [TSetElementType(typeof(Elrevia.Vcl.TTypeKind))]
    public enum TTypeKinds : uint
    {
        
        tkUnknown = 1,
        
        tkInteger = 2,
        
        tkChar = 4,
        
        tkEnumeration = 8,
        
        tkFloat = 16,
        
        tkString = 32,
        
        tkSet = 64,
        
        tkClass = 128,
        
        tkMethod = 256,
        
        tkWChar = 512,
        
        tkLString = 1024,
        
        tkWString = 2048,
        
        tkVariant = 4096,
        
        tkArray = 8192,
        
        tkRecord = 16384,
        
        tkInterface = 32768,
        
        tkInt64 = 65536,
        
        tkDynArray = 131072,
    }
}
