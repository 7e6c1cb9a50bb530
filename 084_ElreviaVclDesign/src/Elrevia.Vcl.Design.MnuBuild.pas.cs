/*
 * Groups the state used while building and navigating designer menus into small internal structs:
 * key context, popup placement, layout metrics and item search. It also declares the enums and
 * flag sets that go with them. TStateFlag numbers each state by ordinal, and TStateFlags is its
 * [Flags] set form, in which each member's bit is 1 shifted left by that ordinal.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design
{
	namespace MnuBuild
	{
		[StructLayout(LayoutKind.Auto)]
		internal struct ItemIndex
		{
			public int Index;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct KeyCode
		{
			public ushort Key;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct MenuKeyContext
		{
			public TShiftState Shift;
			public TMenuItem Item;
			public TMenuItemWin Sender;
			public TMenuItemWin ItemCtl;
			public ushort Key;
			public TMenuWin MenuWin;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct PopupPlacement
		{
			public TMenuWin MenuWin;
			public TMenuItemWin MenuCtl;
			public TRect Bounds;
			public TPoint TopLeft;
			public TMenuWin Popup;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct PopupBounds
		{
			public TRect Bounds;
			public TMenuWin AMenuWin;
			public TPoint TopLeft;
		}
		[StructLayout(LayoutKind.Auto)]
		internal struct LayoutMetrics
		{
			public int Total;
			public int Index;
			public int X;
			public int Y;
			public int XDelta;
			public int YDelta;
			public int Height;
			public int TotalH;
			public int Width;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ItemSearch
		{
			public TMenuItem FirstItem;
			public TMenuItem AMenuItem;
			public TMenuItem[] List;
		}

		/// <summary>
		/// Values 1 and 2 are separate bits, so both directions together give 3.
		/// </summary>
		[Serializable]
		[TSetElementType(typeof(FocusHomeMode))]
		[Flags]
		public enum THomeValue : byte
		{
			fwHomeVert = 1,
			fwHomeHorz = 2
		}

		[TSetElementType(typeof(ViewOrientation))]
		[Serializable]
		[Flags]
		public enum TScrollVisibility : byte
		{
			svVertical = 1,
			svHorizontal = 2
		}

		public enum TStateFlag : byte
		{
			sfNoState = 0,
			sfInUpdate = 1,
			sfOISetSel = 2,
			sfChicago = 3,
			sfSBAdjust = 4,
			sfInSelect = 5,
			sfActivating = 6,
			sfInDelete = 7,
			sfInEdit = 8
		}

		/// <summary>
		/// Each bit is 1 shifted left by the TStateFlag ordinal, so sfInEdit with ordinal 8 gives
		/// 256. sfNoState is therefore bit 1, not zero, and a set holding it is non-empty. Nine
		/// bits need a ushort rather than a byte.
		/// </summary>
		[TSetElementType(typeof(TStateFlag))]
		[Serializable]
		[Flags]
		public enum TStateFlags : ushort
		{
			sfNoState = 1,
			sfInUpdate = 2,
			sfOISetSel = 4,
			sfChicago = 8,
			sfSBAdjust = 16,
			sfInSelect = 32,
			sfActivating = 64,
			sfInDelete = 128,
			sfInEdit = 256
		}

		enum TSelectionClearMode : byte
		{
			scm_All = 0,
			scm_Parent = 1,
			scm_Others = 2,
			scm_None = 3,
			scm_NotFirstChild = 4   // nothing cleared (the selection being extended keeps its items)
		}
	}

	namespace MtMisc
	{

		[StructLayout(LayoutKind.Auto)]
		internal struct ComponentOwner
		{
			public Component AOwner;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct WorkMenuInfo
		{
			public string Description;
			public TMenuItem WorkMenu;
			public Elrevia.Vcl.Design.MenuTmpl.TMenuTemplateManager TemplateManager;   // the manager the template is saved to (MtMisc's callers set it)
		}
	}
}
