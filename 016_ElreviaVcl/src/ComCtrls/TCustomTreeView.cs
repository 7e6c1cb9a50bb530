/*
 * Wraps a native tree-view control, turning its notifications into TTreeNode lookups and event
 * calls. It keeps its own ordered list of selected nodes on top of the control's single selection,
 * and index 0 of that list is the primary. Custom drawing runs through a shared, locked canvas.
 * The change timer can delay Change, and drag state is carried across CMDrag, DoDragOver and
 * DoStartDrag in dragNode and lastDropTarget. DestroyWnd writes nodes, expanded state, top item
 * and selection to a memory stream, and the next CreateWnd reads them back, so window recreation
 * keeps the tree.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TCustomTreeView : TWinControl
	{
		/// <summary>
		/// Hooked to the canvas font and brush only during an item prepaint in CNNotify. Any change
		/// the item handler makes to either sets the flag, which CNNotify then reads to decide
		/// whether colors and font must be handed to the control.
		/// </summary>
		internal void CanvasChanged(System.Object Sender)
		{
			this.canvasChanged = true;
		}

		/// <summary>
		/// Runs the base handler first, then passes the resolved RGB of Color to the control as its
		/// background.
		/// </summary>
		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			CommCtrl.Unit.TreeView_SetBkColor(base.Handle, (uint) Graphics.Unit.ColorToRGB(base.Color));
		}

		[MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			// The border is only read by CreateParams, so a single border needs a new window;
			// RecreateWnd goes through DestroyWnd and CreateWnd, which save and restore the nodes.
			if (this.borderStyle == TBorderStyle.bsSingle)
			{
				base.RecreateWnd();
			}
		}

		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			// Keeps the control's text color in step with Font.Color after the base handler has
			// applied the font change.
			base.CMFontChanged(ref Message);
			CommCtrl.Unit.TreeView_SetTextColor(base.Handle, (uint) Graphics.Unit.ColorToRGB(base.Font.Color));
		}

		[MessageMethod(45359)]
		public virtual void CMDrag(ref TCMDrag Message)
		{
			// The base handler runs first, so Message.Result already holds its accept or refuse
			// answer when dmDragMove passes it on to DoDragOver as CanDrop.
			base.CMDrag(ref Message);
			TDragRec dragRec;
			dragRec = Message.DragRec;
			switch (Message.DragMessage)
			{
				case TDragMessage.dmDragMove:
					TPoint pt;
					pt = base.ScreenToClient(dragRec.Pos);
					this.DoDragOver(dragRec.Source, pt.X, pt.Y, Message.Result != 0);
					break;
				case TDragMessage.dmDragLeave:
					// The drag image is hidden while the drop highlight is cleared and shown again
					// afterward. The old target is kept in lastDropTarget so GetDropTarget still
					// reports it, and so DoDragOver re-highlights it if the drag comes back to the
					// same node.
					dragRec.Source.HideDragImage();
					this.lastDropTarget = this.DropTarget;
					this.DropTarget = null;
					dragRec.Source.ShowDragImage();
					break;
				case TDragMessage.dmDragDrop:
					// A finished drop leaves no remembered target for GetDropTarget to fall back
					// to.
					this.lastDropTarget = null;
					break;
			}
		}

		[MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotifyTV Message)
		{
			TTreeNode node;
			tagNMTREEVIEW treeView;
			tagTVDISPINFO dispInfo;
			TPoint pt;
			TSmallPoint pos;
			// Each case lists two codes that get the same handling. Items from the notification
			// become nodes through GetNodeFromItem. Setting Result to 1 is how a refusal from a
			// Can* handler, or an active drag, is reported back to the control.
			switch (Message.NMHdr.code)
			{
				case -456:
				case -407:
					// Records that a drag began and on which node. WMLButtonDown checks dragged to
					// decide whether to call BeginDrag, and DoStartDrag uses dragNode to build the
					// drag image.
					this.dragged = true;
					this.dragNode = this.GetNodeFromItem(Message.NMTreeView.itemNew);
					break;
				case -459:
				case -410:
					dispInfo = Message.TVDispInfo;
					// An editor is refused while a drag is running or when CanEdit, and so
					// OnEditing, returns false.
					if (this.Dragging() || !this.CanEdit(this.GetNodeFromItem(dispInfo.item)))
					{
						Message.Result = 1;
					}
					if (Message.Result != 0)
					{
						break;
					}
					// Subclasses the edit window. The old window procedure must be read into
					// defEditProc before the swap, because EditWndProc forwards every message it
					// does not consume to defEditProc.
					this.editHandle = CommCtrl.Unit.TreeView_GetEditControl(Handle);
					this.defEditProc = (IntPtr) Windows.Unit.GetWindowLong(this.editHandle, -4);
					Windows.Unit.SetWindowLong(this.editHandle, -4, this.editInstance.get_Handle());
					break;
				case -460:
				case -411:
					dispInfo = Message.TVDispInfo;
					// Edit treats a null pszText as a cancelled edit and a non-null one as the new
					// text.
					this.Edit(dispInfo.item);
					break;
				case -454:
				case -405:
					// While manualNotify is set, this case and the next one fire no CanExpand,
					// CanCollapse, Expand or Collapse calls.
					if (this.manualNotify)
					{
						break;
					}
					treeView = Message.NMTreeView;
					node = this.GetNodeFromItem(treeView.itemNew);
					// Action 2 is checked with CanExpand and action 1 with CanCollapse. Any other
					// action value leaves Result as it came in.
					if (treeView.action == 2u && !this.CanExpand(node))
					{
						Message.Result = 1;
					}
					else if (treeView.action == 1u && !this.CanCollapse(node))
					{
						Message.Result = 1;
					}
					break;
				case -455:
				case -406:
					if (this.manualNotify)
					{
						break;
					}
					treeView = Message.NMTreeView;
					node = this.GetNodeFromItem(treeView.itemNew);
					// The same action values pick which after-event fires: 2 calls Expand, 1 calls
					// Collapse.
					if (treeView.action == 2u)
					{
						this.Expand(node);
					}
					else if (treeView.action == 1u)
					{
						this.Collapse(node);
					}
					break;
				case -450:
				case -401:
					treeView = Message.NMTreeView;
					// CanChange runs OnChanging; a false result asks the control to keep the old
					// selection.
					if (!this.CanChange(this.GetNodeFromItem(treeView.itemNew)))
					{
						Message.Result = 1;
					}
					break;
				case -451:
				case -402:
					treeView = Message.NMTreeView;
					// With a nonzero delay the timer is disabled and enabled again around storing
					// the node, which restarts its countdown, so only the last node reaches Change
					// through OnChangeTimer. Example: a 300 interval and three moves in quick
					// succession fire one Change, 300 after the last move, for the third node.
					// With interval 0, Change runs at once.
					if (this.FChangeTimer.Interval > 0u)
					{
						TTVChangeTimer changeTimer = this.FChangeTimer as TTVChangeTimer;
						changeTimer.Enabled = false;
						changeTimer.Node = this.GetNodeFromItem(treeView.itemNew);
						changeTimer.Enabled = true;
					}
					else
					{
						this.Change(this.GetNodeFromItem(treeView.itemNew));
					}
					break;
				case -458:
				case -409:
					treeView = Message.NMTreeView;
					// The node comes from itemOld. It is removed from the hash table and its
					// FNodeId zeroed before deletion, so no later lookup by that handle finds it.
					// The change timer is stopped so a pending Change cannot fire for it. During
					// DestroyWnd, stateChanging makes the node delete itself directly rather than
					// through Items.Delete.
					node = this.GetNodeFromItem(treeView.itemOld);
					if (node != null)
					{
						this.treeNodes.FNodeHashTable.Remove(node.FNodeId);
						node.FNodeId = IntPtr.Zero;
						this.FChangeTimer.Enabled = false;
						if (this.stateChanging)
						{
							node.Delete();
						}
						else
						{
							this.Items.Delete(node);
						}
					}
					break;
				case -453:
				case -404:
					dispInfo = Message.TVDispInfo;
					node = this.GetNodeFromItem(dispInfo.item);
					// Only when mask bit 1 is set does the control supply text, and it is copied
					// from pszText into the node.
					if (node != null && (dispInfo.item.mask & 1u) != 0u)
					{
						node.Text = Marshal.PtrToStringAuto(dispInfo.item.pszText);
					}
					break;
				case -452:
				case -403:
					dispInfo = Message.TVDispInfo;
					node = this.GetNodeFromItem(dispInfo.item);
					if (node != null)
					{
						// Text is truncated to leave room for the terminator. Example: cchTextMax
						// 5 and text "Branch" give count min(4, 6) = 4, so "Bran" plus "\0" is
						// written. Max(0, ...) turns a cchTextMax of 0, which would give -1, into
						// 0.
						if ((dispInfo.item.mask & 1u) != 0u)
						{
							String text = node.Text ?? String.Empty;
							Int32 count = System.Math.Max(0, System.Math.Min(dispInfo.item.cchTextMax - 1, text.Length));
							Byte[] bytes = Elrevia.Delphi.Units.System.PlatformBytesOf(text.Substring(0, count) + "\0");
							Marshal.Copy(bytes, 0, dispInfo.item.pszText, bytes != null ? bytes.Length : 0);
						}
						if ((dispInfo.item.mask & 2u) != 0u)
						{
							// GetImageIndex fires OnGetImageIndex first, so a handler can set
							// node.ImageIndex just before it is read.
							this.GetImageIndex(node);
							dispInfo.item.iImage = node.ImageIndex;
						}
						if ((dispInfo.item.mask & 32u) != 0u)
						{
							this.GetSelectedIndex(node);
							dispInfo.item.iSelectedImage = node.SelectedIndex;
						}
					}
					// dispInfo is a struct copy, so the filled image indexes only reach the
					// control once it is stored back into the message.
					Message.TVDispInfo = dispInfo;
					break;
				case -12:
				{
					// Dispose sets canvas to null, and after that custom draw notifications are
					// not handled.
					if (this.canvas == null)
					{
						break;
					}
					tagNMCUSTOMDRAWINFO customDraw = Message.NMCustomDraw;
					// The canvas stays locked for the whole notification, and the outer finally
					// always unlocks it, including on the early returns.
					this.canvas.Lock();
					try
					{
						Message.Result = 0;
						// The 65536 bit of the stage splits control-level stages, handled here,
						// from item-level stages, handled in the else branch.
						if ((customDraw.dwDrawStage & 65536u) == 0u)
						{
							TRect arect;
							arect = base.ClientRect;
							switch (customDraw.dwDrawStage)
							{
								// At the control prepaint stage, CustomDraw runs with the canvas
								// bound to the control's hdc. The handle is detached in finally,
								// so the canvas never keeps that hdc after the call.
								case 1:
									if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint))
									{
										Boolean allow;
										try
										{
											this.canvas.Handle = customDraw.hdc;
											this.canvas.Font = this.Font;
											this.canvas.Brush = this.Brush;
											allow = this.CustomDraw(arect, TCustomDrawStage.cdPrePaint);
										}
										finally
										{
											this.canvas.Handle = 0u;
										}
										// A refusal returns 4 at once, and no item-level flags are
										// requested for this paint.
										if (!allow)
										{
											Message.Result = 4;
											return;
										}
									}
									// Item-level notifications are asked for only for stages that
									// have handlers: 32 for item prepaint or preerase, 16 for
									// postpaint and 64 for posterase. These flags are ORed
									// together.
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPrePaint) || this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase))
									{
										Message.Result = Message.Result | 32;
									}
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
									{
										Message.Result = Message.Result | 16;
									}
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostErase))
									{
										Message.Result = Message.Result | 64;
									}
									break;
								case 2:
									// The other control stages have only advanced handlers, so
									// their results are ignored and Result stays 0.
									if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostPaint))
									{
										this.CustomDraw(arect, TCustomDrawStage.cdPostPaint);
									}
									break;
								case 3:
									if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPreErase))
									{
										this.CustomDraw(arect, TCustomDrawStage.cdPreErase);
									}
									break;
								case 4:
									if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostErase))
									{
										this.CustomDraw(arect, TCustomDrawStage.cdPostErase);
									}
									break;
							}
						}
						else
						{
							tagTVITEM item = new tagTVITEM();
							// dwItemSpec carries the item handle. With state left at 0,
							// GetNodeFromItem looks it up through Items.GetNode; an unknown item
							// returns with Result 0.
							item.hItem = (IntPtr)(long)(ulong)customDraw.dwItemSpec;
							node = this.GetNodeFromItem(item);
							if (node == null)
							{
								return;
							}
							Boolean paintImages = false;
							// uItemState is cut to its low 16 bits and read as the
							// TCustomDrawState set that the item handlers receive.
							TCustomDrawState itemState = (TCustomDrawState)(ushort)customDraw.uItemState;
							switch (customDraw.dwDrawStage)
							{
								case 65537:
									// A font created for an earlier item and still held in ourFont
									// is taken out of the hdc, replaced with the stock font it
									// displaced, and deleted before this item is drawn.
									if ((customDraw.dwDrawStage & 65538u) != 0u && this.ourFont != 0 && this.stockFont != 0)
									{
										Windows.Unit.SelectObject(customDraw.hdc, (uint) this.stockFont);
										Windows.Unit.DeleteObject((uint) this.ourFont);
										this.ourFont = 0;
										this.stockFont = 0;
									}
									try
									{
										this.canvas.Handle = customDraw.hdc;
										this.canvas.Font = this.Font;
										this.canvas.Brush = this.Brush;
										// When bit 1 of uItemState is set, highlight colors are
										// preset so the handler starts from the selected look.
										if ((customDraw.uItemState & 1u) != 0u)
										{
											this.canvas.Font.Color = TColor.clHighlightText;
											this.canvas.Brush.Color = TColor.clHighlight;
										}
										// The change hooks are attached after the presets and the
										// flag is cleared, so only changes made by the handler
										// count.
										this.canvas.Font.set_OnChange(new TNotifyEvent(this.CanvasChanged));
										this.canvas.Brush.set_OnChange(new TNotifyEvent(this.CanvasChanged));
										this.canvasChanged = false;
										Boolean allow = this.CustomDrawItem(node, itemState, TCustomDrawStage.cdPrePaint, ref paintImages);
										// A handler that clears PaintImages adds 65536 to Result.
										if (!paintImages)
										{
											Message.Result = Message.Result | 65536;
										}
										if (!allow)
										{
											Message.Result = Message.Result | 4;
										}
										else if (this.canvasChanged)
										{
											this.canvasChanged = false;
											this.canvas.Font.set_OnChange(null);
											this.canvas.Brush.set_OnChange(null);
											tagNMTVCUSTOMDRAW treeCustomDraw = Message.NMTVCustomDraw;
											treeCustomDraw.clrText = (uint) Graphics.Unit.ColorToRGB(this.canvas.Font.Color);
											treeCustomDraw.clrTextBk = (uint) Graphics.Unit.ColorToRGB(this.canvas.Brush.Color);
											Message.NMTVCustomDraw = treeCustomDraw;
											tagLOGFONT logFont;
											if (0 != Windows.Unit.GetObject(this.canvas.Font.Handle, Marshal.SizeOf(typeof(tagLOGFONT)), out logFont))
											{
												this.canvas.Handle = 0u;
												this.ourFont = (int) Windows.Unit.CreateFontIndirect(ref logFont);
												this.stockFont = (int) Windows.Unit.SelectObject(customDraw.hdc, (uint) this.ourFont);
												Message.Result = Message.Result | 2;
											}
										}
										// Postpaint for this item is requested only when an
										// advanced item handler exists.
										if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
										{
											Message.Result = Message.Result | 16;
										}
									}
									finally
									{
										this.canvas.Handle = 0u;
									}
									break;
								case 65538:
									// The later item stages reach only OnAdvancedCustomDrawItem,
									// and its results are ignored.
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
									{
										this.CustomDrawItem(node, itemState, TCustomDrawStage.cdPostPaint, ref paintImages);
									}
									break;
								case 65539:
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase))
									{
										this.CustomDrawItem(node, itemState, TCustomDrawStage.cdPreErase, ref paintImages);
									}
									break;
								case 65540:
									if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostErase))
									{
										this.CustomDrawItem(node, itemState, TCustomDrawStage.cdPostErase, ref paintImages);
									}
									break;
							}
						}
					}
					finally
					{
						this.canvas.Unlock();
					}
					break;
				}
				case -5:
					// With RightClickSelect, rClickNode is set only for the synchronous Perform,
					// so GetSelection, and so Selected, returns the right-clicked node while the
					// context menu is being handled. It is cleared again afterward.
					this.rClickNode = null;
					Windows.Unit.GetCursorPos(out pt);
					if (this.RightClickSelect)
					{
						// The cursor is converted twice: to client coordinates for the hit test,
						// and kept as screen coordinates for the packed lParam. MakeLong puts X in
						// the low 16 bits and Y in the high 16 bits.
						pos = Windows.Unit.PointToSmallPoint(this.ScreenToClient(pt));
						this.rClickNode = this.GetNodeAt(pos.X, pos.Y);
						pos = Windows.Unit.PointToSmallPoint(pt);
						this.Perform(123u, (int) this.Handle, Windows.Unit.MakeLong((ushort) pos.X, (ushort) pos.Y));
						this.rClickNode = null;
					}
					else
					{
						// Without RightClickSelect, message 48251 is posted instead. WndProc later
						// turns it into message 123, so the menu appears only after this
						// notification has returned.
						Windows.Unit.PostMessage(this.Handle, 48251u, (int) this.Handle, Windows.Unit.MakeLong((ushort) pt.X, (ushort) pt.Y));
					}
					Message.Result = 1;
					break;
			}
		}

		/// <summary>
		/// Called by the control for each comparison during TreeView_SortChildrenCB. Item values
		/// are node ids looked up in FNodeHashTable, and 0 gives null. Data is the GCHandle that
		/// CustomSort allocated around the wrapper, so this works only during that call; CustomSort
		/// frees the handle in its finally.
		/// </summary>
		internal Int32 SortCallBack(Int32 Item1, Int32 Item2, Int32 Data)
		{
			TTreeNode node1;
			if (Item1 != 0)
			{
				node1 = this.treeNodes.FNodeHashTable[(IntPtr) Item1] as TTreeNode;
			}
			else
			{
				node1 = null;
			}
			TTreeNode node2;
			if (Item2 != 0)
			{
				node2 = this.treeNodes.FNodeHashTable[(IntPtr) Item2] as TTreeNode;
			}
			else
			{
				node2 = null;
			}
			GCHandle gchandle = (GCHandle)(IntPtr) Data;
			TTVCompareWrapper tTVCompareWrapper = (TTVCompareWrapper)gchandle.Target;
			return tTVCompareWrapper.SortProc(node1, node2, tTVCompareWrapper.Data);
		}

		/// <summary>
		/// A null first node always sorts first (-1), even when both are null. When OnCompare is
		/// set it decides every pair where Node1 is non-null. Otherwise the two Text values go
		/// through CompareText, and a non-null node sorts after a null one (1).
		/// </summary>
		internal Int32 DefaultTreeViewSort(TTreeNode Node1, TTreeNode Node2, [Variant] System.Object Data)
		{
			Int32 result = 0;
			if (Node1 != null)
			{
				TTVCompareEvent compare = this.get_OnCompare();
				if (null != compare)
				{
					compare(Node1.TreeView, Node1, Node2, Data, ref result);
				}
				else if (Node2 != null)
				{
					result = Elrevia.Vcl.Units.SysUtils.CompareText(Node1.Text, Node2.Text);
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Window procedure for the subclassed edit control. Key down, char and key up messages go
		/// through DoKeyDown, DoKeyPress and DoKeyUp. When one of these returns true, the message
		/// is consumed: its result is copied back and defEditProc is not called. Four other message
		/// ids are routed to the tree's own WndProc. Exceptions go to Application.HandleException,
		/// so none leave the window procedure.
		/// </summary>
		internal void EditWndProc(ref TMessage Message)
		{
			try
			{
				TWMKey key;
				switch (Message.Msg)
				{
					case 256:
					case 260:
						key = new TWMKey(Message);
						if (this.DoKeyDown(ref key))
						{
							Message = Messages.Unit.UnwrapMessage(key);
							return;
						}
						break;
					case 258:
						key = new TWMKey(Message);
						if (this.DoKeyPress(ref key))
						{
							Message = Messages.Unit.UnwrapMessage(key);
							return;
						}
						break;
					case 257:
					case 261:
						key = new TWMKey(Message);
						if (this.DoKeyUp(ref key))
						{
							Message = Messages.Unit.UnwrapMessage(key);
							return;
						}
						break;
					case 48384:
					case 48386:
					case 48388:
					case 48390:
						this.WndProc(ref Message);
						return;
				}
				Message.Result = Windows.Unit.CallWindowProc(this.defEditProc, this.editHandle, (uint) Message.Msg, Message.WParam, Message.LParam);
			}
			catch
			{
				Forms.Unit.Application.HandleException(this);
			}
		}

		/// <summary>
		/// Highlights the node under the point when it differs from the current drop target, or
		/// when it is the node remembered on drag leave. Over empty space, the old highlight stays.
		/// Clearing lastDropTarget means the re-entry case fires only once.
		/// </summary>
		internal void DoDragOver(TDragObject Source, Int32 X, Int32 Y, Boolean CanDrop)
		{
			TTreeNode node = this.GetNodeAt(X, Y);
			if (node != null)
			{
				if (!object.Equals(node, this.DropTarget) || object.Equals(node, this.lastDropTarget))
				{
					this.lastDropTarget = null;
					Source.HideDragImage();
					node.DropTarget = true;
					Source.ShowDragImage();
				}
			}
		}

		internal void RemoveSelectionAt(Int32 Index)
		{
			// The node's selected bit is cleared before the list entry goes, and Index must be a
			// valid list position.
			this[Index].SetSelectedBit(false);
			this.selections.Delete(Index);
		}

		internal void AddSelection(TTreeNode Node, [DefaultParameterValue(0)] Int32 Index)
		{
			// Null or deleting nodes are ignored. No duplicate check is made, so callers test
			// IndexOf first. Index 0 makes the node primary.
			if (Node != null && !Node.Deleting)
			{
				this.selections.Insert(Index, Node);
				Node.SetSelectedBit(true);
			}
		}

		internal void SelectNode(TTreeNode Node, TShiftState Shift)
		{
			// The selecting flag blocks re-entry from selection changes made inside. Calls without
			// ssLeft do nothing, which is why Change and Select add ssLeft.
			if (!this.selecting && (Shift & TShiftState.ssLeft) != 0)
			{
				try
				{
					this.selecting = true;
					if ((Shift & TShiftState.ssShift) == 0)
					{
						// Any click without Shift drops the anchor, so the next Shift click starts
						// from the primary or from the focused node.
						this.shiftAnchor = null;
					}
					if (this.MultiSelect && Node != null)
					{
						if ((Shift & TShiftState.ssShift) != 0)
						{
							// The anchor falls back to the primary, and then to the first visible
							// focused node found by walking the visible order.
							if (this.shiftAnchor == null && this.selections.Count > 0)
							{
								this.shiftAnchor = this[0];
							}
							if (this.shiftAnchor == null)
							{
								TTreeNode node;
								node = this.Items.GetFirstNode();
								if (!node.IsVisible)
								{
									node = node.GetNextVisible();
								}
								while (node != null)
								{
									if (node.Focused)
									{
										this.shiftAnchor = node;
										break;
									}
									node = node.GetNextVisible();
								}
							}
							// Direction comes from absolute indexes. Example: anchor at 7 and
							// clicked node at 3 give backward true, so the range walks with
							// GetPrev or GetPrevVisible.
							Boolean backward = this.shiftAnchor != null && Node.AbsoluteIndex < this.shiftAnchor.AbsoluteIndex;
							if ((Shift & TShiftState.ssCtrl) != 0)
							{
								// Shift with Ctrl uses the two-argument overload, where earlier
								// picks are kept whenever msControlSelect is allowed.
								this.ShiftSelectNode(Node, backward);
							}
							else
							{
								this.ShiftSelectNode(Node, backward, true);
							}
						}
						else if ((Shift & TShiftState.ssCtrl) != 0)
						{
							this.ControlSelectNode(Node);
						}
						else if (this.selections.IndexOf(Node) != -1)
						{
							// A plain click on an already selected node keeps the whole selection
							// and only moves that node to index 0.
							if (!object.Equals(this.selections[0], Node))
							{
								this.selections.Remove(Node);
								this.AddSelection(Node, 0);
							}
						}
						else
						{
							this.SelectOnly(Node);
						}
					}
					else
					{
						this.SelectOnly(Node);
					}
					this.ValidateSelection();
				}
				finally
				{
					this.selecting = false;
				}
			}
		}

		/// <summary>
		/// Toggles Node in the list after making it the native selection. Without msControlSelect
		/// in the style, it selects only Node.
		/// </summary>
		internal void ControlSelectNode(TTreeNode Node)
		{
			if ((this.MultiSelectStyle & TMultiSelectStyle.msControlSelect) != 0)
			{
				if (!object.Equals(Node, this.Selected) && !(Node != null && Node.Deleting))
				{
					this.Selected = Node;
				}
				Int32 index = this.selections.IndexOf(Node);
				if (index != -1)
				{
					this.RemoveSelectionAt(index);
				}
				else
				{
					this.AddSelection(Node, 0);
				}
			}
			else
			{
				this.SelectOnly(Node);
			}
		}

		/// <summary>
		/// Builds range by walking from shiftAnchor toward Node, using visible nodes only under
		/// msVisibleOnly. If Node is never reached, range holds every node from the anchor to the
		/// end in that direction. Without an anchor, or when Node is the anchor, range stays empty
		/// and only Node ends up added or moved to index 0.
		/// </summary>
		internal void ShiftSelectNode(TTreeNode Node, Boolean Backward, [DefaultParameterValue(true)] Boolean Deselect)
		{
			if (Node != null && !Node.Deleting && (this.MultiSelectStyle & TMultiSelectStyle.msShiftSelect) != 0)
			{
				Int32 i;
				TTreeNode tTreeNode;
				TList range = new TList();
				TList toDeselect = new TList();
				try
				{
					tTreeNode = this.shiftAnchor;
					if (!object.Equals(tTreeNode, Node) && tTreeNode != null)
					{
						do
						{
							range.Add(tTreeNode);
							if (Backward)
							{
								if ((this.MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) != 0)
								{
									tTreeNode = tTreeNode.GetPrevVisible();
								}
								else
								{
									tTreeNode = tTreeNode.GetPrev();
								}
							}
							else if ((this.MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) != 0)
							{
								tTreeNode = tTreeNode.GetNextVisible();
							}
							else
							{
								tTreeNode = tTreeNode.GetNext();
							}
							if (object.Equals(tTreeNode, Node))
							{
								range.Add(tTreeNode);
								break;
							}
						}
						while (tTreeNode != null);
					}
					// With Deselect, each current selection outside range is removed, walking
					// backward so indexes stay valid.
					if (Deselect)
					{
						toDeselect.Assign(this.selections, TListAssignOp.laSrcUnique, range);
						if (toDeselect.Count > 0)
						{
							for (i = this.selections.Count - 1; i >= 0; i--)
							{
								if (toDeselect.IndexOf(this.selections[i]) != -1)
								{
									this.RemoveSelectionAt(i);
								}
							}
						}
					}
					// range is reduced to nodes not yet selected, and each is inserted at index 0,
					// which reverses walk order. Example: selections [A], anchor A, click C
					// forward: range [A, B, C] becomes [B, C], giving [B, A] and then [C, B, A].
					range.Assign(this.selections, TListAssignOp.laSrcUnique, null);
					for (i = 0; i < range.Count; i++)
					{
						this.AddSelection(range[i] as TTreeNode, 0);
					}
					// Node always ends as primary: it is moved from a later index to 0, or added
					// when missing.
					i = this.selections.IndexOf(Node);
					if (i > 0)
					{
						this.selections.Delete(i);
						this.selections.Insert(0, Node);
					}
					else if (i == -1)
					{
						this.AddSelection(Node, 0);
					}
				}
				finally
				{
					toDeselect.Free();
					range.Free();
				}
			}
			else
			{
				this.SelectOnly(Node);
			}
		}

		internal void ShiftSelectNode(TTreeNode Node, Boolean Backward)
		{
			// Deselect is true only when msControlSelect is absent from the style.
			this.ShiftSelectNode(Node, Backward, (this.MultiSelectStyle & TMultiSelectStyle.msControlSelect) == 0);
		}

		internal void SelectOnly(TTreeNode Node)
		{
			// Walks backward so removals do not shift unvisited indexes. Node itself is kept if it
			// is already in the list.
			for (Int32 i = this.selections.Count - 1; i >= 0; i--)
			{
				if (!object.Equals(this[i], Node))
				{
					this.RemoveSelectionAt(i);
				}
			}
			// A null Node clears the native selection through SetSelected. A deleting Node is
			// never made Selected.
			if (!object.Equals(Node, this.Selected) && !(Node != null && Node.Deleting))
			{
				this.Selected = Node;
			}
			// Node is added only when the list is empty, so a node that was already selected is
			// not added twice.
			if (Node != null && !Node.Deleting && this.selections.Count == 0)
			{
				this.AddSelection(Node, 0);
			}
		}

		internal Int32 GetChangeDelay()
		{
			// Interval is unsigned, so this cast is the inverse of the one in SetChangeDelay.
			return (Int32)this.FChangeTimer.Interval;
		}

		internal TTreeNode GetDropTarget()
		{
			TTreeNode tTreeNode = null;
			if (this.HandleAllocated())
			{
				// Falls back to lastDropTarget when the control has no highlighted node, so the
				// node left by dmDragLeave is still reported until the drop or the end of the
				// drag. Without a window handle the result is null.
				tTreeNode = this.Items.GetNode(CommCtrl.Unit.TreeView_GetDropHilite(Handle));
				if (tTreeNode == null)
				{
					tTreeNode = this.lastDropTarget;
				}
			}
			return tTreeNode;
		}

		internal Int32 GetIndent()
		{
			return (Int32)CommCtrl.Unit.TreeView_GetIndent(Handle);
		}

		internal TTreeNode GetNodeFromItem([In] tagTVITEM Item)
		{
			TTreeNode tTreeNode = null;
			if (null != this.Items)
			{
				// State bit 4 selects a direct hash-table lookup of hItem. Otherwise the lookup
				// goes through Items.GetNode. With no Items the result is null.
				if ((Item.state & 4u) != 0u)
				{
					tTreeNode = this.treeNodes.FNodeHashTable[Item.hItem] as TTreeNode;
				}
				else
				{
					tTreeNode = this.Items.GetNode(Item.hItem);
				}
			}
			return tTreeNode;
		}

		internal TTreeNode GetSelection()
		{
			if (this.HandleAllocated())
			{
				// rClickNode overrides the native selection only while CNNotify is dispatching a
				// right-click context menu.
				if (this.rightClickSelect && null != this.rClickNode)
				{
					return this.rClickNode;
				}
				return this.Items.GetNode(CommCtrl.Unit.TreeView_GetSelection(Handle));
			}
			return null;
		}

		internal UInt32 GetSelectionCount()
		{
			// Counts the internal list, which can differ from the control's single native
			// selection.
			return (UInt32)this.selections.Count;
		}

		internal TTreeNode GetSelectionItem(Int32 Index)
		{
			return this.selections[Index] as TTreeNode;
		}

		internal TTreeNode GetTopItem()
		{
			if (this.HandleAllocated())
			{
				return this.Items.GetNode(CommCtrl.Unit.TreeView_GetFirstVisible(Handle));
			}
			return null;
		}

		/// <summary>
		/// Both change links call this. Sender decides the slot: Images goes to slot 0 and
		/// StateImages to slot 2. A list without a handle is passed as 0.
		/// </summary>
		internal void ImageListChange(System.Object Sender)
		{
			if (this.HandleAllocated())
			{
				Int32 num;
				if ((Sender as TCustomImageList).HandleAllocated())
				{
					num = (Sender as TCustomImageList).Handle;
				}
				else
				{
					num = 0;
				}
				if (object.Equals(Sender, this.Images))
				{
					this.SetImageList(num, 0);
				}
				else if (object.Equals(Sender, this.StateImages))
				{
					this.SetImageList(num, 2);
				}
			}
		}

		internal void SetAutoExpand(Boolean Value)
		{
			// This setter and the boolean ones after it store the field, which CreateParams reads
			// at the next window creation, and pass the value to Unit.a for the live window.
			// HideSelection, ReadOnly and ToolTips pass the inverse.
			if (this.autoExpand != Value)
			{
				this.autoExpand = Value;
				Unit.a(this, 1024, Value);
			}
		}

		internal void SetBorderStyle(TBorderStyle Value)
		{
			if (this.BorderStyle != Value)
			{
				this.borderStyle = Value;
				// Border changes need a new window, and RecreateWnd round-trips the nodes through
				// DestroyWnd and CreateWnd.
				this.RecreateWnd();
			}
		}

		internal void SetButtonStyle(Boolean Value)
		{
			if (this.ShowButtons != Value)
			{
				this.showButtons = Value;
				Unit.a(this, 1, Value);
			}
		}

		internal void SetChangeDelay(Int32 Value)
		{
			// A negative value wraps when cast to UInt32. Example: -1 becomes 4294967295.
			this.FChangeTimer.Interval = (UInt32)Value;
		}

		internal void SetDropTarget(TTreeNode Value)
		{
			if (this.HandleAllocated())
			{
				// A node sets its own highlight. A null value clears the control's highlight.
				// Without a window handle nothing happens.
				if (null != Value)
				{
					Value.DropTarget = true;
				}
				else
				{
					CommCtrl.Unit.TreeView_SelectDropTarget(Handle, IntPtr.Zero);
				}
			}
		}

		internal void SetHideSelection(Boolean Value)
		{
			if (this.HideSelection != Value)
			{
				this.hideSelection = Value;
				Unit.a(this, 32, !Value);
				this.Invalidate();
			}
		}

		internal void SetHotTrack(Boolean Value)
		{
			if (this.hotTrack != Value)
			{
				this.hotTrack = Value;
				Unit.a(this, 512, Value);
			}
		}

		internal void SetImageList(Int32 Value, Int32 Flags)
		{
			// Without a handle the list is not applied here; CreateWnd applies both lists once the
			// window exists.
			if (this.HandleAllocated())
			{
				CommCtrl.Unit.TreeView_SetImageList(Handle, Value, Flags);
			}
		}

		internal void SetIndent(Int32 Value)
		{
			// The comparison reads Indent, which GetIndent takes from the window handle.
			if (Value != this.Indent)
			{
				CommCtrl.Unit.TreeView_SetIndent(Handle, Value);
			}
		}

		internal void SetImages(TCustomImageList Value)
		{
			// The old list is unregistered before the new one registers, so ImageListChange hears
			// only the current list. FreeNotification lets Notification clear the property when
			// the list is removed. Null sends 0 to the control.
			if (this.Images != null)
			{
				this.Images.UnRegisterChanges(this.imageChangeLink);
			}
			this.images = Value;
			if (this.Images != null)
			{
				this.Images.RegisterChanges(this.imageChangeLink);
				this.Images.FreeNotification(this);
				this.SetImageList(this.Images.Handle, 0);
			}
			else
			{
				this.SetImageList(0, 0);
			}
		}

		internal void SetLineStyle(Boolean Value)
		{
			if (this.ShowLines != Value)
			{
				this.showLines = Value;
				Unit.a(this, 2, Value);
			}
		}

		internal void SetMultiSelect([In] Boolean Value)
		{
			if (Value != this.MultiSelect)
			{
				// When turning multi-select off, the list is trimmed to Selected while multiSelect
				// is still true. ValidateSelection then runs under the new value.
				if (!Value)
				{
					this.SelectOnly(this.Selected);
				}
				this.multiSelect = Value;
				this.ValidateSelection();
			}
		}

		internal void SetMultiSelectStyle([In] TMultiSelectStyle Value)
		{
			if (Value != this.MultiSelectStyle)
			{
				// A new style can make existing entries invalid, such as invisible or non-sibling
				// nodes, so ValidateSelection prunes them at once.
				this.multiSelectStyle = Value;
				this.ValidateSelection();
			}
		}

		internal void SetReadOnly(Boolean Value)
		{
			if (this.ReadOnly != Value)
			{
				this.readOnly = Value;
				Unit.a(this, 8, !Value);
			}
		}

		internal void SetRootStyle(Boolean Value)
		{
			if (this.ShowRoot != Value)
			{
				this.showRoot = Value;
				Unit.a(this, 4, Value);
			}
		}

		internal void SetRowSelect(Boolean Value)
		{
			if (this.rowSelect != Value)
			{
				this.rowSelect = Value;
				Unit.a(this, 4096, Value);
			}
		}

		internal void SetSelected(TTreeNode Value)
		{
			if (null != Value)
			{
				// A non-null node selects itself. Null clears the control's selection directly.
				Value.Selected = true;
			}
			else
			{
				CommCtrl.Unit.TreeView_SelectItem(Handle, IntPtr.Zero);
			}
		}

		internal void SetSortType(TSortType Value)
		{
			TSortType sortType;
			if (this.SortType != Value)
			{
				this.sortType = Value;
				sortType = this.SortType;
				// A resort happens when the new type is stData or stBoth and OnCompare is set, or
				// when it is stText or stBoth. Example: stData with no OnCompare returns without
				// sorting; stBoth with no OnCompare still sorts through CompareText.
				if ((sortType != TSortType.stData && sortType != TSortType.stBoth) || null == this.get_OnCompare())
				{
					sortType = this.SortType;
					if (sortType != TSortType.stText && sortType != TSortType.stBoth)
					{
						return;
					}
				}
				this.AlphaSort(true);
			}
		}

		internal void SetStateImages(TCustomImageList Value)
		{
			if (this.StateImages != null)
			{
				this.StateImages.UnRegisterChanges(this.stateChangeLink);
			}
			this.stateImages = Value;
			if (this.StateImages != null)
			{
				this.StateImages.RegisterChanges(this.stateChangeLink);
				this.StateImages.FreeNotification(this);
				this.SetImageList(this.StateImages.Handle, 2);
			}
			else
			{
				this.SetImageList(0, 2);
			}
		}

		internal void SetToolTips(Boolean Value)
		{
			if (this.toolTips != Value)
			{
				this.toolTips = Value;
				Unit.a(this, 128, !Value);
			}
		}

		internal void SetTreeNodes(TTreeNodes Value)
		{
			// Items keeps its own object and copies the contents of Value.
			this.Items.Assign(Value);
		}

		internal void SetTopItem(TTreeNode Value)
		{
			if (this.HandleAllocated() && null != Value)
			{
				// Does nothing without a handle or for a null node.
				CommCtrl.Unit.TreeView_SelectSetFirstVisible(Handle, Value.ItemId);
			}
		}

		internal void OnChangeTimer(System.Object Sender)
		{
			// Works as a one-shot: the timer stops and Change gets the node stored by the last
			// selection notification.
			this.FChangeTimer.Enabled = false;
			this.Change((this.FChangeTimer as TTVChangeTimer).Node);
		}

		[MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			// Both are reset before the base call, so only a drag notification that arrives during
			// it, through CNNotify, sets them.
			this.dragged = false;
			this.dragNode = null;
			try
			{
				base.WMLButtonDown(ref Message);
				if (this.DragMode == TDragMode.dmAutomatic && this.DragKind == TDragKind.dkDrag)
				{
					this.SetFocus();
					// When no drag began during the base call, message 514 is sent to the control
					// with the cursor's client position.
					if (!this.dragged)
					{
						TPoint pt;
						Windows.Unit.GetCursorPos(out pt);
						TSmallPoint pos;
						pos = Windows.Unit.PointToSmallPoint(this.ScreenToClient(pt));
						this.Perform(514u, 0, Windows.Unit.MakeLong((ushort) pos.X, (ushort) pos.Y));
					}
					else
					{
						TTreeNode tTreeNode;
						tTreeNode = this.GetNodeAt(Message.XPos, Message.YPos);
						// When a drag began, the clicked node is focused and selected before
						// BeginDrag. DoStartDrag runs inside BeginDrag and reads dragNode before
						// the finally clears it.
						if (null != tTreeNode)
						{
							tTreeNode.Focused = true;
							tTreeNode.Selected = true;
							base.BeginDrag(false, -1);
						}
					}
				}
			}
			finally
			{
				this.dragNode = null;
			}
		}

		[MessageMethod(123)]
		public virtual void WMContextMenu(ref TWMContextMenu Message)
		{
			// While component-state bit 16 is clear, the tree takes focus first.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
			{
				this.SetFocus();
			}
			// An invalid position is replaced with the screen center of the selected node's text
			// rectangle.
			if (Types.Unit.InvalidPoint(Message.Pos) && null != this.Selected)
			{
				Message.Pos = Windows.Unit.PointToSmallPoint(this.ClientToScreen(Types.Unit.CenterPoint(this.Selected.DisplayRect(true))));
			}
			base.WMContextMenu(ref Message);
			// Unless component-state bit 8 is set, a right MouseUp is raised at the menu point
			// after the base handler, using the live keyboard state.
			if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
			{
				TPoint pt;
				pt = this.ScreenToClient(Types.Unit.Point(Message.Pos.X, Message.Pos.Y));
				this.MouseUp(TMouseButton.mbRight, Forms.Unit.KeyboardStateToShiftState(), pt.X, pt.Y);
			}
		}

		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			// Unless component-state bit 1 is set, the message is re-sent to DefaultHandler with
			// Msg rewritten to 21.
			if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
			{
				Message.Msg = 21;
				object obj = Message;
				this.DefaultHandler(ref obj);
				Message = obj as TMessage;
			}
		}

		protected internal virtual Boolean CanEdit(TTreeNode Node)
		{
			// Each Can* method defaults to true. The matching handler may set the ref argument to
			// false, and CNNotify then reports a refusal.
			Boolean result = true;
			if (null != this.onEditing)
			{
				this.onEditing(this, Node, ref result);
			}
			return result;
		}

		protected internal virtual Boolean CanChange(TTreeNode Node)
		{
			Boolean result = true;
			if (null != this.onChanging)
			{
				this.onChanging(this, Node, ref result);
			}
			return result;
		}

		protected internal virtual Boolean CanCollapse(TTreeNode Node)
		{
			Boolean result = true;
			if (null != this.onCollapsing)
			{
				this.onCollapsing(this, Node, ref result);
			}
			return result;
		}

		protected internal virtual Boolean CanExpand(TTreeNode Node)
		{
			Boolean result = true;
			if (null != this.onExpanding)
			{
				this.onExpanding(this, Node, ref result);
			}
			return result;
		}

		protected internal virtual void Change(TTreeNode Node)
		{
			// selectChanged tells the next left MouseDown to skip its own SelectNode, because this
			// call has already synced the internal list to the native selection. ssLeft is added
			// because SelectNode ignores calls without it.
			this.selectChanged = true;
			this.SelectNode(this.Selected, Forms.Unit.KeyDataToShiftState(0) | TShiftState.ssLeft);
			if (null != this.onChange)
			{
				this.onChange(this, Node);
			}
		}

		protected internal virtual void Collapse(TTreeNode Node)
		{
			if (null != this.onCollapsed)
			{
				this.onCollapsed(this, Node);
			}
		}

		protected internal virtual TTreeNode CreateNode()
		{
			// OnCreateNodeClass may replace the class reference before the node is built for
			// Items.
			TTreeNode.nv csr = TTreeNode.nv.csr;
			if (null != this.onCreateNodeClass)
			{
				this.onCreateNodeClass(this, ref csr);
			}
			return csr.__n44d8890f883820620ec58307(this.Items) as TTreeNode;
		}

		protected internal virtual TTreeNodes CreateNodes()
		{
			return new TTreeNodes(this);
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// The common-control init and the SysTreeView32 subclass must come before the style is
			// ORed in.
			Unit.InitCommonControl(2);
			base.CreateParams(ref Params);
			base.CreateSubClass(ref Params, "SysTreeView32");
			// Each table is indexed by 0 or 1 for a boolean property, or by the ordinal for
			// BorderStyle and DragMode. The results are ORed into the window style.
			Params.Style = Params.Style | Unit.dcf[this.showLines ? 1 : 0] | Unit.dce[(int)this.borderStyle] | Unit.dcg[this.showRoot ? 1 : 0] | Unit.dch[this.showButtons ? 1 : 0] | Unit.dci[this.readOnly ? 1 : 0] | Unit.dcj[this.hideSelection ? 1 : 0] | Unit.dck[(int)base.DragMode] | Unit.dcl[base.UseRightToLeftReading() ? 1 : 0] | Unit.dcm[this.toolTips ? 1 : 0] | Unit.dcn[this.autoExpand ? 1 : 0] | Unit.dco[this.hotTrack ? 1 : 0] | Unit.dcp[this.rowSelect ? 1 : 0];
			// With Ctl3D on, new-style controls available and a single border, one style bit is
			// masked out and extended style 512 is added.
			if (base.Ctl3D && Controls.Unit.NewStyleControls && this.borderStyle == TBorderStyle.bsSingle)
			{
				Params.Style = Params.Style & 4286578687u;
				Params.ExStyle = Params.ExStyle | 512u;
			}
			Params.WindowClass.style = Params.WindowClass.style & 4294967292u;
		}

		protected internal override void CreateWnd()
		{
			// Cleared before the base call so that deletion notifications once again go through
			// Items.Delete.
			this.stateChanging = false;
			base.CreateWnd();
			CommCtrl.Unit.TreeView_SetBkColor(base.Handle, (uint) Graphics.Unit.ColorToRGB(base.Color));
			CommCtrl.Unit.TreeView_SetTextColor(base.Handle, (uint) Graphics.Unit.ColorToRGB(base.Font.Color));
			// memStream exists only when DestroyWnd saved nodes. It is read in the order written,
			// node data and then expanded state, inside an update block.
			if (this.memStream != null)
			{
				this.Items.BeginUpdate();
				try
				{
					this.Items.ReadNodeData(this.memStream);
					this.Items.ReadExpandedState(this.memStream);
					object stream = this.memStream;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref stream);
					this.memStream = stream as TMemoryStream;
					// Saved positions are absolute indexes, because the node objects were cleared
					// when the old window was destroyed.
					this.SetTopItem(this.Items[this.saveTopIndex]);
					this.saveTopIndex = 0;
					if (this.saveIndexes != null)
					{
						for (Int32 i = 0; i < this.saveIndexes.Count; i++)
						{
							// Re-adding in saved order keeps index 0 as the primary.
							// ValidateSelection sets the selected bits, and the primary becomes
							// the native selection.
							this.selections.Add(this.Items[(Int32)this.saveIndexes[i]]);
						}
						object indexes = this.saveIndexes;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref indexes);
						this.saveIndexes = indexes as TList;
						this.ValidateSelection();
						this.SetSelected(this[0]);
					}
					else
					{
						// With no saved list, saveIndex picks the single selection. It stays 0,
						// the first node, when none was saved.
						this.SetSelected(this.Items[this.saveIndex]);
					}
					this.saveIndex = 0;
				}
				finally
				{
					this.Items.EndUpdate();
				}
			}
			// saveIndent is -1 until a DestroyWnd has run, so a new control keeps the control's
			// default indent.
			if (this.saveIndent != -1)
			{
				this.Indent = this.saveIndent;
			}
			if (this.Images != null && this.Images.HandleAllocated())
			{
				this.SetImageList(this.Images.Handle, 0);
			}
			if (this.StateImages != null && this.StateImages.HandleAllocated())
			{
				this.SetImageList(this.StateImages.Handle, 2);
			}
		}

		protected internal virtual Boolean CustomDraw([In] TRect ARect, TCustomDrawStage Stage)
		{
			// OnCustomDraw is consulted only at prepaint, while OnAdvancedCustomDraw runs at every
			// stage. Both share one result, so the advanced handler sees, and can override, the
			// simple one's answer.
			Boolean result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && null != this.onCustomDraw)
			{
				this.onCustomDraw(this, ARect, ref result);
			}
			if (null != this.onAdvancedCustomDraw)
			{
				this.onAdvancedCustomDraw(this, ARect, Stage, ref result);
			}
			return result;
		}

		protected internal virtual Boolean CustomDrawItem(TTreeNode Node, TCustomDrawState State, TCustomDrawStage Stage, ref Boolean PaintImages)
		{
			Boolean result = true;
			// PaintImages is reset to true on every call, so only the advanced item handler can
			// turn images off.
			PaintImages = true;
			if (Stage == TCustomDrawStage.cdPrePaint && null != this.onCustomDrawItem)
			{
				this.onCustomDrawItem(this, Node, State, ref result);
			}
			if (null != this.onAdvancedCustomDrawItem)
			{
				this.onAdvancedCustomDrawItem(this, Node, State, Stage, ref PaintImages, ref result);
			}
			return result;
		}

		protected internal virtual void Delete(TTreeNode Node)
		{
			// Delete, Added, Collapse and Expand only raise their events; the node work has
			// already been done by the caller.
			if (null != this.onDeletion)
			{
				this.onDeletion(this, Node);
			}
		}

		protected internal virtual void Added(TTreeNode Node)
		{
			if (null != this.onAddition)
			{
				this.onAddition(this, Node);
			}
		}

		protected internal override void DestroyWnd()
		{
			// Set before Items.Clear, so the deletion notifications it causes take the node.Delete
			// path in CNNotify. rClickNode is dropped because its node will not survive.
			this.stateChanging = true;
			this.rClickNode = null;
			// Saving happens only when CreateWndRestores is on and nodes exist. Otherwise the
			// window's nodes are not written to memStream.
			if (this.createWndRestores && this.Items.Count > 0)
			{
				this.memStream = new TMemoryStream();
				this.Items.WriteNodeData(this.memStream);
				this.Items.WriteExpandedState(this.memStream);
				// Rewound so CreateWnd can read from the start.
				this.memStream.Position = 0L;
				this.saveTopIndex = 0;
				this.saveIndex = 0;
				TTreeNode tTreeNode;
				tTreeNode = this.GetTopItem();
				if (tTreeNode != null)
				{
					this.saveTopIndex = tTreeNode.AbsoluteIndex;
				}
				this.Items.BeginUpdate();
				try
				{
					// More than one multi-select entry is saved as a list of absolute indexes in
					// list order. Otherwise only the native selection's index is kept.
					if (this.MultiSelect && this.selections.Count > 1)
					{
						this.saveIndexes = new TList();
						for (Int32 i = 0; i < this.selections.Count; i++)
						{
							this.saveIndexes.Add((this.selections[i] as TTreeNode).AbsoluteIndex);
						}
						this.selections.Clear();
					}
					else
					{
						tTreeNode = this.Selected;
						if (tTreeNode != null)
						{
							this.saveIndex = tTreeNode.AbsoluteIndex;
						}
					}
					this.Items.Clear();
				}
				finally
				{
					this.Items.EndUpdate();
				}
			}
			// The indent is read from the old window before it is destroyed, and CreateWnd
			// reapplies it.
			this.saveIndent = this.Indent;
			base.DestroyWnd();
		}

		protected internal override void DoEndDrag(System.Object Target, Int32 X, Int32 Y)
		{
			base.DoEndDrag(Target, X, Y);
			// A finished drag leaves no remembered target, so GetDropTarget falls back to nothing.
			this.lastDropTarget = null;
		}

		protected internal override void DoStartDrag(ref TDragObject DragObject)
		{
			base.DoStartDrag(ref DragObject);
			TTreeNode tTreeNode;
			// dragNode comes from the drag notification in CNNotify. Without it, the node under
			// the cursor is used. Both dragNode and lastDropTarget are cleared, so a later drag
			// starts fresh.
			tTreeNode = this.dragNode;
			this.lastDropTarget = null;
			this.dragNode = null;
			if (tTreeNode == null)
			{
				TPoint lpPoint;
				Windows.Unit.GetCursorPos(out lpPoint);
				lpPoint = base.ScreenToClient(lpPoint);
				tTreeNode = this.GetNodeAt(lpPoint.X, lpPoint.Y);
			}
			if (tTreeNode != null)
			{
				// A zero handle means the control made no image, and the drag then has no image.
				// Otherwise the hotspot is set 2 pixels in on each axis.
				Int32 num = CommCtrl.Unit.TreeView_CreateDragImage(Handle, tTreeNode.ItemId);
				if (num != 0)
				{
					this.dragImage.Handle = num;
					this.dragImage.SetDragImage(0, 2, 2);
				}
			}
		}

		protected internal virtual void Edit([In] tagTVITEM Item)
		{
			TTreeNode tTreeNode = this.GetNodeFromItem(Item);
			// OnEdited can rewrite the text before it is stored in the node. A null pszText means
			// the edit was cancelled.
			if (Item.pszText != IntPtr.Zero)
			{
				String arg = Marshal.PtrToStringAuto(Item.pszText);
				if (null != this.onEdited)
				{
					this.onEdited(this, tTreeNode, ref arg);
				}
				if (tTreeNode != null)
				{
					tTreeNode.Text = arg;
				}
			}
			else if (null != this.onCancelEdit)
			{
				this.onCancelEdit(this, tTreeNode);
			}
		}

		protected internal virtual void Expand(TTreeNode Node)
		{
			if (null != this.onExpanded)
			{
				this.onExpanded(this, Node);
			}
		}

		protected internal virtual void GetImageIndex(TTreeNode Node)
		{
			if (null != this.onGetImageIndex)
			{
				this.onGetImageIndex(this, Node);
			}
		}

		protected internal virtual void GetSelectedIndex(TTreeNode Node)
		{
			if (null != this.onGetSelectedIndex)
			{
				this.onGetSelectedIndex(this, Node);
			}
		}

		protected internal virtual Boolean IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
		{
			// At prepaint, item handlers alone are enough to report the control stage as custom
			// drawn, because item-level notifications are requested from the control prepaint
			// stage in CNNotify. Example: only OnCustomDrawItem set gives true for control and
			// item prepaint and false for every later stage.
			if (Stage == TCustomDrawStage.cdPrePaint)
			{
				if (Target == TCustomDrawTarget.dtItem)
				{
					return null != this.onCustomDrawItem || null != this.onAdvancedCustomDrawItem;
				}
				if (Target == TCustomDrawTarget.dtControl)
				{
					return null != this.onCustomDraw || null != this.onAdvancedCustomDraw || null != this.onCustomDrawItem || null != this.onAdvancedCustomDrawItem;
				}
			}
			else
			{
				if (Target == TCustomDrawTarget.dtItem)
				{
					return null != this.onAdvancedCustomDrawItem;
				}
				if (Target == TCustomDrawTarget.dtControl)
				{
					return null != this.onAdvancedCustomDraw || null != this.onAdvancedCustomDrawItem;
				}
			}
			return false;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// When component-state bit 16 is set after loading, every root is fully expanded.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
			{
				this.FullExpand();
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Clearing goes through the property setters, so the change links are unregistered and
			// the control's lists reset to 0.
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, this.Images))
				{
					this.Images = null;
				}
				if (object.Equals(AComponent, this.StateImages))
				{
					this.StateImages = null;
				}
			}
		}

		protected internal override void SetDragMode(TDragMode Value)
		{
			// The live window is updated before the base stores the new mode, using the new value.
			if (Value != base.DragMode)
			{
				Unit.a(this, 16, Value == TDragMode.dmManual);
			}
			base.SetDragMode(Value);
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			// While component-state bit 16 is clear, message 513 or 515 under automatic drag, with
			// no drag running, skips base.WndProc. A message that belongs to a child control stops
			// here. Otherwise csLButtonDown is set and the message is dispatched straight to its
			// message method.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && (Message.Msg == 513 || Message.Msg == 515) && !this.Dragging() && this.DragMode == TDragMode.dmAutomatic && this.DragKind == TDragKind.dkDrag)
			{
				TWMMouse message;
				message = new TWMMouse(Message);
				if (base.IsControlMouseMsg(ref message))
				{
					return;
				}
				base.ControlState |= TControlState.csLButtonDown;
				Message = Messages.Unit.UnwrapMessage(message);
				object obj = Message;
				this.Dispatch(ref obj);
				Message = obj as TMessage;
			}
			else if (Message.Msg == 48251)
			{
				// Message 48251 is posted by CNNotify for a right click when RightClickSelect is
				// off. Here it becomes message 123, which WMContextMenu handles.
				Message.Result = base.Perform(123u, Message.WParam, Message.LParam);
			}
			else
			{
				base.WndProc(ref Message);
			}
		}

		protected internal void ValidateSelection()
		{
			if (this.selections.Count > 0)
			{
				// The primary is captured before the loop, so the sibling test compares against
				// its parent even if it is removed.
				TTreeNode primary = this[0];
				for (Int32 i = this.selections.Count - 1; i >= 0; i--)
				{
					TTreeNode node = this[i];
					// Entries are removed when deleting, when not at index 0 while MultiSelect is
					// off, when invisible under msVisibleOnly, or when under another parent under
					// msSiblingOnly. Walking backward keeps unvisited indexes valid.
					if (node.Deleting || (i != 0 && !this.MultiSelect || ((this.MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) != 0 && !node.IsVisible || (this.MultiSelectStyle & TMultiSelectStyle.msSiblingOnly) != 0 && !object.Equals(node.Parent, primary.Parent))))
					{
						this.RemoveSelectionAt(i);
					}
					else if (!node.Selected)
					{
						// Surviving nodes get their selected bit set again if it was lost.
						node.SetSelectedBit(true);
					}
				}
			}
		}

		protected internal void InvalidateSelectionsRects()
		{
			// Repaints the full rectangle of every selected node. DoEnter and DoExit call this
			// around focus changes so the selection's look follows focus.
			for (Int32 i = 0; i < this.selections.Count; i++)
			{
				TRect invalidateRect;
				invalidateRect = this[i].DisplayRect(false);
				Windows.Unit.InvalidateRect(Handle, ref invalidateRect, (LongBool)0);
			}
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, Int32 X, Int32 Y)
		{
			if (TMouseButton.mbLeft == Button)
			{
				// A Change that just ran has already synced the selection, so this click only
				// clears the flag.
				if (this.selectChanged)
				{
					this.selectChanged = false;
				}
				else if ((this.GetHitTestInfoAt(X, Y) & THitTests.htOnItem) != 0)
				{
					this.SelectNode(this.Selected, Shift);
				}
				else
				{
					this.ValidateSelection();
				}
			}
			base.MouseDown(Button, Shift, X, Y);
		}

		protected internal override void DoEnter()
		{
			this.InvalidateSelectionsRects();
			// Invalidation runs before the base DoEnter here, and after the base DoExit below.
			base.DoEnter();
		}

		protected internal override void DoExit()
		{
			base.DoExit();
			this.InvalidateSelectionsRects();
		}

		protected internal Boolean AutoExpand
		{
			get
			{
				return this.autoExpand;
			}
			set
			{
				this.SetAutoExpand(value);
			}
		}

		protected internal TBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				this.SetBorderStyle(value);
			}
		}

		/// <summary>
		/// ChangeDelay is the change timer's interval. 0 makes Change run during the selection
		/// notification itself.
		/// </summary>
		protected internal Int32 ChangeDelay
		{
			get
			{
				return this.GetChangeDelay();
			}
			set
			{
				this.SetChangeDelay(value);
			}
		}

		/// <summary>
		/// When false, DestroyWnd saves nothing, so recreating the window starts with an empty
		/// tree.
		/// </summary>
		protected internal Boolean CreateWndRestores
		{
			get
			{
				return this.createWndRestores;
			}
			set
			{
				this.createWndRestores = value;
			}
		}

		protected internal Boolean HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				this.SetHideSelection(value);
			}
		}

		protected internal Boolean HotTrack
		{
			get
			{
				return this.hotTrack;
			}
			set
			{
				this.SetHotTrack(value);
			}
		}

		protected internal TCustomImageList Images
		{
			get
			{
				return this.images;
			}
			set
			{
				this.SetImages(value);
			}
		}

		/// <summary>
		/// Reads and writes go through the window handle.
		/// </summary>
		protected internal Int32 Indent
		{
			get
			{
				return this.GetIndent();
			}
			set
			{
				this.SetIndent(value);
			}
		}

		/// <summary>
		/// Assigning copies the contents into the existing TTreeNodes rather than replacing the
		/// object.
		/// </summary>
		protected internal TTreeNodes Items
		{
			get
			{
				return this.treeNodes;
			}
			set
			{
				this.SetTreeNodes(value);
			}
		}

		protected internal Boolean MultiSelect
		{
			get
			{
				return this.multiSelect;
			}
			[param: In]
			set
			{
				this.SetMultiSelect(value);
			}
		}

		protected internal TMultiSelectStyle MultiSelectStyle
		{
			get
			{
				return this.multiSelectStyle;
			}
			[param: In]
			set
			{
				this.SetMultiSelectStyle(value);
			}
		}

		protected internal Boolean ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				this.SetReadOnly(value);
			}
		}

		/// <summary>
		/// Controls only CNNotify's right-click handling. It has no window style of its own.
		/// </summary>
		protected internal Boolean RightClickSelect
		{
			get
			{
				return this.rightClickSelect;
			}
			set
			{
				this.rightClickSelect = value;
			}
		}

		protected internal Boolean RowSelect
		{
			get
			{
				return this.rowSelect;
			}
			set
			{
				this.SetRowSelect(value);
			}
		}

		protected internal Boolean ShowButtons
		{
			get
			{
				return this.showButtons;
			}
			set
			{
				this.SetButtonStyle(value);
			}
		}

		protected internal Boolean ShowLines
		{
			get
			{
				return this.showLines;
			}
			set
			{
				this.SetLineStyle(value);
			}
		}

		protected internal Boolean ShowRoot
		{
			get
			{
				return this.showRoot;
			}
			set
			{
				this.SetRootStyle(value);
			}
		}

		/// <summary>
		/// Setting a sorting type resorts at once through SetSortType.
		/// </summary>
		protected internal TSortType SortType
		{
			get
			{
				return this.sortType;
			}
			set
			{
				this.SetSortType(value);
			}
		}

		protected internal TCustomImageList StateImages
		{
			get
			{
				return this.stateImages;
			}
			set
			{
				this.SetStateImages(value);
			}
		}

		protected internal Boolean ToolTips
		{
			get
			{
				return this.toolTips;
			}
			set
			{
				this.SetToolTips(value);
			}
		}

		/// <summary>
		/// Each event follows the same pattern. The accessors are synchronized on the instance, so
		/// a get and a set never interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnAddition()
		{
			return this.onAddition;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAddition(TTVExpandedEvent Value)
		{
			this.onAddition = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnAddition
		{
			// add replaces any existing handler instead of combining with it, so only one handler
			// is ever held.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAddition(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// remove clears the handler only when it is the same delegate that was added. Any
				// other value leaves it unchanged.
				if ((object)get_OnAddition() == (object)value)
				{
					set_OnAddition(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
		{
			return this.onAdvancedCustomDraw;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDraw(TTVAdvancedCustomDrawEvent Value)
		{
			this.onAdvancedCustomDraw = Value;
		}

		[Browsable(false)]
		protected internal event TTVAdvancedCustomDrawEvent OnAdvancedCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDraw(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDraw() == (object)value)
				{
					set_OnAdvancedCustomDraw(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
		{
			return this.onAdvancedCustomDrawItem;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDrawItem(TTVAdvancedCustomDrawItemEvent Value)
		{
			this.onAdvancedCustomDrawItem = Value;
		}

		[Browsable(false)]
		protected internal event TTVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAdvancedCustomDrawItem(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAdvancedCustomDrawItem() == (object)value)
				{
					set_OnAdvancedCustomDrawItem(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangedEvent get_OnCancelEdit()
		{
			return this.onCancelEdit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCancelEdit(TTVChangedEvent Value)
		{
			this.onCancelEdit = Value;
		}

		[Browsable(false)]
		protected internal event TTVChangedEvent OnCancelEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCancelEdit(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCancelEdit() == (object)value)
				{
					set_OnCancelEdit(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangedEvent get_OnChange()
		{
			return this.onChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TTVChangedEvent Value)
		{
			this.onChange = Value;
		}

		[Browsable(false)]
		protected internal event TTVChangedEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangingEvent get_OnChanging()
		{
			return this.onChanging;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChanging(TTVChangingEvent Value)
		{
			this.onChanging = Value;
		}

		[Browsable(false)]
		protected internal event TTVChangingEvent OnChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChanging(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChanging() == (object)value)
				{
					set_OnChanging(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnCollapsed()
		{
			return this.onCollapsed;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsed(TTVExpandedEvent Value)
		{
			this.onCollapsed = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnCollapsed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCollapsed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCollapsed() == (object)value)
				{
					set_OnCollapsed(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCollapsingEvent get_OnCollapsing()
		{
			return this.onCollapsing;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsing(TTVCollapsingEvent Value)
		{
			this.onCollapsing = Value;
		}

		[Browsable(false)]
		protected internal event TTVCollapsingEvent OnCollapsing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCollapsing(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCollapsing() == (object)value)
				{
					set_OnCollapsing(null);
				}
			}
		}

		/// <summary>
		/// OnCompare is read both by DefaultTreeViewSort and by SetSortType, which decides whether
		/// stData triggers a resort.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCompareEvent get_OnCompare()
		{
			return this.onCompare;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCompare(TTVCompareEvent Value)
		{
			this.onCompare = Value;
		}

		/// <summary>
		/// Replacing OnCompare does not resort anything. Sorting happens only in SetSortType,
		/// AlphaSort and CustomSort.
		/// </summary>
		[Browsable(false)]
		protected internal event TTVCompareEvent OnCompare
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCompare(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCompare() == (object)value)
				{
					set_OnCompare(null);
				}
			}
		}

		/// <summary>
		/// Custom draw handlers are checked through IsCustomDrawn, so setting or clearing them
		/// changes which draw stages are requested.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCustomDrawEvent get_OnCustomDraw()
		{
			return this.onCustomDraw;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDraw(TTVCustomDrawEvent Value)
		{
			this.onCustomDraw = Value;
		}

		[Browsable(false)]
		protected internal event TTVCustomDrawEvent OnCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDraw(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDraw() == (object)value)
				{
					set_OnCustomDraw(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCustomDrawItemEvent get_OnCustomDrawItem()
		{
			return this.onCustomDrawItem;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDrawItem(TTVCustomDrawItemEvent Value)
		{
			this.onCustomDrawItem = Value;
		}

		[Browsable(false)]
		protected internal event TTVCustomDrawItemEvent OnCustomDrawItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCustomDrawItem(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCustomDrawItem() == (object)value)
				{
					set_OnCustomDrawItem(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnDeletion()
		{
			return this.onDeletion;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeletion(TTVExpandedEvent Value)
		{
			this.onDeletion = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnDeletion
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDeletion(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnDeletion() == (object)value)
				{
					set_OnDeletion(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVEditingEvent get_OnEditing()
		{
			return this.onEditing;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEditing(TTVEditingEvent Value)
		{
			this.onEditing = Value;
		}

		[Browsable(false)]
		protected internal event TTVEditingEvent OnEditing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEditing(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnEditing() == (object)value)
				{
					set_OnEditing(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVEditedEvent get_OnEdited()
		{
			return this.onEdited;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEdited(TTVEditedEvent Value)
		{
			this.onEdited = Value;
		}

		[Browsable(false)]
		protected internal event TTVEditedEvent OnEdited
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEdited(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnEdited() == (object)value)
				{
					set_OnEdited(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandingEvent get_OnExpanding()
		{
			return this.onExpanding;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanding(TTVExpandingEvent Value)
		{
			this.onExpanding = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandingEvent OnExpanding
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExpanding(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnExpanding() == (object)value)
				{
					set_OnExpanding(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnExpanded()
		{
			return this.onExpanded;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanded(TTVExpandedEvent Value)
		{
			this.onExpanded = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnExpanded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExpanded(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnExpanded() == (object)value)
				{
					set_OnExpanded(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnGetImageIndex()
		{
			return this.onGetImageIndex;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetImageIndex(TTVExpandedEvent Value)
		{
			this.onGetImageIndex = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnGetImageIndex
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetImageIndex(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetImageIndex() == (object)value)
				{
					set_OnGetImageIndex(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnGetSelectedIndex()
		{
			return this.onGetSelectedIndex;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetSelectedIndex(TTVExpandedEvent Value)
		{
			this.onGetSelectedIndex = Value;
		}

		[Browsable(false)]
		protected internal event TTVExpandedEvent OnGetSelectedIndex
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetSelectedIndex(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetSelectedIndex() == (object)value)
				{
					set_OnGetSelectedIndex(null);
				}
			}
		}

		/// <summary>
		/// Read by CreateNode on every node creation, so a handler may hand back a different class
		/// reference each time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCreateNodeClassEvent get_OnCreateNodeClass()
		{
			return this.onCreateNodeClass;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCreateNodeClass(TTVCreateNodeClassEvent Value)
		{
			this.onCreateNodeClass = Value;
		}

		[Browsable(false)]
		protected internal event TTVCreateNodeClassEvent OnCreateNodeClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCreateNodeClass(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCreateNodeClass() == (object)value)
				{
					set_OnCreateNodeClass(null);
				}
			}
		}

		public TCustomTreeView(Component AOwner)
			: base(AOwner)
		{
			// Mouse capture is removed from the control style, while dragged-image display and
			// reflected notifications are added.
			this.ControlStyle = (this.ControlStyle & ~TControlStyle.csCaptureMouse) | TControlStyle.csDisplayDragImage | TControlStyle.csReflector;
			this.Width = 121;
			this.Height = 97;
			this.TabStop = true;
			this.ParentColor = false;
			this.canvas = new TControlCanvas();
			(this.canvas as TControlCanvas).Control = this;
			this.treeNodes = this.CreateNodes();
			this.borderStyle = TBorderStyle.bsSingle;
			this.showButtons = true;
			this.showRoot = true;
			this.showLines = true;
			this.hideSelection = true;
			this.dragImage = new TDragImageList(32, 32);
			// -1 marks that no indent has been saved yet, which CreateWnd checks.
			this.saveIndent = -1;
			this.selections = new TList();
			this.multiSelect = false;
			this.multiSelectStyle = TMultiSelectStyle.msControlSelect;
			this.FChangeTimer = new TTVChangeTimer(this);
			this.FChangeTimer.Enabled = false;
			// Interval 0 means Change runs at once until ChangeDelay is set. OnChangeTimer is
			// wired before any delay can be used.
			this.FChangeTimer.Interval = 0u;
			this.FChangeTimer.set_OnTimer(new TNotifyEvent(this.OnChangeTimer));
			this.createWndRestores = true;
			this.toolTips = true;
			this.editInstance = new TTVEditInstance();
			// Wraps EditWndProc into a window-procedure handle that CNNotify installs on the edit
			// control.
			this.editInstance.set_Handle(WinUtils.Unit.MakeObjectInstance(new TWndMethod(this.EditWndProc)));
			this.imageChangeLink = new TChangeLink();
			// Both change links feed the same handler, which tells the lists apart by Sender.
			this.imageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
			this.stateChangeLink = new TChangeLink();
			this.stateChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
		}

		public override void Dispose()
		{
			// Disposed_ makes repeated calls do nothing.
			if (!this.Disposed_)
			{
				this.treeNodes.Free();
				this.treeNodes = null;
				this.saveIndexes.Free();
				this.selections.Free();
				this.FChangeTimer.Free();
				this.saveItems.Free();
				this.dragImage.Dispose();
				this.memStream.Free();
				if (this.editInstance != null)
				{
					// The window-procedure instance is released and its handle nulled before the
					// wrapper object itself is freed.
					if (null != this.editInstance.get_Handle())
					{
						WinUtils.Unit.FreeObjectInstance(this.editInstance.get_Handle());
						this.editInstance.set_Handle(null);
					}
					GC.SuppressFinalize(this.editInstance);
					object instance = this.editInstance;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref instance);
					this.editInstance = instance as TTVEditInstance;
				}
				this.imageChangeLink.Free();
				this.stateChangeLink.Free();
				this.canvas.Free();
				// A null canvas makes CNNotify skip any custom draw notification that arrives
				// afterward.
				this.canvas = null;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public Boolean AlphaSort([DefaultParameterValue(true)] Boolean ARecurse)
		{
			// Passing a null proc makes CustomSort use DefaultTreeViewSort, which uses OnCompare
			// or CompareText.
			return this.CustomSort(null, null, ARecurse);
		}

		public Boolean CustomSort(TTVCompareProc SortProc, [Variant] System.Object Data, [DefaultParameterValue(true)] Boolean ARecurse)
		{
			TTreeNode tTreeNode;
			Boolean result = false;
			if (this.HandleAllocated())
			{
				tagTVSORTCB tagtvsortcb = new tagTVSORTCB();
				TTVCompareWrapper tTVCompareWrapper = new TTVCompareWrapper();
				// The wrapper carries the user proc and Data to SortCallBack through a GCHandle
				// placed in lParam. The handle is freed in finally, so it is released even when
				// the sort throws.
				if (null == SortProc)
				{
					tTVCompareWrapper.SortProc = new TTVCompareProc(this.DefaultTreeViewSort);
				}
				else
				{
					tTVCompareWrapper.SortProc = SortProc;
				}
				tagtvsortcb.lpfnCompare = new CommCtrl.PFNTVCOMPARE(this.SortCallBack);
				tTVCompareWrapper.Data = Data;
				tagtvsortcb.hParent = (IntPtr)(-65536);
				tagtvsortcb.lParam = (Int32)(IntPtr)GCHandle.Alloc(tTVCompareWrapper);
				try
				{
					// Returns false without a window handle, and otherwise reports what the
					// control returned.
					result = (int)CommCtrl.Unit.TreeView_SortChildrenCB(Handle, tagtvsortcb, 0) != 0;
				}
				finally
				{
					GCHandle gchandle = (GCHandle)(IntPtr)tagtvsortcb.lParam;
					gchandle.Free();
				}
				// Recursion walks only the top-level siblings; each root with children sorts its
				// own subtree recursively.
				if (ARecurse)
				{
					tTreeNode = this.treeNodes.GetFirstNode();
					while (tTreeNode != null)
					{
						if (tTreeNode.HasChildren)
						{
							tTreeNode.CustomSort(SortProc, Data, true);
						}
						tTreeNode = tTreeNode.getNextSibling();
					}
				}
				// The cache is cleared because node order has changed.
				this.Items.ClearCache();
			}
			return result;
		}

		public void FullCollapse()
		{
			TTreeNode tTreeNode;
			tTreeNode = this.Items.GetFirstNode();
			while (tTreeNode != null)
			{
				// Each root is collapsed or expanded recursively, so the whole tree is covered by
				// walking roots only.
				tTreeNode.Collapse(true);
				tTreeNode = tTreeNode.getNextSibling();
			}
		}

		public void FullExpand()
		{
			TTreeNode tTreeNode;
			tTreeNode = this.Items.GetFirstNode();
			while (tTreeNode != null)
			{
				tTreeNode.Expand(true);
				tTreeNode = tTreeNode.getNextSibling();
			}
		}

		public THitTests GetHitTestInfoAt(Int32 X, Int32 Y)
		{
			THitTests u = (THitTests)0;
			tagTVHITTESTINFO tTVHITTESTINFO = new tagTVHITTESTINFO();
			tTVHITTESTINFO.pt.X = X;
			tTVHITTESTINFO.pt.Y = Y;
			CommCtrl.Unit.TreeView_HitTest(Handle, ref tTVHITTESTINFO);
			// 70 is 2 + 4 + 64. When all three bits are set, only htOnItem is added; otherwise
			// htOnItem is added along with each matching part. Example: flags 6 give htOnItem,
			// htOnIcon and htOnLabel, while flags 70 give htOnItem alone.
			if ((tTVHITTESTINFO.flags & 256u) != 0u)
			{
				u |= THitTests.htAbove;
			}
			if ((tTVHITTESTINFO.flags & 512u) != 0u)
			{
				u |= THitTests.htBelow;
			}
			if ((tTVHITTESTINFO.flags & 1u) != 0u)
			{
				u |= THitTests.htNowhere;
			}
			if ((tTVHITTESTINFO.flags & 70u) == 70u)
			{
				u |= THitTests.htOnItem;
			}
			else
			{
				if ((tTVHITTESTINFO.flags & 70u) != 0u)
				{
					u |= THitTests.htOnItem;
				}
				if ((tTVHITTESTINFO.flags & 2u) != 0u)
				{
					u |= THitTests.htOnIcon;
				}
				if ((tTVHITTESTINFO.flags & 4u) != 0u)
				{
					u |= THitTests.htOnLabel;
				}
				if ((tTVHITTESTINFO.flags & 64u) != 0u)
				{
					u |= THitTests.htOnStateIcon;
				}
			}
			if ((tTVHITTESTINFO.flags & 16u) != 0u)
			{
				u |= THitTests.htOnButton;
			}
			if ((tTVHITTESTINFO.flags & 8u) != 0u)
			{
				u |= THitTests.htOnIndent;
			}
			if ((tTVHITTESTINFO.flags & 32u) != 0u)
			{
				u |= THitTests.htOnRight;
			}
			if ((tTVHITTESTINFO.flags & 2048u) != 0u)
			{
				u |= THitTests.htToLeft;
			}
			if ((tTVHITTESTINFO.flags & 1024u) != 0u)
			{
				u |= THitTests.htToRight;
			}
			return u;
		}

		public TTreeNode GetNodeAt(Int32 X, Int32 Y)
		{
			tagTVHITTESTINFO tagtvhittestinfo = new tagTVHITTESTINFO();
			tagtvhittestinfo.pt.X = X;
			tagtvhittestinfo.pt.Y = Y;
			// A zero handle from the hit test means no item is there, and the result is null.
			if (IntPtr.Zero != CommCtrl.Unit.TreeView_HitTest(Handle, ref tagtvhittestinfo))
			{
				return this.Items.GetNode(tagtvhittestinfo.hItem);
			}
			return null;
		}

		public override TDragImageList GetDragImages()
		{
			// An empty list means no drag image was made in DoStartDrag.
			if (this.dragImage.Count > 0)
			{
				return this.dragImage;
			}
			return null;
		}

		public Boolean IsEditing()
		{
			UInt32 num;
			num = CommCtrl.Unit.TreeView_GetEditControl(Handle);
			// Counts as editing only when the edit window exists and is visible.
			if (0u == num || Windows.Unit.IsWindowVisible(num) == (LongBool)0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public void LoadFromFile([In] String FileName)
		{
			TStream tStream;
			// The stream is freed in finally even when loading throws. TTreeStrings defines the
			// file format, and save uses the same class.
			tStream = new TFileStream(FileName, 0);
			try
			{
				this.LoadFromStream(tStream);
			}
			finally
			{
				tStream.Free();
			}
		}

		/// <summary>
		/// Nodes are read into Items through TTreeStrings, which is freed even on failure.
		/// </summary>
		public void LoadFromStream(TStream Stream)
		{
			TTreeStrings tTreeStrings;
			tTreeStrings = new TTreeStrings(this.Items);
			try
			{
				tTreeStrings.LoadTreeFromStream(Stream);
			}
			finally
			{
				tTreeStrings.Free();
			}
		}

		public void SaveToFile([In] String FileName)
		{
			TStream tStream;
			tStream = new TFileStream(FileName, 65535);
			try
			{
				this.SaveToStream(tStream);
			}
			finally
			{
				tStream.Free();
			}
		}

		public void SaveToStream(TStream Stream)
		{
			TTreeStrings tTreeStrings;
			tTreeStrings = new TTreeStrings(this.Items);
			try
			{
				tTreeStrings.SaveTreeToStream(Stream);
			}
			finally
			{
				tTreeStrings.Free();
			}
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				return this.canvas;
			}
		}

		[Browsable(false)]
		public TTreeNode DropTarget
		{
			get
			{
				return this.GetDropTarget();
			}
			set
			{
				this.SetDropTarget(value);
			}
		}

		[Browsable(false)]
		public TTreeNode Selected
		{
			get
			{
				return this.GetSelection();
			}
			set
			{
				this.SetSelected(value);
			}
		}

		[Browsable(false)]
		public TTreeNode TopItem
		{
			get
			{
				return this.GetTopItem();
			}
			set
			{
				this.SetTopItem(value);
			}
		}

		public virtual void Select(TTreeNode Node, [DefaultParameterValue((TShiftState)0)] TShiftState ShiftState)
		{
			// ssLeft is added because SelectNode ignores calls without it.
			this.SelectNode(Node, ShiftState | TShiftState.ssLeft);
		}

		public virtual void Select([In] params TTreeNode[] Nodes)
		{
			TList list = new TList();
			try
			{
				// A null array counts as empty and ends in ClearSelection. Deleting nodes are left
				// out before delegating.
				Int32 count = Nodes != null ? Nodes.Length : 0;
				for (Int32 i = 0; i < count; i++)
				{
					if (!Nodes[i].Deleting)
					{
						list.Add(Nodes[i]);
					}
				}
				this.Select(list);
			}
			finally
			{
				list.Free();
			}
		}

		public virtual void Select(TList Nodes)
		{
			// An empty list clears the selection, including the native one.
			if (Nodes.Count == 0)
			{
				this.ClearSelection(false);
			}
			else
			{
				Int32 i;
				TList toSelect = new TList();
				TList toDeselect = new TList();
				try
				{
					// This removes deleting nodes from the caller's own list, which is then copied
					// into selections.
					for (i = Nodes.Count - 1; i >= 0; i--)
					{
						if ((Nodes[i] as TTreeNode).Deleting)
						{
							Nodes.Delete(i);
						}
					}
					// The first remaining node becomes the native selection.
					if (Nodes.Count > 0 && !object.Equals(this.Selected, Nodes[0] as TTreeNode))
					{
						this.Selected = Nodes[0] as TTreeNode;
					}
					// Current selections missing from Nodes are removed, and nodes not yet
					// selected are added. Finally the list is replaced by a copy of Nodes, so its
					// order, with Nodes[0] as primary, matches the caller's.
					toDeselect.Assign(this.selections, TListAssignOp.laSrcUnique, Nodes);
					if (toDeselect.Count > 0)
					{
						for (i = this.selections.Count - 1; i >= 0; i--)
						{
							if (toDeselect.IndexOf(this.selections[i]) != -1)
							{
								this.RemoveSelectionAt(i);
							}
						}
					}
					toSelect.Assign(Nodes, TListAssignOp.laSrcUnique, this.selections);
					for (i = 0; i < toSelect.Count; i++)
					{
						this.AddSelection(toSelect[i] as TTreeNode, 0);
					}
					this.selections.Assign(Nodes, TListAssignOp.laCopy, null);
				}
				finally
				{
					toDeselect.Free();
					toSelect.Free();
				}
			}
			this.ValidateSelection();
		}

		public virtual void Deselect(TTreeNode Node)
		{
			// Acts only on selected nodes. Without msControlSelect, ControlSelectNode makes Node
			// the only selection instead of removing it.
			if (this.selections.IndexOf(Node) != -1)
			{
				this.ControlSelectNode(Node);
			}
		}

		/// <summary>
		/// Adds Node as a secondary entry at index 1, keeping the primary (with none, Node becomes
		/// the primary). Throws unless MultiSelect is on. Validation is deferred unless Validate is
		/// set, which allows a batch of calls.
		/// </summary>
		public virtual void Subselect(TTreeNode Node, [DefaultParameterValue(false)] Boolean Validate)
		{
			if (!this.MultiSelect)
			{
				throw new ETreeViewError(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SMultiSelectRequired"));
			}
			if (Node != null && !Node.Deleting)
			{
				if (this.selections.IndexOf(Node) == -1)
				{
					// Min(1, Count) puts Node at 0 in an empty list, making it primary, and at 1
					// otherwise. Example: [A, B] plus C gives [A, C, B].
					this.AddSelection(Node, System.Math.Min(1, this.selections.Count));
				}
				if (Validate)
				{
					this.ValidateSelection();
				}
			}
		}

		[Browsable(false)]
		public UInt32 SelectionCount
		{
			get
			{
				return this.GetSelectionCount();
			}
		}

		[IndexerName("Selections")]
		[Browsable(false)]
		public TTreeNode this[Int32 Index]
		{
			get
			{
				return this.GetSelectionItem(Index);
			}
		}

		public virtual void ClearSelection([DefaultParameterValue(false)] Boolean KeepPrimary)
		{
			// Removes entries from the end down to index 1. With KeepPrimary false, the native
			// selection is cleared as well.
			for (Int32 i = this.selections.Count - 1; i >= 1; i--)
			{
				this.RemoveSelectionAt(i);
			}
			if (!KeepPrimary)
			{
				this.Selected = null;
			}
		}

		public TTreeNode GetSelections(TList AList)
		{
			// AList is cleared first and then filled in list order, primary first. The return
			// value is the native selection.
			AList.Clear();
			Int32 count = (Int32)this.SelectionCount;
			for (Int32 i = 0; i < count; i++)
			{
				AList.Add(this[i]);
			}
			return this.Selected;
		}

		public virtual TTreeNode FindNextToSelect()
		{
			TList nodes = new TList();
			TTreeNode node;
			TTreeNode result;
			try
			{
				// Starts from the native selection. While the current node is selected, it tries a
				// sibling that is neither selected nor under a selected ancestor, and otherwise
				// climbs to the parent. Example: A1 and A2 selected under unselected A, A1
				// current: A2 is rejected, A1 has no previous sibling, so the walk climbs to A,
				// which is not selected and is returned.
				node = this.GetSelections(nodes);
				result = node;
				while (node != null && node.Selected)
				{
					result = TCustomTreeView.FindSiblingToSelect(nodes, node);
					if (result != null)
					{
						break;
					}
					node = node.Parent;
					result = node;
				}
			}
			finally
			{
				nodes.Free();
			}
			return result;
		}

		private static Boolean IsNodeOrParentSelected(TList Nodes, TTreeNode Node)
		{
			// Walks up from Node, so a node counts as covered when it or any ancestor is in Nodes.
			while (Node != null)
			{
				if (Nodes.IndexOf(Node) != -1)
				{
					break;
				}
				Node = Node.Parent;
			}
			return null != Node;
		}

		private static TTreeNode FindSiblingToSelect(TList Nodes, TTreeNode Node)
		{
			TTreeNode tTreeNode;
			// Next siblings are tried before previous ones. Null means every sibling is covered by
			// the selection.
			tTreeNode = Node.getNextSibling();
			while (tTreeNode != null)
			{
				if (!TCustomTreeView.IsNodeOrParentSelected(Nodes, tTreeNode))
				{
					break;
				}
				tTreeNode = tTreeNode.getNextSibling();
			}
			if (tTreeNode == null)
			{
				tTreeNode = Node.getPrevSibling();
				while (tTreeNode != null)
				{
					if (!TCustomTreeView.IsNodeOrParentSelected(Nodes, tTreeNode))
					{
						break;
					}
					tTreeNode = tTreeNode.getPrevSibling();
				}
			}
			return tTreeNode;
		}
	}
}
