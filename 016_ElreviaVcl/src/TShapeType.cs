/*
 * Declares shape, show action and show command enums, all counting up from 0, plus a keyboard
 * shortcut delegate.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public enum TShapeType : byte
    {
        stRectangle,
        stSquare,
        stRoundRect,
        stRoundSquare,
        stEllipse,
        stCircle
    }

    /// <summary>
    /// Msg is passed by ref, so a handler works on the caller's own variable, and Handled carries
    /// the handler's result back.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Forms")]
    public delegate void TShortCutEvent(ref TWMKey Msg, ref bool Handled);

    [TUnitName("Elrevia.Vcl.Forms")]
    public enum TShowAction : byte
    {
        saIgnore,
        saRestore,
        saMinimize,
        saMaximize
    }

    /// <summary>
    /// The implicit ordinals run from scHide = 0 to scShowNormal = 11; moving a member renumbers
    /// every member after it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ExtActns")]
    public enum TShowCmd : byte
    {
        scHide,
        scMaximize,
        scMinimize,
        scRestore,
        scShow,
        scShowDefault,
        scShowMaximized,
        scShowMinimized,
        scShowMinNoActive,
        scShowNA,
        scShowNoActivate,
        scShowNormal
    }
}
