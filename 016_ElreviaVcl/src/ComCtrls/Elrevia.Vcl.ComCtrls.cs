/*
 * Wraps the Win32 "SysListView32" common control as a component. Property setters either push a
 * change straight to the live window or store the value and call RecreateWnd, and CreateParams and
 * CreateWnd turn the stored values back into window styles and native settings. A new window
 * starts empty, so DestroyWnd streams the component into bdj and the checkbox states into bdn, and
 * CreateWnd reads both back. The protected virtual hooks (CanChange, Change, CustomDraw*,
 * OwnerData*, Edit and others) fire the matching event fields and return their answers.
 * HeaderWndProc and EditWndProc are window procedures wrapped as object instances: they handle a
 * few messages and pass the rest to the previous procedure.
 */
using Elrevia.Vcl;
namespace Elrevia.Vcl.ComCtrls {
	public partial class TCustomListView : Elrevia.Vcl.Controls.TCustomMultiSelectListControl {
		/// <summary>
		/// Message numbers, window styles and list-view flag values, named after the Win32
		/// constants they are used as; they are compared with message numbers and masks, or OR-ed
		/// into style words, below.
		/// </summary>
		private const int WM_CREATE = 1;
		private const int WM_PAINT = 15;
		private const int WM_ERASEBKGND = 20;
		private const int WM_NCDESTROY = 130;
		private const int WM_NCHITTEST = 132;
		private const int WM_KEYDOWN = 256;
		private const int WM_KEYUP = 257;
		private const int WM_CHAR = 258;
		private const int WM_SYSKEYDOWN = 260;
		private const int WM_SYSKEYUP = 261;
		private const int WM_LBUTTONDOWN = 513;
		private const int WM_LBUTTONUP = 514;
		private const int WM_LBUTTONDBLCLK = 515;
		private const int WM_CAPTURECHANGED = 533;
		private const int CN_KEYDOWN = 48384;
		private const int CN_CHAR = 48386;
		private const int CN_SYSKEYDOWN = 48388;
		private const int CN_SYSCHAR = 48390;
		private const int HTTRANSPARENT = -1;
		private const int GWL_WNDPROC = -4;
		private const int GWL_STYLE = -16;
		private const int SB_VERT = 1;
		private const uint SWP_NOSIZE = 1;
		private const int NM_RCLICK = -5;
		private const int HDN_DIVIDERDBLCLICKA = -305;
		private const int HDN_ENDTRACKA = -307;
		private const int HDN_ENDDRAG = -311;
		private const int HDN_DIVIDERDBLCLICKW = -325;
		private const int HDN_ENDTRACKW = -327;
		private const uint HDM_HITTEST = 4614;
		private const uint HDI_WIDTH = 1;
		private const int ICC_LISTVIEW_CLASSES = 1;
		private const uint WS_CLIPCHILDREN = 0x02000000;
		private const uint WS_BORDER = 0x00800000;
		private const uint WS_EX_CLIENTEDGE = 0x200;
		private const uint CS_VREDRAW = 1;
		private const uint CS_HREDRAW = 2;
		private const uint LVS_SHAREIMAGELISTS = 0x40;
		private const uint LVS_OWNERDRAWFIXED = 0x400;
		private const uint LVS_OWNERDATA = 0x1000;
		private const int LVS_TYPEMASK = 3;
		private const uint LVS_EX_GRIDLINES = 0x1;
		private const uint LVS_EX_SUBITEMIMAGES = 0x2;
		private const uint LVS_EX_CHECKBOXES = 0x4;
		private const uint LVS_EX_TRACKSELECT = 0x8;
		private const uint LVS_EX_HEADERDRAGDROP = 0x10;
		private const uint LVS_EX_FULLROWSELECT = 0x20;
		private const uint LVS_EX_ONECLICKACTIVATE = 0x40;
		private const uint LVS_EX_TWOCLICKACTIVATE = 0x80;
		private const uint LVS_EX_FLATSB = 0x100;
		private const uint LVS_EX_INFOTIP = 0x400;
		private const uint LVS_EX_UNDERLINEHOT = 0x800;
		private const uint LVS_EX_UNDERLINECOLD = 0x1000;
		private const uint LVS_EX_MULTIWORKAREAS = 0x2000;
		private const int LVIF_TEXT = 1;
		private const int LVIF_IMAGE = 2;
		private const int LVIF_PARAM = 4;
		private const int LVIF_STATE = 8;
		private const int LVIF_INDENT = 16;
		private const uint LVCF_FMT = 1;
		private const uint LVCF_WIDTH = 2;
		private const uint LVCF_TEXT = 4;
		private const uint LVCF_IMAGE = 16;
		private const int LVCFMT_LEFT = 0;
		private const int LVCFMT_IMAGE = 0x800;
		private const int LVCFMT_COL_HAS_IMAGES = 0x8000;
		private const int LVSCW_AUTOSIZE = -1;
		private const int LVFI_PARAM = 1;
		private const int LVFI_STRING = 2;
		private const int LVFI_PARTIAL = 8;
		private const int LVFI_NEARESTXY = 64;
		private const int LVNI_ALL = 0;
		private const int LVNI_FOCUSED = 1;
		private const int LVNI_SELECTED = 2;
		private const int LVNI_CUT = 4;
		private const int LVNI_DROPHILITED = 8;
		private const int LVNI_ABOVE = 0x100;
		private const int LVNI_BELOW = 0x200;
		private const int LVNI_TOLEFT = 0x400;
		private const int LVNI_TORIGHT = 0x800;
		/// <summary>
		/// LVHT_ONITEM is the three on-item bits together (2 | 4 | 8 = 14); GetHitTestInfoAt tests
		/// it as a whole. LVHT_ABOVE shares bit 8 with LVHT_ONITEMSTATEICON.
		/// </summary>
		private const uint LVHT_NOWHERE = 1;
		private const uint LVHT_ONITEMICON = 2;
		private const uint LVHT_ONITEMLABEL = 4;
		private const uint LVHT_ONITEMSTATEICON = 8;
		private const uint LVHT_ONITEM = 14;
		private const uint LVHT_ABOVE = 8;
		private const uint LVHT_BELOW = 16;
		private const uint LVHT_TORIGHT = 32;
		private const uint LVHT_TOLEFT = 64;
		private const int LVIS_FOCUSED = 1;
		private const int LVIS_SELECTED = 2;
		private const int LVIS_CUT = 4;
		private const int LVIS_DROPHILITED = 8;
		private const int LVIS_ACTIVATING = 0x20;
		private const int LVSIL_NORMAL = 0;
		private const int LVSIL_SMALL = 1;
		private const int LVSIL_STATE = 2;

