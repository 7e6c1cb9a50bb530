/*
 * Holds internal value types that bundle variables shared across helper routines, plus two
 * internal enums. The structs use automatic layout, so their field order is not fixed for native
 * interop. InsertContext, for example, is passed by ref through the recursive walk in ActnPopup,
 * so every level reads the same menu.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Auto)]
    internal struct PendingMessage
    {
        public tagCWPSTRUCT Msg;
    }
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TChangesAllowed))]
    public enum ChangeAllowanceFlags : byte
    {
        caModify = 1,
        caMove = 2,
        caDelete = 4,
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct CaptionSearchState
    {
        public string Available;
        public TStringList Best;
        public TStringList Checked;
        public int BestCount;
        public TStringList Doing;
        public string BestAvailable;
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct FilerState
    {
        public TFiler Filer;
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct AnimationState
    {
        public LongBool Animate;
        public bool Show;
        public TPoint Position;
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct ScrollState
    {
        public TActionClientItem LastItem;
        public TRect ScrollBtnBounds;
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct InsertContext
    {
        public TMenu AMenu;
    }
    [StructLayout(LayoutKind.Auto)]
    internal struct ShortCutContext
    {
        public TShortCut AShortCut;
    }
    /// <summary>
    /// The values are not contiguous (2, 6, 9 and 10 are skipped), so don't step through them by
    /// incrementing.
    /// </summary>
    internal enum EdgeStyle : byte
    {
        ecOuterRaised = 0,
        ecInnerRaised = 1,
        ecOuterLowered = 3,
        ecBothRaised = 4,
        ecInnerLowered = 5,
        ecInnerRaisedOuterLowered = 7,
        ecInnerLoweredOuterRaised = 8,
        ecBothLowered = 11,
    }
    internal enum MdiAction : byte
    {
        maActivate = 0,
        maClose = 1,
        maRestore = 2,
        maMinimize = 3,
    }
}
