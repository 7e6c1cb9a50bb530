/*
 * Defines the value types behind control options, states and event callbacks, each tagged with
 * TUnitName to record the unit it belongs to. Many option kinds come in pairs: a plain enum
 * numbers the choices 0, 1, 2 and so on, and a [Flags] set enum, linked to it by TSetElementType,
 * gives the member for choice n the value 1 shifted left by n, so a whole set of choices fits in
 * one integer. Types tagged TSubrange and TUInt32Subrange hold only MinValue and MaxValue, the
 * bounds of an allowed integer range. The delegates fix event handler signatures, and their ref
 * parameters let a handler pass a value back to the code that raised the event.
 */
using System;
using Elrevia.Delphi;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Security;
namespace Elrevia.Vcl;
#pragma warning disable 0162

/// <summary>
/// Standard VCL Controls and types
/// </summary>

[TUnitName("Elrevia.Vcl.StdCtrls")]
public enum TImageAlignment : byte
{
	iaLeft,
	iaRight,
	iaTop,
	iaBottom,
	iaCenter
}

/// <summary>
/// The delegate type describes a native callable. SuppressUnmanagedCodeSecurity applies to calls
/// made through it, and the int result is marked as an HRESULT, where a negative value signals
/// failure. The image list handle is an nint, so it matches pointer width in both 32- and 64-bit
/// processes.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[return: HRESULT]
internal delegate int TImageListWriteExProc([THandle] nint ImageList, uint Flags, IStream Stream);

[TUnitName("Elrevia.Vcl.ImgList")]
public enum TImageType : byte
{
	itImage,
	itMask
}

[TUnitName("Elrevia.Vcl.Controls")]
public enum TImeMode : byte
{
	imDisable,
	imClose,
	imOpen,
	imDontCare,
	imSAlpha,
	imAlpha,
	imHira,
	imSKata,
	imKata,
	imChinese,
	imSHanguel,
	imHanguel
}

/// <summary>
/// Include is passed by ref, so the value the handler leaves in it is what the raising code reads
/// after the call.
/// </summary>
[TUnitName("Elrevia.Vcl.Dialogs")]
public delegate void TIncludeItemEvent([TOFNotifyEx] _OFNOTIFYEX OFN, ref bool Include);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TItemChange : byte
{
	ctText,
	ctImage,
	ctState
}

