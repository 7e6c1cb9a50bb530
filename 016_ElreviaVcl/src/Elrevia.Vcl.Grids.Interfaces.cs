/*
 * Declares the value types shared by grids, the value editor, list actions, button groups and
 * action hints. Most option enums come paired with a [Flags] set enum, whose
 * TSetElementTypeAttribute names the element type, and element ordinal n maps to set bit 1 << n.
 * It also holds the grid's interaction states and a subrange of them. It declares the event
 * signatures that handlers implement to draw cells, supply edit text, pick lists, item counts and
 * virtual items, and reorder buttons. Their ref parameters carry the handler's answer back to the
 * raiser.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ValEdit")]
	public enum TDisplayOption : byte
	{
		doColumnTitles = 0,
		doAutoColResize = 1,
		doKeyColFixed = 2
	}

	/// <summary>
	/// Bit 1 &lt;&lt; n matches ordinal n of TDisplayOption: doKeyColFixed is 2 there and 1
	/// &lt;&lt; 2 = 4 here.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(TDisplayOption))]
	[TUnitNameAttribute("Elrevia.Vcl.ValEdit")]
	[Flags]
	public enum TDisplayOptions : byte
	{
		doColumnTitles = 1 << 0,
		doAutoColResize = 1 << 1,
		doKeyColFixed = 1 << 2
	}

	/// <summary>
	/// State may combine any of the gdSelected, gdFocused and gdFixed bits, and Rect is passed by
	/// value.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);

	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public enum TEditStyle : byte
	{
		esSimple = 0,
		esEllipsis = 1,
		esPickList = 2
	}

	/// <summary>
	/// Value is by reference so the handler can replace the text used for cell ACol, ARow.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public delegate void TGetEditEvent(object Sender, int ACol, int ARow, ref string Value);

	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public delegate int TGetExtentsFunc(int Index);

	[TUnitNameAttribute("Elrevia.Vcl.ListActns")]
	public delegate void TGetItemCountEvent(TCustomListAction Sender, ref int Count);

	[TUnitNameAttribute("Elrevia.Vcl.ListActns")]
	public delegate void TGetItemEvent(TCustomListAction Sender, int Index, ref TListControlItem Item);

	[TUnitNameAttribute("Elrevia.Vcl.ValEdit")]
	public delegate void TGetPickListEvent(object Sender, string KeyName, TStrings Values);

	/// <summary>
	/// Value, ImageIndex and Data are all by reference, so one call fills every part of the item at
	/// Index.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ListActns")]
	public delegate void TGetVirtualItemEvent(TCustomListAction Sender, int Index, ref string Value, ref int ImageIndex, ref object Data);

	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	[Flags]
	[TSetElementTypeAttribute(typeof(TGridDrawStateElement))]
	public enum TGridDrawState : byte
	{
		gdSelected = 1 << 0,
		gdFocused = 1 << 1,
		gdFixed = 1 << 2
	}

	/// <summary>
	/// This is a subrange of TGridState limited to ordinals 4 and 5. Its members keep the numbers
	/// of gsRowMoving and gsColMoving, so a numeric cast between the two types keeps the value. Any
	/// other TGridState value lies outside this range.
	/// </summary>
	[TSubrangeAttribute]
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	[TUInt32SubrangeAttribute(4u, 5u, typeof(TGridState))]
	public enum TGridMovement : byte
	{
		gsRowMoving = 4,
		gsColMoving = 5
	}

	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public enum TGridOption : byte
	{
		goFixedVertLine = 0,
		goFixedHorzLine = 1,
		goVertLine = 2,
		goHorzLine = 3,
		goRangeSelect = 4,
		goDrawFocusSelected = 5,
		goRowSizing = 6,
		goColSizing = 7,
		goRowMoving = 8,
		goColMoving = 9,
		goEditing = 10,
		goTabs = 11,
		goRowSelect = 12,
		goAlwaysShowEditor = 13,
		goThumbTracking = 14
	}

	/// <summary>
	/// Bits 0 to 14 are used, leaving bit 15 of the ushort free; goEditing, ordinal 10, is 1
	/// &lt;&lt; 10 = 1024.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(TGridOption))]
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	[Flags]
	public enum TGridOptions : ushort
	{
		goFixedVertLine = 1 << 0,
		goFixedHorzLine = 1 << 1,
		goVertLine = 1 << 2,
		goHorzLine = 1 << 3,
		goRangeSelect = 1 << 4,
		goDrawFocusSelected = 1 << 5,
		goRowSizing = 1 << 6,
		goColSizing = 1 << 7,
		goRowMoving = 1 << 8,
		goColMoving = 1 << 9,
		goEditing = 1 << 10,
		goTabs = 1 << 11,
		goRowSelect = 1 << 12,
		goAlwaysShowEditor = 1 << 13,
		goThumbTracking = 1 << 14
	}

	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	[Flags]
	[TSetElementTypeAttribute(typeof(TGridScrollDirectionElement))]
	public enum TGridScrollDirection : byte
	{
		sdLeft = 1 << 0,
		sdRight = 1 << 1,
		sdUp = 1 << 2,
		sdDown = 1 << 3
	}

	/// <summary>
	/// gsNormal is 0, the value of an unassigned field; ordinals 4 and 5 are shared with
	/// TGridMovement.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Grids")]
	public enum TGridState : byte
	{
		gsNormal = 0,
		gsSelecting = 1,
		gsRowSizing = 2,
		gsColSizing = 3,
		gsRowMoving = 4,
		gsColMoving = 5
	}

	[TUnitNameAttribute("Elrevia.Vcl.ButtonGroup")]
	public delegate void TGrpButtonEvent(object Sender, int Index);

	[Serializable]
	[TSetElementTypeAttribute(typeof(TGrpButtonOptionElement))]
	[TUnitNameAttribute("Elrevia.Vcl.ButtonGroup")]
	[Flags]
	public enum TGrpButtonOptions : byte
	{
		gboAllowReorder = 1 << 0,
		gboFullSize = 1 << 1,
		gboGroupStyle = 1 << 2,
		gboShowCaptions = 1 << 3
	}

	[TUnitNameAttribute("Elrevia.Vcl.ButtonGroup")]
	public delegate void TGrpButtonReorderEvent(object Sender, int OldIndex, int NewIndex);

	/// <summary>
	/// Both parameters are by reference, so the handler can rewrite the hint text and decide
	/// whether it shows.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ActnList")]
	public delegate void THintEvent(ref string HintStr, ref bool CanShow);
}
