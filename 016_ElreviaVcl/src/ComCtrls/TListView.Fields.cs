using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;

namespace Elrevia.Vcl.ComCtrls
{
	// The list view unit's fields under the hashed names its members use, and the class
	// references' instances, which no file held: written from their callers. Where a field is
	// read under its own name in one file and a hashed one in another, the hashed name is the
	// same field.
	public partial class TCustomListView
	{
		internal Elrevia.Vcl.Graphics.TCanvas bcr;
		internal Elrevia.Vcl.Forms.TBorderStyle bcs;
		internal TViewStyle bct;
		internal bool bcu, bcz, bdb, bdc, bdh, bdk, bdl, bde;
		internal Elrevia.Vcl.ImgList.TCustomImageList bcv, bcw, bcx;
		internal Elrevia.Vcl.Controls.TDragImageList bcy;
		internal TSortType bda, beh;
		internal TListItems bdd;
		internal TIconOptions bdg;
		internal TListColumns bdi;
		/// <summary>The window's state (DestroyWnd), the columns kept while there is no window, the check states.</summary>
		internal TMemoryStream bdj, bdm, bdn;
		/// <summary>The in-place editor's and the header's window and old window procedure.</summary>
		internal IntPtr bdo, bdq;
		[Elrevia.Vcl.Windows.HWND] internal uint bdp, bdr;
		/// <summary>The item pressed on (-1: none), the drop target kept at drag leave.</summary>
		internal int bdt = -1;
		internal TListItem bdu;
		internal TLVInstances bdv;
		/// <summary>Checkboxes, flat scroll bars, full drag, grid lines, hot track, row select.</summary>
		internal bool bdw, bdx, bdy, bdz, bea, bec;
		internal TListHotTrackStyles beb;
		internal int bed = -1, bem, quavabex;
		internal Elrevia.Vcl.ImgList.TChangeLink bee, bef, beg;
		/// <summary>The one item every owner-data row is read into (GetItem).</summary>
		internal TListItem bei;
		internal TWorkAreas bej;
		/// <summary>Work areas shown; a header drag under way; stored state being read back; something changed.</summary>
		internal bool r, s, p, q;
		internal TLVCustomDrawEvent bew;
		internal TLVAdvancedCustomDrawEvent ben;
		internal TLVCustomDrawItemEvent bex;
		internal TLVAdvancedCustomDrawItemEvent beo;
		internal TLVCustomDrawSubItemEvent bey;
		internal TLVAdvancedCustomDrawSubItemEvent bep;
		internal TLVChangeEvent beq;
		internal TLVChangingEvent ber;
		internal TLVColumnClickEvent bes;
		internal TNotifyEvent bet;
		internal TLVColumnRClickEvent beu;
		internal TLVCompareEvent bev;
		internal TLVOwnerDataEvent bez;
		internal TLVOwnerDataFindEvent bfa;
		internal TLVOwnerDataHintEvent bfb;
		internal TLVOwnerDataStateChangeEvent bfc;
		internal TLVDeletedEvent bfd, bfk;
		internal TLVDrawItemEvent bfe;
		internal TLVEditedEvent bff;
		internal TLVEditingEvent bfg;
		internal TLVNotifyEvent bfh;
		internal TLVSubItemImageEvent bfi;
		internal TLVInfoTipEvent bfj;
		internal TLVSelectItemEvent bfl;
		internal TLVCreateItemClassEvent bfm;

		internal TListItem FTempItem { get => bei; set => bei = value; }
		internal TListItem FDropTarget { get => bdu; set => bdu = value; }
	}

	public partial class TListItem
	{
		internal TListItems FOwner;
		internal TStrings FSubItems;
		internal string FCaption;
		internal object FData;
		internal int FImageIndex, FOverlayImageIndex, FStateIndex, FIndent, FIndex;
		internal bool FChecked, FDeleting, Disposed_;
		/// <summary>The list view told of the item's deletion (TCustomListView.Delete).</summary>
		internal bool bcm;

		internal int bch { get => FIndex; set => FIndex = value; }
		internal object bce { get => FData; set => FData = value; }
		internal TStrings bcd => FSubItems;
		internal string bck { get => FCaption; set => FCaption = value; }
		internal int bcf { get => FImageIndex; set => FImageIndex = value; }
		internal int bcg { get => FIndent; set => FIndent = value; }
		internal bool bcn { get => FChecked; set => FChecked = value; }

		public partial class mu { internal static mu crq; }
	}

	public partial class TListItems
	{
		internal TCustomListView bco;
		/// <summary>BeginUpdate's depth; set while redrawing is switched back on.</summary>
		internal int bcp;
		internal bool bcq;
		/// <summary>Each item by its hash code, which is its lParam in the native list.</summary>
		internal Hashtable FItemHashTable;
		protected internal bool Disposed_;

		public partial class mv { internal static mv crr; }
	}

	public partial class TListColumn
	{
		/// <summary>The image, the width type kept while the items update, the width, the native column.</summary>
		internal int bfx { get => FImageIndex; set => FImageIndex = value; }
		internal TWidth bfy { get => FPrivateWidth; set => FPrivateWidth = value; }
		internal TWidth d { get => FWidth; set => FWidth = value; }
		internal int bfz { get => FOrderTag; set => FOrderTag = value; }

		[ComVisible(false), CLSCompliant(false)]
		public class mz : TCollectionItem.MetaTCollectionItem
		{
			public static readonly mz crv = new mz();
			public mz() { FInstanceTypeHandle = typeof(TListColumn).TypeHandle; }
			public override object __Create(TCollection Collection) { return new TListColumn(Collection); }
		}
	}

	public partial class TListColumns
	{
		public partial class my { internal static my cru; }
	}

	public partial class TIconOptions
	{
		public partial class mx { internal static mx crt; }
	}

	public partial class TWorkAreas
	{
		public partial class nb { internal static nb crx; }
	}

	public partial class TWorkArea
	{
		[ComVisible(false), CLSCompliant(false)]
		public class nc : TCollectionItem.MetaTCollectionItem
		{
			public static readonly nc cry = new nc();
			public nc() { FInstanceTypeHandle = typeof(TWorkArea).TypeHandle; }
			public override object __Create(TCollection Collection) { return new TWorkArea(Collection); }
		}
	}

	/// <summary>The record of an item in the list's stream (TListItems.ReadData/WriteItemData):
	/// its images, data and how many sub-items follow it.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TItemInfo
	{
		public int ImageIndex;
		public int StateIndex;
		public int OverlayIndex;
		public int SubItemCount;
		[MarshalAs(UnmanagedType.IUnknown)]
		public object Data;
	}
}

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TLVInstances
	{
		/// <summary>The in-place editor's and the header's window procedure thunks.</summary>
		internal Elrevia.Vcl.Windows.TFNWndProc a { get => FEditInstance; set => FEditInstance = value; }
		internal Elrevia.Vcl.Windows.TFNWndProc b { get => FHeaderInstance; set => FHeaderInstance = value; }
	}

	/// <summary>What CustomSort hands the native sort (behind a GC handle): the compare and its data.</summary>
	internal partial struct TLVCompareWrapper
	{
		internal TLVCompareProc SortProc;
		internal object Data;
	}
}
