/*
 * Declares byte-backed choices for the shell browser: options, UI activation states, status-bar
 * commands and command IDs. None carries [Flags], so each value is a single choice rather than a
 * combinable set. Where no number is written, C# counts up from 0.
 */
namespace Elrevia.Vcl
{
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum TSBOEnums : byte
    {
        
        SBO_DEFAULT = 0,
        
        SBO_NOBROWSERPAGES = 1,
    }
    
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum TSVUIAEnums : byte
    {
        
        SVUIA_DEACTIVATE = 0,
        
        SVUIA_ACTIVATE_NOFOCUS = 1,
        
        SVUIA_ACTIVATE_FOCUS = 2,
        
        SVUIA_INPLACEACTIVATE = 3,
    }
    
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum TSBSCEnums : byte
    {
        
        SBSC_HIDE = 0,
        
        SBSC_SHOW = 1,
        
        SBSC_TOGGLE = 2,
        
        SBSC_QUERY = 3,
    }
    
    /// <summary>
    /// The hex values 0x0 to 0x6 are simply 0 to 6 with no gaps.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum TSBCMDIDEnums : byte
    {
        
        SBCMDID_ENABLESHOWTREE = 0x0,
        
        SBCMDID_SHOWCONTROL = 0x1,
        
        SBCMDID_CANCELNAVIGATION = 0x2,
        
        SBCMDID_MAYSAVECHANGES = 0x3,
        
        SBCMDID_SETHLINKFRAME = 0x4,
        
        SBCMDID_ENABLESTOP = 0x5,
        
        SBCMDID_OPTIONS = 0x6
    }
    
    /// <summary>
    /// No member has an explicit value, so C# numbers them from 0 in order: SHDVID_SETPROGRESSPOS
    /// is 0, SHDVID_STOP is 4 and SHDVID_MENUQS is 12. Inserting a member shifts every later value.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ShlObj")]
    public enum TSHDVIDEnums : byte
    {
        
        SHDVID_SETPROGRESSPOS,
        
        SHDVID_SETPROGRESSRANGE,
        
        SHDVID_SETSTATUSTEXT,
        
        SHDVID_REFRESH,
        
        SHDVID_STOP,
        
        SHDVID_UPDATECOMMANDS,
        
        SHDVID_SETTITLE,
        
        SHDVID_FINALTITLEAVAIL,
        
        SHDVID_STARTLOAD,
        
        SHDVID_STOPLOAD,
        
        SHDVID_CCALLBACK,
        
        SHDVID_MENUEXEC,
        
        SHDVID_MENUQS
    }
}
