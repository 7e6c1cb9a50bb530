/*
 * Declares the string-utility length subranges and search options. TSoundexLength is backed by
 * uint and runs from 1 to 2147483647, while TSoundexIntLength is backed by byte and runs from 1 to
 * 8. Neither names 0, so default of either names no member.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using System;
    using System.Security;
    
    [TSubrange()]
    [TUnitName("Elrevia.Vcl.StrUtils")]
    [TUInt32Subrange(1, 2147483647, typeof(uint))]
    public enum TSoundexLength : uint { MinValue = 1, MaxValue = 2147483647 }
    
    [TSubrange()]
    [TUInt32Subrange(1, 8, typeof(byte))]
    [TUnitName("Elrevia.Vcl.StrUtils")]
    public enum TSoundexIntLength : byte { MinValue = 1, MaxValue = 8 }
    
    [TUnitName("Elrevia.Vcl.StrUtils")]
    public enum TStringSeachOption : byte
    {
        
        soDown = 0,
        
        soMatchCase = 1,
        
        soWholeWord = 2,
    }
    
    /// <summary>
    /// This is the set form of TStringSeachOption, where each ordinal n becomes the bit 1 &lt;&lt;
    /// n. So soWholeWord (ordinal 2) is 4, and soDown | soMatchCase is 3.
    /// </summary>
    [System.SerializableAttribute()]
    [TSetElementType(typeof(Elrevia.Vcl.TStringSeachOption))]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.StrUtils")]
    public enum TStringSearchOptions : byte
    {
        
        soDown = 1,
        
        soMatchCase = 2,
        
        soWholeWord = 4,
    }
}
