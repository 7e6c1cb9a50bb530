/*
 * Declares the shared vocabulary of the action-bar layer: the designer callback contract, enums
 * for background layout, bar edges, orientation, captions and allowed edits, and delegate
 * signatures for per-client processing, control creation and style changes. It holds no logic and
 * no state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Windows;
using Action = Elrevia.Vcl.ActnList.TContainedAction;

namespace Elrevia.Vcl.ActnMan
{
    public interface IActionBarDesigner
    {
        Action CreateAction(TContainedAction.gi AClass);
        void EditAction(Action Action);
        void Modified(TCustomActionBar ActionBar);
        void SetActiveMenu(TCustomActionBar Menu);
        void SetItemSelection([In] params TActionClient[] Items);
        void SetSelection(MarshalByRefObject APersistent);
    }

    public delegate void TActionProc(TActionClient AClient);

    public enum TBackgroundLayout : byte
    {
        blNormal = 0,
        blStretch = 1,
        blTile = 2,
        blLeftBanner = 3,
        blRightBanner = 4
    }

    public enum TBarEdge : byte
    {
        beLeft = 0,
        beRight = 1,
        beEither = 2
    }

    public enum TBarOrientation : byte
    {
        boLeftToRight = 0,
        boRightToLeft = 1,
        boTopToBottom = 2,
        boBottomToTop = 3
    }

    public enum TCaptionOptions : byte
    {
        coNone = 0,
        coSelective = 1,
        coAll = 2
    }

    public enum TChangesAllowed : byte
    {
        caModify = 0,
        caMove = 1,
        caDelete = 2
    }

    /// <summary>
    /// Bit i stands for the TChangesAllowed member with ordinal i, so a set holding caModify and
    /// caDelete has the value 1 + 4 = 5.
    /// </summary>
    [Flags]
    [TSetElementTypeAttribute(typeof(TChangesAllowed))]
    [Serializable]
    public enum TChangesAllowedSet : byte
    {
        caModify = 1,
        caMove = 2,
        caDelete = 4
    }

    /// <summary>
    /// The control is passed by ref, so a handler may assign a different control and the caller
    /// then receives that one.
    /// </summary>
    public delegate void TControlCreatedEvent(object Sender, ref TCustomActionControl Control);

    /// <summary>
    /// The values are not consecutive, with 2, 6, 9 and 10 unused, so a member cannot be found from
    /// its position in the list.
    /// </summary>
    internal enum TEdgeCombinations : byte
    {
        ecOuterRaised = 0,
        ecInnerRaised = 1,
        ecOuterLowered = 3,
        ecBothRaised = 4,
        ecInnerLowered = 5,
        ecInnerRaisedOuterLowered = 7,
        ecInnerLoweredOuterRaised = 8,
        ecBothLowered = 11
    }

    /// <summary>
    /// Spans 0 to 2147483647, the non-negative range of a 32-bit signed integer, even though the
    /// underlying type is uint.
    /// </summary>
    [TSubrangeAttribute]
    [TUnsignedSubrangeAttribute(uint.MinValue, 2147483647u, typeof(uint))]
    public enum TMergeRange : uint
    {
        MinValue = uint.MinValue,
        MaxValue = 2147483647
    }

    public delegate void TStyleChanged(TCustomActionManager Sender);
}
