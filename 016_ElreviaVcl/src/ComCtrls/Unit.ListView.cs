using System;

namespace Elrevia.Vcl.ComCtrls
{
	// The ComCtrls unit's list view tables, which no file held: written from their callers in
	// TCustomListView (CreateParams, SetViewStyle, UpdateColumn, Arrange, FindCaption,
	// GetNearestItem) and TListItem.DisplayRect, with the common controls' values.
	public partial class Unit
	{
		/// <summary>The window style of each TViewStyle: LVS_ICON, LVS_SMALLICON, LVS_LIST, LVS_REPORT.</summary>
		internal static readonly uint[] B = { 0, 2, 3, 1 };
		/// <summary>BorderStyle: WS_BORDER for bsSingle.</summary>
		internal static readonly uint[] u = { 0, 0x00800000 };
		/// <summary>IconOptions.Arrangement: LVS_ALIGNTOP, LVS_ALIGNLEFT.</summary>
		internal static readonly uint[] y = { 0, 0x800 };
		/// <summary>ReadOnly: LVS_EDITLABELS unless read-only.</summary>
		internal static readonly uint[] v = { 0x200, 0 };
		/// <summary>MultiSelect: LVS_SINGLESEL unless multiple.</summary>
		internal static readonly uint[] w = { 0x4, 0 };
		/// <summary>HideSelection: LVS_SHOWSELALWAYS unless hidden.</summary>
		internal static readonly uint[] x = { 0x8, 0 };
		/// <summary>IconOptions.AutoArrange: LVS_AUTOARRANGE.</summary>
		internal static readonly uint[] z = { 0, 0x100 };
		/// <summary>IconOptions.WrapText: LVS_NOLABELWRAP unless wrapped.</summary>
		internal static readonly uint[] A = { 0x80, 0 };
		/// <summary>ShowColumnHeaders: LVS_NOCOLUMNHEADER unless shown.</summary>
		internal static readonly uint[] C = { 0x4000, 0 };
		/// <summary>ColumnClick: LVS_NOSORTHEADER unless the headers click.</summary>
		internal static readonly uint[] D = { 0x8000, 0 };
		/// <summary>A column's format by [right-to-left, TAlignment]: LVCFMT_LEFT, LVCFMT_RIGHT, LVCFMT_CENTER (mirrored right to left).</summary>
		internal static readonly int[,] dcz = { { 0, 1, 2 }, { 1, 0, 2 } };
		/// <summary>The LVA_ code of each TListArrangement (bottom, left, right, top, default, snap to grid).</summary>
		internal static readonly int[] dcy = { 4, 1, 3, 2, 0, 5 };
		/// <summary>FindCaption's partial and wrap flags: LVFI_PARTIAL, LVFI_WRAP.</summary>
		internal static readonly int[] dcv = { 0, 0x8 };
		internal static readonly int[] dcw = { 0, 0x20 };
		/// <summary>The key direction of each TSearchDirection: VK_LEFT, VK_RIGHT, VK_UP, VK_DOWN, none for sdAll.</summary>
		internal static readonly int[] dcx = { 0x25, 0x27, 0x26, 0x28, 0 };
		/// <summary>The LVIR_ code of each TDisplayCode: bounds, icon, label, select bounds.</summary>
		internal static readonly int[] DisplayCodes = { 0, 1, 2, 3 };
	}
}
