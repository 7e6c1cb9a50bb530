/*
 * Declares the menu-bar unit's animation styles, MDI button kinds, edge flags and event delegates,
 * each tagged with that unit's name.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public enum TAnimationStyle : byte
    {
        asNone = 0,
        asDefault = 1,
        asUnFold = 2,
        asSlide = 3,
        asFade = 4,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public delegate void TExitMenuEvent(TCustomActionMenuBar Sender, bool Cancelled);
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public enum TMDIButtonStyle : byte
    {
        mbMinimize = 0,
        mbRestore = 1,
        mbClose = 2,
    }
    /// <summary>
    /// Each edge has its own bit, so left plus bottom is 1 + 8 = 9, and the element-type attribute
    /// names TEdgeBorder as the matching enum.
    /// </summary>
    [Serializable]
    [TSetElementTypeAttribute(typeof(TEdgeBorder))]
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    [Flags]
    public enum TMenuEdges : byte
    {
        ebLeft = 1,
        ebTop = 2,
        ebRight = 4,
        ebBottom = 8,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public delegate void TMenuPopupEvent(object Sender, TCustomActionControl Item);
    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public delegate void TUpdateActnMenusProc();
}
