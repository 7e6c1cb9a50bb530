/*
 * Declares the shared value types for the control, dialog, action and form layers: ordinal enums,
 * [Flags] set enums, bounded subrange enums, event delegates and a few interfaces, with no
 * executable logic. Each set enum names its ordinal enum in TSetElementType, and each member's bit
 * is 1 shifted left by the matching ordinal, so an ordinal converts to a bit and back. Each
 * subrange enum names only MinValue and MaxValue, and its TSignedSubrange or TUnsignedSubrange
 * attribute restates those bounds and the base type. Delegates with ref parameters let a handler
 * hand a changed value back, because the invoker sees whatever the parameter holds when the
 * handler returns.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls {
	
	/// <summary>
	/// MonthBoldInfo is in-out: the handler gets the current value and whatever it leaves there is
	/// what the invoker sees. Month is passed by value, so changing it has no effect outside the
	/// handler.
	/// </summary>
	public delegate void TOnGetMonthInfoEvent(
		object Sender, 
		uint Month, 
		ref uint MonthBoldInfo);
	
	/// <summary>
	/// Delta is the only ref parameter, so it is the handler's one way to change the outcome.
	/// Shift, X, Y and Orientation only describe the event.
	/// </summary>
	public delegate void TPageScrollEvent(
		object Sender, 
		TShiftState Shift, 
		int X, 
		int Y, 
		TPageScrollerOrientation Orientation, 
		ref int Delta);
	
	public enum TPageScrollerButton : byte {
		sbFirst = 0,
		sbLast = 1
	}
	
	/// <summary>
	/// A plain enum, not [Flags], so a button holds one state at a time. OR-ing members just yields
	/// another member: bsInvisible | bsGrayed is 3, which is bsDepressed.
	/// </summary>
	public enum TPageScrollerButtonState : byte {
		bsNormal = 0,
		bsInvisible = 1,
		bsGrayed = 2,
		bsDepressed = 3,
		bsHot = 4
	}
	
	public enum TPageScrollerOrientation : byte {
		soHorizontal = 0,
		soVertical = 1
	}
	
	public enum TProgressBarOrientation : byte {
		pbHorizontal = 0,
		pbVertical = 1
	}
	
	/// <summary>
	/// StartPos and EndPos give the span by value. AllowChange is ref, so the value the handler
	/// leaves there is handed back to the invoker.
	/// </summary>
	public delegate void TRichEditProtectChange(
		object Sender, 
		int StartPos, 
		int EndPos, 
		ref bool AllowChange);
	
	public delegate void TRichEditResizeEvent(
		object Sender, 
		TRect Rect);
	
	/// <summary>
	/// NumObjects and NumChars are read-only inputs. SaveClipboard is ref, so the handler's last
	/// assignment is what the invoker sees.
	/// </summary>
	public delegate void TRichEditSaveClipboard(
		object Sender, 
		int NumObjects, 
		int NumChars, 
		ref bool SaveClipboard);
	
	public enum TSearchDirection : byte {
		sdLeft = 0,
		sdRight = 1,
		sdAbove = 2,
		sdBelow = 3,
		sdAll = 4
	}
	
	/// <summary>
	/// These are ordinals, not bits. Because stWholeWord is 0, testing `set &amp; stWholeWord`
	/// always gives 0, so convert through TSearchTypes before combining or testing.
	/// </summary>
	public enum TSearchType : byte {
		stWholeWord = 0,
		stMatchCase = 1
	}
	
	/// <summary>
	/// Bit n stands for the TSearchType member with ordinal n. For example, stMatchCase has ordinal
	/// 1, so its bit is 1 &lt;&lt; 1 = 2; 0 is the empty set and 3 holds both.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TSearchType))]
	[Flags]
	public enum TSearchTypes : byte {
		stWholeWord = 1,
		stMatchCase = 2
	}
	
	/// <summary>
	/// FromSection and ToSection identify the move. AllowDrag is the only value the handler can
	/// hand back.
	/// </summary>
	public delegate void TSectionDragEvent(
		object Sender, 
		THeaderSection FromSection, 
		THeaderSection ToSection, 
		ref bool AllowDrag);
	
	public enum TSectionTrackState : byte {
		tsTrackBegin = 0,
		tsTrackMove = 1,
		tsTrackEnd = 2
	}
	
	/// <summary>
	/// stBoth is 3, the same number as stData | stText, even though this enum is not [Flags].
	/// </summary>
	public enum TSortType : byte {
		stNone = 0,
		stData = 1,
		stText = 2,
		stBoth = 3
	}
	
	public enum TStatusPanelBevel : byte {
		pbNone = 0,
		pbLowered = 1,
		pbRaised = 2
	}
	
	public enum TStatusPanelStyle : byte {
		psText = 0,
		psOwnerDraw = 1
	}
	
	/// <summary>
	/// Five bits from 1 to 16 fit in a byte. For example, tbNoMark = 8 is bit 3, so its element
	/// ordinal is 3.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TTBCustomDrawFlag))]
	[Flags]
	public enum TTBCustomDrawFlags : byte {
		tbNoEdges = 1,
		tbHiliteHotTrack = 2,
		tbNoOffset = 4,
		tbNoMark = 8,
		tbNoEtchedEffect = 16
	}
	
	public delegate void TTabChangingEvent(
		object Sender, 
		ref bool AllowChange);
	
	/// <summary>
	/// TabIndex arrives by value. ImageIndex is ref, so the handler both reads the proposed index
	/// and replaces it.
	/// </summary>
	public delegate void TTabGetImageEvent(
		object Sender, 
		int TabIndex, 
		ref int ImageIndex);
	
	public enum TTabPosition : byte {
		tpTop = 0,
		tpBottom = 1,
		tpLeft = 2,
		tpRight = 3
	}
	
	public enum TTabStyle : byte {
		tsTabs = 0,
		tsButtons = 1,
		tsFlatButtons = 2
	}
	
	public enum TTickMark : byte {
		tmBottomRight = 0,
		tmTopLeft = 1,
		tmBoth = 2
	}
	
	public enum TTickStyle : byte {
		tsNone = 0,
		tsAuto = 1,
		tsManual = 2
	}
	
	/// <summary>
	/// These are eight ordinals, 0 to 7, one for each bit position of a byte. Because tbsChecked is
	/// 0, the values are positions, not masks.
	/// </summary>
	public enum TToolButtonState : byte {
		tbsChecked = 0,
		tbsPressed = 1,
		tbsEnabled = 2,
		tbsHidden = 3,
		tbsIndeterminate = 4,
		tbsWrap = 5,
		tbsEllipses = 6,
		tbsMarked = 7
	}
	
	public enum TToolButtonStyle : byte {
		tbsButton = 0,
		tbsCheck = 1,
		tbsDropDown = 2,
		tbsSeparator = 3,
		tbsDivider = 4
	}
	
	public enum TTrackBarOrientation : byte {
		trHorizontal = 0,
		trVertical = 1
	}
	
	public enum TUDAlignButton : byte {
		udLeft = 0,
		udRight = 1
	}
	
	public enum TUDBtnType : byte {
		btNext = 0,
		btPrev = 1
	}
	
	public delegate void TUDChangingEvent(
		object Sender, 
		ref bool AllowChange);
	
	/// <summary>
	/// AllowChange works as in TUDChangingEvent. NewValue is a 16-bit short (-32768 to 32767), and
	/// it and Direction are passed by value.
	/// </summary>
	public delegate void TUDChangingEventEx(
		object Sender, 
		ref bool AllowChange, 
		short NewValue, 
		TUpDownDirection Direction);
	
	public delegate void TUDClickEvent(
		object Sender, 
		TUDBtnType Button);
	
	public enum TUDOrientation : byte {
		udHorizontal = 0,
		udVertical = 1
	}
	
	/// <summary>
	/// Since updNone is 0, it is the default(TUpDownDirection) value an uninitialised field holds.
	/// </summary>
	public enum TUpDownDirection : byte {
		updNone = 0,
		updUp = 1,
		updDown = 2
	}
	
	public enum TViewStyle : byte {
		vsIcon = 0,
		vsSmallIcon = 1,
		vsList = 2,
		vsReport = 3
	}
	
	/// <summary>
	/// Spans -2 to 2147483647 (int.MaxValue). Any int in between is a valid TWidth when cast, and
	/// C# does not reject a cast from outside the range.
	/// </summary>
	[TSignedSubrange(-2, 2147483647, typeof(int))]
	[TSubrange]
	public enum TWidth : int {
		MinValue = -2,
		MaxValue = 2147483647
	}
}

namespace Elrevia.Vcl.Controls {
	
	/// <summary>
	/// Events are hooked and unhooked by an event-name string, so a misspelled name is not caught
	/// at compile time.
	/// </summary>
	public interface IControl {
		
		// Methods
		void HookDelegate(string EventName, MulticastDelegate Handler);
		void UnhookDelegate(string EventName, MulticastDelegate Handler);
		/// <summary>
		/// Msg is ref, so a result written into it by the implementation is visible to the caller.
		/// </summary>
		void WndProc(ref TMessage Msg);
		void RestoreWndProc();
		
		// Properties
		[Browsable(false)]
		TDragMode DragMode { get; set; }
		[Browsable(false)]
		bool MouseCapture { get; set; }
	}
	
	public interface IDockManager {
		
		// Methods
		void BeginUpdate();
		void EndUpdate();
		/// <summary>
		/// CtlBounds is out, so every implementation must assign it on each path that returns
		/// normally.
		/// </summary>
		void GetControlBounds(TControl Control, out TRect CtlBounds);
		void LoadFromStream(TStream Stream);
		void PaintSite([HDC] uint DC);
		void ResetBounds(bool Force);
		void SaveToStream(TStream Stream);
	}
	
	/// <summary>
	/// Params is ref, so the implementation edits the caller's TCreateParams in place instead of
	/// returning a new one.
	/// </summary>
	public interface IWinControl {
		
		// Methods
		void CreateParams(ref TCreateParams Params);
	}
	
	public enum TAlign : byte {
		alNone = 0,
		alTop = 1,
		alBottom = 2,
		alLeft = 3,
		alRight = 4,
		alClient = 5,
		alCustom = 6
	}
	
	/// <summary>
	/// Each bit is 1 &lt;&lt; the TAlign ordinal: alClient (ordinal 5) is 32 and alCustom (6) is
	/// 64. alNone is bit 1, so a set holding alNone differs from the empty set 0.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TAlign))]
	[Flags]
	public enum TAlignSet : byte {
		alNone = 1,
		alTop = 2,
		alBottom = 4,
		alLeft = 8,
		alRight = 16,
		alClient = 32,
		alCustom = 64
	}
	
	public enum TAnchorKind : byte {
		akLeft = 0,
		akTop = 1,
		akRight = 2,
		akBottom = 3
	}
	
	/// <summary>
	/// akLeft | akTop is 3, and all four anchors together give 15.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TAnchorKind))]
	[Flags]
	public enum TAnchors : byte {
		akLeft = 1,
		akTop = 2,
		akRight = 4,
		akBottom = 8
	}
	
	internal enum TAnimationStyle : byte {
		atSlideNeg = 0,
		atSlidePos = 1,
		atBlend = 2
	}
	
	public enum TBevelCut : byte {
		bvNone = 0,
		bvLowered = 1,
		bvRaised = 2,
		bvSpace = 3
	}
	
	public enum TBevelEdge : byte {
		beLeft = 0,
		beTop = 1,
		beRight = 2,
		beBottom = 3
	}
	
	[Serializable]
	[TSetElementType(typeof(TBevelEdge))]
	[Flags]
	public enum TBevelEdges : byte {
		beLeft = 1,
		beTop = 2,
		beRight = 4,
		beBottom = 8
	}
	
	public enum TBevelKind : byte {
		bkNone = 0,
		bkTile = 1,
		bkSoft = 2,
		bkFlat = 3
	}
	
	/// <summary>
	/// TBevelWidth starts at 1, while TBorderWidth below starts at 0. Both stop at int.MaxValue
	/// instead of uint.MaxValue, so every valid value also fits a signed int.
	/// </summary>
	[TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	[TSubrange]
	public enum TBevelWidth : uint {
		MinValue = 1,
		MaxValue = 2147483647
	}
	
	[TUnsignedSubrange(0u, 2147483647u, typeof(uint))]
	[TSubrange]
	public enum TBorderWidth : uint {
		MinValue = 0,
		MaxValue = 2147483647
	}
	
	/// <summary>
	/// This differs from ExtCtrls.TCanResizeEvent, which takes a single NewSize and Accept, so code
	/// importing both namespaces must qualify the name. NewWidth, NewHeight and Resize are all ref,
	/// so a handler can adjust the size as well as set Resize.
	/// </summary>
	public delegate void TCanResizeEvent(
		object Sender, 
		ref int NewWidth, 
		ref int NewHeight, 
		ref bool Resize);
	
	/// <summary>
	/// All four bounds are ref. The handler receives the current limits and may tighten or loosen
	/// any of them.
	/// </summary>
	public delegate void TConstrainedResizeEvent(
		object Sender, 
		ref int MinWidth, 
		ref int MinHeight, 
		ref int MaxWidth, 
		ref int MaxHeight);
	
	[TUnsignedSubrange(0u, 2147483647u, typeof(uint))]
	[TSubrange]
	public enum TConstraintSize : uint {
		MinValue = 0,
		MaxValue = 2147483647
	}
	
	public delegate void TContextPopupEvent(
		object Sender, 
		TPoint MousePos, 
		ref bool Handled);
	
	/// <summary>
	/// The highest bit is csRecreating = 8192 (bit 13), which exceeds a byte, hence ushort. The
	/// values jump from 1024 to 8192, so bits 11 and 12 have no name here.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TControlStateElement))]
	[Flags]
	public enum TControlState : ushort {
		csLButtonDown = 1,
		csClicked = 2,
		csPalette = 4,
		csReadingState = 8,
		csAlignmentNeeded = 16,
		csFocusing = 32,
		csCreating = 64,
		csPaintCopy = 128,
		csCustomPaint = 256,
		csDestroyingHandle = 512,
		csDocking = 1024,
		csRecreating = 8192
	}
	
	/// <summary>
	/// 20 bits run from 1 to 524288 (1 &lt;&lt; 19). Since 524288 exceeds ushort's 65535, the base
	/// type is uint.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TControlStyleElement))]
	[Flags]
	public enum TControlStyle : uint {
		csAcceptsControls = 1,
		csCaptureMouse = 2,
		csDesignInteractive = 4,
		csClickEvents = 8,
		csFramed = 16,
		csSetCaption = 32,
		csOpaque = 64,
		csDoubleClicks = 128,
		csFixedWidth = 256,
		csFixedHeight = 512,
		csNoDesignVisible = 1024,
		csReplicatable = 2048,
		csNoStdEvents = 4096,
		csDisplayDragImage = 8192,
		csReflector = 16384,
		csActionClient = 32768,
		csMenuEvents = 65536,
		csNeedsBorderPaint = 131072,
		csParentBackground = 262144,
		csPannable = 524288
	}
	
	public enum TDockOrientation : byte {
		doNoOrient = 0,
		doHorizontal = 1,
		doVertical = 2
	}
	
	public delegate void TDragDropEvent(
		object Sender, 
		object Source, 
		int X, 
		int Y);
	
	public enum TDragKind : byte {
		dkDrag = 0,
		dkDock = 1
	}
	
	public enum TDragMessage : byte {
		dmDragEnter = 0,
		dmDragLeave = 1,
		dmDragMove = 2,
		dmDragDrop = 3,
		dmDragCancel = 4,
		dmFindTarget = 5
	}
	
	public enum TDragMode : byte {
		dmManual = 0,
		dmAutomatic = 1
	}
	
	internal enum TDragOperation : byte {
		dopNone = 0,
		dopDrag = 1,
		dopDock = 2
	}
	
	/// <summary>
	/// State says which phase of the drag this call reports. Accept is the ref value the handler
	/// hands back.
	/// </summary>
	public delegate void TDragOverEvent(
		object Sender, 
		object Source, 
		int X, 
		int Y, 
		TDragState State, 
		ref bool Accept);
	
	public enum TDragState : byte {
		dsDragEnter = 0,
		dsDragLeave = 1,
		dsDragMove = 2
	}
	
	public delegate void TEndDragEvent(
		object Sender, 
		object Target, 
		int X, 
		int Y);
	
	public delegate void TFinalizeHWNDNotify([HWND] uint Handle);
	
	public delegate void TForEachZoneProc(TDockZone Zone);
	
	public enum TImeMode : byte {
		imDisable = 0,
		imClose = 1,
		imOpen = 2,
		imDontCare = 3,
		imSAlpha = 4,
		imAlpha = 5,
		imHira = 6,
		imSKata = 7,
		imKata = 8,
		imChinese = 9,
		imSHanguel = 10,
		imHanguel = 11
	}
	
	/// <summary>
	/// Key is a ref ushort, so a handler can replace the key code the invoker sees, for example
	/// with 0.
	/// </summary>
	public delegate void TKeyEvent(
		object Sender, 
		ref ushort Key, 
		TShiftState Shift);
	
	/// <summary>
	/// Key is a ref char, so the handler may substitute a different character.
	/// </summary>
	public delegate void TKeyPressEvent(
		object Sender, 
		ref char Key);
	
	public enum TMouseButton : byte {
		mbLeft = 0,
		mbRight = 1,
		mbMiddle = 2
	}
	
	public delegate void TMouseEvent(
		object Sender, 
		TMouseButton Button, 
		TShiftState Shift, 
		int X, 
		int Y);
	
	public delegate void TMouseMoveEvent(
		object Sender, 
		TShiftState Shift, 
		int X, 
		int Y);
	
	/// <summary>
	/// WheelDelta and MousePos arrive by value. Handled is the only value returned.
	/// </summary>
	public delegate void TMouseWheelEvent(
		object Sender, 
		TShiftState Shift, 
		int WheelDelta, 
		TPoint MousePos, 
		ref bool Handled);
	
	public delegate void TMouseWheelUpDownEvent(
		object Sender, 
		TShiftState Shift, 
		TPoint MousePos, 
		ref bool Handled);
	
	/// <summary>
	/// Six bits fit in a byte, with sfDesignSize = 32 as bit 5.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TScalingFlagElement))]
	[Flags]
	public enum TScalingFlags : byte {
		sfLeft = 1,
		sfTop = 2,
		sfWidth = 4,
		sfHeight = 8,
		sfFont = 16,
		sfDesignSize = 32
	}
	
	public delegate void TStartDragEvent(
		object Sender, 
		ref TDragObject DragObject);
	
	/// <summary>
	/// Spans -1 to 32767, the top of the short base type. Only the minimum sits below zero.
	/// </summary>
	[TSignedSubrange(-1, 32767, typeof(short))]
	[TSubrange]
	public enum TTabOrder : short {
		MinValue = -1,
		MaxValue = 32767
	}
}

namespace Elrevia.Vcl.Dialogs {
	
	public enum TColorDialogOption : byte {
		cdFullOpen = 0,
		cdPreventFullOpen = 1,
		cdShowHelp = 2,
		cdSolidColor = 3,
		cdAnyColor = 4
	}
	
	/// <summary>
	/// Five bits, 1 to 16. For example, cdFullOpen | cdShowHelp = 5.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TColorDialogOption))]
	[Flags]
	public enum TColorDialogOptions : byte {
		cdFullOpen = 1,
		cdPreventFullOpen = 2,
		cdShowHelp = 4,
		cdSolidColor = 8,
		cdAnyColor = 16
	}
	
	public delegate void TFDApplyEvent(
		object Sender, 
		[HWND] uint Wnd);
	
	public enum TFileEditStyle : byte {
		fsEdit = 0,
		fsComboBox = 1
	}
	
	public enum TFindOption : byte {
		frDown = 0,
		frFindNext = 1,
		frHideMatchCase = 2,
		frHideWholeWord = 3,
		frHideUpDown = 4,
		frMatchCase = 5,
		frDisableMatchCase = 6,
		frDisableUpDown = 7,
		frDisableWholeWord = 8,
		frReplace = 9,
		frReplaceAll = 10,
		frWholeWord = 11,
		frShowHelp = 12
	}
	
	/// <summary>
	/// There are 13 bits, and frShowHelp = 4096 (1 &lt;&lt; 12) fits ushort. For example, frDown |
	/// frMatchCase | frWholeWord = 1 + 32 + 2048 = 2081.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TFindOption))]
	[Flags]
	public enum TFindOptions : ushort {
		frDown = 1,
		frFindNext = 2,
		frHideMatchCase = 4,
		frHideWholeWord = 8,
		frHideUpDown = 16,
		frMatchCase = 32,
		frDisableMatchCase = 64,
		frDisableUpDown = 128,
		frDisableWholeWord = 256,
		frReplace = 512,
		frReplaceAll = 1024,
		frWholeWord = 2048,
		frShowHelp = 4096
	}
	
	/// <summary>
	/// FindReplace is ref, so the callee works on the caller's structure, not a copy.
	/// </summary>
	[return: HWND]
	public delegate uint TFindReplaceFunc(ref tagFINDREPLACE FindReplace);
	
	public enum TFontDialogDevice : byte {
		fdScreen = 0,
		fdPrinter = 1,
		fdBoth = 2
	}
	
	public enum TFontDialogOption : byte {
		fdAnsiOnly = 0,
		fdTrueTypeOnly = 1,
		fdEffects = 2,
		fdFixedPitchOnly = 3,
		fdForceFontExist = 4,
		fdNoFaceSel = 5,
		fdNoOEMFonts = 6,
		fdNoSimulations = 7,
		fdNoSizeSel = 8,
		fdNoStyleSel = 9,
		fdNoVectorFonts = 10,
		fdShowHelp = 11,
		fdWysiwyg = 12,
		fdLimitSize = 13,
		fdScalableOnly = 14,
		fdApplyButton = 15
	}
	
	/// <summary>
	/// The 16 members fill every bit of the ushort: fdApplyButton is 32768 = 1 &lt;&lt; 15, and the
	/// full set is 65535.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TFontDialogOption))]
	[Flags]
	public enum TFontDialogOptions : ushort {
		fdAnsiOnly = 1,
		fdTrueTypeOnly = 2,
		fdEffects = 4,
		fdFixedPitchOnly = 8,
		fdForceFontExist = 16,
		fdNoFaceSel = 32,
		fdNoOEMFonts = 64,
		fdNoSimulations = 128,
		fdNoSizeSel = 256,
		fdNoStyleSel = 512,
		fdNoVectorFonts = 1024,
		fdShowHelp = 2048,
		fdWysiwyg = 4096,
		fdLimitSize = 8192,
		fdScalableOnly = 16384,
		fdApplyButton = 32768
	}
	
	/// <summary>
	/// OFN is passed by value. Include is the handler's only result.
	/// </summary>
	public delegate void TIncludeItemEvent(
		[TOFNotifyEx] _OFNOTIFYEX OFN, 
		ref bool Include);
	
	public enum TMsgDlgBtn : byte {
		mbYes = 0,
		mbNo = 1,
		mbOK = 2,
		mbCancel = 3,
		mbAbort = 4,
		mbRetry = 5,
		mbIgnore = 6,
		mbAll = 7,
		mbNoToAll = 8,
		mbYesToAll = 9,
		mbHelp = 10
	}
	
	/// <summary>
	/// There are 11 bits, and the top one, mbHelp = 1024, exceeds a byte, so the base type is
	/// ushort. For example, mbYes | mbNo = 3.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TMsgDlgBtn))]
	[Flags]
	public enum TMsgDlgButtons : ushort {
		mbYes = 1,
		mbNo = 2,
		mbOK = 4,
		mbCancel = 8,
		mbAbort = 16,
		mbRetry = 32,
		mbIgnore = 64,
		mbAll = 128,
		mbNoToAll = 256,
		mbYesToAll = 512,
		mbHelp = 1024
	}
	
	public enum TMsgDlgType : byte {
		mtWarning = 0,
		mtError = 1,
		mtInformation = 2,
		mtConfirmation = 3,
		mtCustom = 4
	}
	
	public enum TOpenOption : byte {
		ofReadOnly = 0,
		ofOverwritePrompt = 1,
		ofHideReadOnly = 2,
		ofNoChangeDir = 3,
		ofShowHelp = 4,
		ofNoValidate = 5,
		ofAllowMultiSelect = 6,
		ofExtensionDifferent = 7,
		ofPathMustExist = 8,
		ofFileMustExist = 9,
		ofCreatePrompt = 10,
		ofShareAware = 11,
		ofNoReadOnlyReturn = 12,
		ofNoTestFileCreate = 13,
		ofNoNetworkButton = 14,
		ofNoLongNames = 15,
		ofOldStyleDialog = 16,
		ofNoDereferenceLinks = 17,
		ofEnableIncludeNotify = 18,
		ofEnableSizing = 19,
		ofDontAddToRecent = 20,
		ofForceShowHidden = 21
	}
	
	public enum TOpenOptionEx : byte {
		ofExNoPlacesBar = 0
	}
	
	/// <summary>
	/// There are 22 bits up to ofForceShowHidden = 2097152 (1 &lt;&lt; 21), which needs the uint
	/// base.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TOpenOption))]
	[Flags]
	public enum TOpenOptions : uint {
		ofReadOnly = 1,
		ofOverwritePrompt = 2,
		ofHideReadOnly = 4,
		ofNoChangeDir = 8,
		ofShowHelp = 16,
		ofNoValidate = 32,
		ofAllowMultiSelect = 64,
		ofExtensionDifferent = 128,
		ofPathMustExist = 256,
		ofFileMustExist = 512,
		ofCreatePrompt = 1024,
		ofShareAware = 2048,
		ofNoReadOnlyReturn = 4096,
		ofNoTestFileCreate = 8192,
		ofNoNetworkButton = 16384,
		ofNoLongNames = 32768,
		ofOldStyleDialog = 65536,
		ofNoDereferenceLinks = 131072,
		ofEnableIncludeNotify = 262144,
		ofEnableSizing = 524288,
		ofDontAddToRecent = 1048576,
		ofForceShowHidden = 2097152
	}
	
	/// <summary>
	/// The only member, ofExNoPlacesBar, is bit 0, so the set is either 0 or 1.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TOpenOptionEx))]
	[Flags]
	public enum TOpenOptionsEx : byte {
		ofExNoPlacesBar = 1
	}
	
	public enum TPageMeasureUnits : byte {
		pmDefault = 0,
		pmMillimeters = 1,
		pmInches = 2
	}
	
	/// <summary>
	/// PaperSize is a short, and it, Orientation and PageType are passed by value. DoneDrawing is
	/// ref and comes back to the invoker.
	/// </summary>
	public delegate void TPageSetupBeforePaintEvent(
		object Sender, 
		short PaperSize, 
		TPrinterOrientation Orientation, 
		TPageType PageType, 
		ref bool DoneDrawing);
	
	public enum TPageSetupDialogOption : byte {
		psoDefaultMinMargins = 0,
		psoDisableMargins = 1,
		psoDisableOrientation = 2,
		psoDisablePagePainting = 3,
		psoDisablePaper = 4,
		psoDisablePrinter = 5,
		psoMargins = 6,
		psoMinMargins = 7,
		psoShowHelp = 8,
		psoWarning = 9,
		psoNoNetworkButton = 10
	}
	
	/// <summary>
	/// There are 11 bits up to psoNoNetworkButton = 1024, held in a ushort.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TPageSetupDialogOption))]
	[Flags]
	public enum TPageSetupDialogOptions : ushort {
		psoDefaultMinMargins = 1,
		psoDisableMargins = 2,
		psoDisableOrientation = 4,
		psoDisablePagePainting = 8,
		psoDisablePaper = 16,
		psoDisablePrinter = 32,
		psoMargins = 64,
		psoMinMargins = 128,
		psoShowHelp = 256,
		psoWarning = 512,
		psoNoNetworkButton = 1024
	}
	
	public enum TPageType : byte {
		ptEnvelope = 0,
		ptPaper = 1
	}
	
	public enum TPrintDialogOption : byte {
		poPrintToFile = 0,
		poPageNums = 1,
		poSelection = 2,
		poWarning = 3,
		poHelp = 4,
		poDisablePrintToFile = 5
	}
	
	/// <summary>
	/// Six bits up to poDisablePrintToFile = 32 fit in a byte.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TPrintDialogOption))]
	[Flags]
	public enum TPrintDialogOptions : byte {
		poPrintToFile = 1,
		poPageNums = 2,
		poSelection = 4,
		poWarning = 8,
		poHelp = 16,
		poDisablePrintToFile = 32
	}
	
	public enum TPrintRange : byte {
		prAllPages = 0,
		prSelection = 1,
		prPageNums = 2
	}
	
	public enum TPrinterKind : byte {
		pkDotMatrix = 0,
		pkHPPCL = 1
	}
}

namespace Elrevia.Vcl.ExtActns {
	
	/// <summary>
	/// Sender is typed TDownLoadURL rather than object, so handlers need no cast. Progress and
	/// ProgressMax are uint, and Cancel is the only ref parameter.
	/// </summary>
	public delegate void TDownloadProgressEvent(
		TDownLoadURL Sender, 
		uint Progress, 
		uint ProgressMax, 
		TURLDownloadStatus StatusCode, 
		string StatusText, 
		ref bool Cancel);
	
	public enum TShowCmd : byte {
		scHide = 0,
		scMaximize = 1,
		scMinimize = 2,
		scRestore = 3,
		scShow = 4,
		scShowDefault = 5,
		scShowMaximized = 6,
		scShowMinimized = 7,
		scShowMinNoActive = 8,
		scShowNA = 9,
		scShowNoActivate = 10,
		scShowNormal = 11
	}
	
	/// <summary>
	/// The 47 ordinals, 0 to 46, all fit the byte base.
	/// </summary>
	public enum TURLDownloadStatus : byte {
		dsFindingResource = 0,
		dsConnecting = 1,
		dsRedirecting = 2,
		dsBeginDownloadData = 3,
		dsDownloadingData = 4,
		dsEndDownloadData = 5,
		dsBeginDownloadComponents = 6,
		dsInstallingComponents = 7,
		dsEndDownloadComponents = 8,
		dsUsingCachedCopy = 9,
		dsSendingRequest = 10,
		dsClassIDAvailable = 11,
		dsMIMETypeAvailable = 12,
		dsCacheFileNameAvailable = 13,
		dsBeginSyncOperation = 14,
		dsEndSyncOperation = 15,
		dsBeginUploadData = 16,
		dsUploadingData = 17,
		dsEndUploadData = 18,
		dsProtocolClassID = 19,
		dsEncoding = 20,
		dsVerifiedMIMETypeAvailable = 21,
		dsClassInstallLocation = 22,
		dsDecoding = 23,
		dsLoadingMIMEHandler = 24,
		dsContentDispositionAttach = 25,
		dsFilterReportMIMEType = 26,
		dsCLSIDCanInstantiate = 27,
		dsIUnKnownAvailable = 28,
		dsDirectBind = 29,
		dsRawMIMEType = 30,
		dsProxyDetecting = 31,
		dsAcceptRanges = 32,
		dsCookieSent = 33,
		dsCompactPolicyReceived = 34,
		dsCookieSuppressed = 35,
		dsCookieStateUnknown = 36,
		dsCookieStateAccept = 37,
		dsCookeStateReject = 38,
		dsCookieStatePrompt = 39,
		dsCookieStateLeash = 40,
		dsCookieStateDowngrade = 41,
		dsPolicyHREF = 42,
		dsP3PHeader = 43,
		dsSessionCookieReceived = 44,
		dsPersistentCookieReceived = 45,
		dsSessionCookiesAllowed = 46
	}
}

namespace Elrevia.Vcl.ExtCtrls {
	
	/// <summary>
	/// Zero is excluded: the range is 1 to int.MaxValue on a uint base, and TRowSize below uses the
	/// same bounds. Attribute order makes no difference in C#.
	/// </summary>
	[TSubrange]
	[TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	public enum NaturalNumber : uint {
		MinValue = 1,
		MaxValue = 2147483647
	}
	
	public enum TBandPaintOption : byte {
		bpoGrabber = 0,
		bpoFrame = 1
	}
	
	[Serializable]
	[TSetElementType(typeof(TBandPaintOption))]
	[Flags]
	public enum TBandPaintOptions : byte {
		bpoGrabber = 1,
		bpoFrame = 2
	}
	
	public enum TBevelShape : byte {
		bsBox = 0,
		bsFrame = 1,
		bsTopLine = 2,
		bsBottomLine = 3,
		bsLeftLine = 4,
		bsRightLine = 5,
		bsSpacer = 6
	}
	
	public enum TBevelStyle : byte {
		bsLowered = 0,
		bsRaised = 1
	}
	
	public delegate void TCanResizeEvent(
		object Sender, 
		ref int NewSize, 
		ref bool Accept);
	
	/// <summary>
	/// Here the singular name is the [Flags] set and the plural TColorBoxStyles is its ordinal
	/// element type. cbCustomColors = 128 = 1 &lt;&lt; 7 uses the byte's top bit.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TColorBoxStyles))]
	[Flags]
	public enum TColorBoxStyle : byte {
		cbStandardColors = 1,
		cbExtendedColors = 2,
		cbSystemColors = 4,
		cbIncludeNone = 8,
		cbIncludeDefault = 16,
		cbCustomColor = 32,
		cbPrettyNames = 64,
		cbCustomColors = 128
	}
	
	public enum TColorBoxStyles : byte {
		cbStandardColors = 0,
		cbExtendedColors = 1,
		cbSystemColors = 2,
		cbIncludeNone = 3,
		cbIncludeDefault = 4,
		cbCustomColor = 5,
		cbPrettyNames = 6,
		cbCustomColors = 7
	}
	
	public enum TLabelPosition : byte {
		lpAbove = 0,
		lpBelow = 1,
		lpLeft = 2,
		lpRight = 3
	}
	
	public enum TResizeStyle : byte {
		rsNone = 0,
		rsLine = 1,
		rsUpdate = 2,
		rsPattern = 3
	}
	
	[TSubrange]
	[TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
	public enum TRowSize : uint {
		MinValue = 1,
		MaxValue = 2147483647
	}
	
	/// <summary>
	/// ASection and AWidth are by-value ints, so a handler cannot hand either one back.
	/// </summary>
	public delegate void TSectionEvent(
		object Sender, 
		int ASection, 
		int AWidth);
	
	public enum TShapeType : byte {
		stRectangle = 0,
		stSquare = 1,
		stRoundRect = 2,
		stRoundSquare = 3,
		stEllipse = 4,
		stCircle = 5
	}
}

namespace Elrevia.Vcl.Forms {
	
	public interface IDesignerHook : IDesignerNotify {
		
		// Methods
		void PaintGrid();
		void PaintMenu();
		void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName);
		string UniqueName([In] string BaseName);
		Component GetRoot();
		/// <summary>Whether the designer takes Sender's message (its keys, mouse) for itself.</summary>
		bool IsDesignMsg(Elrevia.Vcl.Controls.TControl Sender, ref Elrevia.Vcl.Messages.TMessage Message);
		
		// Properties
		[Browsable(false)]
		bool IsControl { get; set; }
	}
	
	/// <summary>
	/// This is a subrange of TFormBorderStyle limited to 0..1, so its two members equal
	/// TFormBorderStyle.bsNone and bsSingle by number. For example,
	/// (TFormBorderStyle)TBorderStyle.bsSingle is bsSingle.
	/// </summary>
	[TUnsignedSubrange(0u, 1u, typeof(TFormBorderStyle))]
	[TSubrange]
	public enum TBorderStyle : byte {
		bsNone = 0,
		bsSingle = 1
	}
	
	public interface IMDIForm {
		
		// Methods
		TFormStyle GetFormStyle();
		
		// Properties
		[Browsable(false)]
		int MDIChildCount { get; }

		TForm get_MDIChildren(int I);
	}
	
	public interface IOleForm {
		
		// Methods
		void OnDestroy();
		void OnResize();
	}
	
	public enum TCloseAction : byte {
		caNone = 0,
		caHide = 1,
		caFree = 2,
		caMinimize = 3
	}
	
	/// <summary>
	/// Action is ref, so the handler can replace the close action the invoker receives.
	/// </summary>
	public delegate void TCloseEvent(
		object Sender, 
		ref TCloseAction Action);
	
	/// <summary>
	/// CanClose is ref and is the handler's only result.
	/// </summary>
	public delegate void TCloseQueryEvent(
		object Sender, 
		ref bool CanClose);
	
	public enum TDefaultMonitor : byte {
		dmDesktop = 0,
		dmPrimary = 1,
		dmMainForm = 2,
		dmActiveForm = 3
	}
	
	public delegate void TExceptionEvent(
		object Sender, 
		Exception E);
	
	public delegate void TGetHandleEvent([HWND] ref uint Handle);
	
	/// <summary>
	/// This gives two results, the bool return value and the ref CallHelp, and takes no Sender.
	/// </summary>
	public delegate bool THelpEvent(
		ushort Command, 
		int Data, 
		ref bool CallHelp);
	
	/// <summary>
	/// Done is ref, so the handler's value is what the invoker sees after the call.
	/// </summary>
	public delegate void TIdleEvent(
		object Sender, 
		ref bool Done);
	
	/// <summary>
	/// Msg is a ref tagMSG, so the handler works on the caller's message struct itself. Whatever it
	/// leaves in Handled is visible to the invoker.
	/// </summary>
	public delegate void TMessageEvent(
		ref tagMSG Msg, 
		ref bool Handled);
	
	public enum TActiveFormBorderStyle : byte {
		afbNone = 0,
		afbSingle = 1,
		afbSunken = 2,
		afbRaised = 3
	}
	
	public enum TBorderIcon : byte {
		biSystemMenu = 0,
		biMinimize = 1,
		biMaximize = 2,
		biHelp = 3
	}
	
	[Serializable]
	[TSetElementType(typeof(TBorderIcon))]
	[Flags]
	public enum TBorderIcons : byte {
		biSystemMenu = 1,
		biMinimize = 2,
		biMaximize = 4,
		biHelp = 8
	}
	
	public enum TFormBorderStyle : byte {
		bsNone = 0,
		bsSingle = 1,
		bsSizeable = 2,
		bsDialog = 3,
		bsToolWindow = 4,
		bsSizeToolWin = 5
	}
	
	/// <summary>
	/// Six bits, 1 to 32, fit in a byte. For example, fsVisible | fsModal = 10.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TFormStateElement))]
	[Flags]
	public enum TFormState : byte {
		fsCreating = 1,
		fsVisible = 2,
		fsShowing = 4,
		fsModal = 8,
		fsCreatedMDIChild = 16,
		fsActivated = 32
	}
	
	/// <summary>
	/// A plain enum, so a form has one style. fsNormal is 0 and is the default value.
	/// </summary>
	public enum TFormStyle : byte {
		fsNormal = 0,
		fsMDIChild = 1,
		fsMDIForm = 2,
		fsStayOnTop = 3
	}
	
	public enum TMonitorDefaultTo : byte {
		mdNearest = 0,
		mdNull = 1,
		mdPrimary = 2
	}
	
	/// <summary>
	/// pmNone is 0, so an unset TPopupMode field reads as pmNone.
	/// </summary>
	public enum TPopupMode : byte {
		pmNone = 0,
		pmAuto = 1,
		pmExplicit = 2
	}
}
