/*
 * Declares byte-sized enumerations for menu animation, MDI buttons and MDI actions, a flag set of
 * menu edges, and delegate signatures for menu exit, popup and update callbacks. None of it
 * carries behaviour.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActnMenus
{
    public enum TAnimationStyle : byte
    {
        asNone = 0,
        asDefault = 1,
        asUnFold = 2,
        asSlide = 3,
        asFade = 4
    }

    public delegate void TExitMenuEvent(TCustomActionMenuBar Sender, bool Cancelled);

    public delegate void TMenuPopupEvent(object Sender, TCustomActionControl Item);

    internal enum TMDIAction : byte
    {
        maActivate = 0,
        maClose = 1,
        maRestore = 2,
        maMinimize = 3
    }

    public enum TMDIButtonStyle : byte
    {
        mbMinimize = 0,
        mbRestore = 1,
        mbClose = 2
    }

    /// <summary>
    /// Each edge is its own bit, so edges combine with OR: ebLeft | ebBottom is 1 + 8 = 9, and all
    /// four together give 15. The value 0 has no name and means no edge is set.
    /// </summary>
    [Flags]
    [TSetElementTypeAttribute(typeof(TEdgeBorder))]
    [Serializable]
    public enum TMenuEdges : byte
    {
        ebLeft = 1,
        ebTop = 2,
        ebRight = 4,
        ebBottom = 8
    }

    public delegate void TUpdateActnMenusProc();
}
