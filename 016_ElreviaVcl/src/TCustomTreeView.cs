/*
 * Wraps a native tree-view window as a VCL control and keeps a multi-selection list beside it.
 * Property setters store a field and, when a window exists, push a style bit or CommCtrl call;
 * CreateParams and CreateWnd rebuild the window from those same fields. FSelections holds the
 * selected nodes with entry 0 as the primary one, and NodeSelect and NodeDeselect change the list
 * and each node's selected bit together. Mouse, key and programmatic selection meet in
 * FinishSelection, which routes to SelectNode, ControlSelectNode or ShiftSelectNode before
 * ValidateSelection prunes the list. DestroyWnd streams the nodes, top item and selection into
 * fields that the next CreateWnd reads back, and sorting carries its compare procedure through a
 * GCHandle in the native callback's lParam.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TCustomTreeView : TWinControl
	{
		/// <summary>
		/// Only raises FCanvasChanged; nothing else happens when the canvas reports a change.
		/// </summary>
		internal void CanvasChanged(object Sender)
		{
			FCanvasChanged = true;
		}

		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			// Base handling runs first so Color already holds the new value when it is read below.
			base.CMColorChanged(ref Message);
			// Without a window nothing is sent; CreateWnd applies Color to the new window when it
			// is made.
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetBkColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Color));
			}
		}

		[MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			// Only a single border is affected, because CreateParams chooses the edge styles from
			// Ctl3D together with bsSingle; recreating the window reruns CreateParams.
			base.CMCtl3DChanged(ref Message);
			if (FBorderStyle == TBorderStyle.bsSingle)
			{
				RecreateWnd();
			}
		}

		[MessageMethod(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// Same pattern as CMColorChanged: Font.Color is pushed as the text colour only when a
			// window exists, and CreateWnd pushes it again on creation.
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetTextColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Font.Color));
			}
		}

		/// <summary>
		/// Window procedure for the in-place label edit, reached through FEditInstance, which the
		/// constructor builds from this method. Key messages go to DoKeyDown, DoKeyPress or
		/// DoKeyUp, and a true result consumes them so the edit's saved procedure never sees them.
		/// Four ids are handed to the tree's own WndProc, and 45133 paints the edit during glass
		/// painting. Everything else reaches FDefEditProc. Exceptions are handed to
		/// Application.HandleException so none leave this procedure.
		/// </summary>
		internal void EditWndProc(ref TMessage Message)
		{
			try
			{
				switch (Message.Msg)
				{
					// Key-down pair: when DoKeyDown returns true the method returns before
					// CallWindowProc.
					case 256:
					case 260:
					{
						TWMKey keyMessage = new TWMKey(Message);
						if (DoKeyDown(ref keyMessage))
						{
							return;
						}
						break;
					}
					// Character messages follow the same rule through DoKeyPress.
					case 258:
					{
						TWMKey keyMessage = new TWMKey(Message);
						if (DoKeyPress(ref keyMessage))
						{
							return;
						}
						break;
					}
					// Key-up pair, consumed when DoKeyUp returns true.
					case 257:
					case 261:
					{
						TWMKey keyMessage = new TWMKey(Message);
						if (DoKeyUp(ref keyMessage))
						{
							return;
						}
						break;
					}
					case 48384:
					case 48386:
					case 48388:
					case 48390:
						// These ids go to the tree control's WndProc and never to the edit's
						// default procedure.
						WndProc(ref Message);
						return;
					// WMCtlColorEdit posts this id while painting on glass; FInBufferedPrintClient
					// pairs the post with this one paint.
					case 45133:
						if (FInBufferedPrintClient)
						{
							TRect rect = default(TRect);
							// GetWindowRect gives screen coordinates; mapping two points from the
							// desktop (zero handle) to the edit turns both corners into the edit's
							// client space.
							Elrevia.Vcl.Units.Windows.GetWindowRect(FEditHandle, out rect);
							Elrevia.Vcl.Units.Windows.MapWindowPoints(IntPtr.Zero, FEditHandle, ref rect, 2u);
							Elrevia.Vcl.Units.Controls.PerformBufferedPrintClient(FEditHandle, rect);
							// Lowering the flag lets the next colour request post again.
							FInBufferedPrintClient = false;
							return;
						}
						break;
				}
				// Unconsumed messages, including a 45133 that arrives with the flag already down,
				// go to the edit's saved procedure, and its result is returned to the caller.
				Message.Result = Elrevia.Vcl.Units.Windows.CallWindowProc(FDefEditProc, FEditHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
			}
			catch (Exception E)
			{
				// Non-Exception objects thrown arrive wrapped in RuntimeWrappedException;
				// unwrapping lets the handler see what was actually thrown.
				object exceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				// CurrentException is set only for the duration of HandleException and cleared
				// afterwards; the message is then treated as handled.
				Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
				Elrevia.Vcl.Units.Forms.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
				return;
			}
		}

		/// <summary>
		/// Moves the drop highlight to the node under the point. The test also passes when the node
		/// equals FLastDropTarget, because GetDropTarget falls back to that field and would
		/// otherwise report it as already highlighted. Clearing FLastDropTarget makes that
		/// re-highlight happen once. The drag image is hidden around the change so the highlight is
		/// not painted over it.
		/// </summary>
		internal void DoDragOver(TDragObject Source, int X, int Y, bool CanDrop)
		{
			TTreeNode nodeAt = GetNodeAt(X, Y);
			if (nodeAt != null && (!object.Equals(nodeAt, DropTarget) || object.Equals(nodeAt, FLastDropTarget)))
			{
				FLastDropTarget = null;
				Source.HideDragImage();
				nodeAt.DropTarget = true;
				Source.ShowDragImage();
			}
		}

		/// <summary>
		/// Index addresses FSelections (the indexer reads it), so index 0 is the primary. The
		/// node's bit is cleared before the entry is removed. Callers that loop walk from the end
		/// so a removal never shifts entries they have not reached.
		/// </summary>
		internal void NodeDeselect(int Index)
		{
			this[Index].SetSelectedBit(false);
			FSelections.Delete(Index);
		}

		/// <summary>
		/// A null node is ignored, since null?.Deleting == false is false, and so is a deleting
		/// node. At 0 makes the node primary. There is no duplicate check; the callers shown check
		/// IndexOf or remove the node first.
		/// </summary>
		internal void NodeSelect(TTreeNode Node, [DefaultParameterValue(0)] int At)
		{
			if (Node?.Deleting == false)
			{
				FSelections.Insert(At, Node);
				Node.SetSelectedBit(true);
			}
		}

		/// <summary>
		/// Turns a node plus a shift state into a selection change. Calls without ssLeft, and calls
		/// made while FSelecting is set, return at once, so nested calls during a change cannot
		/// start a second pass. FSelecting is reset in finally even if a step throws.
		/// </summary>
		internal void FinishSelection(TTreeNode Node, TShiftState ShiftState)
		{
			if (FSelecting || ((ShiftState & TShiftState.ssLeft) == 0))
			{
				return;
			}
			try
			{
				FSelecting = true;
				// Without Shift the anchor is dropped, so the next Shift-click starts a new range.
				if ((ShiftState & TShiftState.ssShift) == 0)
				{
					FShiftAnchor = null;
				}
				// Single-select mode and a null node both reduce to SelectNode.
				if (!MultiSelect || Node == null)
				{
					SelectNode(Node);
				}
				else if ((ShiftState & TShiftState.ssShift) != 0)
				{
					// With no anchor yet, the current primary selection becomes the anchor.
					if (FShiftAnchor == null && FSelections.Count > 0)
					{
						FShiftAnchor = this[0];
					}
					// With nothing selected either, the visible nodes are walked from the first
					// one to find the focused node as anchor; if none is focused, the anchor stays
					// null.
					if (FShiftAnchor == null)
					{
						TTreeNode firstNode = Items.GetFirstNode();
						if (!firstNode.IsVisible)
						{
							firstNode = firstNode.GetNextVisible();
						}
						if (firstNode != null)
						{
							while (true)
							{
								if (firstNode.Focused)
								{
									FShiftAnchor = firstNode;
									break;
								}
								firstNode = firstNode.GetNextVisible();
								if (firstNode == null)
								{
									break;
								}
							}
						}
					}
					// The range runs backward when the clicked node precedes the anchor in
					// absolute order: anchor at index 7 and a click on index 3 gives true, so
					// ShiftSelectNode walks with GetPrev. Without an anchor it is false.
					bool backward = FShiftAnchor != null && Node.AbsoluteIndex < FShiftAnchor.AbsoluteIndex;
					// Ctrl+Shift may keep the existing selection and add the range; plain Shift
					// replaces it.
					if ((ShiftState & TShiftState.ssCtrl) != 0)
					{
						ControlShiftSelectNode(Node, backward);
					}
					else
					{
						ShiftSelectNode(Node, backward);
					}
				}
				else if ((ShiftState & TShiftState.ssCtrl) != 0)
				{
					ControlSelectNode(Node);
				}
				else if (FSelections.IndexOf(Node) != -1)
				{
					if (!object.Equals(FSelections.get_Items(0), Node))
					{
						FSelections.Remove(Node);
						NodeSelect(Node, 0);
					}
				}
				else
				{
					SelectNode(Node);
				}
				// Prunes whatever the chosen path left that the current MultiSelect and
				// MultiSelectStyle forbid.
				ValidateSelection();
			}
			finally
			{
				FSelecting = false;
			}
		}

		/// <summary>
		/// With msControlSelect in the style this toggles Node's membership, and an added node is
		/// inserted at 0 as primary. Selected moves to Node even when it is being toggled off.
		/// Without msControlSelect it acts like a plain single selection.
		/// </summary>
		internal void ControlSelectNode(TTreeNode Node)
		{
			if ((MultiSelectStyle & TMultiSelectStyle.msControlSelect) != 0)
			{
				if (!object.Equals(Node, Selected) && Node?.Deleting != true)
				{
					Selected = Node;
				}
				int index = FSelections.IndexOf(Node);
				if (index != -1)
				{
					NodeDeselect(index);
				}
				else
				{
					NodeSelect(Node, 0);
				}
			}
			else
			{
				SelectNode(Node);
			}
		}

		/// <summary>
		/// Selects the run of nodes from FShiftAnchor to Node. A null or deleting node, or a style
		/// without msShiftSelect, falls back to SelectNode. Under msVisibleOnly the walk steps
		/// through visible neighbours, otherwise through all nodes in order. Deselect=false keeps
		/// selections outside the run. Node ends up primary in every branch.
		/// </summary>
		internal void ShiftSelectNode(TTreeNode Node, bool Backward, bool Deselect = true)
		{
			if (Node?.Deleting != false || ((MultiSelectStyle & TMultiSelectStyle.msShiftSelect) == 0))
			{
				SelectNode(Node);
				return;
			}
			TList range = new TList();
			TList toDeselect = new TList();
			try
			{
				TTreeNode current = FShiftAnchor;
				// When the anchor equals Node or is null, range stays empty and only Node is
				// handled at the end.
				if (!object.Equals(current, Node))
				{
					if (current != null)
					{
						while (true)
						{
							range.Add(current);
							if (Backward)
							{
								current = (((MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) == 0) ? current.GetPrev() : current.GetPrevVisible());
							}
							else
							{
								current = (((MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) == 0) ? current.GetNext() : current.GetNextVisible());
							}
							if (!object.Equals(current, Node))
							{
								if (current == null)
								{
									break;
								}
								continue;
							}
							range.Add(current);
							break;
						}
					}
				}
				if (Deselect)
				{
					// toDeselect becomes the current selections that are not in range, so nodes
					// already inside the run keep their place.
					toDeselect.Assign(FSelections, TListAssignOp.laSrcUnbind, range);
					if (toDeselect.Count > 0)
					{
						// Walks FSelections from the end so each NodeDeselect removal leaves the
						// unvisited indices unchanged.
						for (int index = FSelections.Count - 1; index != -1; index--)
						{
							if (toDeselect.IndexOf(FSelections.get_Items(index)) != -1)
							{
								NodeDeselect(index);
							}
						}
					}
				}
				// Removes from range whatever is already selected, so NodeSelect only receives new
				// nodes and no entry is listed twice.
				range.Assign(FSelections, TListAssignOp.laSrcUnbind, null);
				int first = 0;
				int last = range.Count - 1;
				if (last >= first)
				{
					last++;
					do
					{
						// Each new node is inserted at 0, so the run ends up in reverse walk order
						// in front of the earlier selections.
						NodeSelect(range.get_Items(first) as TTreeNode, 0);
						first++;
					}
					while (first != last);
				}
				// Node becomes primary: moved to the front if it was listed further back, or added
				// if it never entered the list, as when the anchor equals Node.
				int nodeIndex = FSelections.IndexOf(Node);
				if (nodeIndex > 0)
				{
					FSelections.Delete(nodeIndex);
					FSelections.Insert(0, Node);
				}
				else if (nodeIndex == -1)
				{
					NodeSelect(Node, 0);
				}
			}
			finally
			{
				// Both temporary lists are freed even if a selection step throws.
				toDeselect.Free();
				range.Free();
			}
		}

		internal void ControlShiftSelectNode(TTreeNode Node, bool Backward)
		{
			// With msControlSelect the current selection is kept and the run is added to it;
			// without it this is an ordinary Shift selection that drops nodes outside the run.
			ShiftSelectNode(Node, Backward, (MultiSelectStyle & TMultiSelectStyle.msControlSelect) == 0);
		}

		/// <summary>
		/// Reduces the selection to Node alone. Every other entry is removed from the end down; if
		/// Node was listed it survives and is now at index 0. Selected moves to Node, and Node is
		/// added only when the list ended up empty. Passing null empties the list and clears the
		/// native selection if one exists.
		/// </summary>
		internal void SelectNode(TTreeNode Node)
		{
			int index = FSelections.Count - 1;
			if (index >= 0)
			{
				do
				{
					if (!object.Equals(this[index], Node))
					{
						NodeDeselect(index);
					}
					index--;
				}
				while (index != -1);
			}
			if (!object.Equals(Node, Selected) && Node?.Deleting != true)
			{
				Selected = Node;
			}
			if (Node?.Deleting == false && FSelections.Count == 0)
			{
				NodeSelect(Node, 0);
			}
		}

		internal int GetChangeDelay()
		{
			// The delay has no field of its own; it is the change timer's interval.
			int result = (int)FChangeTimer.Interval;
			return result;
		}

		/// <summary>
		/// Asks the native tree for its drop highlight and falls back to FLastDropTarget when none
		/// is reported. Without a window there is no target.
		/// </summary>
		internal TTreeNode GetDropTarget()
		{
			TTreeNode result;
			if (HandleAllocated())
			{
				result = Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetDropHilite(Handle)) ?? FLastDropTarget;
			}
			else
			{
				result = null;
			}
			return result;
		}

		internal int GetIndent()
		{
			// Always read from the window with no cached copy, which is why DestroyWnd saves it to
			// FSaveIndent before the window goes.
			int result = (int)Elrevia.Vcl.Units.CommCtrl.TreeView_GetIndent(Handle);
			return result;
		}

		/// <summary>
		/// When bit 4 of Item.state is set, the node comes straight from the node hash table keyed
		/// by the item handle; otherwise Items.GetNode resolves it. Returns null while Items does
		/// not exist yet.
		/// </summary>
		internal TTreeNode GetNodeFromItem([In] tagTVITEM Item)
		{
			TTreeNode result = null;
			if (Items != null)
			{
				result = ((((uint)Item.state & 4u) == 0) ? Items.GetNode(Item.hItem) : (FTreeNodes.FNodeHashTable[Item.hItem] as TTreeNode));
			}
			return result;
		}

		internal TTreeNode GetSelected()
		{
			TTreeNode result;
			if (HandleAllocated())
			{
				// With RightClickSelect on and a right-clicked node recorded, that node is
				// reported instead of the native selection; DestroyWnd clears FRClickNode.
				result = ((FRightClickSelect && FRClickNode != null) ? FRClickNode : Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetSelection(Handle)));
			}
			else
			{
				result = null;
			}
			return result;
		}

		internal uint GetSelectionCount()
		{
			// Counts FSelections, so the primary node is included.
			uint result = (uint)FSelections.Count;
			return result;
		}

		internal TTreeNode GetSelection(int Index)
		{
			// Index 0 is the primary node; the Selections indexer reads through this method.
			TTreeNode result = FSelections.get_Items(Index) as TTreeNode;
			return result;
		}

		internal TTreeNode GetTopItem()
		{
			TTreeNode result;
			if (HandleAllocated())
			{
				// The first node visible in the window, or null before a window exists.
				result = Items.GetNode(Elrevia.Vcl.Units.CommCtrl.TreeView_GetFirstVisible(Handle));
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Both change links share this handler, so Sender decides the slot: Images goes to flag 0
		/// and StateImages to flag 2. A list without a handle is detached by passing zero. Nothing
		/// is done before the window exists, because CreateWnd attaches both lists then.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (!HandleAllocated())
			{
				return;
			}
			TCustomImageList imageList = Sender as TCustomImageList;
			IntPtr Value;
			if (!imageList.HandleAllocated())
			{
				Value = IntPtr.Zero;
			}
			else
			{
				Value = imageList.Handle;
			}
			if (object.Equals(Sender, Images))
			{
				SetImageList(Value, 0);
			}
			else if (object.Equals(Sender, StateImages))
			{
				SetImageList(Value, 2);
			}
		}

		/// <summary>
		/// This setter and the others like it store the field, then flip one window style bit
		/// through SetComCtlStyle; CreateParams builds the same bits from the fields whenever the
		/// window is recreated.
		/// </summary>
		internal void SetAutoExpand(bool Value)
		{
			if (FAutoExpand != Value)
			{
				FAutoExpand = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 1024, Value);
			}
		}

		internal void SetBorderStyle(TBorderStyle Value)
		{
			// Border changes need a new window because CreateParams chooses the border and edge
			// styles.
			if (BorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		internal void SetButtonStyle(bool Value)
		{
			if (ShowButtons != Value)
			{
				FShowButtons = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 1, Value);
			}
		}

		internal void SetChangeDelay(int Value)
		{
			// Nothing is stored here; ChangeDelay reads the interval back from the timer.
			FChangeTimer.Interval = (uint)Value;
		}

		/// <summary>
		/// A non-null node marks itself through its own DropTarget property, and null clears the
		/// native highlight by selecting a zero item. Without a window the call does nothing.
		/// </summary>
		internal void SetDropTarget(TTreeNode Value)
		{
			if (HandleAllocated())
			{
				if (Value != null)
				{
					Value.DropTarget = true;
				}
				else
				{
					Elrevia.Vcl.Units.CommCtrl.TreeView_SelectDropTarget(Handle, IntPtr.Zero);
				}
			}
		}

		internal void SetHideSelection(bool Value)
		{
			if (HideSelection != Value)
			{
				FHideSelection = Value;
				// The style bit has the opposite sense to the property, so it receives !Value;
				// Invalidate repaints the selection at once.
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 32, !Value);
				Invalidate();
			}
		}

		internal void SetHotTrack(bool Value)
		{
			if (FHotTrack != Value)
			{
				FHotTrack = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 512, Value);
			}
		}

		/// <summary>
		/// Flags picks the slot: callers pass 0 for Images and 2 for StateImages. Without a window
		/// the call is dropped.
		/// </summary>
		internal void SetImageList([THandle] IntPtr Value, int Flags)
		{
			if (HandleAllocated())
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetImageList(Handle, Value, Flags);
			}
		}

		internal void SetIndent(int Value)
		{
			// Compares against the window's current indent, so both the read and the write need a
			// handle.
			if (Value != Indent)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SetIndent(Handle, Value);
			}
		}

		/// <summary>
		/// The old list's change link is removed before switching, so its changes stop reaching
		/// ImageListChange. FreeNotification makes Notification clear this property when the new
		/// list is destroyed.
		/// </summary>
		internal void SetImages(TCustomImageList Value)
		{
			if (Images != null)
			{
				Images.UnRegisterChanges(FImageChangeLink);
			}
			FImages = Value;
			if (Images != null)
			{
				Images.RegisterChanges(FImageChangeLink);
				Images.FreeNotification(this);
				SetImageList(Images.Handle, 0);
			}
			else
			{
				SetImageList(IntPtr.Zero, 0);
			}
		}

		internal void SetLineStyle(bool Value)
		{
			if (ShowLines != Value)
			{
				FShowLines = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 2, Value);
			}
		}

		/// <summary>
		/// Turning multi-select off first reduces the selection to the Selected node, then the flag
		/// changes and ValidateSelection enforces the new mode.
		/// </summary>
		internal void SetMultiSelect([In] bool Value)
		{
			if (Value != MultiSelect)
			{
				if (!Value)
				{
					SelectNode(Selected);
				}
				FMultiSelect = Value;
				ValidateSelection();
			}
		}

		/// <summary>
		/// A new style may forbid current entries (visible-only or sibling-only), so the list is
		/// pruned right away.
		/// </summary>
		internal void SetMultiSelectStyle([In] TMultiSelectStyle Value)
		{
			if (Value != MultiSelectStyle)
			{
				FMultiSelectStyle = Value;
				ValidateSelection();
			}
		}

		internal void SetReadOnly(bool Value)
		{
			if (ReadOnly != Value)
			{
				FReadOnly = Value;
				// As with HideSelection, the style bit's sense is opposite to the property.
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 8, !Value);
			}
		}

		internal void SetRootStyle(bool Value)
		{
			if (ShowRoot != Value)
			{
				FShowRoot = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 4, Value);
			}
		}

		internal void SetRowSelect(bool Value)
		{
			if (FRowSelect != Value)
			{
				FRowSelect = Value;
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 4096, Value);
			}
		}

		/// <summary>
		/// A node selects itself through its Selected property; null clears the native selection.
		/// </summary>
		internal void SetSelected(TTreeNode Value)
		{
			if (Value != null)
			{
				Value.Selected = true;
			}
			else
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SelectItem(Handle, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Re-sorts only when the new mode can be served: text sorting always, data sorting only
		/// with an OnCompare handler. Switching to stData without a handler stores the mode and
		/// leaves the order as it is; switching to stNone sorts nothing. AlphaSort here recurses
		/// through every level.
		/// </summary>
		internal void SetSortType(TSortType Value)
		{
			if (SortType == Value)
			{
				return;
			}
			FSortType = Value;
			TSortType sortType = SortType;
			if (((sortType == TSortType.stData || sortType == TSortType.stBoth) && get_OnCompare() != null) || sortType == TSortType.stText || sortType == TSortType.stBoth)
			{
				AlphaSort(true);
			}
		}

		internal void SetStateImages(TCustomImageList Value)
		{
			if (StateImages != null)
			{
				StateImages.UnRegisterChanges(FStateChangeLink);
			}
			FStateImages = Value;
			if (StateImages != null)
			{
				StateImages.RegisterChanges(FStateChangeLink);
				StateImages.FreeNotification(this);
				SetImageList(StateImages.Handle, 2);
			}
			else
			{
				SetImageList(IntPtr.Zero, 2);
			}
		}

		internal void SetToolTips(bool Value)
		{
			if (FToolTips != Value)
			{
				FToolTips = Value;
				// The tooltip style bit is also inverted relative to the property.
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 128, !Value);
			}
		}

		internal void SetTreeNodes(TTreeNodes Value)
		{
			// Copies Value's nodes into the existing collection; FTreeNodes remains the same
			// object.
			Items.Assign(Value);
		}

		internal void SetTopItem(TTreeNode Value)
		{
			// Scrolls so Value is the first visible node; a null value or a missing window is
			// ignored.
			if (HandleAllocated() && Value != null)
			{
				Elrevia.Vcl.Units.CommCtrl.TreeView_SelectSetFirstVisible(Handle, Value.ItemId);
			}
		}

		/// <summary>
		/// Runs once per armed delay: the timer disables itself, then Change is raised for the node
		/// kept on the timer object.
		/// </summary>
		internal void OnChangeTimer(object Sender)
		{
			FChangeTimer.Enabled = false;
			Change(((object)FChangeTimer as gw).Node);
		}

		[MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			// Both drag fields are cleared before the base handler, so only what happens during
			// this press is seen below; FDragNode is cleared again in finally.
			FDragged = false;
			FDragNode = null;
			try
			{
				base.WMLButtonDown(ref Message);
				// The rest applies only to automatic dragging with dkDrag.
				if (DragMode != TDragMode.dmAutomatic || DragKind != TDragKind.dkDrag)
				{
					return;
				}
				SetFocus();
				// When no drag started, message 514 is sent to the control itself with the
				// cursor's client position packed into lParam, X in the low 16 bits and Y in the
				// high 16. Client point (10, 20) gives 10 | (20 << 16) = 1310730. A negative X
				// such as -5 becomes 65531 through the ushort cast, so it cannot spill into the Y
				// half.
				if (!FDragged)
				{
					TPoint cursorPos;
					Elrevia.Vcl.Units.Windows.GetCursorPos(out cursorPos);
					TPoint clientPos = ScreenToClient(cursorPos);
					TSmallPoint smallPos = default(TSmallPoint);
					smallPos.X = (short)clientPos.X;
					smallPos.Y = (short)clientPos.Y;
					ushort xPos = (ushort)smallPos.X;
					ushort yPos = (ushort)smallPos.Y;
					int lParam = xPos | (yPos << 16);
					Perform(514u, IntPtr.Zero, (IntPtr)lParam);
				}
				else
				{
					// When a drag was detected, the node under the press is focused and selected
					// before the drag begins, so the drag carries that node.
					TTreeNode nodeAt = GetNodeAt(((TWMPosition)Message).XPos, ((TWMPosition)Message).YPos);
					if (nodeAt != null)
					{
						nodeAt.Focused = true;
						nodeAt.Selected = true;
						BeginDrag(false, -1);
					}
				}
			}
			finally
			{
				FDragNode = null;
			}
		}

		[MessageMethod(123)]
		public virtual void WMContextMenu(ref TWMContextMenu Message)
		{
			// Focus is taken only at run time, not in the designer.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				SetFocus();
			}
			// A menu without a mouse position arrives with an invalid point; the centre of the
			// selected node's text rectangle, converted to screen coordinates, is used instead.
			if (Elrevia.Vcl.Units.Types.InvalidPoint(((TWMPosition)Message).Pos) && Selected != null)
			{
				TPoint screenPoint = ClientToScreen(Elrevia.Vcl.Units.Types.CenterPoint(Selected.DisplayRect(true)));
				TSmallPoint smallPoint = default(TSmallPoint);
				smallPoint.X = (short)screenPoint.X;
				smallPoint.Y = (short)screenPoint.Y;
				((TWMPosition)Message).Pos = smallPoint;
			}
			base.WMContextMenu(ref Message);
			// Unless the control is being destroyed, a right-button MouseUp is raised at the menu
			// point converted back to client coordinates.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
			{
				TSmallPoint pos = ((TWMPosition)Message).Pos;
				TPoint clientPoint = ScreenToClient(Elrevia.Vcl.Units.Types.Point((int)pos.X, (int)pos.Y));
				MouseUp(TMouseButton.mbRight, Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState(), clientPoint.X, clientPoint.Y);
			}
		}

		[MessageMethod(307)]
		public virtual void WMCtlColorEdit(ref TMessage Message)
		{
			// During glass painting, the first colour request from the edit posts 45133 to it for
			// EditWndProc to handle, and the flag blocks further posts until that message is
			// processed. Every other request goes to DefWindowProc for the tree.
			if ((ControlState & TControlState.csGlassPaint) != 0 && !FInBufferedPrintClient)
			{
				FInBufferedPrintClient = true;
				Elrevia.Vcl.Units.Windows.PostMessage(FEditHandle, 45133u, IntPtr.Zero, IntPtr.Zero);
			}
			else
			{
				Message.Result = Elrevia.Vcl.Units.Windows.DefWindowProc(Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
			}
		}

		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			// Outside loading, the message id is rewritten to 21 and passed to DefaultHandler; the
			// boxed copy is unboxed back so any changes DefaultHandler makes reach Message.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				Message.Msg = 21;
				object boxedMessage = Message;
				DefaultHandler(ref boxedMessage);
				Message = boxedMessage as TMessage;
			}
		}

		/// <summary>
		/// Native comparison callback used by CustomSort. ANode1 and ANode2 are item values looked
		/// up in the node hash table, with zero meaning null. lParam is the GCHandle that
		/// CustomSort allocated; its target holds the chosen compare procedure and the caller's
		/// Data. The handle is valid only during TreeView_SortChildrenCB, since CustomSort frees it
		/// afterwards.
		/// </summary>
		internal int CustomTreeViewSort(int ANode1, int ANode2, int lParam)
		{
			TTreeNode node1 = ((ANode1 == 0) ? null : (FTreeNodes.FNodeHashTable[(IntPtr)ANode1] as TTreeNode));
			TTreeNode node2 = ((ANode2 == 0) ? null : (FTreeNodes.FNodeHashTable[(IntPtr)ANode2] as TTreeNode));
			GCHandle gCHandle = (GCHandle)(IntPtr)lParam;
			gx sortData = (gx)gCHandle.Target;
			return sortData.SortProc(node1, node2, sortData.Data);
		}

		/// <summary>
		/// Whenever ANode1 is non-null, an OnCompare handler decides, starting from a Result of 0.
		/// Without one, the text is compared with CompareText, and null nodes sort first: (null, x)
		/// gives -1 and (x, null) gives 1.
		/// </summary>
		internal int DefaultTreeViewSort(TTreeNode ANode1, TTreeNode ANode2, [Variant] object lParam)
		{
			int Result = default(int);
			if (ANode1 != null)
			{
				if (get_OnCompare() != null)
				{
					get_OnCompare()(ANode1.TreeView, ANode1, ANode2, lParam, ref Result);
				}
				else if (ANode2 != null)
				{
					Result = Elrevia.Vcl.Units.SysUtils.CompareText(ANode1.Text, ANode2.Text);
				}
				else
				{
					Result = 1;
				}
			}
			else
			{
				Result = -1;
			}
			return Result;
		}

		protected internal virtual bool CanEdit(TTreeNode Node)
		{
			// Each Can* method starts from true and lets its handler veto by clearing the ref
			// flag; with no handler the action is allowed.
			bool AllowEdit = true;
			if (FOnEditing != null)
			{
				FOnEditing(this, Node, ref AllowEdit);
			}
			return AllowEdit;
		}

		protected internal virtual bool CanChange(TTreeNode Node)
		{
			bool AllowChange = true;
			if (FOnChanging != null)
			{
				FOnChanging(this, Node, ref AllowChange);
			}
			return AllowChange;
		}

		protected internal virtual bool CanCollapse(TTreeNode Node)
		{
			bool AllowCollapse = true;
			if (FOnCollapsing != null)
			{
				FOnCollapsing(this, Node, ref AllowCollapse);
			}
			return AllowCollapse;
		}

		protected internal virtual bool CanExpand(TTreeNode Node)
		{
			bool AllowExpansion = true;
			if (FOnExpanding != null)
			{
				FOnExpanding(this, Node, ref AllowExpansion);
			}
			return AllowExpansion;
		}

		protected internal virtual void Change(TTreeNode Node)
		{
			// Marks FSelectChanged so the next left MouseDown does not run FinishSelection again.
			// The multi-selection is brought in line with the new Selected, using
			// KeyDataToShiftState's modifiers plus ssLeft because FinishSelection ignores calls
			// without it, and only then is OnChange raised.
			FSelectChanged = true;
			FinishSelection(Selected, Elrevia.Vcl.Units.Forms.KeyDataToShiftState(0) | TShiftState.ssLeft);
			if (FOnChange != null)
			{
				FOnChange(this, Node);
			}
		}

		protected internal virtual void Collapse(TTreeNode Node)
		{
			if (FOnCollapsed != null)
			{
				FOnCollapsed(this, Node);
			}
		}

		protected internal virtual TTreeNode CreateNode()
		{
			// OnCreateNodeClass may replace the default node class before the instance is built
			// with Items as its owner.
			TTreeNode.vv nodeClass = TTreeNode.vv.bcq;
			if (FOnCreateNodeClass != null)
			{
				FOnCreateNodeClass(this, ref nodeClass);
			}
			return nodeClass.__n44d8890f883820620ec58307(Items) as TTreeNode;
		}

		protected internal virtual TTreeNodes CreateNodes()
		{
			// Virtual, so a subclass override decides which collection type the constructor stores
			// in FTreeNodes.
			TTreeNodes result = new TTreeNodes(this);
			return result;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			// The common controls are initialised before the base params are built, and
			// CreateSubClass bases the window on the system tree-view class.
			Elrevia.Vcl.Units.ComCtrls.InitCommonControl(2);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "SysTreeView32");
			// Each style table is indexed by its field, 0 or 1 for booleans and the ordinal for
			// enums, and every result is ORed in, so these fields are what a recreated window is
			// built from.
			Params.Style |= gy.LineStyles[FShowLines ? 1u : 0u] | gy.BorderStyles[(int)FBorderStyle] | gy.RootStyles[FShowRoot ? 1u : 0u] | gy.ButtonStyles[FShowButtons ? 1u : 0u] | gy.EditStyles[FReadOnly ? 1u : 0u] | gy.HideSelections[FHideSelection ? 1u : 0u] | gy.DragStyles[(int)DragMode] | gy.RTLStyles[UseRightToLeftReading() ? 1u : 0u] | gy.ToolTipStyles[FToolTips ? 1u : 0u] | gy.AutoExpandStyles[FAutoExpand ? 1u : 0u] | gy.HotTrackStyles[FHotTrack ? 1u : 0u] | gy.RowSelectStyles[FRowSelect ? 1u : 0u];
			// Applies only with Ctl3D, new-style controls and a single border, which is why
			// CMCtl3DChanged and SetBorderStyle recreate the window.
			if (Ctl3D && Elrevia.Vcl.Units.Controls.NewStyleControls && FBorderStyle == TBorderStyle.bsSingle)
			{
				ref uint style = ref Params.Style;
				style &= 0xFF7FFFFFu;
				Params.ExStyle |= 512u;
			}
			ref TWndClassInfo windowClass = ref Params.WindowClass;
			windowClass.style &= 0xFFFFFFFCu;
		}

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
			// Ends the teardown state that DestroyWnd set before the window was destroyed.
			FStateChanging = false;
			base.CreateWnd();
			// Colours are pushed here because the CM handlers send them only while a handle
			// exists.
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetBkColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Color));
			Elrevia.Vcl.Units.CommCtrl.TreeView_SetTextColor(Handle, (uint)Elrevia.Vcl.Units.Graphics.ColorToRGB(Font.Color));
			// FMemStream is non-null only when DestroyWnd saved nodes during recreation. They are
			// read back in the order they were written, node data then expanded state, inside
			// BeginUpdate, and then the top item and the selection are rebuilt from absolute
			// indexes.
			if (FMemStream != null)
			{
				Items.BeginUpdate();
				try
				{
					Items.ReadNodeData(FMemStream);
					Items.ReadExpandedState(FMemStream);
					// FreeAndNil takes an object reference, so the field is copied out and back;
					// it ends null, which marks the restore as done.
					object memStream = FMemStream;
					SysUtils.FreeAndNil(ref memStream);
					FMemStream = memStream as TMemoryStream;
					SetTopItem(Items.GetNodeFromIndex(FSaveTopIndex));
					FSaveTopIndex = 0;
					// A saved multi-selection is rebuilt by appending each node in saved order, so
					// entry 0 is the primary again; after pruning, the primary is selected
					// natively.
					if (FSaveIndexes != null)
					{
						int index = 0;
						int last = FSaveIndexes.Count - 1;
						if (last >= index)
						{
							last++;
							do
							{
								FSelections.Add(Items.GetNodeFromIndex((int)FSaveIndexes.get_Items(index)));
								index++;
							}
							while (index != last);
						}
						object saveIndexes = FSaveIndexes;
						SysUtils.FreeAndNil(ref saveIndexes);
						FSaveIndexes = saveIndexes as TList;
						ValidateSelection();
						SetSelected(this[0]);
					}
					else
					{
						// A single selection is restored from its absolute index, and FSaveIndex
						// then returns to -1.
						SetSelected(Items.GetNodeFromIndex(FSaveIndex));
					}
					FSaveIndex = -1;
				}
				finally
				{
					Items.EndUpdate();
				}
			}
			// FSaveIndent stays -1 until a window has been destroyed once; after that the saved
			// indent is applied to each new window.
			if (FSaveIndent != -1)
			{
				Indent = FSaveIndent;
			}
			// Image lists are attached only when their own handles exist; ImageListChange attaches
			// them later otherwise.
			if (Images != null && Images.HandleAllocated())
			{
				SetImageList(Images.Handle, 0);
			}
			if (StateImages != null && StateImages.HandleAllocated())
			{
				SetImageList(StateImages.Handle, 2);
			}
			// With themes enabled on Windows major version 6 or later, the window uses the
			// explorer theme.
			if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled && SysUtils.Win32MajorVersion >= 6)
			{
				UxTheme.SetWindowTheme(Handle, "explorer", null);
			}
		}

		/// <summary>
		/// OnCustomDraw runs only at the pre-paint stage, while OnAdvancedCustomDraw runs at every
		/// stage and has the last word on PaintImages, which is also the return value.
		/// </summary>
		protected internal virtual bool CustomDraw([In] TRect ARect, TCustomDrawStage Stage)
		{
			bool PaintImages = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDraw != null)
			{
				FOnCustomDraw(this, ARect, ref PaintImages);
			}
			if (FOnAdvancedCustomDraw != null)
			{
				FOnAdvancedCustomDraw(this, ARect, Stage, ref PaintImages);
			}
			return PaintImages;
		}

		/// <summary>
		/// Result defaults to true and PaintImages is reset to true on every call. OnCustomDrawItem
		/// is asked only at pre-paint and can clear Result; OnAdvancedCustomDrawItem can change
		/// both at any stage.
		/// </summary>
		protected internal virtual bool CustomDrawItem(TTreeNode Node, TCustomDrawState State, TCustomDrawStage Stage, ref bool PaintImages)
		{
			bool result = true;
			PaintImages = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDrawItem != null)
			{
				FOnCustomDrawItem(this, Node, State, ref result);
			}
			if (FOnAdvancedCustomDrawItem != null)
			{
				FOnAdvancedCustomDrawItem(this, Node, State, Stage, ref PaintImages, ref result);
			}
			return result;
		}

		protected internal virtual void Delete(TTreeNode Node)
		{
			if (FOnDeletion != null)
			{
				FOnDeletion(this, Node);
			}
		}

		protected internal virtual void Added(TTreeNode Node)
		{
			if (FOnAddition != null)
			{
				FOnAddition(this, Node);
			}
		}

		protected internal override void DestroyWnd()
		{
			// Sets FStateChanging and drops the cached right-click node and shift anchor, since
			// both point into nodes that may be cleared below.
			FStateChanging = true;
			FRClickNode = null;
			FShiftAnchor = null;
			// Nodes are saved only when the window is being recreated, FCreateWndRestores is on
			// and at least one node exists. Positions are kept as absolute indexes because the
			// node objects are cleared afterwards.
			if (FCreateWndRestores && Items.Count > 0 && (ControlState & TControlState.csRecreating) != 0)
			{
				FMemStream = new TMemoryStream();
				Items.WriteNodeData(FMemStream);
				Items.WriteExpandedState(FMemStream);
				((TCustomMemoryStream)FMemStream).Position = 0L;
				FSaveTopIndex = 0;
				FSaveIndex = 0;
				TTreeNode topItem = GetTopItem();
				if (topItem != null)
				{
					FSaveTopIndex = topItem.AbsoluteIndex;
				}
				Items.BeginUpdate();
				try
				{
					// More than one multi-selection entry is saved as a list of indexes in list
					// order; otherwise only Selected's index is kept, with 0 when nothing is
					// selected.
					if (MultiSelect && FSelections.Count > 1)
					{
						FSaveIndexes = new TList();
						int index = 0;
						int last = FSelections.Count - 1;
						if (last >= index)
						{
							last++;
							do
							{
								FSaveIndexes.Add((FSelections.get_Items(index) as TTreeNode).AbsoluteIndex);
								index++;
							}
							while (index != last);
						}
						FSelections.Clear();
					}
					else
					{
						topItem = Selected;
						if (topItem != null)
						{
							FSaveIndex = topItem.AbsoluteIndex;
						}
					}
					// Items are cleared only after every index was taken, since AbsoluteIndex
					// needs the live nodes.
					Items.Clear();
				}
				finally
				{
					Items.EndUpdate();
				}
			}
			// The indent is saved in every case because GetIndent needs the window that is about
			// to go.
			FSaveIndent = Indent;
			base.DestroyWnd();
		}

		protected internal override void DoEndDrag(object Target, int X, int Y)
		{
			base.DoEndDrag(Target, X, Y);
			// Clearing FLastDropTarget stops GetDropTarget from falling back to it after the drag.
			FLastDropTarget = null;
		}

		/// <summary>
		/// Ends a label edit. A non-zero pszText means new text was committed: OnEdited may rewrite
		/// it before it is stored on the node. A zero pszText means the edit was cancelled, which
		/// only raises OnCancelEdit.
		/// </summary>
		protected internal virtual void Edit([In] tagTVITEM Item)
		{
			TTreeNode nodeFromItem = GetNodeFromItem(Item);
			if (Item.pszText != IntPtr.Zero)
			{
				string NewText = Marshal.PtrToStringAuto(Item.pszText);
				if (FOnEdited != null)
				{
					FOnEdited(this, nodeFromItem, ref NewText);
				}
				if (nodeFromItem != null)
				{
					nodeFromItem.Text = NewText;
				}
			}
			else if (FOnCancelEdit != null)
			{
				FOnCancelEdit(this, nodeFromItem);
			}
		}

		protected internal virtual void Expand(TTreeNode Node)
		{
			if (FOnExpanded != null)
			{
				FOnExpanded(this, Node);
			}
		}

		protected internal virtual void GetImageIndex(TTreeNode Node)
		{
			if (FOnGetImageIndex != null)
			{
				FOnGetImageIndex(this, Node);
			}
		}

		protected internal virtual void GetSelectedIndex(TTreeNode Node)
		{
			if (FOnGetSelectedIndex != null)
			{
				FOnGetSelectedIndex(this, Node);
			}
		}

		/// <summary>
		/// Reports whether a draw target needs custom-draw notifications. At pre-paint an item
		/// counts when either item handler is set, and the control counts when any of the four
		/// handlers is set. At other stages an item still counts with either item handler, while
		/// the control counts only with OnAdvancedCustomDraw or OnAdvancedCustomDrawItem.
		/// </summary>
		protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
		{
			if (Stage != TCustomDrawStage.cdPrePaint)
			{
				return Target switch
				{
					TCustomDrawTarget.dtItem => FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null, 
					TCustomDrawTarget.dtControl => FOnAdvancedCustomDraw != null || FOnAdvancedCustomDrawItem != null, 
					_ => false, 
				};
			}
			return Target switch
			{
				TCustomDrawTarget.dtItem => FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null, 
				TCustomDrawTarget.dtControl => FOnCustomDraw != null || FOnAdvancedCustomDraw != null || FOnCustomDrawItem != null || FOnAdvancedCustomDrawItem != null, 
				_ => false, 
			};
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// In the designer the tree is fully expanded once loading ends.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				FullExpand();
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// When an assigned image list is removed, the property is set to null, which goes
			// through the setter and unregisters its change link.
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, Images))
				{
					Images = null;
				}
				if (object.Equals(AComponent, StateImages))
				{
					StateImages = null;
				}
			}
		}

		protected internal override void SetDragMode(TDragMode Value)
		{
			if (Value != DragMode)
			{
				// The style bit is set exactly when the new mode is dmManual; the base setter then
				// stores the mode that CreateParams reads.
				Elrevia.Vcl.Units.ComCtrls.SetComCtlStyle(this, 16, Value == TDragMode.dmManual);
			}
			base.SetDragMode(Value);
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			// At run time, a message 513 or 515 while automatic dragging is idle skips base
			// WndProc: unless IsControlMouseMsg reports it as handled, csLButtonDown is set and
			// the message is dispatched straight to the handlers, such as WMLButtonDown.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && (Message.Msg == 513 || Message.Msg == 515) && !Dragging() && DragMode == TDragMode.dmAutomatic && DragKind == TDragKind.dkDrag)
			{
				TWMMouse mouseMessage = new TWMMouse(Message);
				if (!IsControlMouseMsg(ref mouseMessage))
				{
					ControlState |= TControlState.csLButtonDown;
					object boxedMessage = Message;
					Dispatch(ref boxedMessage);
					Message = boxedMessage as TMessage;
				}
			}
			else if (Message.Msg == 48251)
			{
				// Message 48251 is re-sent as 123, the id WMContextMenu is bound to, and its
				// result is returned.
				Message.Result = Perform(123u, Message.WParam, Message.LParam);
			}
			else
			{
				base.WndProc(ref Message);
			}
		}

		/// <summary>
		/// Walks from the end and removes entries that are deleting, that are not primary while
		/// MultiSelect is off, that are invisible under msVisibleOnly, or whose parent differs from
		/// the primary's under msSiblingOnly. Survivors have their selected bit set again. With
		/// MultiSelect off and three entries, indexes 2 and 1 go and 0 stays. primary is read once,
		/// so the sibling test keeps using the original entry 0 even if it is removed.
		/// </summary>
		protected internal void ValidateSelection()
		{
			if (FSelections.Count <= 0)
			{
				return;
			}
			TTreeNode primary = this[0];
			int index = FSelections.Count - 1;
			if (index >= 0)
			{
				do
				{
					TTreeNode node = this[index];
					if (node.Deleting || (index != 0 && !MultiSelect) || (((MultiSelectStyle & TMultiSelectStyle.msVisibleOnly) != 0 && !node.IsVisible) || ((MultiSelectStyle & TMultiSelectStyle.msSiblingOnly) != 0 && !object.Equals(node.Parent, primary.Parent))))
					{
						NodeDeselect(index);
					}
					else if (!node.Selected)
					{
						node.SetSelectedBit(true);
					}
					index--;
				}
				while (index != -1);
			}
		}

		/// <summary>
		/// Invalidates each selected node's full row rectangle, DisplayRect(false), without
		/// erasing; DoEnter calls it before the base handler and DoExit after.
		/// </summary>
		protected internal void InvalidateSelectionsRects()
		{
			int index = 0;
			int last = FSelections.Count - 1;
			if (last >= index)
			{
				last++;
				do
				{
					TRect lpRect = this[index].DisplayRect(false);
					Elrevia.Vcl.Units.Windows.InvalidateRect(Handle, ref lpRect, (LongBool)0);
					index++;
				}
				while (index != last);
			}
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
			{
				// When Change has just run, the selection is already in sync, so the flag is
				// consumed and nothing more is done. Otherwise a click on an item applies the
				// modifiers through FinishSelection, and a click elsewhere only prunes.
				if (FSelectChanged)
				{
					FSelectChanged = false;
				}
				else if ((GetHitTestInfoAt(X, Y) & THitTests.htOnItem) != 0)
				{
					FinishSelection(Selected, Shift);
				}
				else
				{
					ValidateSelection();
				}
			}
			base.MouseDown(Button, Shift, X, Y);
		}

		protected internal override void DoEnter()
		{
			InvalidateSelectionsRects();
			base.DoEnter();
		}

		protected internal override void DoExit()
		{
			base.DoExit();
			InvalidateSelectionsRects();
		}

		/// <summary>
		/// Most of the properties below read their backing field and write through a Set* method
		/// that also updates the window; ChangeDelay and Indent read from the timer and the window
		/// instead.
		/// </summary>
		protected internal bool AutoExpand
		{
			get
			{
				bool fAutoExpand = FAutoExpand;
				return fAutoExpand;
			}
			set
			{
				SetAutoExpand(value);
			}
		}

		protected internal TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle fBorderStyle = FBorderStyle;
				return fBorderStyle;
			}
			set
			{
				SetBorderStyle(value);
			}
		}

		protected internal int ChangeDelay
		{
			get
			{
				int changeDelay = GetChangeDelay();
				return changeDelay;
			}
			set
			{
				SetChangeDelay(value);
			}
		}

		/// <summary>
		/// A plain flag read by DestroyWnd; changing it does not touch the window.
		/// </summary>
		protected internal bool CreateWndRestores
		{
			get
			{
				bool fCreateWndRestores = FCreateWndRestores;
				return fCreateWndRestores;
			}
			set
			{
				FCreateWndRestores = value;
			}
		}

		protected internal bool HideSelection
		{
			get
			{
				bool fHideSelection = FHideSelection;
				return fHideSelection;
			}
			set
			{
				SetHideSelection(value);
			}
		}

		protected internal bool HotTrack
		{
			get
			{
				bool fHotTrack = FHotTrack;
				return fHotTrack;
			}
			set
			{
				SetHotTrack(value);
			}
		}

		protected internal TCustomImageList Images
		{
			get
			{
				TCustomImageList fImages = FImages;
				return fImages;
			}
			set
			{
				SetImages(value);
			}
		}

		/// <summary>
		/// Needs a window for both reading and writing; FSaveIndent carries the value across a
		/// recreation.
		/// </summary>
		protected internal int Indent
		{
			get
			{
				int indent = GetIndent();
				return indent;
			}
			set
			{
				SetIndent(value);
			}
		}

		protected internal TTreeNodes Items
		{
			get
			{
				TTreeNodes fTreeNodes = FTreeNodes;
				return fTreeNodes;
			}
			set
			{
				// Setting copies nodes into the existing collection through Assign rather than
				// replacing it.
				SetTreeNodes(value);
			}
		}

		protected internal bool MultiSelect
		{
			get
			{
				bool fMultiSelect = FMultiSelect;
				return fMultiSelect;
			}
			[param: In]
			set
			{
				SetMultiSelect(value);
			}
		}

		protected internal TMultiSelectStyle MultiSelectStyle
		{
			get
			{
				TMultiSelectStyle fMultiSelectStyle = FMultiSelectStyle;
				return fMultiSelectStyle;
			}
			[param: In]
			set
			{
				SetMultiSelectStyle(value);
			}
		}

		protected internal bool ReadOnly
		{
			get
			{
				bool fReadOnly = FReadOnly;
				return fReadOnly;
			}
			set
			{
				SetReadOnly(value);
			}
		}

		protected internal bool RightClickSelect
		{
			get
			{
				bool fRightClickSelect = FRightClickSelect;
				return fRightClickSelect;
			}
			set
			{
				// A plain flag checked by GetSelected; it takes effect on the next read of
				// Selected.
				FRightClickSelect = value;
			}
		}

		protected internal bool RowSelect
		{
			get
			{
				bool fRowSelect = FRowSelect;
				return fRowSelect;
			}
			set
			{
				SetRowSelect(value);
			}
		}

		protected internal bool ShowButtons
		{
			get
			{
				bool fShowButtons = FShowButtons;
				return fShowButtons;
			}
			set
			{
				SetButtonStyle(value);
			}
		}

		protected internal bool ShowLines
		{
			get
			{
				bool fShowLines = FShowLines;
				return fShowLines;
			}
			set
			{
				SetLineStyle(value);
			}
		}

		protected internal bool ShowRoot
		{
			get
			{
				bool fShowRoot = FShowRoot;
				return fShowRoot;
			}
			set
			{
				SetRootStyle(value);
			}
		}

		protected internal TSortType SortType
		{
			get
			{
				TSortType fSortType = FSortType;
				return fSortType;
			}
			set
			{
				SetSortType(value);
			}
		}

		protected internal TCustomImageList StateImages
		{
			get
			{
				TCustomImageList fStateImages = FStateImages;
				return fStateImages;
			}
			set
			{
				SetStateImages(value);
			}
		}

		protected internal bool ToolTips
		{
			get
			{
				bool fToolTips = FToolTips;
				return fToolTips;
			}
			set
			{
				SetToolTips(value);
			}
		}

		/// <summary>
		/// The accessors for each event slot below are synchronized on the instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnAddition()
		{
			TTVExpandedEvent fOnAddition = FOnAddition;
			return fOnAddition;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAddition(TTVExpandedEvent Value)
		{
			FOnAddition = Value;
		}

		/// <summary>
		/// Each event holds one handler: add replaces the stored delegate rather than combining
		/// with it, and remove clears the slot only when given the stored delegate. Adding A and
		/// then B leaves only B, and a later remove of A does nothing.
		/// </summary>
		[Browsable(false)]
		protected internal event TTVExpandedEvent OnAddition
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnAddition(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnAddition() == value)
				{
					set_OnAddition(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
		{
			TTVAdvancedCustomDrawEvent fOnAdvancedCustomDraw = FOnAdvancedCustomDraw;
			return fOnAdvancedCustomDraw;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDraw(TTVAdvancedCustomDrawEvent Value)
		{
			FOnAdvancedCustomDraw = Value;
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
				if (get_OnAdvancedCustomDraw() == value)
				{
					set_OnAdvancedCustomDraw(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
		{
			TTVAdvancedCustomDrawItemEvent fOnAdvancedCustomDrawItem = FOnAdvancedCustomDrawItem;
			return fOnAdvancedCustomDrawItem;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnAdvancedCustomDrawItem(TTVAdvancedCustomDrawItemEvent Value)
		{
			FOnAdvancedCustomDrawItem = Value;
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
				if (get_OnAdvancedCustomDrawItem() == value)
				{
					set_OnAdvancedCustomDrawItem(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangedEvent get_OnCancelEdit()
		{
			TTVChangedEvent fOnCancelEdit = FOnCancelEdit;
			return fOnCancelEdit;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCancelEdit(TTVChangedEvent Value)
		{
			FOnCancelEdit = Value;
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
				if (get_OnCancelEdit() == value)
				{
					set_OnCancelEdit(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangedEvent get_OnChange()
		{
			TTVChangedEvent fOnChange = FOnChange;
			return fOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TTVChangedEvent Value)
		{
			FOnChange = Value;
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
				if (get_OnChange() == value)
				{
					set_OnChange(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVChangingEvent get_OnChanging()
		{
			TTVChangingEvent fOnChanging = FOnChanging;
			return fOnChanging;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChanging(TTVChangingEvent Value)
		{
			FOnChanging = Value;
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
				if (get_OnChanging() == value)
				{
					set_OnChanging(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnCollapsed()
		{
			TTVExpandedEvent fOnCollapsed = FOnCollapsed;
			return fOnCollapsed;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsed(TTVExpandedEvent Value)
		{
			FOnCollapsed = Value;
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
				if (get_OnCollapsed() == value)
				{
					set_OnCollapsed(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCollapsingEvent get_OnCollapsing()
		{
			TTVCollapsingEvent fOnCollapsing = FOnCollapsing;
			return fOnCollapsing;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCollapsing(TTVCollapsingEvent Value)
		{
			FOnCollapsing = Value;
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
				if (get_OnCollapsing() == value)
				{
					set_OnCollapsing(null);
				}
			}
		}

		/// <summary>
		/// Read by SetSortType and DefaultTreeViewSort; when set, it takes over comparison and lets
		/// data sorting run.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCompareEvent get_OnCompare()
		{
			TTVCompareEvent fOnCompare = FOnCompare;
			return fOnCompare;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCompare(TTVCompareEvent Value)
		{
			FOnCompare = Value;
		}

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
				if (get_OnCompare() == value)
				{
					set_OnCompare(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCustomDrawEvent get_OnCustomDraw()
		{
			TTVCustomDrawEvent fOnCustomDraw = FOnCustomDraw;
			return fOnCustomDraw;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDraw(TTVCustomDrawEvent Value)
		{
			FOnCustomDraw = Value;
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
				if (get_OnCustomDraw() == value)
				{
					set_OnCustomDraw(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCustomDrawItemEvent get_OnCustomDrawItem()
		{
			TTVCustomDrawItemEvent fOnCustomDrawItem = FOnCustomDrawItem;
			return fOnCustomDrawItem;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCustomDrawItem(TTVCustomDrawItemEvent Value)
		{
			FOnCustomDrawItem = Value;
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
				if (get_OnCustomDrawItem() == value)
				{
					set_OnCustomDrawItem(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnDeletion()
		{
			TTVExpandedEvent fOnDeletion = FOnDeletion;
			return fOnDeletion;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeletion(TTVExpandedEvent Value)
		{
			FOnDeletion = Value;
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
				if (get_OnDeletion() == value)
				{
					set_OnDeletion(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVEditingEvent get_OnEditing()
		{
			TTVEditingEvent fOnEditing = FOnEditing;
			return fOnEditing;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEditing(TTVEditingEvent Value)
		{
			FOnEditing = Value;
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
				if (get_OnEditing() == value)
				{
					set_OnEditing(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVEditedEvent get_OnEdited()
		{
			TTVEditedEvent fOnEdited = FOnEdited;
			return fOnEdited;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnEdited(TTVEditedEvent Value)
		{
			FOnEdited = Value;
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
				if (get_OnEdited() == value)
				{
					set_OnEdited(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandingEvent get_OnExpanding()
		{
			TTVExpandingEvent fOnExpanding = FOnExpanding;
			return fOnExpanding;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanding(TTVExpandingEvent Value)
		{
			FOnExpanding = Value;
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
				if (get_OnExpanding() == value)
				{
					set_OnExpanding(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnExpanded()
		{
			TTVExpandedEvent fOnExpanded = FOnExpanded;
			return fOnExpanded;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnExpanded(TTVExpandedEvent Value)
		{
			FOnExpanded = Value;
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
				if (get_OnExpanded() == value)
				{
					set_OnExpanded(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnGetImageIndex()
		{
			TTVExpandedEvent fOnGetImageIndex = FOnGetImageIndex;
			return fOnGetImageIndex;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetImageIndex(TTVExpandedEvent Value)
		{
			FOnGetImageIndex = Value;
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
				if (get_OnGetImageIndex() == value)
				{
					set_OnGetImageIndex(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVExpandedEvent get_OnGetSelectedIndex()
		{
			TTVExpandedEvent fOnGetSelectedIndex = FOnGetSelectedIndex;
			return fOnGetSelectedIndex;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnGetSelectedIndex(TTVExpandedEvent Value)
		{
			FOnGetSelectedIndex = Value;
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
				if (get_OnGetSelectedIndex() == value)
				{
					set_OnGetSelectedIndex(null);
				}
			}
		}

		/// <summary>
		/// Read by CreateNode each time a node is built.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TTVCreateNodeClassEvent get_OnCreateNodeClass()
		{
			TTVCreateNodeClassEvent fOnCreateNodeClass = FOnCreateNodeClass;
			return fOnCreateNodeClass;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCreateNodeClass(TTVCreateNodeClassEvent Value)
		{
			FOnCreateNodeClass = Value;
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
				if (get_OnCreateNodeClass() == value)
				{
					set_OnCreateNodeClass(null);
				}
			}
		}

		public TCustomTreeView(Component AOwner)
			: base(AOwner)
		{
			// csCaptureMouse is removed while drag-image display, reflection and panning are
			// added.
			ControlStyle = (ControlStyle & ~TControlStyle.csCaptureMouse) | TControlStyle.csDisplayDragImage | TControlStyle.csReflector | TControlStyle.csPannable;
			Width = 121;
			Height = 97;
			TabStop = true;
			ParentColor = false;
			FCanvas = new TControlCanvas();
			((TControlCanvas)FCanvas).Control = this;
			// CreateNodes is virtual, so a subclass override decides the collection stored here.
			FTreeNodes = CreateNodes();
			FBorderStyle = TBorderStyle.bsSingle;
			FShowButtons = true;
			FShowRoot = true;
			FShowLines = true;
			FHideSelection = true;
			FDragImage = new TDragImageList(32, 32, default(TCustomImageList.aef));
			// -1 in FSaveIndent and FSaveIndex means nothing has been saved yet.
			FSaveIndent = -1;
			FSelections = new TList();
			FMultiSelect = false;
			FMultiSelectStyle = TMultiSelectStyle.msControlSelect;
			// The change timer starts disabled with interval 0, and OnChangeTimer disables it
			// again after each tick.
			FChangeTimer = new gw(this);
			FChangeTimer.Enabled = false;
			FChangeTimer.Interval = 0u;
			FChangeTimer.set_OnTimer(new TNotifyEvent(OnChangeTimer));
			FCreateWndRestores = true;
			FToolTips = true;
			FEditInstance = new TTVEditInstance();
			// Builds a native window-procedure pointer that calls EditWndProc; Dispose releases it
			// with FreeObjectInstance.
			FEditInstance.set_Handle(Elrevia.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(EditWndProc)));
			FImageChangeLink = new TChangeLink();
			// Both links report to ImageListChange, which tells the lists apart by Sender.
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FStateChangeLink = new TChangeLink();
			FStateChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FSaveIndex = -1;
			FInBufferedPrintClient = false;
		}

		public override void Dispose()
		{
			// Disposed_ makes repeat calls do nothing. Owned objects are freed before base.Dispose
			// runs.
			if (!Disposed_)
			{
				FTreeNodes.Free();
				FTreeNodes = null;
				FSaveIndexes.Free();
				FSelections.Free();
				FChangeTimer.Free();
				((TStrings)FSaveItems).Free();
				FDragImage.Free();
				((TCustomMemoryStream)FMemStream).Free();
				if (FEditInstance != null)
				{
					// The procedure pointer is released and cleared before its holder is freed;
					// finalization is suppressed for the holder.
					if ((object)FEditInstance.get_Handle() != null)
					{
						Elrevia.Vcl.Units.WinUtils.FreeObjectInstance(FEditInstance.get_Handle());
						FEditInstance.set_Handle(null);
					}
					GC.SuppressFinalize(FEditInstance);
					object editInstance = FEditInstance;
					SysUtils.FreeAndNil(ref editInstance);
					FEditInstance = editInstance as TTVEditInstance;
				}
				FImageChangeLink.Free();
				FStateChangeLink.Free();
				FCanvas.Free();
				FCanvas = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		public bool AlphaSort(bool ARecurse = true)
		{
			// A null procedure makes CustomSort compare with DefaultTreeViewSort.
			return CustomSort(null, null, ARecurse);
		}

		public void FullCollapse()
		{
			// Only top-level siblings are visited; the true argument is left to TTreeNode.Collapse
			// for their subtrees.
			TTreeNode firstNode = Items.GetFirstNode();
			if (firstNode != null)
			{
				do
				{
					firstNode.Collapse(true);
					firstNode = firstNode.getNextSibling();
				}
				while (firstNode != null);
			}
		}

		public void FullExpand()
		{
			// Same top-level walk as FullCollapse, expanding each node with true.
			TTreeNode firstNode = Items.GetFirstNode();
			if (firstNode != null)
			{
				do
				{
					firstNode.Expand(true);
					firstNode = firstNode.getNextSibling();
				}
				while (firstNode != null);
			}
		}

		/// <summary>
		/// Maps native hit-test flag bits onto THitTests. When all three bits of 0x46 are set, only
		/// htOnItem is added; otherwise any of them adds htOnItem plus its own flag. Flags 0x04
		/// give htOnItem and htOnLabel, while flags 0x46 give only htOnItem. The remaining bits map
		/// one to one.
		/// </summary>
		public THitTests GetHitTestInfoAt(int X, int Y)
		{
			THitTests hitTests = default(THitTests);
			tagTVHITTESTINFO lpht = default(tagTVHITTESTINFO);
			lpht.pt.X = X;
			lpht.pt.Y = Y;
			Elrevia.Vcl.Units.CommCtrl.TreeView_HitTest(Handle, ref lpht);
			if ((lpht.flags & 0x100u) != 0)
			{
				hitTests |= THitTests.htAbove;
			}
			if ((lpht.flags & 0x200u) != 0)
			{
				hitTests |= THitTests.htBelow;
			}
			if ((lpht.flags & 1u) != 0)
			{
				hitTests |= THitTests.htNowhere;
			}
			if ((lpht.flags & 0x46u) == 70)
			{
				hitTests |= THitTests.htOnItem;
			}
			else
			{
				if ((lpht.flags & 0x46u) != 0)
				{
					hitTests |= THitTests.htOnItem;
				}
				if ((lpht.flags & 2u) != 0)
				{
					hitTests |= THitTests.htOnIcon;
				}
				if ((lpht.flags & 4u) != 0)
				{
					hitTests |= THitTests.htOnLabel;
				}
				if ((lpht.flags & 0x40u) != 0)
				{
					hitTests |= THitTests.htOnStateIcon;
				}
			}
			if ((lpht.flags & 0x10u) != 0)
			{
				hitTests |= THitTests.htOnButton;
			}
			if ((lpht.flags & 8u) != 0)
			{
				hitTests |= THitTests.htOnIndent;
			}
			if ((lpht.flags & 0x20u) != 0)
			{
				hitTests |= THitTests.htOnRight;
			}
			if ((lpht.flags & 0x800u) != 0)
			{
				hitTests |= THitTests.htToLeft;
			}
			if ((lpht.flags & 0x400u) != 0)
			{
				hitTests |= THitTests.htToRight;
			}
			return hitTests;
		}

		/// <summary>
		/// X and Y are client coordinates; the result is null when the hit test finds no item.
		/// </summary>
		public TTreeNode GetNodeAt(int X, int Y)
		{
			tagTVHITTESTINFO lpht = default(tagTVHITTESTINFO);
			lpht.pt.X = X;
			lpht.pt.Y = Y;
			TTreeNode result;
			if (Elrevia.Vcl.Units.CommCtrl.TreeView_HitTest(Handle, ref lpht) != IntPtr.Zero)
			{
				result = Items.GetNode(lpht.hItem);
			}
			else
			{
				result = null;
			}
			return result;
		}

		public override TDragImageList GetDragImages()
		{
			// The drag image list is offered only once it holds images; an empty list gives null.
			TDragImageList result = ((FDragImage.Count > 0) ? FDragImage : null);
			return result;
		}

		/// <summary>
		/// Delegates to LoadFromStream and frees the file stream even when loading throws.
		/// </summary>
		public void LoadFromFile([In] string FileName)
		{
			TStream stream = new TFileStream(FileName, (ushort)0);
			try
			{
				LoadFromStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}

		public void LoadFromStream(TStream Stream)
		{
			// Reading is delegated to LoadTreeFromStream on an object built from Items, which is
			// freed even on failure.
			ha treeStrings = new ha(Items);
			try
			{
				treeStrings.LoadTreeFromStream(Stream);
			}
			finally
			{
				treeStrings.Free();
			}
		}

		public void SaveToFile([In] string FileName)
		{
			// Same shape as LoadFromFile, with a different mode value for the file stream.
			TStream stream = new TFileStream(FileName, (ushort)65535);
			try
			{
				SaveToStream(stream);
			}
			finally
			{
				stream.Free();
			}
		}

		public void SaveToStream(TStream Stream)
		{
			ha treeStrings = new ha(Items);
			try
			{
				treeStrings.SaveTreeToStream(Stream);
			}
			finally
			{
				treeStrings.Free();
			}
		}

		/// <summary>
		/// A programmatic click: ssLeft is added because FinishSelection ignores calls without it.
		/// </summary>
		public virtual void Select(TTreeNode Node, [DefaultParameterValue(default(TShiftState))] TShiftState ShiftState)
		{
			FinishSelection(Node, ShiftState | TShiftState.ssLeft);
		}

		/// <summary>
		/// Deleting nodes are dropped before the list overload runs; a null array selects nothing
		/// and so clears the selection.
		/// </summary>
		public virtual void Select([In] params TTreeNode[] Nodes)
		{
			TList nodeList = new TList();
			try
			{
				int index = 0;
				int last = (Nodes?.Length ?? 0) - 1;
				if (last >= index)
				{
					last++;
					do
					{
						if (!Nodes[index].Deleting)
						{
							nodeList.Add((object)Nodes[index]);
						}
						index++;
					}
					while (index != last);
				}
				Select(nodeList);
			}
			finally
			{
				nodeList.Free();
			}
		}

		/// <summary>
		/// Makes FSelections equal Nodes in order, entry 0 primary. Deleting entries are removed
		/// from the caller's list itself. Dropped nodes are deselected and new ones selected so
		/// node bits match, then the list is copied to fix the order. With current [A, B] and Nodes
		/// [C, A]: B is deselected, C selected, FSelections becomes [C, A] and Selected becomes C.
		/// An empty list clears everything.
		/// </summary>
		public virtual void Select(TList Nodes)
		{
			if (Nodes.Count == 0)
			{
				ClearSelection(false);
			}
			else
			{
				TList toSelect = new TList();
				TList toDeselect = new TList();
				try
				{
					for (int i = Nodes.Count - 1; i >= 0; i--)
					{
						if ((Nodes.get_Items(i) as TTreeNode).Deleting)
						{
							Nodes.Delete(i);
						}
					}
					if (Nodes.Count > 0 && !object.Equals(Selected, Nodes.get_Items(0) as TTreeNode))
					{
						Selected = Nodes.get_Items(0) as TTreeNode;
					}
					toDeselect.Assign(FSelections, TListAssignOp.laSrcUnbind, Nodes);
					if (toDeselect.Count > 0)
					{
						for (int index = FSelections.Count - 1; index != -1; index--)
						{
							if (toDeselect.IndexOf(FSelections.get_Items(index)) != -1)
							{
								NodeDeselect(index);
							}
						}
					}
					toSelect.Assign(Nodes, TListAssignOp.laSrcUnbind, FSelections);
					int first = 0;
					int last = toSelect.Count - 1;
					if (last >= first)
					{
						last++;
						do
						{
							NodeSelect(toSelect.get_Items(first) as TTreeNode, 0);
							first++;
						}
						while (first != last);
					}
					FSelections.Assign(Nodes, TListAssignOp.laCopy, null);
				}
				finally
				{
					toDeselect.Free();
					toSelect.Free();
				}
			}
			ValidateSelection();
		}

		public virtual void Deselect(TTreeNode Node)
		{
			// Only listed nodes are affected. Removal goes through ControlSelectNode's toggle,
			// which runs SelectNode(Node) instead when msControlSelect is not in the style.
			if (FSelections.IndexOf(Node) != -1)
			{
				ControlSelectNode(Node);
			}
		}

		/// <summary>
		/// Null or deleting nodes are ignored without error, and Validate=true prunes the list
		/// afterwards.
		/// </summary>
		public virtual void Subselect(TTreeNode Node, [DefaultParameterValue(false)] bool Validate)
		{
			if (MultiSelect)
			{
				if (Node?.Deleting == false)
				{
					if (FSelections.IndexOf(Node) == -1)
					{
						// Inserting at 1 adds the node without replacing the primary selection;
						// with none selected it becomes the primary.
						// Calling this without MultiSelect raises ETreeViewError.
						NodeSelect(Node, System.Math.Min(1, FSelections.Count));
					}
					if (Validate)
					{
						ValidateSelection();
					}
				}
				return;
			}
			throw new ETreeViewError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMultiSelectRequired"));
		}

		/// <summary>
		/// Removes entries from the end down to index 1, so the primary always stays listed; with
		/// four entries, 3, 2 and 1 go. KeepPrimary=false then also clears the native selection.
		/// </summary>
		public virtual void ClearSelection([DefaultParameterValue(false)] bool KeepPrimary)
		{
			int index = FSelections.Count - 1;
			if (index >= 1)
			{
				do
				{
					NodeDeselect(index);
					index--;
				}
				while (index != 0);
			}
			if (!KeepPrimary)
			{
				Selected = null;
			}
		}

		/// <summary>
		/// Clears AList and fills it with the selections in list order, primary first, then returns
		/// Selected, which can differ from entry 0 when RightClickSelect is on.
		/// </summary>
		public TTreeNode GetSelections(TList AList)
		{
			AList.Clear();
			int index = 0;
			int last = (int)(SelectionCount - 1);
			if (last >= index)
			{
				last++;
				do
				{
					AList.Add(this[index]);
					index++;
				}
				while (index != last);
			}
			TTreeNode selected = Selected;
			return selected;
		}

		/// <summary>
		/// Picks a node outside the current selection, near the focused one. Starting at Selected,
		/// it takes the nearest sibling, next ones first and then previous ones, that is neither
		/// selected nor below a selected node. If there is none, it climbs to the parent and
		/// repeats while that parent is itself selected.
		/// </summary>
		public virtual TTreeNode FindNextToSelect()
		{
			hb context = default(hb);
			context.LNodes = new TList();
			try
			{
				TTreeNode selections = GetSelections(context.LNodes);
				TTreeNode result = selections;
				// The loop ends with a found sibling, an unselected ancestor, or null when the
				// climb passes the root or Selected is null.
				while (selections?.Selected == true)
				{
					result = FindUnlistedSibling(ref context, selections);
					if (result == null)
					{
						selections = selections.Parent;
					}
					else
					{
						break;
					}
					result = selections;
				}
				return result;
			}
			finally
			{
				context.LNodes.Free();
			}
		}

		/// <summary>
		/// Sorts the root level through the native callback; with ARecurse, each top-level node
		/// that has children sorts its subtree with the same procedure and data. The return value
		/// reflects only the root-level sort. Without a window nothing is sorted and false is
		/// returned.
		/// </summary>
		public bool CustomSort(TTVCompareProc SortProc, [Variant] object Data, bool ARecurse = true)
		{
			TTreeNode firstNode;
			bool result = false;
			if (HandleAllocated())
			{
				tagTVSORTCB sortCallback = default(tagTVSORTCB);
				gx sortData;
				if (SortProc == null)
				{
					sortData.SortProc = DefaultTreeViewSort;
				}
				else
				{
					sortData.SortProc = SortProc;
				}
				sortCallback.lpfnCompare = CustomTreeViewSort;
				sortData.Data = Data;
				sortCallback.hParent = (IntPtr)(-65536);
				// The GCHandle keeps sortData reachable while CustomTreeViewSort reads it through
				// lParam; it is freed in finally even if sorting throws.
				sortCallback.lParam = (IntPtr)GCHandle.Alloc(sortData);
				try
				{
					result = (int)Elrevia.Vcl.Units.CommCtrl.TreeView_SortChildrenCB(Handle, sortCallback, 0) != 0;
				}
				finally
				{
					GCHandle gCHandle = (GCHandle)sortCallback.lParam;
					gCHandle.Free();
				}
				if (ARecurse)
				{
					firstNode = FTreeNodes.GetFirstNode();
					if (firstNode != null)
					{
						do
						{
							if (firstNode.HasChildren)
							{
								firstNode.CustomSort(SortProc, Data, true);
							}
							firstNode = firstNode.getNextSibling();
						}
						while (firstNode != null);
					}
				}
				Items.ClearCache();
			}
			return result;
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas fCanvas = FCanvas;
				return fCanvas;
			}
		}

		[Browsable(false)]
		public TTreeNode DropTarget
		{
			get
			{
				return GetDropTarget();
			}
			set
			{
				SetDropTarget(value);
			}
		}

		/// <summary>
		/// Reads the native selection, or FRClickNode, not FSelections; writing changes only the
		/// native selection.
		/// </summary>
		[Browsable(false)]
		public TTreeNode Selected
		{
			get
			{
				TTreeNode selected = GetSelected();
				return selected;
			}
			set
			{
				SetSelected(value);
			}
		}

		[Browsable(false)]
		public TTreeNode TopItem
		{
			get
			{
				TTreeNode topItem = GetTopItem();
				return topItem;
			}
			set
			{
				SetTopItem(value);
			}
		}

		[Browsable(false)]
		public uint SelectionCount
		{
			get
			{
				uint selectionCount = GetSelectionCount();
				return selectionCount;
			}
		}

		/// <summary>
		/// Selections[i] reads FSelections, where 0 is the primary node.
		/// </summary>
		[IndexerName("Selections")]
		[Browsable(false)]
		public TTreeNode this[int Index]
		{
			get
			{
				TTreeNode selection = GetSelection(Index);
				return selection;
			}
		}

		static TCustomTreeView()
		{
			// Runs ComCtrls' class constructor first so its static state exists before this type
			// is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}

		/// <summary>
		/// True when ANode or any ancestor appears in context.LNodes; parents are walked until a
		/// listed node or the root is reached, and null gives false.
		/// </summary>
		private static bool IsListedOrHasListedAncestor([In] ref hb context, TTreeNode ANode)
		{
			bool result;
			if (ANode == null)
			{
				result = false;
			}
			else
			{
				while (context.LNodes.IndexOf(ANode) == -1)
				{
					ANode = ANode.Parent;
					if (ANode == null)
					{
						break;
					}
				}
				result = ANode != null;
			}
			return result;
		}

		/// <summary>
		/// Scans next siblings, then previous siblings, for the first one for which
		/// IsListedOrHasListedAncestor is false. Returns null when every sibling is listed or lies
		/// under a listed node.
		/// </summary>
		private static TTreeNode FindUnlistedSibling([In] ref hb context, TTreeNode ANode)
		{
			TTreeNode next = ANode.getNextSibling();
			if (next != null)
			{
				while (IsListedOrHasListedAncestor(ref context, next))
				{
					next = next.getNextSibling();
					if (next == null)
					{
						break;
					}
				}
			}
			if (next == null)
			{
				TTreeNode prevSibling = ANode.getPrevSibling();
				next = prevSibling;
				if (prevSibling != null)
				{
					while (IsListedOrHasListedAncestor(ref context, next))
					{
						prevSibling = next.getPrevSibling();
						next = prevSibling;
						if (prevSibling == null)
						{
							break;
						}
					}
				}
			}
			return next;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class vx : TWinControl.mg
		{
			/// <summary>
			/// Records TCustomTreeView's type handle and sets atk from TWinControl.mg as the parent
			/// entry.
			/// </summary>
			public vx()
			{
				FInstanceTypeHandle = typeof(TCustomTreeView).TypeHandle;
				FClassParent = TWinControl.mg.atk;
			}

			static vx()
			{
				// Creates the shared instance in bcs, then forces TCustomTreeView's static
				// constructor to run.
				bcs = new TCustomTreeView.vx();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomTreeView).TypeHandle);
			}

			/// <summary>
			/// Builds a TCustomTreeView owned by AOwner; CreateNode calls a method of the same name
			/// on its node class.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomTreeView(AOwner);
			}
		}
	}
}