internal enum TItemDataType : byte
{
	idtDefault,
	idt2Default,
	idt32bit,
	idt64bit,
	idt232bit,
	idt264bit
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TItemFind : byte
{
	ifData,
	ifPartialString,
	ifExactString,
	ifNearest
}

/// <summary>
/// The naming here runs opposite to TItemState and TItemStates. The singular TItemRequest is the
/// bit set, and TItemRequests is the ordinal element type. For example, irIndent is ordinal 4 there
/// and bit 1 &lt;&lt; 4 = 0x10 here.
/// </summary>
[Serializable, TSetElementType(typeof(TItemRequests))]
[TUnitName("Elrevia.Vcl.ComCtrls")]
[Flags]
public enum TItemRequest : byte
{
	irText = 0x1,
	irImage = 0x2,
	irParam = 0x4,
	irState = 0x8,
	irIndent = 0x10
}

/// <summary>
/// This is the ordinal element type for the TItemRequest bit set, counting from irText = 0 to
/// irIndent = 4.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TItemRequests : byte
{
	irText,
	irImage,
	irParam,
	irState,
	irIndent
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TItemState : byte
{
	isNone,
	isCut,
	isDropHilited,
	isFocused,
	isSelected,
	isActivating
}

/// <summary>
/// isNone is a real bit (0x1) and not the zero value. An empty set is 0, so a set with no states
/// and a set holding isNone are different values. Example: isCut | isFocused = 0x2 | 0x8 = 0x0A,
/// and isSelected (ordinal 4 in TItemState) maps to 0x10.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ComCtrls"), Flags, TSetElementType(typeof(TItemState))]
public enum TItemStates : byte
{
	isNone = 0x1,
	isCut = 0x2,
	isDropHilited = 0x4,
	isFocused = 0x8,
	isSelected = 0x10,
	isActivating = 0x20
}

/// <summary>
/// Key is a ref ushort, so a handler can replace the key code, and the caller then sees the new
/// value.
/// </summary>
[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TKeyEvent(System.Object Sender, ref ushort Key, TShiftState Shift);

[TUnitName("Elrevia.Vcl.ValEdit")]
public enum TKeyOption : byte
{
	keyEdit,
	keyAdd,
	keyDelete,
	keyUnique
}

/// <summary>
/// Each bit is 1 shifted by the TKeyOption ordinal. keyUnique is ordinal 3, so its bit is 0x8, and
/// all four options together make 0x0F.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ValEdit"), Flags, TSetElementType(typeof(TKeyOption))]
public enum TKeyOptions : byte
{
	keyEdit = 0x1,
	keyAdd = 0x2,
	keyDelete = 0x4,
	keyUnique = 0x8
}

/// <summary>
/// The character is passed by ref, so the handler can substitute a different character for the
/// caller to use.
/// </summary>
[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TKeyPressEvent(System.Object Sender, ref char Key);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TLVColumnClickEvent(System.Object Sender, TListColumn Column);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TLVColumnRClickEvent(System.Object Sender, TListColumn Column, TPoint Point);

/// <summary>
/// The search inputs arrive by value, and the only result goes back through the ref Index. On
/// entry, Index holds whatever the raising code stored there.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TLVOwnerDataFindEvent(System.Object Sender, TItemFind Find, string FindString, TPoint FindPosition, System.Object FindData, int StartIndex, TSearchDirection Direction, bool Wrap, ref int Index);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TLVOwnerDataHintEvent(System.Object Sender, int StartIndex, int EndIndex);

/// <summary>
/// Both states are TItemStates sets, so several bits can change in one event. OldState ^ NewState
/// yields the changed bits. For example, 0x10 ^ 0x18 = 0x08, which is isFocused.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TLVOwnerDataStateChangeEvent(System.Object Sender, int StartIndex, int EndIndex, TItemStates OldState, TItemStates NewState);

[TUnitName("Elrevia.Vcl.ExtCtrls")]
public enum TLabelPosition : byte
{
	lpAbove,
	lpBelow,
	lpLeft,
	lpRight
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TListArrangement : byte
{
	arAlignBottom,
	arAlignLeft,
	arAlignRight,
	arAlignTop,
	arDefault,
	arSnapToGrid
}

[TUnitName("Elrevia.Vcl.StdCtrls")]
public enum TListBoxStyle : byte
{
	lbStandard,
	lbOwnerDrawFixed,
	lbOwnerDrawVariable,
	lbVirtual,
	lbVirtualOwnerDraw
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TListGroupState : byte
{
	lgsNormal,
	lgsHidden,
	lgsCollapsed,
	lgsNoHeader,
	lgsCollapsible,
	lgsFocused,
	lgsSelected,
	lgsSubseted,
	lgsSubSetLinkFocused
}

/// <summary>
/// There are nine members, so the last bit needs a wider type. lgsSubSetLinkFocused is ordinal 8,
/// giving 1 &lt;&lt; 8 = 0x100, which exceeds a byte's 0xFF; ushort is therefore the underlying
/// type.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ComCtrls"), Flags, TSetElementType(typeof(TListGroupState))]
public enum TListGroupStateSet : ushort
{
	lgsNormal = 0x1,
	lgsHidden = 0x2,
	lgsCollapsed = 0x4,
	lgsNoHeader = 0x8,
	lgsCollapsible = 0x10,
	lgsFocused = 0x20,
	lgsSelected = 0x40,
	lgsSubseted = 0x80,
	lgsSubSetLinkFocused = 0x100
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TListHotTrackStyle : byte
{
	htHandPoint,
	htUnderlineCold,
	htUnderlineHot
}

/// <summary>
/// Three bits are used (0x1, 0x2, 0x4), so any combination lies between 0 and 0x7.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ComCtrls"), Flags, TSetElementType(typeof(TListHotTrackStyle))]
public enum TListHotTrackStyles : byte
{
	htHandPoint = 0x1,
	htUnderlineCold = 0x2,
	htUnderlineHot = 0x4
}

[TUnitName("Elrevia.Vcl.ListActns")]
public enum TListItemsSortType : byte
{
	stNone,
	stData,
	stText,
	stBoth
}

[TUnitName("Elrevia.Vcl.ImgList")]
public enum TLoadResource : byte
{
	lrDefaultColor,
	lrDefaultSize,
	lrFromFile,
	lrMap3DColors,
	lrTransparent,
	lrMonoChrome
}

/// <summary>
/// lrMonoChrome is ordinal 5 in TLoadResource, so its bit is 1 &lt;&lt; 5 = 0x20.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ImgList"), Flags, TSetElementType(typeof(TLoadResource))]
public enum TLoadResources : byte
{
	lrDefaultColor = 0x1,
	lrDefaultSize = 0x2,
	lrFromFile = 0x4,
	lrMap3DColors = 0x8,
	lrTransparent = 0x10,
	lrMonoChrome = 0x20
}

/// <summary>
/// The underlying type is uint, but MaxValue is 2147483647 (int.MaxValue), so every value in range
/// also fits in an int. A C# enum accepts any value of its underlying type, so the type itself does
/// not reject a cast outside these bounds.
/// </summary>
[TUInt32Subrange(0, 2147483647, typeof(uint))]
[TUnitName("Elrevia.Vcl.Controls")]
[TSubrange]
public enum TMarginSize : uint
{
	MinValue = 0,
	MaxValue = 2147483647
}

[Serializable, Flags, TSetElementType(typeof(TMaskedStateElement))]
[TUnitName("Elrevia.Vcl.Mask")]
public enum TMaskedState : byte
{
	msMasked = 0x1,
	msReEnter = 0x2,
	msDBSetText = 0x4
}

/// <summary>
/// TabWidth is ref, so the handler can overwrite the width for the tab at Index, and the caller
/// reads the result.
/// </summary>
[TUnitName("Elrevia.Vcl.Tabs")]
public delegate void TMeasureTabEvent(System.Object Sender, int Index, ref int TabWidth);

/// <summary>
/// As with TItemRequest, the flag type has the singular name and TMenuAnimations is the ordinal
/// element type. maNone is bit 0x10 (ordinal 4), so it can be combined with direction bits, and it
/// differs from the empty value 0.
/// </summary>
[Serializable, TSetElementType(typeof(TMenuAnimations))]
[TUnitName("Elrevia.Vcl.Menus")]
[Flags]
public enum TMenuAnimation : byte
{
	maLeftToRight = 0x1,
	maRightToLeft = 0x2,
	maTopToBottom = 0x4,
	maBottomToTop = 0x8,
	maNone = 0x10
}

[TUnitName("Elrevia.Vcl.Menus")]
public enum TMenuAnimations : byte
{
	maLeftToRight,
	maRightToLeft,
	maTopToBottom,
	maBottomToTop,
	maNone
}

/// <summary>
/// The range 0..1 covers maAutomatic and maManual of TMenuItemAutoFlag but excludes maParent (2).
/// Members 0 and 1 have the same names and values in both enums, so a cast between them keeps its
/// meaning.
/// </summary>
[TUInt32Subrange(0, 1, typeof(TMenuItemAutoFlag))]
[TSubrange]
[TUnitName("Elrevia.Vcl.Menus")]
public enum TMenuAutoFlag : byte
{
	maAutomatic,
	maManual
}

[TUnitName("Elrevia.Vcl.Menus")]
public enum TMenuBreak : byte
{
	mbNone,
	mbBreak,
	mbBarBreak
}

[TUnitName("Elrevia.Vcl.Menus")]
public enum TMenuItemAutoFlag : byte
{
	maAutomatic,
	maManual,
	maParent
}

/// <summary>
/// Both parameters are ref, so a handler can alter the message record itself as well as report
/// Handled.
/// </summary>
[TUnitName("Elrevia.Vcl.Forms")]
public delegate void TMessageEvent(ref tagMSG Msg, ref bool Handled);

[TUnitName("Elrevia.Vcl.Forms")]
public enum TMonitorDefaultTo : byte
{
	mdNearest,
	mdNull,
	mdPrimary
}

[TUnitName("Elrevia.Vcl.Controls")]
public enum TMouseButton : byte
{
	mbLeft,
	mbRight,
	mbMiddle
}

[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TMouseEvent(System.Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);

[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TMouseMoveEvent(System.Object Sender, TShiftState Shift, int X, int Y);

/// <summary>
/// Unlike TMouseWheelUpDownEvent, this signature carries WheelDelta as a signed int, so its sign
/// tells the direction the wheel turned.
/// </summary>
[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TMouseWheelEvent(System.Object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);

[TUnitName("Elrevia.Vcl.Controls")]
public delegate void TMouseWheelUpDownEvent(System.Object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);

[TUnitName("Elrevia.Vcl.Grids")]
public delegate void TMovedEvent(System.Object Sender, int FromIndex, int ToIndex);

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TMsgDlgBtn : byte
{
	mbYes,
	mbNo,
	mbOK,
	mbCancel,
	mbAbort,
	mbRetry,
	mbIgnore,
	mbAll,
	mbNoToAll,
	mbYesToAll,
	mbHelp,
	mbClose
}

/// <summary>
/// Twelve buttons need bits up to 1 &lt;&lt; 11 = 0x800, which is beyond a byte, hence ushort.
/// Example: mbOK | mbCancel = 0x4 | 0x8 = 0xC.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.Dialogs"), Flags, TSetElementType(typeof(TMsgDlgBtn))]
public enum TMsgDlgButtons : ushort
{
	mbYes = 0x1,
	mbNo = 0x2,
	mbOK = 0x4,
	mbCancel = 0x8,
	mbAbort = 0x10,
	mbRetry = 0x20,
	mbIgnore = 0x40,
	mbAll = 0x80,
	mbNoToAll = 0x100,
	mbYesToAll = 0x200,
	mbHelp = 0x400,
	mbClose = 0x800
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TMsgDlgType : byte
{
	mtWarning,
	mtError,
	mtInformation,
	mtConfirmation,
	mtCustom
}

/// <summary>
/// The naming is reversed here too: TMultiSelectStyle holds the bits, and TMultiSelectStyles
/// numbers the choices 0 to 3.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.ComCtrls"), Flags, TSetElementType(typeof(TMultiSelectStyles))]
public enum TMultiSelectStyle : byte
{
	msControlSelect = 0x1,
	msShiftSelect = 0x2,
	msVisibleOnly = 0x4,
	msSiblingOnly = 0x8
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TMultiSelectStyles : byte
{
	msControlSelect,
	msShiftSelect,
	msVisibleOnly,
	msSiblingOnly
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TNodeAttachMode : byte
{
	naAdd,
	naAddFirst,
	naAddChild,
	naAddChildFirst,
	naInsert
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TNodeDataType : byte
{
	ndtDefault,
	ndtDefault2,
	ndt32bit,
	ndt64bit,
	ndt232bit,
	ndt264bit
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TNodeState : byte
{
	nsCut,
	nsDropHilited,
	nsFocused,
	nsSelected,
	nsExpanded
}

/// <summary>
/// The allowed range is 1 to 4. default(TNumGlyphs) is 0, which lies below MinValue, so an
/// uninitialised field of this type starts outside the range.
/// </summary>
[TUInt32Subrange(1, 4, typeof(byte))]
[TUnitName("Elrevia.Vcl.Buttons")]
[TSubrange]
public enum TNumGlyphs : byte
{
	MinValue = 1,
	MaxValue = 4
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TNumberingStyle : byte
{
	nsNone,
	nsBullet
}

/// <summary>
/// MonthBoldInfo is ref, so the handler fills it for the given Month, and the caller reads the
/// 32-bit value back.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TOnGetMonthInfoEvent(System.Object Sender, uint Month, ref uint MonthBoldInfo);

/// <summary>
/// This signature has no Sender. The handler receives the cell's column and row along with the
/// Items list to work on.
/// </summary>
[TUnitName("Elrevia.Vcl.Grids")]
public delegate void TOnGetPickListItems(int ACol, int ARow, TStrings Items);

[TUnitName("Elrevia.Vcl.ValEdit")]
public delegate void TOnValidateEvent(System.Object Sender, int ACol, int ARow, string KeyName, string KeyValue);

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TOpenOption : byte
{
	ofReadOnly,
	ofOverwritePrompt,
	ofHideReadOnly,
	ofNoChangeDir,
	ofShowHelp,
	ofNoValidate,
	ofAllowMultiSelect,
	ofExtensionDifferent,
	ofPathMustExist,
	ofFileMustExist,
	ofCreatePrompt,
	ofShareAware,
	ofNoReadOnlyReturn,
	ofNoTestFileCreate,
	ofNoNetworkButton,
	ofNoLongNames,
	ofOldStyleDialog,
	ofNoDereferenceLinks,
	ofEnableIncludeNotify,
	ofEnableSizing,
	ofDontAddToRecent,
	ofForceShowHidden
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TOpenOptionEx : byte
{
	ofExNoPlacesBar
}

/// <summary>
/// There are twenty-two options, and the last one, ofForceShowHidden (ordinal 21), is bit 1
/// &lt;&lt; 21 = 0x200000. Neither byte nor ushort can hold that, so the type is uint.
/// </summary>
[Serializable, TSetElementType(typeof(TOpenOption)), TUnitName("Elrevia.Vcl.Dialogs"), Flags]
public enum TOpenOptions : uint
{
	ofReadOnly = 0x1,
	ofOverwritePrompt = 0x2,
	ofHideReadOnly = 0x4,
	ofNoChangeDir = 0x8,
	ofShowHelp = 0x10,
	ofNoValidate = 0x20,
	ofAllowMultiSelect = 0x40,
	ofExtensionDifferent = 0x80,
	ofPathMustExist = 0x100,
	ofFileMustExist = 0x200,
	ofCreatePrompt = 0x400,
	ofShareAware = 0x800,
	ofNoReadOnlyReturn = 0x1000,
	ofNoTestFileCreate = 0x2000,
	ofNoNetworkButton = 0x4000,
	ofNoLongNames = 0x8000,
	ofOldStyleDialog = 0x10000,
	ofNoDereferenceLinks = 0x20000,
	ofEnableIncludeNotify = 0x40000,
	ofEnableSizing = 0x80000,
	ofDontAddToRecent = 0x100000,
	ofForceShowHidden = 0x200000
}

[Serializable, TSetElementType(typeof(TOpenOptionEx)), TUnitName("Elrevia.Vcl.Dialogs"), Flags]
public enum TOpenOptionsEx : byte
{
	ofExNoPlacesBar = 0x1
}

/// <summary>
/// Only the four values 0 to 3 are in range, so two bits of the byte suffice.
/// </summary>
[TSubrange]
[TUInt32Subrange(0, 3, typeof(byte))]
[TUnitName("Elrevia.Vcl.ImgList")]
public enum TOverlay : byte
{
	MinValue = 0,
	MaxValue = 3
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPageMeasureUnits : byte
{
	pmDefault,
	pmMillimeters,
	pmInches
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TPageScrollEvent(System.Object Sender, TShiftState Shift, int X, int Y, TPageScrollerOrientation Orientation, ref int Delta);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TPageScrollerButton : byte
{
	sbFirst,
	sbLast
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TPageScrollerButtonState : byte
{
	bsNormal,
	bsInvisible,
	bsGrayed,
	bsDepressed,
	bsHot
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TPageScrollerOrientation : byte
{
	soHorizontal,
	soVertical
}

/// <summary>
/// DoneDrawing is ref, so the handler reports back whether it finished the drawing itself.
/// </summary>
[TUnitName("Elrevia.Vcl.Dialogs")]
public delegate void TPageSetupBeforePaintEvent(System.Object Sender, short PaperSize, TPrinterOrientation Orientation, TPageType PageType, ref bool DoneDrawing);

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPageSetupDialogOption : byte
{
	psoDefaultMinMargins,
	psoDisableMargins,
	psoDisableOrientation,
	psoDisablePagePainting,
	psoDisablePaper,
	psoDisablePrinter,
	psoMargins,
	psoMinMargins,
	psoShowHelp,
	psoWarning,
	psoNoNetworkButton
}

/// <summary>
/// Eleven options reach bit 1 &lt;&lt; 10 = 0x400 for psoNoNetworkButton, so the set needs a
/// ushort.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.Dialogs"), Flags, TSetElementType(typeof(TPageSetupDialogOption))]
public enum TPageSetupDialogOptions : ushort
{
	psoDefaultMinMargins = 0x1,
	psoDisableMargins = 0x2,
	psoDisableOrientation = 0x4,
	psoDisablePagePainting = 0x8,
	psoDisablePaper = 0x10,
	psoDisablePrinter = 0x20,
	psoMargins = 0x40,
	psoMinMargins = 0x80,
	psoShowHelp = 0x100,
	psoWarning = 0x200,
	psoNoNetworkButton = 0x400
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPageType : byte
{
	ptEnvelope,
	ptPaper
}

[TUnitName("Elrevia.Vcl.IMouse")]
public enum TPanDirection : byte
{
	pdUp,
	pdDown,
	pdLeft,
	pdRight
}

[Serializable, TUnitName("Elrevia.Vcl.IMouse"), Flags, TSetElementType(typeof(TPanDirection))]
public enum TPanDirections : byte
{
	pdUp = 0x1,
	pdDown = 0x2,
	pdLeft = 0x4,
	pdRight = 0x8
}

[TUnitName("Elrevia.Vcl.IMouse")]
public enum TPanOption : byte
{
	poVertical,
	poHorizontal
}

[Serializable, Flags, TUnitName("Elrevia.Vcl.IMouse"), TSetElementType(typeof(TPanOption))]
public enum TPanOptions : byte
{
	poVertical = 0x1,
	poHorizontal = 0x2
}

internal enum TLinkParseState : byte
{
	psmLinkStart,
	psmLinkEnd
}

/// <summary>
/// Unlike most handlers here, Sender is typed as TService rather than object. Paused is ref, so the
/// handler sets the outcome the caller reads.
/// </summary>
[TUnitName("Elrevia.Vcl.SvcMgr")]
public delegate void TPauseEvent(TService Sender, ref bool Paused);

[TUnitName("Elrevia.Vcl.Graphics")]
public enum TPenMode : byte
{
	pmBlack,
	pmWhite,
	pmNop,
	pmNot,
	pmCopy,
	pmNotCopy,
	pmMergePenNot,
	pmMaskPenNot,
	pmMergeNotPen,
	pmMaskNotPen,
	pmMerge,
	pmNotMerge,
	pmMask,
	pmNotMask,
	pmXor,
	pmNotXor
}

[TUnitName("Elrevia.Vcl.Graphics")]
public enum TPenStyle : byte
{
	psSolid,
	psDash,
	psDot,
	psDashDot,
	psDashDotDot,
	psClear,
	psInsideFrame,
	psUserStyle,
	psAlternate
}

/// <summary>
/// The ordinals are positions in the list, not bit depths. For example, pf8bit has the value 3, and
/// pf32bit has 7.
/// </summary>
[TUnitName("Elrevia.Vcl.Graphics")]
public enum TPixelFormat : byte
{
	pfDevice,
	pf1bit,
	pf4bit,
	pf8bit,
	pf15bit,
	pf16bit,
	pf24bit,
	pf32bit,
	pfCustom
}

[TUnitName("Elrevia.Vcl.Menus")]
public enum TPopupAlignment : byte
{
	paLeft,
	paRight,
	paCenter
}

[TUnitName("Elrevia.Vcl.Forms")]
public enum TPopupMode : byte
{
	pmNone,
	pmAuto,
	pmExplicit
}

[TUnitName("Elrevia.Vcl.Forms")]
public enum TPosition : byte
{
	poDesigned,
	poDefault,
	poDefaultPosOnly,
	poDefaultSizeOnly,
	poScreenCenter,
	poDesktopCenter,
	poMainFormCenter,
	poOwnerFormCenter
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TPositionToolTip : byte
{
	ptNone,
	ptTop,
	ptLeft,
	ptBottom,
	ptRight
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPrintDialogOption : byte
{
	poPrintToFile,
	poPageNums,
	poSelection,
	poWarning,
	poHelp,
	poDisablePrintToFile
}

[Serializable, TUnitName("Elrevia.Vcl.Dialogs"), Flags, TSetElementType(typeof(TPrintDialogOption))]
public enum TPrintDialogOptions : byte
{
	poPrintToFile = 0x1,
	poPageNums = 0x2,
	poSelection = 0x4,
	poWarning = 0x8,
	poHelp = 0x10,
	poDisablePrintToFile = 0x20
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPrintRange : byte
{
	prAllPages,
	prSelection,
	prPageNums
}

[TUnitName("Elrevia.Vcl.Forms")]
public enum TPrintScale : byte
{
	poNone,
	poProportional,
	poPrintToFit
}

/// <summary>
/// This set is declared before its element type TPrinterCapability, which is allowed because C#
/// does not depend on declaration order. pcCollation, ordinal 2, is bit 0x4.
/// </summary>
[Serializable, TUnitName("Elrevia.Vcl.Printers"), Flags, TSetElementType(typeof(TPrinterCapability))]
public enum TPrinterCapabilities : byte
{
	pcCopies = 0x1,
	pcOrientation = 0x2,
	pcCollation = 0x4
}

[TUnitName("Elrevia.Vcl.Printers")]
public enum TPrinterCapability : byte
{
	pcCopies,
	pcOrientation,
	pcCollation
}

[TUnitName("Elrevia.Vcl.Dialogs")]
public enum TPrinterKind : byte
{
	pkDotMatrix,
	pkHPPCL
}

[TUnitName("Elrevia.Vcl.Printers")]
public enum TPrinterOrientation : byte
{
	poPortrait,
	poLandscape
}

[TUnitName("Elrevia.Vcl.Printers")]
public enum TPrinterState : byte
{
	psNoHandle,
	psHandleIC,
	psHandleDC
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TProgressBarOrientation : byte
{
	pbHorizontal,
	pbVertical
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TProgressBarState : byte
{
	pbsNormal,
	pbsError,
	pbsPaused
}

[TUnitName("Elrevia.Vcl.ComCtrls")]
public enum TProgressBarStyle : byte
{
	pbstNormal,
	pbstMarquee
}

/// <summary>
/// PercentDone is a byte, so its type admits 0 to 255. R and Msg travel alongside the stage for
/// each report.
/// </summary>
[TUnitName("Elrevia.Vcl.Graphics")]
public delegate void TProgressEvent(System.Object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, TRect R, string Msg);

[TUnitName("Elrevia.Vcl.Graphics")]
public enum TProgressStage : byte
{
	psStarting,
	psRunning,
	psEnding
}

[TUnitName("Elrevia.Vcl.ImgList")]
public enum TResType : byte
{
	rtBitmap,
	rtCursor,
	rtIcon
}

[TUnitName("Elrevia.Vcl.ExtCtrls")]
public enum TResizeStyle : byte
{
	rsNone,
	rsLine,
	rsUpdate,
	rsPattern
}

/// <summary>
/// The affected text span is given as StartPos to EndPos, and the handler's verdict returns through
/// the ref AllowChange.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TRichEditProtectChange(System.Object Sender, int StartPos, int EndPos, ref bool AllowChange);

[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TRichEditResizeEvent(System.Object Sender, TRect Rect);

/// <summary>
/// The counts arrive by value, and the handler's decision comes back through the ref SaveClipboard.
/// </summary>
[TUnitName("Elrevia.Vcl.ComCtrls")]
public delegate void TRichEditSaveClipboard(System.Object Sender, int NumObjects, int NumChars, ref bool SaveClipboard);

/// <summary>
/// The range is 1 to int.MaxValue. As with TNumGlyphs, default(TRowSize) is 0, which lies below
/// MinValue.
/// </summary>
[TUInt32Subrange(1, 2147483647, typeof(uint))]
[TUnitName("Elrevia.Vcl.ExtCtrls")]
[TSubrange]
public enum TRowSize : uint
{
	MinValue = 1,
	MaxValue = 2147483647
}

/// <summary>
/// The delegate receives an item together with its index, as object and int, and returns an int to
/// the caller.
/// </summary>
internal delegate int TSPAApply(int TheIndex, System.Object TheItem);
#pragma warning restore 0162
