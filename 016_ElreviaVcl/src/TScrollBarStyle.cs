/*
 * Declares scrolling enums and one scroll event delegate, each tagged with a unit name. All are
 * plain byte-backed value lists except TScrollBarInc, a ushort subrange.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Only the bounds 1 and 32767 are named, and the attribute repeats the same range; an
    /// in-between value such as 8 is obtained by casting, (TScrollBarInc)8.
    /// </summary>
    [TUInt32SubrangeAttribute(1u, 32767u, typeof(ushort))]
    [TUnitName("Elrevia.Vcl.Forms")]
    [TSubrange]
    public enum TScrollBarInc : ushort
    {
        MinValue = 1,
        MaxValue = 32767
    }

    [TUnitName("Elrevia.Vcl.Forms")]
    public enum TScrollBarKind : byte
    {
        sbHorizontal,
        sbVertical
    }

    [TUnitName("Elrevia.Vcl.Tabs")]
    public enum TScrollBtn : byte
    {
        sbLeft,
        sbRight
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public enum TScrollCode : byte
    {
        /// <summary>
        /// The explicit values 0 to 8 equal the declaration order, and because they are written out
        /// they stay fixed if members are moved.
        /// </summary>
        scLineUp = 0x0,
        scLineDown = 0x1,
        scPageUp = 0x2,
        scPageDown = 0x3,
        scPosition = 0x4,
        scTrack = 0x5,
        scTop = 0x6,
        scBottom = 0x7,
        scEndScroll = 0x8
    }

    [TUnitName("Elrevia.Vcl.GraphUtil")]
    public enum TScrollDirection : byte
    {
        sdLeft,
        sdRight,
        sdUp,
        sdDown
    }

    /// <summary>
    /// ScrollPos is passed by ref, so a position a handler assigns is what the invoking code holds
    /// after the call returns.
    /// </summary>
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public delegate void TScrollEvent(object Sender, TScrollCode ScrollCode, ref int ScrollPos);

    [TUnitName("Elrevia.Vcl.Tabs")]
    public enum TScrollOrientation : byte
    {
        soLeftRight,
        soUpDown
    }

    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public enum TScrollStyle : byte
    {
        ssNone,
        ssHorizontal,
        ssVertical,
        ssBoth
    }

    [TUnitName("Elrevia.Vcl.Forms")]
    public enum TScrollBarStyle : byte
    {
        ssRegular,
        ssFlat,
        ssHotTrack
    }
}