		/// <summary>
		/// Decides whether Items is written when the component is streamed. With an action linked,
		/// items are skipped only when that action is a TCustomListAction. With no action, they are
		/// skipped in owner-data mode, where item contents come from OnData through OwnerDataFetch.
		/// </summary>
		internal bool IsItemsStored()
		{
			if (Action != null) {
				if (Action is Elrevia.Vcl.ListActns.TCustomListAction) {
					return false;
				} else {
					return true;
				}
			} else {
				return !OwnerData;
			}
		}
		/// <summary>
		/// Has the TNotifyEvent signature, so it can be hooked as a change handler; all it does is
		/// set a flag.
		/// </summary>
		internal void MarkChanged(object Sender)
			=> q = true;
		/// <summary>
		/// The inherited handler updates Color first, and the new colour then goes to the native
		/// control. Without a handle nothing is sent, because SetTextBkColor needs one; CreateWnd
		/// applies the colour later.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45069)]
		public virtual void CMColorChanged(ref Vcl.Messages.TMessage Message)
		{
			base.CMColorChanged(ref Message);
			if (HandleAllocated()) {
				SetTextBkColor(Color);
			}
		}
		/// <summary>
		/// With a single border, the Ctl3D setting decides in CreateParams between WS_BORDER and
		/// WS_EX_CLIENTEDGE. Those styles only take effect on a new window, hence RecreateWnd. With
		/// any other border style the window is kept.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref Vcl.Messages.TMessage Message)
		{
			if (bcs == Elrevia.Vcl.Forms.TBorderStyle.bsSingle) {
				RecreateWnd();
			}
			base.CMCtl3DChanged(ref Message);
		}
		/// <summary>
		/// Routes the three drag phases that affect the drop highlight. The inherited handler runs
		/// first, so Message.Result already holds its answer when dmDragMove reads it.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45359)]
		public virtual void CMDrag(ref Elrevia.Vcl.Controls.TCMDrag Message)
		{
			base.CMDrag(ref Message);
			Elrevia.Vcl.Controls.TDragRec LDrag = Message.DragRec;
			TListItem LItem;
			switch (Message.DragMessage) {
				// The screen position is converted to client coordinates before hit-testing. A
				// nonzero Result from the inherited handling means the drop is accepted, so
				// DoDragOver highlights the item only then.
				case Elrevia.Vcl.Controls.TDragMessage.dmDragMove:
					{
						Types.TPoint LPos = ScreenToClient(LDrag.Pos);
						DoDragOver(LDrag.Source, LPos.X, LPos.Y, Message.Result != 0);
						break;
					}
				// The drag image is hidden around the repaint so it is not painted into the list.
				// The current target is kept in bdu before its highlight goes: GetDropTarget falls
				// back on bdu, and DoDragOver compares against it, so re-entering over the same
				// item highlights it again.
				case Elrevia.Vcl.Controls.TDragMessage.dmDragLeave:
					LDrag.Source.HideDragImage();
					bdu = DropTarget;
					DropTarget = null;
					this.Update();
					LDrag.Source.ShowDragImage();
					break;
				// On drop the remembered target is forgotten. In owner-data mode the search starts
				// at the item nearest the client origin in icon styles, or at TopItem in list and
				// report styles. The first item from there on flagged as DropTarget is cleared;
				// nothing happens if no start item is found.
				case Elrevia.Vcl.Controls.TDragMessage.dmDragDrop:
					bdu = null;
					if (OwnerData) {
						TViewStyle Style = ViewStyle;
						if (Style <= TViewStyle.vsSmallIcon) {
							LItem = GetNearestItem(Types.Unit.Point(0, 0), TSearchDirection.sdAll);
						} else {
							LItem = TopItem;
						}
						if (LItem != null) {
							for (int I = LItem.Index; I < Items.Count; I++) {
								if (Items[I].DropTarget) {
									Items[I].DropTarget = false;
									break;
								}
							}
						}
					}
					break;
			}
		}
		/// <summary>
		/// Text colour goes to the native control. When the header window has been captured
		/// (HeaderAllocated), it is invalidated as a whole so it repaints as well.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45070)]
		public virtual void CMFontChanged(ref Vcl.Messages.TMessage Message)
		{
			base.CMFontChanged(ref Message);
			if (HandleAllocated()) {
				SetTextColor(Font.Color);
				if (HeaderAllocated()) {
					Windows.Unit.InvalidateRect(bdr, System.IntPtr.Zero, (Elrevia.Delphi.LongBool)1);
				}
			}
		}
		/// <summary>
		/// Comparison routine that CustomSort hands to ListView_SortItems. The native control
		/// passes each item's lParam, which is the key into bdd's item hash table (0 maps to null).
		/// ParamSort is the integer form of the GCHandle that CustomSort allocated around a
		/// TLVCompareWrapper, and that wrapper's SortProc and Data decide the order. The handle is
		/// valid only while CustomSort's try block is running.
		/// </summary>
		internal int SortCallback(int Item1, int Item2, int ParamSort)
		{
			TListItem LItem1;
			if (Item1 != 0) {
				LItem1 = bdd.FItemHashTable[(object)Item1] as TListItem;
			}
			else {
				LItem1 = null;
			}
			TListItem LItem2;
			if (Item2 != 0) {
				LItem2 = bdd.FItemHashTable[(object)Item2] as TListItem;
			}
			else {
				LItem2 = null;
			}
			int Result;
			TLVCompareWrapper LSortWrapper;
			// The GCHandle is rebuilt from the raw integer only to reach its target. It must not
			// be freed here, because CustomSort frees it in its finally block once sorting ends.
			System.Runtime.InteropServices.GCHandle LHandle = (System.Runtime.InteropServices.GCHandle) (System.IntPtr) ParamSort;
			LSortWrapper = (TLVCompareWrapper)LHandle.Target;
			Result = LSortWrapper.SortProc(LItem1, LItem2, LSortWrapper.Data);
			return Result;
		}
		/// <summary>
		/// Used when CustomSort receives no SortProc. A null Item1 always gives -1. With Item1 set,
		/// OnCompare is called whenever it is assigned, even if Item2 is null, and it starts from
		/// Result 0. Without OnCompare, a null Item2 gives 1, and otherwise the two captions are
		/// compared with CompareText.
		/// </summary>
		internal int DefaultListViewSort(TListItem Item1, TListItem Item2, [Elrevia.Vcl.Variant] object ParamSort)
		{
			int Result = default(int);
			if (Item1 != null) {
				if (get_OnCompare() != null) {
					get_OnCompare()(Item1.ListView, Item1, Item2, ParamSort, ref Result);
				} else if (Item2 != null) {
					Result = Elrevia.Vcl.Units.SysUtils.CompareText(Item1.Caption, Item2.Caption);
				} else {
					Result = 1;
				}
			} else {
				Result = -1;
			}
			return Result;
		}
		/// <summary>
		/// Shares the client width among the columns that have AutoSize set. Fixed columns keep
		/// their widths, and those widths are subtracted first. The rest is split evenly, with the
		/// remainder going to the first auto column. Example: ClientWidth 301, one fixed column of
		/// 100 and two auto columns leaves 201, so LSize 100 and LMod 1; column 0 gets 101 and
		/// column 1 gets 100. Column changes are batched between BeginUpdate and EndUpdate.
		/// </summary>
		internal void DoAutoSize()
		{
			TListColumn LColumn;
			Elrevia.Vcl.Classes.TList LList = new Elrevia.Vcl.Classes.TList();
			try {
				int LCount;
				int LMod;
				int LSize;
				// LWidth starts as the whole client width and drops by each fixed column's width.
				// It can become negative when fixed columns are wider than the control.
				int LWidth = ClientWidth;
				for (int I = 0; I < Columns.Count; I++) {
					LColumn = Columns[I];
					if (LColumn.AutoSize) {
						LList.Add(LColumn);
					} else {
						LWidth -= (int) LColumn.Width;
					}
				}
				if (LList.Count > 0) {
					Columns.BeginUpdate();
					try {
						// One pass assigns the sizes from the last column down to index 0. Because
						// index 0 is visited last, LMod is added to LSize exactly once, for the
						// first auto column only.
						do {
							LCount = LList.Count;
							LMod = LWidth % LCount;
							LSize = LWidth / LCount;
							for (int I = LCount - 1; I >= 0; I--) {
								LColumn = LList[I] as TListColumn;
								if (I == 0) {
									LSize += LMod;
								}
								LColumn.Width = (TWidth) LSize;
							}
							// The second loop rebuilds the same expected sizes and compares them
							// with what each Width reads back. A column that did not keep its size
							// leaves the list, and its actual width is taken out of LWidth. The
							// loop repeats for the remaining columns, and stops when none are left
							// or when a pass removed none.
							LSize = LWidth / LCount;
							for (int I = LCount - 1; I >= 0; I--) {
								LColumn = LList[I] as TListColumn;
								if (I == 0) {
									LSize += LMod;
								}
								if ((int) LColumn.Width != LSize) {
									LList.Delete(I);
									LWidth -= (int) LColumn.Width;
								}
							}
						} while (LList.Count != 0 && LList.Count != LCount);
					}
					finally {
						Columns.EndUpdate();
					}
				}
			}
			finally {
				LList.Free();
			}
		}
		/// <summary>
		/// Moves the drop highlight to the item under (X, Y); positions over no item leave the
		/// highlight as it is. Work is done only when that item differs from the current target, or
		/// when it equals bdu, the target remembered at drag-leave. The drag image is hidden around
		/// both Update calls so the repaints do not draw over it. The new item is highlighted only
		/// when CanDrop is true, so a refused drop clears the old highlight and sets none.
		/// </summary>
		internal void DoDragOver(Elrevia.Vcl.Controls.TDragObject Source, int X, int Y, bool CanDrop)
		{
			TListItem IT = GetItemAt(X, Y);
			if (IT != null) {
				TListItem LT = DropTarget;
				if (!object.Equals(IT, LT) || object.Equals(IT, bdu)) {
					bdu = null;
					Source.HideDragImage();
					this.Update();
					if (LT != null) {
						LT.DropTarget = false;
					}
					IT.DropTarget = CanDrop;
					this.Update();
					Source.ShowDragImage();
				}
			}
		}
		/// <summary>
		/// Outlines each work area with a dotted rectangle in its own colour, on the control's
		/// canvas bcr, with a clear brush so the items stay visible. WMPaint calls this after the
		/// control has painted.
		/// </summary>
		internal void DrawWorkAreas()
		{
			Elrevia.Vcl.Graphics.TCanvas C = bcr;
			C.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
			for (int I = 0; I < WorkAreas.Count; I++) {
				C.Pen.Color = WorkAreas[I].Color;
				C.Pen.Style = Elrevia.Vcl.Graphics.TPenStyle.psDot;
				// Work-area rectangles are in view coordinates and are shifted by the negated view
				// origin. With the origin at (40, 0), an area starting at x = 50 is drawn at x =
				// 10.
				int LOffsetX = -(GetViewOrigin().X);
				int LOffsetY = -(GetViewOrigin().Y);
				Types.TRect LRect = WorkAreas[I].Rect;
				Types.Unit.OffsetRect(ref LRect, LOffsetX, LOffsetY);
				C.Rectangle(LRect.Left, LRect.Top, LRect.Right, LRect.Bottom);
				if (!string.IsNullOrEmpty(WorkAreas[I].DisplayName)) {
					C.Pen.Style = Elrevia.Vcl.Graphics.TPenStyle.psSolid;
					C.Font.Color = WorkAreas[I].Color;
					C.TextOut(LRect.Left, LRect.Bottom, WorkAreas[I].DisplayName);
				}
			}
		}
		/// <summary>
		/// Window procedure that the constructor wraps in bdv.a. WM_ key messages are first offered
		/// to DoKeyDown, DoKeyPress and DoKeyUp; when one returns true, the message is consumed and
		/// the previous procedure never sees it. CN_ key messages go to the list's own WndProc and
		/// return at once.
		/// </summary>
		internal void EditWndProc(ref Vcl.Messages.TMessage Message)
		{
			try {
				Vcl.Messages.TWMKey LKey;
				switch (Message.Msg) {
					case WM_KEYDOWN:
					case WM_SYSKEYDOWN:
						LKey = new Vcl.Messages.TWMKey(Message);
						if (DoKeyDown(ref LKey)) {
							return;
						}
						break;
					case WM_CHAR:
						LKey = new Vcl.Messages.TWMKey(Message);
						if (DoKeyPress(ref LKey)) {
							return;
						}
						break;
					case WM_KEYUP:
					case WM_SYSKEYUP:
						LKey = new Vcl.Messages.TWMKey(Message);
						if (DoKeyUp(ref LKey)) {
							return;
						}
						break;
					case CN_KEYDOWN:
					case CN_CHAR:
					case CN_SYSKEYDOWN:
					case CN_SYSCHAR:
						WndProc(ref Message);
						return;
				}
				// Anything not consumed above goes to the previous window procedure kept in bdo,
				// for the window kept in bdp, and its result is passed back.
				Message.Result = Windows.Unit.CallWindowProc(bdo, bdp, (uint) Message.Msg, Message.WParam, Message.LParam);
			}
			catch (System.Exception E) {
				// Objects thrown that are not exceptions arrive wrapped in
				// RuntimeWrappedException, so they are unwrapped first. CurrentException holds the
				// raised object only while Application.HandleException runs; the exception never
				// propagates out of the window procedure.
				object LException = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Elrevia.Delphi.Units.System.CurrentException = LException;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		/// <summary>
		/// Asks the native control for the rectangle enclosing all items in view coordinates; it
		/// needs a window handle.
		/// </summary>
		internal Types.TRect GetBoundingRect() {
			Types.TRect Result = default(Types.TRect);
			Vcl.CommCtrl.Unit.ListView_GetViewRect(Handle, ref Result);
			return Result;
		}
		/// <summary>
		/// Indexes bdi by position in Columns. FindColumn matches the native identifier instead.
		/// </summary>
		internal TListColumn GetColumnFromIndex(int Index)
			=> bdi[Index];
		/// <summary>
		/// Finds a column by bfz, the identifier UpdateColumn passes to ListView_SetColumn, not by
		/// position. After UpdateColumnOrder has moved columns, Index and bfz can differ. Returns
		/// null when no column matches.
		/// </summary>
		internal TListColumn FindColumn(int Tag) {
			for (int I = 0; I < Columns.Count; I++) {
				TListColumn LColumn = Columns[I];
				if (LColumn.bfz == Tag) {
					return LColumn;
				}
			}
			return null;
		}
		/// <summary>
		/// The native drop-highlighted item wins. Without one, the item remembered in bdu at
		/// drag-leave is reported, so callers still see the last target while the cursor is outside
		/// the control.
		/// </summary>
		internal TListItem GetDropTarget() {
			TListItem Result = GetNextItem(null, TSearchDirection.sdAll, TItemStates.isDropHilited);
			if (Result == null) {
				Result = bdu;
			}
			return Result;
		}
		/// <summary>
		/// Returns null without a handle, because GetNextItem searches only when a window exists.
		/// </summary>
		internal TListItem GetFocused() {
			return GetNextItem(null, TSearchDirection.sdAll, TItemStates.isFocused);
		}
		/// <summary>
		/// Lets OnGetImageIndex, stored in bfh, adjust the item; nothing happens when it is
		/// unassigned.
		/// </summary>
		internal void GetImageIndex(TListItem Item)
		{
			if (bfh != null) {
				bfh(this, Item);
			}
		}
		/// <summary>
		/// OnGetSubItemImage is asked only for indices from 0 to SubItems.Count - 1. Out-of-range
		/// indices leave ImageIndex as passed in.
		/// </summary>
		internal void GetSubItemImage(TListItem Item, int SubItem, ref int ImageIndex)
		{
			if (bfi != null && SubItem < Item.SubItems.Count && SubItem >= 0) {
				bfi(this, Item, SubItem, ref ImageIndex);
			}
		}
		/// <summary>
		/// Maps a native LVITEM record to a TListItem, using one of three routes.
		/// </summary>
		internal TListItem GetItem(Vcl.CommCtrl.tagLVITEM Value)
		{
			TListItem LItem = null;
			// With LVIF_PARAM in the mask, lParam is the key into the item hash table. A key with
			// no entry gives null through the as-cast.
			if ((Value.mask & LVIF_PARAM) != 0) {
				LItem = bdd.FItemHashTable[(object)Value.lParam] as TListItem;
			} else if (OwnerData) {
				if (Value.iItem < 0) {
					LItem = null;
				} else if (Value.iSubItem == 0) {
					TItemRequest LRequest;
					LRequest = ConvertMask((int) Value.mask);
					bei.bch = Value.iItem;
					if (Value.lParam != 0) {
						bei.bce = bdd.FItemHashTable[(object)Value.lParam] as TListItem;
					} else {
						bei.bce = null;
					}
					// Clears bcd before refilling, so values from the previous request do not
					// carry over.
					bei.bcd.Clear();
					string LString;
					// Text is read only when it was requested and a buffer pointer is present;
					// otherwise the caption becomes empty. Image and indent are copied only when
					// their mask bits are set, so bei keeps earlier values for the others.
					if ((LRequest & TItemRequest.irText) != 0 && Value.pszText != System.IntPtr.Zero) {
						LString = System.Runtime.InteropServices.Marshal.PtrToStringAuto(Value.pszText);
					} else {
						LString = "";
					}
					bei.bck = LString;
					if ((LRequest & TItemRequest.irImage) != 0) {
						bei.bcf = Value.iImage;
					}
					if ((LRequest & TItemRequest.irIndent) != 0) {
						bei.bcg = Value.iIndent;
					}
					OwnerDataFetch(bei, LRequest);
					LItem = bei;
				} else {
					LItem = bei;
				}
			} else {
				// Without lParam or owner data, the item is taken by position from Items.
				LItem = Items[Value.iItem];
			}
			return LItem;
		}
		internal TListItem GetSelected() {
			return GetNextItem(null, TSearchDirection.sdAll, TItemStates.isSelected);
		}
		/// <summary>
		/// Only styles from vsList onward have a top index. Icon styles return null, and so does -1
		/// from the control.
		/// </summary>
		internal TListItem GetTopItem() {
			int LIndex;
			TListItem Result = null;
			TViewStyle LStyle = ViewStyle;
			if (LStyle >= TViewStyle.vsList) {
				LIndex = CommCtrl.Unit.ListView_GetTopIndex(Handle);
				if (LIndex != -1) {
					Result = Items[LIndex];
				}
			}
			return Result;
		}
		internal Types.TPoint GetViewOrigin() {
			Types.TPoint Result = default(Types.TPoint);
			Vcl.CommCtrl.Unit.ListView_GetOrigin(Handle, ref Result);
			return Result;
		}
		/// <summary>
		/// Rows per page apply to vsList through vsReport; icon styles report 0 without calling the
		/// control.
		/// </summary>
		internal int GetVisibleRowCount() {
			TViewStyle LStyle = ViewStyle;
			if (LStyle >= TViewStyle.vsList && LStyle <= TViewStyle.vsReport) {
				return (int) CommCtrl.Unit.ListView_GetCountPerPage(Handle);
			} else {
				return 0;
			}
		}
		/// <summary>
		/// With a handle the control is asked directly. Before that, the value kept in bed is
		/// returned; it is -1 from the constructor until SetHoverTime stores something.
		/// </summary>
		internal int GetHoverTime() {
			if (HandleAllocated()) {
				return (int) CommCtrl.Unit.ListView_GetHoverTime(Handle);
			} else {
				return bed;
			}
		}
		/// <summary>
		/// Window procedure that WMParentNotify installs on the header child. Every message not
		/// returned early goes to the header's old procedure bdq. Exceptions are reported through
		/// Application.HandleException and do not escape.
		/// </summary>
		internal void HeaderWndProc(ref Vcl.Messages.TMessage Message) {
			try {
				switch (Message.Msg) {
					// At design time, hit tests on the header answer HTTRANSPARENT, so the mouse
					// goes to the window beneath instead of to the header.
					case WM_NCHITTEST:
						{
							Vcl.Messages.TWMPosition LWMPos = new Vcl.Messages.TWMPosition(Message);
							if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) {
								LWMPos.Result = HTTRANSPARENT;
								return;
							}
							break;
						}
					// The old procedure must handle WM_NCDESTROY before the stored handle and
					// procedure are cleared. Clearing bdr makes HeaderAllocated false, and
					// returning skips the second CallWindowProc below.
					case WM_NCDESTROY:
						Message.Result = Windows.Unit.CallWindowProc(bdq, bdr, (uint) Message.Msg, Message.WParam, Message.LParam);
						bdr = 0;
						bdq = System.IntPtr.Zero;
						return;
					// Capture changes can run UpdateColumnOrder, so Columns follows the order the
					// header now shows.
					case WM_CAPTURECHANGED:
						if (s) {
							UpdateColumnOrder(this);
						}
						break;
				}
				Message.Result = Windows.Unit.CallWindowProc(bdq, bdr, (uint) Message.Msg, Message.WParam, Message.LParam);
			}
			catch (System.Exception E) {
				object LException = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Elrevia.Delphi.Units.System.CurrentException = LException;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		/// <summary>
		/// Shared OnChange handler of all three change links; Sender tells which list changed. Its
		/// handle, or 0 when it has none yet, is reassigned to the matching native slot. A Sender
		/// that is none of the three lists changes nothing. Without a window handle nothing is
		/// done, and CreateWnd assigns the lists later.
		/// </summary>
		internal void ImageListChange(object Sender) {
			if (HandleAllocated()) {
				int LHandle;
				if ((Sender as Elrevia.Vcl.ImgList.TCustomImageList).HandleAllocated()) {
					LHandle = (Sender as Elrevia.Vcl.ImgList.TCustomImageList).Handle;
				} else {
					LHandle = 0;
				}
				if (object.Equals(Sender, LargeImages)) {
					SetImageList(LHandle, LVSIL_NORMAL);
				} else if (object.Equals(Sender, SmallImages)) {
					SetImageList(LHandle, LVSIL_SMALL);
				} else if (object.Equals(Sender, StateImages)) {
					SetImageList(LHandle, LVSIL_STATE);
				}
			}
		}
		/// <summary>
		/// Reapplies checkbox states in Items order. When SaveChecks left a stream in bdn, one byte
		/// per item is read, and any nonzero byte means checked. Without a stream, each item's bcn
		/// value is used; SetCheckboxes fills it when checkboxes are switched off. The stream is
		/// released afterwards.
		/// </summary>
		internal void RestoreChecks() {
			byte LChoice = default(byte);
			for (int I = 0; I < Items.Count; I++) {
				if (bdn != null) {
					bdn.ReadBuffer(ref LChoice, 1);
					Items[I].Checked = LChoice != 0;
				} else {
					Items[I].Checked = Items[I].bcn;
				}
			}
			bdn.Free();
			bdn = null;
		}
		/// <summary>
		/// Writes one byte per item into bdn, 1 for checked and 0 otherwise. An existing stream is
		/// reused and truncated. Five items with the second and fourth checked give 0,1,0,1,0. The
		/// stream is rewound so RestoreChecks reads from the first item.
		/// </summary>
		internal void SaveChecks() {
			if (bdn == null) {
				bdn = new Elrevia.Vcl.Classes.TMemoryStream();
			} else {
				bdn.Size = 0;
			}
			for (int I = 0; I < Items.Count; I++) {
				bool LChoice = Items[I].Checked;
				bdn.WriteBuffer(LChoice ? (uint) 1 : (uint) 0, 1);
			}
			bdn.Position = 0;
		}
		/// <summary>
		/// This setter and the others below that call RecreateWnd store the value first, so
		/// CreateParams reads it when the window is rebuilt. Assigning the current value does
		/// nothing.
		/// </summary>
		internal void SetBorderStyle(Elrevia.Vcl.Forms.TBorderStyle Value) {
			if (BorderStyle != Value) {
				bcs = Value;
				RecreateWnd();
			}
		}
		internal void SetColumnClick(bool Value) {
			if (ColumnClick != Value) {
				bdb = Value;
				RecreateWnd();
			}
		}
		internal void SetColumnHeaders(bool Value) {
			if (Value != ShowColumnHeaders) {
				bdc = Value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// A non-null value is highlighted without clearing the previous target. Null clears
		/// whichever item DropTarget reports. Without a handle nothing changes.
		/// </summary>
		internal void SetDropTarget(TListItem Value) {
			if (HandleAllocated()) {
				if (Value != null) {
					Value.DropTarget = true;
				} else {
					Value = DropTarget;
					if (Value != null) {
						Value.DropTarget = false;
					}
				}
			}
		}
		/// <summary>
		/// Same pattern as SetDropTarget: null unfocuses the current ItemFocused, and nothing
		/// happens without a handle.
		/// </summary>
		internal void SetFocused(TListItem Value) {
			if (HandleAllocated()) {
				if (Value != null) {
					Value.Focused = true;
				} else {
					Value = ItemFocused;
					if (Value != null) {
						Value.Focused = false;
					}
				}
			}
		}
		internal void SetHideSelection(bool Value) {
			if (Value != HideSelection) {
				bdh = Value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// Copies the three settings into the existing bdg object instead of replacing it, so the
		/// control keeps its own TIconOptions. No window update is made here.
		/// </summary>
		internal void SetIconOptions(TIconOptions Value) {
			TIconOptions LOptions = bdg;
			LOptions.Arrangement = Value.Arrangement;
			LOptions.AutoArrange = Value.AutoArrange;
			LOptions.WrapText = Value.WrapText;
		}
		/// <summary>
		/// Ignored before the window exists; CreateWnd pushes every assigned image list once a
		/// handle is present.
		/// </summary>
		internal void SetImageList(int Value, int Flags) {
			if (HandleAllocated()) {
				CommCtrl.Unit.ListView_SetImageList(Handle, Value, Flags);
			}
		}
		/// <summary>
		/// Moves the change link bee from the old list to the new one, so ImageListChange hears
		/// only the current list. FreeNotification makes Notification clear the reference when the
		/// list is destroyed. Null puts 0 into the native normal-icon slot.
		/// </summary>
		internal void SetLargeImages(Elrevia.Vcl.ImgList.TCustomImageList Value) {
			if (!object.Equals(LargeImages, Value)) {
				if (LargeImages != null) {
					LargeImages.UnRegisterChanges(bee);
				}
				bcv = Value;
				if (LargeImages != null) {
					LargeImages.RegisterChanges(bee);
					LargeImages.FreeNotification(this);
					SetImageList(LargeImages.Handle, LVSIL_NORMAL);
				} else {
					SetImageList(0, LVSIL_NORMAL);
				}
				Invalidate();
			}
		}
		/// <summary>
		/// The value is stored in quavabex and, with a handle, passed to ListView_SetItemCount. An
		/// equal value is ignored.
		/// </summary>
		internal void SetAllocBy(int Value) {
			if (AllocBy != Value) {
				quavabex = Value;
				if (HandleAllocated()) {
					CommCtrl.Unit.ListView_SetItemCount(Handle, Value);
				}
			}
		}
		/// <summary>
		/// Assign copies the contents of Value into the existing collection, so the control keeps
		/// owning bdd and bdi.
		/// </summary>
		internal void SetItems(TListItems Value) => bdd.Assign(Value);
		internal void SetListColumns(TListColumns Value) => bdi.Assign(Value);
		/// <summary>
		/// Items are cleared while the old mode is still active. The window is then rebuilt,
		/// because CreateParams adds LVS_OWNERDATA only when a window is created.
		/// </summary>
		internal void SetOwnerData(bool Value) {
			if (bdk != Value) {
				Items.Clear();
				bdk = Value;
				RecreateWnd();
			}
		}
		internal void SetOwnerDraw(bool Value) {
			if (bdl != Value) {
				bdl = Value;
				RecreateWnd();
			}
		}
		internal void SetReadOnly(bool Value) {
			if (Value != ReadOnly) {
				bcu = Value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// Only repaints; the outlines come from DrawWorkAreas during WMPaint.
		/// </summary>
		internal void SetShowWorkAreas(bool Value) {
			r = Value;
			Invalidate();
		}
		/// <summary>
		/// Mirrors SetLargeImages, using change link bef and the LVSIL_SMALL slot.
		/// </summary>
		internal void SetSmallImages(Elrevia.Vcl.ImgList.TCustomImageList Value) {
			if (!object.Equals(Value, SmallImages)) {
				if (SmallImages != null) {
					SmallImages.UnRegisterChanges(bef);
				}
				bcw = Value;
				if (SmallImages != null) {
					SmallImages.RegisterChanges(bef);
					SmallImages.FreeNotification(this);
					SetImageList(SmallImages.Handle, LVSIL_SMALL);
				} else {
					SetImageList(0, LVSIL_SMALL);
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Sorts at once when the new type sorts by text (stText, stBoth), or by data with
		/// OnCompare assigned. stData without OnCompare, and any other type, leaves the order
		/// unchanged. Without a handle, AlphaSort does nothing.
		/// </summary>
		internal void SetSortType(TSortType Value) {
			if (SortType != Value) {
				bda = Value;
				if ((SortType == TSortType.stData || SortType == TSortType.stBoth) && get_OnCompare() != null || SortType == TSortType.stText || SortType == TSortType.stBoth) {
					AlphaSort();
				}
			}
		}
		/// <summary>
		/// A non-null value is added to the selection without clearing others. Null deselects:
		/// starting at the first selected item, it clears one item and moves on to the next
		/// selected one. SelCount is read once, when the loop starts, and bounds the number of
		/// passes, so three selected items take three passes.
		/// </summary>
		internal void SetSelected(TListItem Value) {
			if (Value != null) {
				Value.Selected = true;
			} else {
				Value = Selected;
				for (int I = SelCount; I > 0; I--) {
					if (Value != null) {
						Value.Selected = false;
						Value = GetNextItem(Value, TSearchDirection.sdAll, TItemStates.isSelected);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the other image-list setters, with change link beg and the LVSIL_STATE slot.
		/// Because a state list holds the checkbox images, checkbox states are saved before the
		/// change.
		/// </summary>
		internal void SetStateImages(Elrevia.Vcl.ImgList.TCustomImageList Value) {
			if (!object.Equals(StateImages, Value)) {
				if (StateImages != null) {
					StateImages.UnRegisterChanges(beg);
				}
				bcx = Value;
				// SaveChecks writes the current states into bdn before the native state list is
				// replaced.
				if (Checkboxes) {
					SaveChecks();
				}
				if (StateImages != null) {
					StateImages.RegisterChanges(beg);
					StateImages.FreeNotification(this);
					SetImageList(StateImages.Handle, LVSIL_STATE);
					if (Checkboxes) {
						RestoreChecks();
					}
				} else {
					// With no state list, checkboxes are switched off and on again. That runs
					// SetCheckboxes twice: the extended style is dropped and reapplied, and the
					// states saved above are read back from bdn by RestoreChecks.
					SetImageList(0, LVSIL_STATE);
					if (Checkboxes) {
						Checkboxes = false;
						Checkboxes = true;
					}
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Sets both the text background and the list background to the control's Color, converted
		/// with ColorToRGB so system colour values become plain RGB. A window handle is required.
		/// </summary>
		internal void SetTextBkColor(Elrevia.Vcl.Graphics.TColor Value) {
			CommCtrl.Unit.ListView_SetTextBkColor(Handle, (uint) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
			CommCtrl.Unit.ListView_SetBkColor(Handle, (uint) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
		}
		internal void SetTextColor(Elrevia.Vcl.Graphics.TColor Value)
			=> CommCtrl.Unit.ListView_SetTextColor(Handle, (uint) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Font.Color));
		/// <summary>
		/// Switching on reapplies saved states through RestoreChecks. Switching off copies each
		/// item's native check state into its bcn value, which RestoreChecks falls back on when no
		/// stream exists.
		/// </summary>
		internal void SetCheckboxes(bool Value) {
			if (bdw != Value) {
				bdw = Value;
				UpdateExtendedStyles();
				if (bdw) {
					RestoreChecks();
				} else {
					for (int I = 0; I < Items.Count; I++) {
						Items[I].bcn = CommCtrl.Unit.ListView_GetCheckState(Handle, Items[I].Index) != 0;
					}
				}
			}
		}
		/// <summary>
		/// This setter and the similar ones below only store the flag and rebuild the extended
		/// style word. Extended styles apply to a live window, so no recreation is needed.
		/// </summary>
		internal void SetFlatScrollBars(bool Value) {
			if (bdx != Value) {
				bdx = Value;
				UpdateExtendedStyles();
			}
		}
		internal void SetFullDrag(bool Value) {
			if (bdy != Value) {
				bdy = Value;
				UpdateExtendedStyles();
			}
		}
		internal void SetGridLines(bool Value) {
			if (bdz != Value) {
				bdz = Value;
				UpdateExtendedStyles();
			}
		}
		internal void SetHotTrack(bool Value) {
			if (bea != Value) {
				bea = Value;
				UpdateExtendedStyles();
			}
		}
		internal void SetHotTrackStyles(TListHotTrackStyles Value) {
			if (beb != Value) {
				beb = Value;
				UpdateExtendedStyles();
			}
		}
		internal void SetRowSelect(bool Value) {
			if (bec != Value) {
				bec = Value;
				UpdateExtendedStyles();
			}
		}
		/// <summary>
		/// With a handle the value goes straight to the control, and bed is left as it was, since
		/// GetHoverTime reads the control in that case. Before a handle exists, the value is kept
		/// in bed, and CreateWnd passes it on.
		/// </summary>
		internal void SetHoverTime(int Value) {
			if (Value != HoverTime) {
				if (HandleAllocated()) {
					CommCtrl.Unit.ListView_SetHoverTime(Handle, (uint) Value);
				} else {
					bed = Value;
				}
			}
		}
		/// <summary>
		/// Rebuilds the whole extended-style word from the stored flags each time, so a cleared
		/// flag drops its bit. Without a handle nothing happens, and CreateWnd calls this once the
		/// window exists.
		/// </summary>
		internal void UpdateExtendedStyles() {
			uint LStyle;
			Elrevia.Vcl.ImgList.TCustomImageList MsgImageList = null;
			if (HandleAllocated()) {
				if (StateImages != null) {
					MsgImageList = StateImages;
					StateImages = null;
				}
				// Sub-item images and info tips are set in every style word. Example: GridLines
				// plus HotTrackStyles [htHandPoint, htUnderlineHot] give 0x2 | 0x400 | 0x1 | 0x40
				// | 0x800 = 0xC43.
				LStyle = LVS_EX_SUBITEMIMAGES | LVS_EX_INFOTIP;
				if (bdw) {
					LStyle |= LVS_EX_CHECKBOXES;
				}
				if (bdz) {
					LStyle |= LVS_EX_GRIDLINES;
				}
				if (bea) {
					LStyle |= LVS_EX_TRACKSELECT;
				}
				if (bec) {
					LStyle |= LVS_EX_FULLROWSELECT;
				}
				if (bdx) {
					LStyle |= LVS_EX_FLATSB;
				}
				if (bdy) {
					LStyle |= LVS_EX_HEADERDRAGDROP;
				}
				if (r) {
					LStyle |= LVS_EX_MULTIWORKAREAS;
				}
				// htHandPoint selects one-click activation. Only without it does either underline
				// style select two-click activation; the underline bits themselves are added
				// independently.
				if ((beb & TListHotTrackStyles.htHandPoint) != 0) {
					LStyle |= LVS_EX_ONECLICKACTIVATE;
				} else if ((beb & (TListHotTrackStyles.htUnderlineCold | TListHotTrackStyles.htUnderlineHot)) != 0) {
					LStyle |= LVS_EX_TWOCLICKACTIVATE;
				}
				if ((beb & TListHotTrackStyles.htUnderlineHot) != 0) {
					LStyle |= LVS_EX_UNDERLINEHOT;
				}
				if ((beb & TListHotTrackStyles.htUnderlineCold) != 0) {
					LStyle |= LVS_EX_UNDERLINECOLD;
				}
				CommCtrl.Unit.ListView_SetExtendedListViewStyle(Handle, LStyle);
				// The state list was taken off through the StateImages property before the style
				// was set, and it is put back the same way. Both assignments run SetStateImages,
				// including its save and restore of checks when checkboxes are on.
				if (MsgImageList != null) {
					StateImages = MsgImageList;
				}
			}
		}
		/// <summary>
		/// True from the moment WMParentNotify captures the header window until HeaderWndProc
		/// handles its WM_NCDESTROY.
		/// </summary>
		internal bool HeaderAllocated()
			=> bdr != 0;
		/// <summary>
		/// Takes focus and resets bde and bdt before the inherited handler runs, so the checks
		/// afterwards reflect only this click. In automatic drag mode with multi-select, a click
		/// without Shift or Ctrl on a selected item begins a drag and returns. BeginDrag(false, -1)
		/// waits for the mouse to move by the default threshold, so a plain click still works.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(513)]
		public virtual void WMLButtonDown(ref Vcl.Messages.TWMMouse Message)
		{
			SetFocus();
			Elrevia.Vcl.Classes.TShiftState LShift = Forms.Unit.KeysToShiftState((ushort) Message.Keys);
			bde = false;
			bdt = -1;
			base.WMLButtonDown(ref Message);
			TListItem LItem;
			// The drag is considered only when bde is still clear after the inherited handler;
			// otherwise the branch below handles the click.
			if (DragMode == Elrevia.Vcl.Controls.TDragMode.dmAutomatic && MultiSelect && (LShift & Elrevia.Vcl.Classes.TShiftState.ssShift) == 0 && (LShift & Elrevia.Vcl.Classes.TShiftState.ssCtrl) == 0 && !bde) {
				LItem = GetItemAt(Message.XPos, Message.YPos);
				if (LItem != null && LItem.Selected) {
					BeginDrag(false, -1);
					return;
				}
			}
			// When bde is set, a button-up is built from the current cursor position in client
			// coordinates. Without a running drag it is sent to the control itself through Perform
			// and bde is cleared. During a drag it goes out with the handle of the window holding
			// capture.
			if (bde) {
				Types.TPoint LPos;
				Windows.Unit.GetCursorPos(out LPos);
				Types.TSmallPoint SmallPoint = Windows.Unit.PointToSmallPoint(ScreenToClient(LPos));
				if (!Dragging()) {
					Perform(WM_LBUTTONUP, 0, Windows.Unit.MakeLong((ushort) SmallPoint.X, (ushort) SmallPoint.Y));
					bde = false;
				} else {
					Unit.a(Windows.Unit.GetCapture(), WM_LBUTTONUP, 0, Windows.Unit.MakeLong((ushort) SmallPoint.X, (ushort) SmallPoint.Y));
				}
			} else if (DragMode == Elrevia.Vcl.Controls.TDragMode.dmAutomatic) {
				if (!MultiSelect || (LShift & Elrevia.Vcl.Classes.TShiftState.ssShift) == 0 && (LShift & Elrevia.Vcl.Classes.TShiftState.ssCtrl) == 0) {
					LItem = GetItemAt(Message.XPos, Message.YPos);
					if (LItem != null && LItem.Selected) {
						BeginDrag(false, -1);
					}
				}
			}
		}
		/// <summary>
		/// The inherited handler receives a plain TWMNotify rebuilt from the original message.
		/// Header notifications are handled afterwards, and only when they come from the header
		/// window kept in bdr.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(78)]
		public virtual void WMNotify(ref Vcl.CommCtrl.TWMNotifyLV Message)
		{
			Vcl.CommCtrl._HD_HITTESTINFO Info = new Vcl.CommCtrl._HD_HITTESTINFO();
			TListColumn Column;
			uint W;
			System.Text.StringBuilder S;
			Types.TPoint LPoint;
			Vcl.CommCtrl._HD_ITEM LItem;
			Vcl.Windows.tagNMHDR NMHdr;
			Vcl.CommCtrl.tagNMHEADER LHeader;
			Vcl.Messages.TWMNotify LMsg = new Vcl.Messages.TWMNotify(((Vcl.Messages.TMessageCracker)Message).OriginalMessage);
			base.WMNotify(ref LMsg);
			NMHdr = ((Vcl.Messages.TWMNotify) Message).NMHdr;
			if (HeaderAllocated() && NMHdr.hwndFrom == bdr) {
				switch (NMHdr.code) {
					// When a divider drag ends, the width is kept at or above MinWidth and, when
					// MaxWidth is positive, at or below MaxWidth. The result is written back into
					// the header's HD_ITEM and stored on the column. Example: MinWidth 40 and
					// MaxWidth 200 turn a drag to 250 into 200 and a drag to 30 into 40. A
					// MaxWidth of 0 sets no upper limit.
					case HDN_ENDTRACKW:
					case HDN_ENDTRACKA:
						{
							LHeader = Message.HDNotify;
							LItem = (Vcl.CommCtrl._HD_ITEM) System.Runtime.InteropServices.Marshal.PtrToStructure(LHeader.pitem, typeof(Vcl.CommCtrl._HD_ITEM));
							if ((LItem.Mask & HDI_WIDTH) != 0) {
								Column = FindColumn(LHeader.iItem);
								if ((int) Column.MinWidth >= LItem.cxy) {
									LItem.cxy = (int) Column.MinWidth;
								} else if ((int) Column.MaxWidth > 0 && (int) Column.MaxWidth <= LItem.cxy) {
									LItem.cxy = (int) Column.MaxWidth;
								}
								Column.Width = (TWidth) LItem.cxy;
							}
							System.Runtime.InteropServices.Marshal.StructureToPtr(LItem, LHeader.pitem, false);
							Message.HDNotify = LHeader;
							break;
						}
					case HDN_ENDDRAG:
						s = true;
						break;
					// A divider double-click lets the native control size the column; the
					// resulting width is read back into the column found by its native identifier.
					// Invalidate follows only when IsCustomDrawn reports a control-level pre-paint
					// handler.
					case HDN_DIVIDERDBLCLICKW:
					case HDN_DIVIDERDBLCLICKA:
						LHeader = Message.HDNotify;
						Column = FindColumn(LHeader.iItem);
						Column.Width = (TWidth) CommCtrl.Unit.ListView_GetColumnWidth(Handle, LHeader.iItem);
						if (!IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint)) {
							break;
						}
						Invalidate();
						break;
					// The message position comes from GetMessagePos, low word as x and high word
					// as y, in screen coordinates. Only a click landing on a child whose class is
					// SysHeader32 is hit-tested with HDM_HITTEST. A non-negative answer names the
					// header item whose column goes to ColRightClick, together with the client
					// point.
					case NM_RCLICK:
						LPoint = Types.Unit.Point((ushort) Windows.Unit.GetMessagePos(), Windows.Unit.HiWord(Windows.Unit.GetMessagePos()));
						W = Windows.Unit.ChildWindowFromPoint(Handle, ScreenToClient(LPoint));
						if (W != 0 && W != Handle) {
							S = new System.Text.StringBuilder(80);
							S.Length = Windows.Unit.GetClassName(W, S, S.Capacity);
							if (S.ToString() == "SysHeader32") {
								Info.Point = ScreenToClient(LPoint);
								if (Messages.Unit.SendStructMessage(W, HDM_HITTEST, 1, Info) >= 0) {
									ColRightClick(FindColumn(Info.Item), Info.Point);
								}
							}
						}
						break;
				}
			}
		}
		/// <summary>
		/// The first child that reports WM_CREATE while bdr is 0 is taken as the header. Its handle
		/// goes to bdr, its old procedure to bdq, and bdv.b, built from HeaderWndProc in the
		/// constructor, is installed in its place. HeaderWndProc clears bdr on WM_NCDESTROY, so a
		/// recreated header is captured again.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(528)]
		public virtual void WMParentNotify(ref Vcl.Messages.TWMParentNotify Message)
		{
			if (Message.Event == WM_CREATE && bdr == 0) {
				bdr = Message.ChildWnd;
				bdq = (System.IntPtr) Windows.Unit.GetWindowLong(bdr, GWL_WNDPROC);
				Windows.Unit.SetWindowLong(bdr, GWL_WNDPROC, bdv.b);
			}
			base.WMParentNotify(ref Message);
		}
		/// <summary>
		/// Work-area outlines are painted over the control's own drawing, only in vsIcon and
		/// vsSmallIcon and only while ShowWorkAreas is on.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(15)]
		public virtual void WMPaint(ref Vcl.Messages.TWMPaint Message)
		{
			base.WMPaint(ref Message);
			TViewStyle LStyle = ViewStyle;
			if (LStyle <= TViewStyle.vsSmallIcon && r) {
				DrawWorkAreas();
			}
		}
		/// <summary>
		/// With themes enabled, the whole client area is invalidated whenever the vertical position
		/// differs before and after the inherited scroll. Without themes, or with no change, only
		/// the inherited handling runs.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(277)]
		public virtual void WMVScroll(ref Vcl.Messages.TWMScroll Message)
		{
			int I1;
			if (Themes.Unit.ThemeServices().ThemesEnabled) {
				I1 = Windows.Unit.GetScrollPos(Handle, SB_VERT);
				base.WMVScroll(ref Message);
				if (I1 != Windows.Unit.GetScrollPos(Handle, SB_VERT)) {
					Windows.Unit.InvalidateRect(Handle, System.IntPtr.Zero, (Elrevia.Delphi.LongBool)1);
				}
			} else {
				base.WMVScroll(ref Message);
			}
		}
		/// <summary>
		/// Auto-size columns are recomputed only on real size changes (SWP_NOSIZE clear), only with
		/// a handle, and not while the component is being read from a stream.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(71)]
		public virtual void WMWindowPosChanged(ref Vcl.Messages.TWMWindowPosMsg Message)
		{
			if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csReading) == 0) {
				if ((Message.WindowPos.flags & SWP_NOSIZE) == 0 && HandleAllocated()) {
					DoAutoSize();
				}
			}
			base.WMWindowPosChanged(ref Message);
		}
		/// <summary>
		/// Owner-draw painting. The DC state is saved and the canvas locked and bound to the
		/// supplied DC with the control's font and brush. In finally the canvas is always unbound
		/// and unlocked and the DC restored, even if DrawItem throws. Result 1 reports that the
		/// item was drawn. Without a canvas the message is left untouched.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(48171)]
		public virtual void CNDrawItem(ref Vcl.Messages.TWMDrawItem Message)
		{
			int I;
			if (bcr != null) {
				Vcl.Windows.tagDRAWITEMSTRUCT DrawItemStruct = Message.DrawItemStruct;
				Vcl.Windows.TOwnerDrawState LState = (Vcl.Windows.TOwnerDrawState) (ushort) Elrevia.Delphi.Units.System.ConvertSet((ulong) (ushort) DrawItemStruct.itemState, 2, 0, 2, 0);
				I = Windows.Unit.SaveDC(DrawItemStruct.hDC);
				bcr.Lock();
				try {
					bcr.Handle = DrawItemStruct.hDC;
					bcr.Font = Font;
					bcr.Brush = Brush;
					// An itemID of uint.MaxValue, which is -1 as an unsigned value, names no item,
					// so only the rectangle is filled.
					if (DrawItemStruct.itemID == uint.MaxValue) {
						bcr.FillRect(DrawItemStruct.rcItem);
					} else {
						DrawItem(Items[(int) DrawItemStruct.itemID], DrawItemStruct.rcItem, LState);
					}
				}
				finally {
					bcr.Handle = 0;
					bcr.Unlock();
					Windows.Unit.RestoreDC(DrawItemStruct.hDC, I);
				}
				Message.Result = 1;
			}
		}
		/// <summary>
		/// With OnInfoTip assigned, the hint over an item shows the item's caption, possibly
		/// changed by OnInfoTip. The hint rectangle becomes the item's bounds converted corner by
		/// corner to screen coordinates. The hint is placed at the old cursor rectangle's top-left,
		/// moved by two system metrics, and is limited to the client width. Over empty space
		/// nothing is changed. Without OnInfoTip the inherited handler runs.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(45360)]
		public virtual void CMHintShow(ref Elrevia.Vcl.Controls.TCMHintInfo Message) {
			TListItem LItem;
			Types.TPoint LPoint;
			Types.TRect LOldRect;
			string LTip;
			Elrevia.Vcl.Controls.THintInfo LInfo;
			Types.TRect LNewRect;
			if (bfj != null) {
				LItem = GetItemAt(Message.HintInfo.CursorPos.X, Message.HintInfo.CursorPos.Y);
				if (LItem != null) {
					LInfo = Message.HintInfo;
					LTip = LItem.Caption;
					DoInfoTip(LItem, ref LTip);
					LOldRect = LItem.DisplayRect(TDisplayCode.drBounds);
					LPoint = ClientToScreen(LOldRect.TopLeft);
					LOldRect.Top = LPoint.Y;
					LOldRect.Left = LPoint.X;
					LPoint = ClientToScreen(LOldRect.BottomRight);
					LOldRect.Bottom = LPoint.Y;
					LOldRect.Right = LPoint.X;
					LNewRect = Message.HintInfo.CursorRect;
					LInfo.CursorRect = LOldRect;
					LInfo.HintStr = LTip;
					LInfo.HintPos = Types.Unit.Point(LNewRect.Left + Windows.Unit.GetSystemMetrics(13), LNewRect.Top + Windows.Unit.GetSystemMetrics(14));
					LInfo.HintMaxWidth = ClientWidth;
					Message.HintInfo = LInfo;
					Message.Result = 0;
				}
			}
			else {
				base.CMHintShow(ref Message);
			}
		}
		/// <summary>
		/// Outside design time the control takes focus first. When the message has no usable
		/// position, as with a menu opened from the keyboard, the menu is placed at the centre of
		/// the selected item's selection bounds, in screen coordinates. With nothing selected the
		/// position is left as it came.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(123)]
		public virtual void WMContextMenu(ref Vcl.Messages.TWMContextMenu Message)
		{
			if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) {
				SetFocus();
			}
			if (Types.Unit.InvalidPoint(Message.Pos) && Selected != null) {
				Message.Pos = Windows.Unit.PointToSmallPoint(ClientToScreen(Types.Unit.CenterPoint(Selected.DisplayRect(TDisplayCode.drSelectBounds))));
			}
			base.WMContextMenu(ref Message);
		}
		/// <summary>
		/// For a TStaticListAction, its Images and ItemIndex are copied over. With CheckDefaults,
		/// images are taken only when SmallImages is unset, and the index only when ItemIndex is
		/// not -1.
		/// </summary>
		protected internal override void ActionChange(object Sender, bool CheckDefaults) {
			base.ActionChange(Sender, CheckDefaults);
			if (Sender is Elrevia.Vcl.ListActns.TStaticListAction) {
				Elrevia.Vcl.ListActns.TStaticListAction LAction = Sender as Elrevia.Vcl.ListActns.TStaticListAction;
				if (!CheckDefaults || SmallImages == null) {
					SmallImages = LAction.Images;
				}
				if (!CheckDefaults || ItemIndex != -1) {
					ItemIndex = LAction.ItemIndex;
				}
			}
		}
		/// <summary>
		/// Change is the single LVIF_ value naming the changed field. Only text, image and state
		/// changes are offered to OnChanging; any other value, including a combination such as
		/// LVIF_TEXT | LVIF_IMAGE = 3, is allowed without asking.
		/// </summary>
		protected internal virtual bool CanChange(TListItem Item, int Change) {
			TItemChange ChangeType;
			bool Result = true;
			switch (Change) {
				case LVIF_TEXT:
					ChangeType = TItemChange.ctText;
					break;
				case LVIF_IMAGE:
					ChangeType = TItemChange.ctImage;
					break;
				case LVIF_STATE:
					ChangeType = TItemChange.ctState;
					break;
				default:
					return Result;
			}
			if (ber != null) {
				ber(this, Item, ChangeType, ref Result);
			}
			return Result;
		}
		protected internal virtual bool CanEdit(TListItem Item) {
			bool Result = true;
			if (bfg != null) {
				bfg(this, Item, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// Same mapping as CanChange; values other than the three single flags fire nothing.
		/// </summary>
		protected internal virtual void Change(TListItem Item, int Change) {
			TItemChange ChangeType;
			switch (Change) {
				case LVIF_TEXT:
					ChangeType = TItemChange.ctText;
					break;
				case LVIF_IMAGE:
					ChangeType = TItemChange.ctImage;
					break;
				case LVIF_STATE:
					ChangeType = TItemChange.ctState;
					break;
				default:
					return;
			}
			if (beq != null) {
				beq(this, Item, ChangeType);
			}
		}
		/// <summary>
		/// When widths are being scaled, each column width is scaled by M/D with MulDiv before the
		/// inherited scaling. A width of 150 with M = 144 and D = 96 becomes 225.
		/// </summary>
		protected internal override void ChangeScale(int M, int D) {
			if ((ScalingFlags & Elrevia.Vcl.Controls.TScalingFlags.sfWidth) != 0) {
				for (int I = 0; I < Columns.Count; I++) {
					Columns[I].Width = (TWidth) Windows.Unit.MulDiv((int) Columns[I].Width, M, D);
				}
			}
			base.ChangeScale(M, D);
		}
		protected internal virtual void ColClick(TListColumn Column) {
			if (bes != null) {
				bes(this, Column);
			}
		}
		protected internal virtual void ColRightClick(TListColumn Column, Types.TPoint Point) {
			if (beu != null) {
				beu(this, Column, Point);
			}
		}
		protected internal bool ColumnsShowing() {
			return ViewStyle == TViewStyle.vsReport;
		}
		/// <summary>
		/// The item class in Params, possibly replaced by OnCreateItemClass, builds the item for
		/// Items.
		/// </summary>
		protected internal virtual TListItem CreateListItem() {
			TListItem.mu Params = TListItem.mu.crq;
			if (bfm != null) {
				bfm(this, ref Params);
			}
			return Params.__n44d8890f883820620ec58307(Items) as TListItem;
		}
		protected internal virtual TListItems CreateListItems() {
			return new TListItems(this);
		}
		/// <summary>
		/// InitCommonControl registers the list-view classes before CreateSubClass bases the window
		/// on SysListView32. Each property is turned into style bits by indexing a table with the
		/// enum ordinal, or with 0 or 1 for a boolean. LVS_SHAREIMAGELISTS keeps the native control
		/// from destroying the image lists when the window goes, so the image-list components keep
		/// their handles.
		/// </summary>
		protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
			Unit.InitCommonControl(ICC_LISTVIEW_CLASSES);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "SysListView32");
			Params.Style = Params.Style | WS_CLIPCHILDREN | Unit.B[(byte) ViewStyle] | Unit.u[(byte) BorderStyle] | Unit.y[(byte) IconOptions.Arrangement] | Unit.v[ReadOnly ? 1 : 0] | Unit.w[MultiSelect ? 1 : 0] | Unit.x[HideSelection ? 1 : 0] | Unit.z[IconOptions.AutoArrange ? 1 : 0] | Unit.A[IconOptions.WrapText ? 1 : 0] | Unit.C[ShowColumnHeaders ? 1 : 0] | Unit.D[ColumnClick ? 1 : 0] | LVS_SHAREIMAGELISTS;
			if (bdk) {
				Params.Style = Params.Style | LVS_OWNERDATA;
			}
			if (bdl) {
				Params.Style = Params.Style | LVS_OWNERDRAWFIXED;
			}
			// With Ctl3D, new-style controls and a single border, the flat WS_BORDER is replaced
			// by the sunken WS_EX_CLIENTEDGE.
			if (Ctl3D && Controls.Unit.NewStyleControls && bcs == Elrevia.Vcl.Forms.TBorderStyle.bsSingle) {
				Params.Style = Params.Style & ~WS_BORDER;
				Params.ExStyle = Params.ExStyle | WS_EX_CLIENTEDGE;
			}
			// The class redraw styles are removed, so a size change does not invalidate the whole
			// window.
			Params.WindowClass.style = Params.WindowClass.style & ~(CS_VREDRAW | CS_HREDRAW);
		}
		/// <summary>
		/// Brings a new window back to the stored state: extended styles, colours, item count and
		/// hover time first. Then columns are rebuilt, every image list that has a handle is
		/// assigned to its slot, and auto-size widths are recomputed.
		/// </summary>
		protected internal override void CreateWnd() {
			base.CreateWnd();
			UpdateExtendedStyles();
			SetTextBkColor(Color);
			SetTextColor(Font.Color);
			SetAllocBy(AllocBy);
			HoverTime = bed;
			// When DestroyWnd left a stream in bdj, the component is read back with item updates
			// suspended. Columns is cleared first so streamed columns are not added twice.
			// Owner-data count comes from bem, check states from bdn, and columns from bdm when
			// that stream is present.
			if (bdj != null) {
				Items.BeginUpdate();
				p = true;
				try {
					Columns.Clear();
					// bdj is set to null once read, so only a later DestroyWnd can arm this
					// restore again.
					bdj.ReadComponent(this);
					bdj = null;
					if (OwnerData) {
						Items.Count = bem;
					}
					if (bdw) {
						RestoreChecks();
					}
					RestoreColumns(this);
					Font = Font;
				}
				finally {
					Items.EndUpdate();
					p = false;
				}
			}
			Columns.RebuildColumns();
			if (LargeImages != null && LargeImages.HandleAllocated()) {
				SetImageList(LargeImages.Handle, LVSIL_NORMAL);
			}
			if (SmallImages != null && SmallImages.HandleAllocated()) {
				SetImageList(SmallImages.Handle, LVSIL_SMALL);
			}
			if (StateImages != null && StateImages.HandleAllocated()) {
				SetImageList(StateImages.Handle, LVSIL_STATE);
			}
			DoAutoSize();
		}
		/// <summary>
		/// Result starts true. In the pre-paint stage OnCustomDraw (bew) is asked first, then
		/// OnAdvancedCustomDraw (ben) is asked at every stage. Both write the same Result, so the
		/// advanced handler sees, and can override, the simple handler's answer.
		/// </summary>
		protected internal virtual bool CustomDraw([System.Runtime.InteropServices.In] Types.TRect ARect, TCustomDrawStage Stage) {
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && bew != null) {
				bew(this, ARect, ref Result);
			}
			if (ben != null) {
				ben(this, ARect, Stage, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// Same order as CustomDraw, using OnCustomDrawItem (bex) and OnAdvancedCustomDrawItem
		/// (beo).
		/// </summary>
		protected internal virtual bool CustomDrawItem(TListItem Item, TCustomDrawState State, TCustomDrawStage Stage) {
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && bex != null) {
				bex(this, Item, State, ref Result);
			}
			if (beo != null) {
				beo(this, Item, State, Stage, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// Same order again, using OnCustomDrawSubItem (bey) and OnAdvancedCustomDrawSubItem (bep).
		/// </summary>
		protected internal virtual bool CustomDrawSubItem(TListItem Item, int SubItem, TCustomDrawState State, TCustomDrawStage Stage) {
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && bey != null) {
				bey(this, Item, SubItem, State, ref Result);
			}
			if (bep != null) {
				bep(this, Item, SubItem, State, Stage, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// bcm is set before Item.Delete. Any later call for the same item, including one made
		/// while Item.Delete runs, returns at once, so OnDeletion fires once per item. A null item
		/// is ignored.
		/// </summary>
		protected internal virtual void Delete(TListItem Item) {
			if (Item != null && !Item.bcm) {
				if (bfd != null) {
					bfd(this, Item);
				}
				Item.bcm = true;
				Item.Delete();
			}
		}
		/// <summary>
		/// Before the window goes, the component is streamed into bdj, which is created or
		/// truncated. The owner-data item count and the checkbox states are saved too, while the
		/// window still exists, so CreateWnd can restore them into the next window.
		/// </summary>
		protected internal override void DestroyWnd() {
			if (bdj == null) {
				bdj = new Elrevia.Vcl.Classes.TMemoryStream();
			} else {
				bdj.Size = 0;
			}
			if (OwnerData) {
				bem = Items.Count;
			}
			bdj.WriteComponent(this);
			bdj.Position = 0;
			if (bdw) {
				SaveChecks();
			}
			base.DestroyWnd();
		}
		/// <summary>
		/// Ends the drag on the image list bcy and forgets the remembered drop target.
		/// </summary>
		protected internal override void DoEndDrag(object Target, int X, int Y) {
			base.DoEndDrag(Target, X, Y);
			bcy.EndDrag();
			bdu = null;
		}
		/// <summary>
		/// Builds the drag image for the dragged item. That is the index in bdt when one was
		/// recorded, otherwise the item under the cursor; bdt is reset to -1 either way. The native
		/// image goes into bcy with a hotspot at the cursor's offset inside the item: cursor (30,
		/// 45) over bounds starting at (10, 40) gives (20, 5). No item, or a zero image handle,
		/// leaves bcy unchanged.
		/// </summary>
		protected internal override void DoStartDrag(ref Elrevia.Vcl.Controls.TDragObject DragObject) {
			base.DoStartDrag(ref DragObject);
			bdu = null;
			TListItem LItem;
			Types.TPoint LPoint;
			Windows.Unit.GetCursorPos(out LPoint);
			LPoint = ScreenToClient(LPoint);
			if (bdt != -1) {
				LItem = Items[bdt];
			} else {
				LItem = null;
			}
			bdt = -1;
			if (LItem == null) {
				LItem = GetItemAt(LPoint.X, LPoint.Y);
			}
			Types.TPoint LItemPoint = default(Types.TPoint);
			if (LItem != null) {
				int LHandle;
				LHandle = CommCtrl.Unit.ListView_CreateDragImage(Handle, LItem.Index, ref LItemPoint);
				if (LHandle != 0) {
					Elrevia.Vcl.Controls.TDragImageList LImageList;
					LImageList = bcy;
					LImageList.Handle = LHandle;
					Types.TRect LRect = LItem.DisplayRect(TDisplayCode.drBounds);
					LImageList.SetDragImage(0, LPoint.X - LRect.Left, LPoint.Y - LRect.Top);
				}
			}
		}
		protected internal virtual void DoInfoTip(TListItem Item, ref string InfoTip) {
			if (bfj != null) {
				bfj(this, Item, ref InfoTip);
			}
		}
		/// <summary>
		/// Text flags are refreshed before drawing. Without OnDrawItem the item is drawn plainly:
		/// the rectangle is filled with the current brush and the caption is written 2 pixels in
		/// from the left edge.
		/// </summary>
		protected internal virtual void DrawItem(TListItem Item, Types.TRect Rect, Windows.TOwnerDrawState State) {
			(bcr as Elrevia.Vcl.Controls.TControlCanvas).UpdateTextFlags();
			if (bfe != null) {
				bfe(this, Item, Rect, State);
			} else {
				bcr.FillRect(Rect);
				bcr.TextOut(Rect.Left + 2, Rect.Top, Item.Caption);
			}
		}
		/// <summary>
		/// The new text is read from pszText, OnEdited may change it, and the caption is written
		/// only when GetItem found an item.
		/// </summary>
		protected internal virtual void Edit([System.Runtime.InteropServices.In] Vcl.CommCtrl.tagLVITEM Item) {
			TListItem LItem;
			string S = System.Runtime.InteropServices.Marshal.PtrToStringAuto(Item.pszText);
			LItem = GetItem(Item);
			if (bff != null) {
				bff(this, LItem, ref S);
			}
			if (LItem != null) {
				LItem.Caption = S;
			}
		}
		/// <summary>
		/// MouseUp is suppressed only when bde is set and the button is released over empty space.
		/// </summary>
		protected internal override void MouseUp(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y) {
			if (GetItemAt(X, Y) != null || bde == false) {
				base.MouseUp(Button, Shift, X, Y);
			}
		}
		/// <summary>
		/// The result tells whether an OnData handler was there to call, not what it filled in.
		/// </summary>
		protected internal virtual bool OwnerDataFetch(TListItem Item, TItemRequest Request) {
			if (bez != null) {
				bez(this, Item);
				return true;
			} else {
				return false;
			}
		}
		/// <summary>
		/// Returns -1, meaning no match, unless OnDataFind sets Result.
		/// </summary>
		protected internal virtual int OwnerDataFind(TItemFind Find, [System.Runtime.InteropServices.In] string FindString, [System.Runtime.InteropServices.In] Types.TPoint FindPosition, object FindData, int StartIndex, TSearchDirection Direction, bool Wrap) {
			int Result = -1;
			if (bfa != null) {
				bfa(this, Find, FindString, FindPosition, FindData, StartIndex, Direction, Wrap, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// As with OwnerDataFetch, the result only tells whether a handler existed; the same holds
		/// for OwnerDataStateChange below.
		/// </summary>
		protected internal virtual bool OwnerDataHint(int StartIndex, int EndIndex) {
			if (bfb != null) {
				bfb(this, StartIndex, EndIndex);
				return true;
			} else {
				return false;
			}
		}
		protected internal virtual bool OwnerDataStateChange(int StartIndex, int EndIndex, TItemStates OldState, TItemStates NewState) {
			if (bfc != null) {
				bfc(this, StartIndex, EndIndex, OldState, NewState);
				return true;
			} else {
				return false;
			}
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Controls.TControlActionLinkClass))]
		protected internal override Elrevia.Vcl.Controls.TControlActionLink.gc GetActionLinkClass() =>
			TListViewActionLink.ne.csa;
		protected internal int GetItemIndex(TListItem Value) {
			int I;
			int Result = -1;
			for (I = 0; I < Items.Count; I++) {
				if (object.Equals(Items[I], Value)) {
					break;
				}
			}
			if (I < Items.Count) {
				Result = I;
			}
			return Result;
		}
		/// <summary>
		/// ItemIndex is the index of the first selected item, or -1 when nothing is selected.
		/// </summary>
		protected internal override int GetItemIndex() {
			int Result = -1;
			if (Selected != null) {
				Result = Selected.Index;
			}
			return Result;
		}
		protected internal override int GetSelCount() {
			return (int) CommCtrl.Unit.ListView_GetSelectedCount(Handle);
		}
		protected internal virtual void InsertItem(TListItem Item) {
			if (bfk != null) {
				bfk(this, Item);
			}
		}
		/// <summary>
		/// Tells whether any handler would run for the target at the stage, matching CustomDraw*.
		/// The simple OnCustomDraw* events fire only at pre-paint, so they count only there. dtItem
		/// also counts sub-item handlers, and the control target counts every handler.
		/// </summary>
		protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage) {
			if (Stage == TCustomDrawStage.cdPrePaint) {
				switch (Target) {
					case TCustomDrawTarget.dtSubItem:
						return bey != null || bep != null;
					case TCustomDrawTarget.dtItem:
						return bex != null || beo != null || bey != null || bep != null;
					default:
						return bew != null || ben != null || bex != null || beo != null || bey != null || bep != null;
				}
			} else {
				switch (Target) {
					case TCustomDrawTarget.dtSubItem:
						return bep != null;
					case TCustomDrawTarget.dtItem:
						return beo != null || bep != null;
					default:
						return ben != null || beo != null || bep != null;
				}
			}
		}
		/// <summary>
		/// Image lists being removed are cleared through their setters. That unregisters the change
		/// link and empties the native slot.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
			base.Notification(AComponent, Operation);
			if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove) {
				if (object.Equals(AComponent, LargeImages)) {
					LargeImages = null;
				}
				if (object.Equals(AComponent, SmallImages)) {
					SmallImages = null;
				}
				if (object.Equals(AComponent, StateImages)) {
					StateImages = null;
				}
			}
		}
		/// <summary>
		/// A negative value deselects only the first selected item. A non-negative value selects
		/// that item without clearing others, and Items' indexer decides what happens outside the
		/// range.
		/// </summary>
		protected internal override void SetItemIndex([System.Runtime.InteropServices.In] int Value) {
			if (Value < 0) {
				if (Selected != null) {
					Selected.Selected = false;
				}
			} else {
				Items[Value].Selected = true;
			}
		}
		protected internal override void SetMultiSelect(bool Value) {
			if (Value != MultiSelect) {
				bcz = Value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// The view style is the LVS_TYPEMASK field of the window style, so on a live window it is
		/// swapped in place instead of recreating the window. The low two bits are cleared and the
		/// table value for the new style is OR-ed in. Columns are then reapplied, and icon styles
		/// are re-arranged by the IconOptions arrangement.
		/// </summary>
		protected internal virtual void SetViewStyle(TViewStyle Value) {
			int LFlags;
			TViewStyle LStyle;
			if (Value != bct) {
				bct = Value;
				if (HandleAllocated()) {
					LFlags = Windows.Unit.GetWindowLong(Handle, GWL_STYLE);
					LFlags = LFlags & ~LVS_TYPEMASK;
					LFlags = LFlags | (int) Unit.B[(byte) bct];
					Windows.Unit.SetWindowLong(Handle, GWL_STYLE, LFlags);
					UpdateColumns();
					LStyle = ViewStyle;
					if (LStyle <= TViewStyle.vsSmallIcon) {
						if (IconOptions.Arrangement == TIconArrangement.iaTop) {
							Arrange(TListArrangement.arAlignTop);
						} else {
							Arrange(TListArrangement.arAlignLeft);
						}
					}
				}
			}
		}
		/// <summary>
		/// Pushes one column's caption, alignment, image and width to the native control,
		/// addressing the native column by bfz, not by AnIndex. Nothing is done without a handle.
		/// </summary>
		protected internal void UpdateColumn(int AnIndex) {
			TListColumn LColumn;
			Elrevia.Vcl.Classes.TAlignment LAlignment;
			Vcl.CommCtrl.tagLVCOLUMN LItem = new Vcl.CommCtrl.tagLVCOLUMN();
			if (HandleAllocated()) {
				LColumn = Columns[AnIndex];
				LItem.mask = LVCF_FMT | LVCF_TEXT | LVCF_IMAGE;
				LItem.iImage = LColumn.bfx;
				// The caption is copied to unmanaged memory for the native call and freed in
				// finally, even if the call throws.
				LItem.pszText = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(LColumn.Caption);
				try {
					LAlignment = (Elrevia.Vcl.Classes.TAlignment) LColumn.Alignment;
					// The column at Index 0 is always left-aligned. Other columns take their
					// format from a table indexed by right-to-left reading and alignment.
					if (LColumn.Index != 0) {
						LItem.fmt = Unit.dcz[UseRightToLeftAlignment() ? 1 : 0, (byte) LAlignment];
					} else {
						LItem.fmt = LVCFMT_LEFT;
					}
					if (LColumn.bfx != -1) {
						LItem.fmt = LItem.fmt | LVCFMT_IMAGE | LVCFMT_COL_HAS_IMAGES;
					} else {
						LItem.mask = LItem.mask & ~LVCF_IMAGE;
					}
					// A WidthType above LVSCW_AUTOSIZE (-1) is a fixed width, sent together with
					// the column. A value of -1 or below is an autosize code, applied after the
					// column is set: in vsList to all columns at once, and in vsReport only to
					// this column and only without owner data.
					if ((int) LColumn.WidthType > LVSCW_AUTOSIZE) {
						LItem.mask = LItem.mask | LVCF_WIDTH;
						LItem.cx = (int) LColumn.d;
						CommCtrl.Unit.ListView_SetColumn(Handle, Columns[AnIndex].bfz, LItem);
					} else {
						CommCtrl.Unit.ListView_SetColumn(Handle, Columns[AnIndex].bfz, LItem);
						if (ViewStyle == TViewStyle.vsList) {
							CommCtrl.Unit.ListView_SetColumnWidth(Handle, -1, (int) LColumn.WidthType);
						} else if (ViewStyle == TViewStyle.vsReport && !OwnerData) {
							CommCtrl.Unit.ListView_SetColumnWidth(Handle, Columns[AnIndex].bfz, (int) LColumn.WidthType);
						}
					}
				}
				finally {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(LItem.pszText);
				}
			}
		}
		protected internal void UpdateColumns() {
			if (HandleAllocated() && !s) {
				for (int I = 0; I < Columns.Count; I++) {
					UpdateColumn(I);
				}
			}
		}
		/// <summary>
		/// Outside design time, left presses and double-clicks in automatic drag mode, with no drag
		/// running, do not reach the inherited WndProc. Mouse messages meant for child controls are
		/// taken by IsControlMouseMsg. The rest are dispatched directly with csLButtonDown set, so
		/// WMLButtonDown applies its own drag rules.
		/// </summary>
		protected internal override void WndProc(ref Vcl.Messages.TMessage Message) {
			if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) {
				if (Message.Msg == WM_LBUTTONDOWN || Message.Msg == WM_LBUTTONDBLCLK) {
					if (!Dragging() && DragMode == Elrevia.Vcl.Controls.TDragMode.dmAutomatic) {
						Vcl.Messages.TWMMouse LMsg = new Vcl.Messages.TWMMouse(Message);
						if (IsControlMouseMsg(ref LMsg)) {
							return;
						}
						ControlState |= Elrevia.Vcl.Controls.TControlState.csLButtonDown;
						object LObject = Message as object;
						Dispatch(ref LObject);
						Message = LObject as Vcl.Messages.TMessage;
						return;
					}
				}
			}
			// While Items.bcq is true, WM_PAINT and WM_ERASEBKGND are dropped. Every other message
			// always reaches the inherited WndProc.
			if (Message.Msg != WM_PAINT && Message.Msg != WM_ERASEBKGND || !Items.bcq) {
				base.WndProc(ref Message);
			}
		}
		/// <summary>
		/// The properties below read the stored field directly and write through the matching Set
		/// method, so all side effects, such as recreating the window or native updates, stay in
		/// the setters.
		/// </summary>
		protected internal Elrevia.Vcl.Forms.TBorderStyle BorderStyle {
			get => bcs;
			set => SetBorderStyle(value);
		}
		protected internal TListColumns Columns {
			get => bdi;
			set => SetListColumns(value);
		}
		protected internal bool ColumnClick {
			get => bdb;
			set => SetColumnClick(value);
		}
		protected internal bool ReadOnly {
			get => bcu;
			set => SetReadOnly(value);
		}
		protected internal bool HideSelection {
			get => bdh;
			set => SetHideSelection(value);
		}
		protected internal TIconOptions IconOptions {
			get => bdg;
			set => SetIconOptions(value);
		}
		protected internal TListItems Items {
			get => bdd;
			set => SetItems(value);
		}
		protected internal bool stored_Items() => IsItemsStored();
		protected internal int AllocBy {
			get => quavabex;
			set => SetAllocBy(value);
		}
		protected internal int HoverTime {
			get => GetHoverTime();
			set => SetHoverTime(value);
		}
		protected internal Elrevia.Vcl.ImgList.TCustomImageList LargeImages {
			get => bcv;
			set => SetLargeImages(value);
		}
		protected internal bool MultiSelect {
			get => bcz;
			set => SetMultiSelect(value);
		}
		protected internal bool OwnerData {
			get => bdk;
			set => SetOwnerData(value);
		}
		protected internal bool OwnerDraw {
			get => bdl;
			set => SetOwnerDraw(value);
		}
		/// <summary>
		/// Each event holds a single handler. add replaces whatever is assigned instead of
		/// chaining. remove clears the field only when given the handler currently stored; removing
		/// any other delegate does nothing. Synchronized locks the instance around each accessor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
			=> ben;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDraw(TLVAdvancedCustomDrawEvent Value)
			=> ben = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVAdvancedCustomDrawEvent OnAdvancedCustomDraw {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnAdvancedCustomDraw(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnAdvancedCustomDraw() == value) {
					set_OnAdvancedCustomDraw(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
			=> beo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDrawItem(TLVAdvancedCustomDrawItemEvent Value)
			=> beo = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnAdvancedCustomDrawItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnAdvancedCustomDrawItem() == value) {
					set_OnAdvancedCustomDrawItem(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVAdvancedCustomDrawSubItemEvent get_OnAdvancedCustomDrawSubItem()
			=> bep;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDrawSubItem(TLVAdvancedCustomDrawSubItemEvent Value)
			=> bep = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVAdvancedCustomDrawSubItemEvent OnAdvancedCustomDrawSubItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnAdvancedCustomDrawSubItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnAdvancedCustomDrawSubItem() == value) {
					set_OnAdvancedCustomDrawSubItem(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVChangeEvent get_OnChange() => beq;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TLVChangeEvent Value) => beq = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVChangeEvent OnChange {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnChange(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnChange() == value) {
					set_OnChange(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVChangingEvent get_OnChanging() => ber;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnChanging(TLVChangingEvent Value) => ber = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVChangingEvent OnChanging {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnChanging(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnChanging() == value) {
					set_OnChanging(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVColumnClickEvent get_OnColumnClick() => bes;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnColumnClick(TLVColumnClickEvent Value) => bes = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVColumnClickEvent OnColumnClick {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnColumnClick(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnColumnClick() == value) {
					set_OnColumnClick(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnColumnDragged() => bet;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnColumnDragged(Classes.TNotifyEvent Value) => bet = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event Classes.TNotifyEvent OnColumnDragged {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnColumnDragged(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnColumnDragged() == value) {
					set_OnColumnDragged(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVColumnRClickEvent get_OnColumnRightClick() => beu;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnColumnRightClick(TLVColumnRClickEvent Value) => beu = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVColumnRClickEvent OnColumnRightClick {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnColumnRightClick(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnColumnRightClick() == value) {
					set_OnColumnRightClick(null);
				}
			}
		}
		/// <summary>
		/// Read by DefaultListViewSort for every comparison and by SetSortType to decide whether a
		/// data sort can run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVCompareEvent get_OnCompare() => bev;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCompare(TLVCompareEvent Value) => bev = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVCompareEvent OnCompare {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnCompare(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnCompare() == value) {
					set_OnCompare(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVCustomDrawEvent get_OnCustomDraw() => bew;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDraw(TLVCustomDrawEvent Value) => bew = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVCustomDrawEvent OnCustomDraw {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnCustomDraw(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnCustomDraw() == value) {
					set_OnCustomDraw(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVCustomDrawItemEvent get_OnCustomDrawItem() => bex;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDrawItem(TLVCustomDrawItemEvent Value) => bex = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVCustomDrawItemEvent OnCustomDrawItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnCustomDrawItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnCustomDrawItem() == value) {
					set_OnCustomDrawItem(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVCustomDrawSubItemEvent get_OnCustomDrawSubItem() => bey;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDrawSubItem(TLVCustomDrawSubItemEvent Value) => bey = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVCustomDrawSubItemEvent OnCustomDrawSubItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnCustomDrawSubItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnCustomDrawSubItem() == value) {
					set_OnCustomDrawSubItem(null);
				}
			}
		}
		/// <summary>
		/// Called by OwnerDataFetch to fill the shared owner-data item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVOwnerDataEvent get_OnData() => bez;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnData(TLVOwnerDataEvent Value) => bez = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVOwnerDataEvent OnData {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnData(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnData() == value) {
					set_OnData(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVOwnerDataFindEvent get_OnDataFind() => bfa;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDataFind(TLVOwnerDataFindEvent Value) => bfa = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVOwnerDataFindEvent OnDataFind {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnDataFind(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnDataFind() == value) {
					set_OnDataFind(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVOwnerDataHintEvent get_OnDataHint() => bfb;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDataHint(TLVOwnerDataHintEvent Value) => bfb = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVOwnerDataHintEvent OnDataHint {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnDataHint(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnDataHint() == value) {
					set_OnDataHint(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVOwnerDataStateChangeEvent get_OnDataStateChange() => bfc;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDataStateChange(TLVOwnerDataStateChangeEvent Value) => bfc = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVOwnerDataStateChangeEvent OnDataStateChange {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnDataStateChange(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnDataStateChange() == value) {
					set_OnDataStateChange(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVDeletedEvent get_OnDeletion() => bfd;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDeletion(TLVDeletedEvent Value) => bfd = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVDeletedEvent OnDeletion {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnDeletion(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnDeletion() == value) {
					set_OnDeletion(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVDrawItemEvent get_OnDrawItem() => bfe;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDrawItem(TLVDrawItemEvent Value) => bfe = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVDrawItemEvent OnDrawItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnDrawItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnDrawItem() == value) {
					set_OnDrawItem(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVEditedEvent get_OnEdited() => bff;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnEdited(TLVEditedEvent Value) => bff = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVEditedEvent OnEdited {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnEdited(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnEdited() == value) {
					set_OnEdited(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVEditingEvent get_OnEditing() => bfg;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnEditing(TLVEditingEvent Value) => bfg = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVEditingEvent OnEditing {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnEditing(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnEditing() == value) {
					set_OnEditing(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVInfoTipEvent get_OnInfoTip() => bfj;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnInfoTip(TLVInfoTipEvent Value) => bfj = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVInfoTipEvent OnInfoTip {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnInfoTip(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnInfoTip() == value) {
					set_OnInfoTip(null);
				}
			}
		}
		/// <summary>
		/// Shares its delegate type with OnDeletion; InsertItem fires it with the new item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVDeletedEvent get_OnInsert() => bfk;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnInsert(TLVDeletedEvent Value) => bfk = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVDeletedEvent OnInsert {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnInsert(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnInsert() == value) {
					set_OnInsert(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVNotifyEvent get_OnGetImageIndex() => bfh;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetImageIndex(TLVNotifyEvent Value) => bfh = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVNotifyEvent OnGetImageIndex {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnGetImageIndex(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnGetImageIndex() == value) {
					set_OnGetImageIndex(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVSubItemImageEvent get_OnGetSubItemImage() => bfi;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetSubItemImage(TLVSubItemImageEvent Value) => bfi = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVSubItemImageEvent OnGetSubItemImage {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnGetSubItemImage(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnGetSubItemImage() == value) {
					set_OnGetSubItemImage(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVSelectItemEvent get_OnSelectItem() => bfl;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnSelectItem(TLVSelectItemEvent Value) => bfl = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVSelectItemEvent OnSelectItem {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnSelectItem(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnSelectItem() == value) {
					set_OnSelectItem(null);
				}
			}
		}
		protected internal bool ShowColumnHeaders {
			get => bdc;
			set => SetColumnHeaders(value);
		}
		protected internal bool ShowWorkAreas {
			get => r;
			set => SetShowWorkAreas(value);
		}
		protected internal Elrevia.Vcl.ImgList.TCustomImageList SmallImages {
			get => bcw;
			set => SetSmallImages(value);
		}
		protected internal TSortType SortType {
			get => bda;
			set => SetSortType(value);
		}
		protected internal Elrevia.Vcl.ImgList.TCustomImageList StateImages {
			get => bcx;
			set => SetStateImages(value);
		}
		protected internal TViewStyle ViewStyle {
			get => bct;
			set => SetViewStyle(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal Elrevia.Vcl.ComCtrls.TLVCreateItemClassEvent get_OnCreateItemClass() => bfm;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCreateItemClass(TLVCreateItemClassEvent Value) => bfm = Value;
		[System.ComponentModel.Browsable(false)]
		protected internal event TLVCreateItemClassEvent OnCreateItemClass {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add => set_OnCreateItemClass(value);
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnCreateItemClass() == value) {
					set_OnCreateItemClass(null);
				}
			}
		}
		/// <summary>
		/// Setters run here before any window exists. Those that call RecreateWnd only store their
		/// values, and CreateParams reads them later. bdd is built through the virtual
		/// CreateListItems, so a descendant can supply its own collection.
		/// </summary>
		public TCustomListView(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = (ControlStyle & ~Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse) | Elrevia.Vcl.Controls.TControlStyle.csDisplayDragImage | Elrevia.Vcl.Controls.TControlStyle.csReflector;
			Width = 250;
			Height = 150;
			BorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
			ViewStyle = TViewStyle.vsIcon;
			ParentColor = false;
			TabStop = true;
			HideSelection = true;
			ShowColumnHeaders = true;
			ColumnClick = true;
			// The canvas is bound to this control, and CNDrawItem later binds it to each
			// owner-draw DC in turn.
			bcr = new Elrevia.Vcl.Controls.TControlCanvas();
			(bcr as Elrevia.Vcl.Controls.TControlCanvas).Control = this;
			bdt = -1;
			bdi = new TListColumns(this);
			bdd = CreateListItems();
			// bei is the single reusable item that GetItem refills for owner-data requests.
			bei = CreateListItem();
			bdg = new TIconOptions(this);
			bej = new TWorkAreas(this, TWorkArea.nc.cry);
			r = false;
			s = false;
			bem = 0;
			bed = -1;
			bcy = new Elrevia.Vcl.Controls.TDragImageList(32, 32, default(Elrevia.Vcl.ImgList.TImageType));
			bdv = new TLVInstances();
			// Object instances turn EditWndProc and HeaderWndProc into raw window procedures that
			// SetWindowLong can install; Dispose releases both.
			bdv.a = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(new Elrevia.Vcl.WinUtils.TWndMethod(EditWndProc));
			bdv.b = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(new Elrevia.Vcl.WinUtils.TWndMethod(HeaderWndProc));
			// Three change links, one per image list, all route to ImageListChange, which tells
			// them apart by Sender.
			bee = new Elrevia.Vcl.ImgList.TChangeLink();
			bee.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(ImageListChange));
			bef = new Elrevia.Vcl.ImgList.TChangeLink();
			bef.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(ImageListChange));
			beg = new Elrevia.Vcl.ImgList.TChangeLink();
			beg.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(ImageListChange));
		}
		/// <summary>
		/// Disposed_ makes a second call do nothing. The window is destroyed before the members it
		/// uses are freed.
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				if (HandleAllocated()) {
					DestroyWindowHandle();
				}
				bcy.Dispose();
				bdi.Free();
				bei.Free();
				bdd.Free();
				bdg.Free();
				bdj.Free();
				bdm.Free();
				bdn.Free();
				bej.Free();
				// If the header is still known, its original window procedure is restored before
				// the instance in bdv.b is freed.
				if (bdr != 0) {
					Windows.Unit.SetWindowLong(bdr, GWL_WNDPROC, (int) bdq);
				}
				if (bdv != null) {
					if (bdv.a != null) {
						Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(bdv.a);
						bdv.a = null;
					}
					if (bdv.b != null) {
						Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(bdv.b);
						bdv.b = null;
					}
					System.GC.SuppressFinalize(bdv);
					object TempObject = bdv as object;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObject);
					bdv = TempObject as TLVInstances;
				}
				bee.Free();
				bef.Free();
				beg.Free();
				bcr.Free();
				bcr = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override void AddItem(string Item, object AObject) {
			TListItem LItem = Items.Add();
			LItem.Caption = Item;
			LItem.Data = AObject;
		}
		/// <summary>
		/// Sorts through CustomSort with DefaultListViewSort; returns false without a handle.
		/// </summary>
		public bool AlphaSort() {
			if (HandleAllocated()) {
				return CustomSort(null, null);
			} else {
				return false;
			}
		}
		public void Arrange(TListArrangement Code) {
			CommCtrl.Unit.ListView_Arrange(Handle, (uint) Unit.dcy[(byte) Code]);
		}
		/// <summary>
		/// BeginUpdate and EndUpdate batch the removal, and finally keeps the update count balanced
		/// if Clear throws.
		/// </summary>
		public override void Clear() {
			bdd.BeginUpdate();
			try {
				bdd.Clear();
			}
			finally {
				bdd.EndUpdate();
			}
		}
		public override void ClearSelection() {
			for (int I = 0; I < Items.Count; I++) {
				Items[I].Selected = false;
			}
		}
		public override void CopySelection(Elrevia.Vcl.Controls.TCustomListControl Destination) {
			for (int I = 0; I < Items.Count; I++) {
				if (Items[I].Selected) {
					Destination.AddItem(Items[I].Caption, Items[I].Data);
				}
			}
		}
		/// <summary>
		/// Walks backwards, so deleting an item does not shift the indices still to be visited.
		/// With items 1 and 2 selected among 0..3, index 2 is deleted before index 1.
		/// </summary>
		public override void DeleteSelected() {
			Items.BeginUpdate();
			try {
				for (int I = Items.Count - 1; I >= 0; I--) {
					if (Items[I].Selected) {
						Delete(Items[I]);
					}
				}
			}
			finally {
				Items.EndUpdate();
			}
		}
		/// <summary>
		/// ListView_FindItem starts searching after the index it is given, so Inclusive steps
		/// StartIndex back by one. With StartIndex 5, Inclusive searches from item 5, otherwise
		/// from 6. Partial and Wrap add flag bits from tables. The search string lives in unmanaged
		/// memory only for the call and is freed in finally.
		/// </summary>
		public TListItem FindCaption(int StartIndex, string Value, bool Partial, bool Inclusive, bool Wrap) {
			int I;
			Vcl.CommCtrl.tagLVFINDINFO LRec = new Vcl.CommCtrl.tagLVFINDINFO();
			LRec.flags = (uint) (LVFI_STRING | Unit.dcv[Partial ? 1 : 0] | Unit.dcw[Wrap ? 1 : 0]);
			LRec.psz = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(Value);
			try {
				if (Inclusive) {
					StartIndex--;
				}
				I = CommCtrl.Unit.ListView_FindItem(Handle, StartIndex, LRec);
				if (I != -1) {
					return Items[I];
				} else {
					return null;
				}
			}
			finally {
				System.Runtime.InteropServices.Marshal.FreeHGlobal(LRec.psz);
			}
		}
		/// <summary>
		/// Managed linear search comparing Data with object.Equals. With 10 items and StartIndex 4,
		/// a non-inclusive search scans 5..9 and, with Wrap, then 0..3, so item 4 is never checked.
		/// An inclusive search scans 4..9, then 0..3.
		/// </summary>
		public TListItem FindData(int StartIndex, object Value, bool Inclusive, bool Wrap) {
			TListItem LTemp;
			TListItem Result = null;
			if (Inclusive) {
				StartIndex--;
			}
			for (int I = StartIndex + 1; I < Items.Count; I++) {
				LTemp = Items[I];
				if (LTemp != null && object.Equals(LTemp.Data, Value)) {
					return LTemp;
				}
			}
			if (Wrap) {
				if (Inclusive) {
					StartIndex++;
				}
				for (int I = 0; I < StartIndex; I++) {
					LTemp = Items[I];
					if (LTemp != null && object.Equals(LTemp.Data, Value)) {
						Result = LTemp;
						break;
					}
				}
			}
			return Result;
		}
		public override int GetCount() {
			return Items.Count;
		}
		/// <summary>
		/// Turns native hit flags into THitTests.
		/// </summary>
		public THitTests GetHitTestInfoAt(int X, int Y) {
			THitTests Result = default(THitTests);
			Vcl.CommCtrl.tagLVHITTESTINFO LHit = new Vcl.CommCtrl.tagLVHITTESTINFO();
			LHit.pt.X = X;
			LHit.pt.Y = Y;
			CommCtrl.Unit.ListView_HitTest(Handle, ref LHit);
			// LVHT_ABOVE has the same bit as LVHT_ONITEMSTATEICON (8), so htAbove also requires
			// the point to lie above the client area (Y < 0).
			if ((LHit.flags & LVHT_ABOVE) != 0 && Y < 0) {
				Result |= THitTests.htAbove;
			}
			if ((LHit.flags & LVHT_BELOW) != 0) {
				Result |= THitTests.htBelow;
			}
			if ((LHit.flags & LVHT_NOWHERE) != 0) {
				Result |= THitTests.htNowhere;
			}
			// When all three on-item bits are set, only htOnItem is reported. Otherwise each set
			// bit is reported separately, for example a label hit alone gives htOnLabel.
			if ((LHit.flags & LVHT_ONITEM) == LVHT_ONITEM) {
				Result |= THitTests.htOnItem;
			} else {
				if ((LHit.flags & LVHT_ONITEMICON) != 0) {
					Result |= THitTests.htOnIcon;
				}
				if ((LHit.flags & LVHT_ONITEMLABEL) != 0) {
					Result |= THitTests.htOnLabel;
				}
				if ((LHit.flags & LVHT_ONITEMSTATEICON) != 0) {
					Result |= THitTests.htOnStateIcon;
				}
			}
			if ((LHit.flags & LVHT_TOLEFT) != 0) {
				Result |= THitTests.htToLeft;
			}
			if ((LHit.flags & LVHT_TORIGHT) != 0) {
				Result |= THitTests.htToRight;
			}
			return Result;
		}
		/// <summary>
		/// Returns null without a handle, or when the hit test finds no item (-1).
		/// </summary>
		public TListItem GetItemAt(int X, int Y) {
			int I;
			TListItem Result = null;
			Vcl.CommCtrl.tagLVHITTESTINFO LInfo = new Vcl.CommCtrl.tagLVHITTESTINFO();
			if (HandleAllocated()) {
				LInfo.pt = Types.Unit.Point(X, Y);
				I = CommCtrl.Unit.ListView_HitTest(Handle, ref LInfo);
				if (I != -1) {
					Result = Items[I];
				}
			}
			return Result;
		}
		/// <summary>
		/// Searching from -1 covers the whole list; the direction is mapped to a key code through a
		/// table.
		/// </summary>
		public TListItem GetNearestItem(Types.TPoint Point, TSearchDirection Direction) {
			int I;
			Vcl.CommCtrl.tagLVFINDINFO LRec = new Vcl.CommCtrl.tagLVFINDINFO();
			LRec.flags = LVFI_NEARESTXY;
			LRec.pt = Point;
			LRec.vkDirection = (uint) Unit.dcx[(byte) Direction];
			I = CommCtrl.Unit.ListView_FindItem(Handle, -1, LRec);
			if (I != -1) {
				return Items[I];
			} else {
				return null;
			}
		}
		/// <summary>
		/// Builds LVNI flags from one direction value plus every requested state. The search starts
		/// after StartItem, or at the beginning when StartItem is null (-1). Example: sdAll with
		/// isSelected gives LVNI_SELECTED (2). Without a handle, the result is null.
		/// </summary>
		public TListItem GetNextItem(TListItem StartItem, TSearchDirection Direction, TItemStates States) {
			int I, LFlags;
			TListItem Result = null;
			if (HandleAllocated()) {
				LFlags = 0;
				switch (Direction) {
					case TSearchDirection.sdAbove:
						LFlags = LVNI_ABOVE;
						break;
					case TSearchDirection.sdBelow:
						LFlags = LVNI_BELOW;
						break;
					case TSearchDirection.sdLeft:
						LFlags = LVNI_TOLEFT;
						break;
					case TSearchDirection.sdRight:
						LFlags = LVNI_TORIGHT;
						break;
					case TSearchDirection.sdAll:
						LFlags = LVNI_ALL;
						break;
				}
				if (StartItem != null) {
					I = StartItem.Index;
				} else {
					I = -1;
				}
				if ((States & TItemStates.isCut) != 0) {
					LFlags |= LVNI_CUT;
				}
				if ((States & TItemStates.isDropHilited) != 0) {
					LFlags |= LVNI_DROPHILITED;
				}
				if ((States & TItemStates.isFocused) != 0) {
					LFlags |= LVNI_FOCUSED;
				}
				if ((States & TItemStates.isSelected) != 0) {
					LFlags |= LVNI_SELECTED;
				}
				I = CommCtrl.Unit.ListView_GetNextItem(Handle, I, (uint) LFlags);
				if (I != -1) {
					Result = Items[I];
				}
			}
			return Result;
		}
		/// <summary>
		/// Empty when there is no handle or when the native call returns 0.
		/// </summary>
		public string GetSearchString() {
			string Result = @"";
			string LSearch = default(string);
			if (HandleAllocated()) {
				if (CommCtrl.Unit.ListView_GetISearchString(Handle, ref LSearch) != 0) {
					Result = LSearch;
				}
			}
			return Result;
		}
		/// <summary>
		/// Counts as editing only when an edit control exists and is visible.
		/// </summary>
		public bool IsEditing() {
			uint hEdit;
			int Result;
			hEdit = CommCtrl.Unit.ListView_GetEditControl(Handle);
			if (hEdit == 0 || Windows.Unit.IsWindowVisible(hEdit) == 0) {
				Result = 0;
			} else {
				Result = 1;
			}
			return Result != 0;
		}
		public override void SelectAll() {
			for (int I = 0; I < Items.Count; I++) {
				Items[I].Selected = true;
			}
		}
		public void Scroll(int DX, int DY) {
			CommCtrl.Unit.ListView_Scroll(Handle, DX, DY);
		}
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.Graphics.TCanvas Canvas {
			get => bcr;
		}
		[System.ComponentModel.Browsable(false)]
		public bool Checkboxes {
			get => bdw;
			set => SetCheckboxes(value);
		}
		[System.Runtime.CompilerServices.IndexerName("Column")]
		[System.ComponentModel.Browsable(false)]
		public TListColumn this[int Index] {
			get => GetColumnFromIndex(Index);
		}
		[System.ComponentModel.Browsable(false)]
		public TListItem DropTarget {
			get => GetDropTarget();
			set => SetDropTarget(value);
		}
		[System.ComponentModel.Browsable(false)]
		public bool FlatScrollBars {
			get => bdx;
			set => SetFlatScrollBars(value);
		}
		[System.ComponentModel.Browsable(false)]
		public bool FullDrag {
			get => bdy;
			set => SetFullDrag(value);
		}
		[System.ComponentModel.Browsable(false)]
		public bool GridLines {
			get => bdz;
			set => SetGridLines(value);
		}
		/// <summary>
		/// The custom drag image is offered only when exactly one item is selected; otherwise null
		/// is returned.
		/// </summary>
		public override Elrevia.Vcl.Controls.TDragImageList GetDragImages() {
			if (SelCount == 1) {
				return bcy;
			} else {
				return null;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool HotTrack {
			get => bea;
			set => SetHotTrack(value);
		}
		[System.ComponentModel.Browsable(false)]
		public TListHotTrackStyles HotTrackStyles {
			get => beb;
			set => SetHotTrackStyles(value);
		}
		[System.ComponentModel.Browsable(false)]
		public TListItem ItemFocused {
			get => GetFocused();
			set => SetFocused(value);
		}
		[System.ComponentModel.Browsable(false)]
		public bool RowSelect {
			get => bec;
			set => SetRowSelect(value);
		}
		[System.ComponentModel.Browsable(false)]
		public int SelCount {
			get => GetSelCount();
		}
		[System.ComponentModel.Browsable(false)]
		public TListItem Selected {
			get => GetSelected();
			set => SetSelected(value);
		}
		/// <summary>
		/// The wrapper is allocated behind a GCHandle, and its integer value travels to
		/// SortCallback as the sort parameter. A null SortProc falls back to DefaultListViewSort.
		/// Returns false without a handle.
		/// </summary>
		public bool CustomSort(TLVCompareProc SortProc, [Elrevia.Vcl.Variant] object Data) {
			int LParam;
			bool Result = false;
			if (HandleAllocated()) {
				TLVCompareWrapper LWrapper = new TLVCompareWrapper();
				if (SortProc == null) {
					LWrapper.SortProc = new TLVCompareProc(DefaultListViewSort);
				} else {
					LWrapper.SortProc = SortProc;
				}
				LWrapper.Data = Data;
				// The handle is freed in finally even when sorting throws, so SortCallback may
				// only run during the ListView_SortItems call.
				LParam = (int) (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(LWrapper);
				try {
					Result = (int) CommCtrl.Unit.ListView_SortItems(Handle, new CommCtrl.PFNLVCOMPARE(SortCallback), LParam) != 0;
				}
				finally {
					System.Runtime.InteropServices.GCHandle LHandle = (System.Runtime.InteropServices.GCHandle) (System.IntPtr) LParam;
					LHandle.Free();
				}
			}
			return Result;
		}
		public int StringWidth(string S) {
			return CommCtrl.Unit.ListView_GetStringWidth(Handle, S);
		}
		public void UpdateItems(int FirstIndex, int LastIndex) {
			CommCtrl.Unit.ListView_RedrawItems(Handle, FirstIndex, LastIndex);
		}
		[System.ComponentModel.Browsable(false)]
		public TListItem TopItem {
			get => GetTopItem();
		}
		[System.ComponentModel.Browsable(false)]
		public Types.TPoint ViewOrigin {
			get => GetViewOrigin();
		}
		[System.ComponentModel.Browsable(false)]
		public int VisibleRowCount {
			get => GetVisibleRowCount();
		}
		[System.ComponentModel.Browsable(false)]
		public Types.TRect BoundingRect {
			get => GetBoundingRect();
		}
		[System.ComponentModel.Browsable(false)]
		public TWorkAreas WorkAreas {
			get => bej;
		}
		/// <summary>
		/// Rebuilds Columns from bdm only when that stream exists. ReadValue consumes the value
		/// marker in front of the collection, then the collection is read. bdm is set to null
		/// afterwards, so this runs once per saved stream.
		/// </summary>
		private static void RestoreColumns(TCustomListView ListView) {
			if (ListView.bdm != null) {
				ListView.Columns.Clear();
				Elrevia.Vcl.Classes.TReader LReader = new Elrevia.Vcl.Classes.TReader(ListView.bdm, 1024);
				try {
					LReader.ReadValue();
					LReader.ReadCollection(ListView.Columns);
				}
				finally {
					LReader.Free();
				}
				ListView.bdm = null;
			}
		}
		/// <summary>
		/// Reads the header's display order, a list of native column identifiers, and moves each
		/// matching column to that position. Order [2, 0, 1] gives the column with bfz 2 Index 0,
		/// bfz 0 Index 1 and bfz 1 Index 2. Updates are batched and OnColumnDragged fires after the
		/// moves.
		/// </summary>
		private static void UpdateColumnOrder(TCustomListView ListView) {
			int[] LOrder = new int[ListView.Columns.Count];
			CommCtrl.Unit.ListView_GetColumnOrderArray(ListView.Handle, ListView.Columns.Count, ref LOrder);
			ListView.bdi.BeginUpdate();
			try {
				for (int I = 0; I < ListView.bdi.Count; I++) {
					ListView.FindColumn(LOrder[I]).Index = I;
				}
				if (ListView.bet != null) {
					ListView.bet(ListView);
				}
			}
			finally {
				ListView.bdi.EndUpdate();
				ListView.s = false;
			}
		}
		/// <summary>
		/// Maps LVIF_ bits to TItemRequest flags one by one; mask 3 (text and image) gives irText
		/// and irImage.
		/// </summary>
		private static TItemRequest ConvertMask(int Mask) {
			TItemRequest Result = default(TItemRequest);
			if ((Mask & LVIF_TEXT) != 0) {
				Result |= TItemRequest.irText;
			}
			if ((Mask & LVIF_IMAGE) != 0) {
				Result |= TItemRequest.irImage;
			}
			if ((Mask & LVIF_PARAM) != 0) {
				Result |= TItemRequest.irParam;
			}
			if ((Mask & LVIF_STATE) != 0) {
				Result |= TItemRequest.irState;
			}
			if ((Mask & LVIF_INDENT) != 0) {
				Result |= TItemRequest.irIndent;
			}
			return Result;
		}
		/// <summary>
		/// Tests flags in priority order. Partial is checked before exact string because a partial
		/// search has both bits set: flags 10 (2 | 8) give ifPartialString. When no known bit is
		/// set, the result is ifData.
		/// </summary>
		private static TItemFind ConvertFlags(int Flags) {
			if ((Flags & LVFI_PARAM) != 0) {
				return TItemFind.ifData;
			} else if ((Flags & LVFI_PARTIAL) != 0) {
				return TItemFind.ifPartialString;
			} else if ((Flags & LVFI_STRING) != 0) {
				return TItemFind.ifExactString;
			} else if ((Flags & LVFI_NEARESTXY) != 0) {
				return TItemFind.ifNearest;
			} else {
				return TItemFind.ifData;
			}
		}
		/// <summary>
		/// Maps LVIS_ bits to TItemStates and ignores other bits; state 3 gives isFocused and
		/// isSelected.
		/// </summary>
		private static TItemStates ConvertStates(int State) {
			TItemStates Result = default(TItemStates);
			if ((State & LVIS_ACTIVATING) != 0) {
				Result |= TItemStates.isActivating;
			}
			if ((State & LVIS_CUT) != 0) {
				Result |= TItemStates.isCut;
			}
			if ((State & LVIS_DROPHILITED) != 0) {
				Result |= TItemStates.isDropHilited;
			}
			if ((State & LVIS_FOCUSED) != 0) {
				Result |= TItemStates.isFocused;
			}
			if ((State & LVIS_SELECTED) != 0) {
				Result |= TItemStates.isSelected;
			}
			return Result;
		}
	}
}
