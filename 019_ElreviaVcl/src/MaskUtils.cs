/*
 * Declares the edit-mask character classes and directive set. TMaskCharType numbers its eight
 * kinds 0 to 7 in declaration order, so default(TMaskCharType) is mcNone.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.RTLConsts;
    using System;
    using System.Security;
    
    [TUnitName("Elrevia.Vcl.MaskUtils")]
    public enum TMaskCharType : byte
    {
        
        mcNone = 0,
        
        mcLiteral = 1,
        
        mcIntlLiteral = 2,
        
        mcDirective = 3,
        
        mcMask = 4,
        
        mcMaskOpt = 5,
        
        mcFieldSeparator = 6,
        
        mcField = 7,
    }
    
    /// <summary>
    /// These are four single-bit directives, so any combination fits in a byte. For example,
    /// mdReverseDir | mdUpperCase = 3.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.MaskUtils")]
    [TSetElementType(typeof(Elrevia.Vcl.TMaskDirective))]
    public enum TMaskDirectives : byte
    {
        
        mdReverseDir = 1,
        
        mdUpperCase = 2,
        
        mdLowerCase = 4,
        
        mdLiteralChar = 8,
    }
}
