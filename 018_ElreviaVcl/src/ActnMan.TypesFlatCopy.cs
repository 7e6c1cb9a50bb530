/*
 * Declares the public contract types for the action manager unit. These are a designer interface
 * with a fixed interop GUID, callback delegates, byte-sized enums, a flags set built from one of
 * those enums, and a subrange type. Each type is tagged with the same unit-name string.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    /// <summary>
    /// The fixed GUID gives the interface a stable interop identity, so changing it breaks any
    /// lookup of the interface by that GUID.
    /// </summary>
    [Guid("7CFC301B-1C59-11D4-8184-00C04F6BB89F")]
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public interface IActionBarDesigner
    {
        void EditAction(TContainedAction Action);
        void Modified(TCustomActionBar ActionBar);
        void SetActiveMenu(TCustomActionBar Menu);
        /// <summary>
        /// With params, callers may pass any number of clients or a ready array, and [In] marks the
        /// array as input-only for marshaling.
        /// </summary>
        void SetItemSelection([In] params TActionClient[] Items);
        void SetSelection(MarshalByRefObject APersistent);
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public delegate void TActionProc(TActionClient AClient);
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TBackgroundLayout : byte
    {
        blNormal = 0,
        blStretch = 1,
        blTile = 2,
        blLeftBanner = 3,
        blRightBanner = 4,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TBarEdge : byte
    {
        beLeft = 0,
        beRight = 1,
        beEither = 2,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TBarOrientation : byte
    {
        boLeftToRight = 0,
        boRightToLeft = 1,
        boTopToBottom = 2,
        boBottomToTop = 3,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TCaptionOptions : byte
    {
        coNone = 0,
        coSelective = 1,
        coAll = 2,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TChangesAllowed : byte
    {
        caModify = 0,
        caMove = 1,
        caDelete = 2,
    }
    /// <summary>
    /// Each bit equals 1 shifted left by the matching TChangesAllowed ordinal, so caMove (ordinal
    /// 1) is 2 and caModify plus caDelete is 5.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TChangesAllowed))]
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TChangesAllowedSet : byte
    {
        caModify = 1,
        caMove = 2,
        caDelete = 4,
    }
    /// <summary>
    /// Control is passed by ref, so a handler can assign a different control back to the caller.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public delegate void TControlCreatedEvent(object Sender, ref TCustomActionControl Control);
    /// <summary>
    /// The values are uint, but the declared range ends at int.MaxValue, so any value in range
    /// stays non-negative when converted to int.
    /// </summary>
    [TSubrangeAttribute]
    [TUInt32SubrangeAttribute(0u, 2147483647u, typeof(uint))]
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public enum TMergeRange : uint
    {
        MinValue = 0u,
        MaxValue = 2147483647u,
    }
    [TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public delegate void TStyleChanged(TCustomActionManager Sender);
}
