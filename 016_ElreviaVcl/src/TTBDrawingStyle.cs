/*
 * Declares a toolbar drawing style and gradient option flags in the Elrevia.Vcl.ComCtrls namespace
 * rather than Elrevia.Vcl, so code that uses them must import that namespace.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public enum TTBDrawingStyle : byte
    {
        dsNormal,
        dsGradient
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    [TSetElementType(typeof(TTBGradientDrawingOption))]
    [System.Serializable]
    [System.Flags]
    public enum TTBGradientDrawingOptions : byte
    {
        gdoHotTrack = 0x1,
        gdoGradient = 0x2
    }
}
