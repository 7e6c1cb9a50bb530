/*
 * Declares the plain enums for a bitmap button's preset kind, glyph placement, press state and
 * drawing style, and the 1 to 4 range for a glyph count.
 */
namespace Elrevia.Vcl.Buttons {
    using Elrevia.Delphi;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Themes;
    
    
    public enum TBitBtnKind : byte {
        
        bkCustom = 0,
        
        bkOK = 1,
        
        bkCancel = 2,
        
        bkHelp = 3,
        
        bkYes = 4,
        
        bkNo = 5,
        
        bkClose = 6,
        
        bkAbort = 7,
        
        bkRetry = 8,
        
        bkIgnore = 9,
        
        bkAll = 10,
    }
    
    public enum TButtonLayout : byte {
        
        blGlyphLeft = 0,
        
        blGlyphRight = 1,
        
        blGlyphTop = 2,
        
        blGlyphBottom = 3,
    }
    
    public enum TButtonState : byte {
        
        bsUp = 0,
        
        bsDisabled = 1,
        
        bsDown = 2,
        
        bsExclusive = 3,
    }
    
    public enum TButtonStyle : byte {
        
        bsAutoDetect = 0,
        
        bsWin31 = 1,
        
        bsNew = 2,
    }
    
    [TUnsignedSubrange(1u, 4u, typeof(byte))]
    [TSubrange()]
    public enum TNumGlyphs : byte {
        
        MinValue = 1,
        
        MaxValue = 4,
    }
}
