/*
 * Declares SysUtils choice and flag types. Only TReplaceFlags is a combinable [Flags] set; the
 * other four are single choices whose first member is 0, which makes it their default.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using System;
    using System.Security;
    
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public enum TFilenameCaseMatch : byte
    {
        
        mkNone = 0,
        
        mkExactMatch = 1,
        
        mkSingleMatch = 2,
        
        mkAmbiguous = 3,
    }
    
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.SysUtils")]
    [TSetElementType(typeof(Elrevia.Vcl.TReplaceFlag))]
    public enum TReplaceFlags : byte
    {
        
        /// <summary>
        /// Both bits together give rfReplaceAll | rfIgnoreCase = 3.
        /// </summary>
        rfReplaceAll = 1,
        
        rfIgnoreCase = 2,
    }
    
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public enum TFloatFormat : byte
    {
        
        ffGeneral = 0,
        
        ffExponent = 1,
        
        ffFixed = 2,
        
        ffNumber = 3,
        
        ffCurrency = 4,
    }
    
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public enum TMbcsByteType : byte
    {
        /// <summary>
        /// Implicit numbering makes these 0, 1 and 2.
        /// </summary>
        mbSingleByte ,
        mbLeadByte ,
        mbTrailByte ,
    }

    [TUnitName("Elrevia.Vcl.SysUtils")]
    public enum TLocaleOptions: byte
    {
        /// <summary>
        /// The hex values 0x0 and 0x1 are just 0 and 1, so loInvariantLocale is the default.
        /// </summary>
        loInvariantLocale = 0x0,
        loUserLocale = 0x1,
    }
}
