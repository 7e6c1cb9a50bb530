/*
 * Implements the menu bar that runs its own modal message loop while a menu is open, together with
 * the popup bars it opens underneath. TrackMenu starts the loop: InitMenuLoop creates the popup
 * stack (with the root bar at the bottom) and two timers, and ProcessMenuLoop pumps messages until
 * FInMenuLoop is cleared. Inside the loop, item messages become DoItemSelected, DoItemClicked or
 * DoItemKeyed calls, keys go to the bar on top of the stack, and idle time goes to Idle.
 * DoneMenuLoop frees the stack and timers again. After the loop ends, TrackMenu executes the
 * action of the chosen item. Child popups are built by CreatePopup and NewPopup, and they share
 * state through RootMenu.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnMenus {
	//----- TCustomActionMenuBar ---------------------------------------------------
	
	public partial class TCustomActionMenuBar : Elrevia.Vcl.ActnCtrls.TCustomActionDockBar {
		/// <summary>
		/// Item chosen during the loop, set from the item-click and item-key branches of
		/// ProcessMenuLoop; TrackMenu executes its action after the loop ends, and Notification
		/// clears it when its control is removed.
		/// </summary>
		protected internal Elrevia.Vcl.ActnMan.TActionClientItem FSelectedItem;
		/// <summary>
		/// Popup that NewPopup reuses instead of creating a new one; it is freed in DoneMenuLoop,
		/// Dispose and RecreateControls.
		/// </summary>
		protected internal TCustomActionPopupMenu FCachedMenu;
		/// <summary>
		/// Set on the parent by SetParentMenu and cleared by the child's Dispose.
		/// </summary>
		protected internal TCustomActionMenuBar FChildMenu;
		/// <summary>
		/// Both timers exist only between InitMenuLoop and DoneMenuLoop; outside that window they
		/// are null.
		/// </summary>
		protected internal Elrevia.Vcl.ExtCtrls.TTimer FExpandTimer;
		protected internal Elrevia.Vcl.ExtCtrls.TTimer FPopupTimer;
		
		/// <summary>
		/// Read by child popups through FParentMenu in AnimateDefault and AnimateWith; CloseMenu
		/// clears it on the parent, and DoneMenuLoop and the constructor set it back to true.
		/// </summary>
		internal bool FAnimate;
		internal bool FHidePopup;
		internal Elrevia.Vcl.ActnMan.TCustomActionControl FDragItem;
		/// <summary>
		/// True only while DoItemKeyed runs; Animate skips animation when the root bar has it set.
		/// </summary>
		internal bool FItemKeyed;
		/// <summary>
		/// Cursor position at the last mouse-control change; DoMouseIdle reacts only after the
		/// cursor has moved away from it.
		/// </summary>
		internal Elrevia.Vcl.Types.TPoint FOldPoint;
		/// <summary>
		/// Refreshed in SetParent and compared with the foreground window in IsDesignMsg.
		/// </summary>
		internal Elrevia.Vcl.Forms.TCustomForm FParentForm;
		internal bool FPersistentHotKeys;
		
		#region Property AnimationStyle
		internal TAnimationStyle FAnimationStyle;
		[System.ComponentModel.BrowsableAttribute(false)]
		public TAnimationStyle AnimationStyle {
			get { return FAnimationStyle; }
			set { FAnimationStyle = value; }
		}
		#endregion
		
		#region Property AnimateDuration
		internal int FAnimateDuration;
		/// <summary>
		/// The setter goes through SetAnimateDuration, which clamps non-positive values to 1.
		/// </summary>
		protected internal int AnimateDuration {
			get { return FAnimateDuration; }
			[param: In]
			set { SetAnimateDuration(value); }
		}
		#endregion
		
		#region Property DelayItem
		internal Elrevia.Vcl.ActnMan.TCustomActionControl FDelayItem;
		protected internal Elrevia.Vcl.ActnMan.TCustomActionControl DelayItem {
			get { return FDelayItem; }
			set { FDelayItem = value; }
		}
		#endregion
		
		#region Property Expandable
		internal bool FExpandable;
		protected internal bool Expandable {
			get { return FExpandable; }
			set { FExpandable = value; }
		}
		#endregion
		
		#region Property Expanded
		internal bool FExpanded;
		protected internal bool Expanded {
			get { return FExpanded; }
			set { FExpanded = value; }
		}
		#endregion
		
		#region Property InMenuLoop
		internal bool FInMenuLoop;
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool InMenuLoop {
			get { return FInMenuLoop; }
			set { FInMenuLoop = value; }
		}
		#endregion
		
		#region Property MouseControl
		internal Elrevia.Vcl.Controls.TControl FMouseControl;
		/// <summary>
		/// The setter registers for free notification, so Notification can clear the field when the
		/// control is destroyed.
		/// </summary>
		protected internal Elrevia.Vcl.Controls.TControl MouseControl {
			get { return FMouseControl; }
			[param: In]
			set { SetMouseControl(value); }
		}
		#endregion
		
		#region Property ParentControl
		internal Elrevia.Vcl.ActnMan.TCustomActionControl FParentControl;
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.ActnMan.TCustomActionControl ParentControl {
			get { return FParentControl; }
			set { FParentControl = value; }
		}
		#endregion
		
		#region Property ParentMenu
		internal TCustomActionMenuBar FParentMenu;
		/// <summary>
		/// SetParentMenu links the parent back to this bar and copies some of its settings.
		/// </summary>
		protected internal TCustomActionMenuBar ParentMenu {
			get { return FParentMenu; }
			[param: In]
			set { SetParentMenu(value); }
		}
		#endregion
		
		#region Property PopupStack
		internal TMenuStack FPopupStack;
		[System.ComponentModel.BrowsableAttribute(false)]
		public TMenuStack PopupStack {
			get { return FPopupStack; }
		}
		#endregion
		
		#region Property RootMenu
		internal TCustomActionMenuBar FRootMenu;
		[System.ComponentModel.BrowsableAttribute(false)]
		public TCustomActionMenuBar RootMenu {
			get { return FRootMenu; }
			set { FRootMenu = value; }
		}
		#endregion
		
		#region Property Selected
		protected internal Elrevia.Vcl.ActnMan.TActionClientItem Selected  {
			get { return GetSelected(); }
		}
		#endregion
		
		#region Property ExpandDelay
		/// <summary>
		/// Interval of the expand timer, in milliseconds; the constructor sets it to 4000.
		/// </summary>
		internal int FExpandDelay;
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ExpandDelay {
			get { return FExpandDelay; }
			set { FExpandDelay = value; }
		}
		#endregion
		
		#region Property UseSystemFont
		internal bool FUseSystemFont;
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool UseSystemFont {
			get { return FUseSystemFont; }
			[param: In]
			set { SetUseSystemFont(value); }
		}
		#endregion
		
		internal void SetAnimateDuration([System.Runtime.InteropServices.In] int i) {
			// Clamps to a minimum of 1, so for example -5 or 0 both store 1, while 200 stays 200.
			if (i <= 0) FAnimateDuration = 1; else FAnimateDuration = i;
		}
		
		internal void DoActionIdle() {
			// Sends message 45125 to every form that has a handle and is both visible and enabled;
			// forms without a handle are skipped so that no handle gets created.
			int count = Elrevia.Vcl.Forms.Unit.Screen.CustomFormCount;
			for (int k = 0; k < count; k++) {
				Elrevia.Vcl.Forms.TCustomForm i = Elrevia.Vcl.Forms.Unit.Screen.get_CustomForms(k);
				if (((Elrevia.Vcl.Controls.TWinControl)i).HandleAllocated() && Elrevia.Vcl.Windows.Unit.IsWindowVisible(((Elrevia.Vcl.Controls.TWinControl)i).Handle) != (Elrevia.Delphi.LongBool)0 && Elrevia.Vcl.Windows.Unit.IsWindowEnabled(((Elrevia.Vcl.Controls.TWinControl)i).Handle) != (Elrevia.Delphi.LongBool)0) ((Elrevia.Vcl.Controls.TControl)i).Perform(45125u, 0, 0);
			}
		}
		
		internal void SetMouseControl([System.Runtime.InteropServices.In] Elrevia.Vcl.Controls.TControl i) {
			// Moves the free notification from the old control to the new one, so a destroyed
			// control never stays in FMouseControl.
			if (!object.Equals(i, MouseControl)) {
				if (FMouseControl != null) FMouseControl.RemoveFreeNotification(this);
				FMouseControl = i;
				if (FMouseControl != null) FMouseControl.FreeNotification(this);
			}
		}
		
		internal void SetUseSystemFont([System.Runtime.InteropServices.In] bool i) {
			// Switching the flag on copies the screen menu font; switching it off leaves the
			// current font unchanged.
			if (FUseSystemFont != i) {
				FUseSystemFont = i;
				if (i) Font.Assign(Elrevia.Vcl.Forms.Unit.Screen.MenuFont);
			}
		}
		
		internal void SetParentMenu([System.Runtime.InteropServices.In] TCustomActionMenuBar i) {
			// Hooks this bar under the new parent and copies the parent's hot-key mode, its
			// AnimationStyle and a non-null OnGetControlClass handler; passing null only clears
			// the field.
			if (!object.Equals(FParentMenu, i)) {
				FParentMenu = i;
				if (FParentMenu != null) {
					FParentMenu.FChildMenu = this;
					PersistentHotKeys = FParentMenu.PersistentHotKeys;
					if (FParentMenu.get_OnGetControlClass() != null) set_OnGetControlClass(FParentMenu.get_OnGetControlClass());
					FAnimationStyle = FParentMenu.AnimationStyle;
				}
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(256)]
		public virtual void WMKeyDown(ref Elrevia.Vcl.Messages.TWMKey Message) {
			// The base handling runs first, and the menu keys are handled only while the menu loop
			// is active.
			base.WMKeyDown(ref Message);
			if (FInMenuLoop) {
				Elrevia.Vcl.ActnMan.TActionClientItem i;
				int j;
				System.Runtime.InteropServices.GCHandle k;
				if (RootMenu != null) {
					char l = (char)Message.CharCode;
					// Accelerators are checked for the digits '0'-'9' and the letters 'A'-'Z' when
					// bit 4 of the keyboard shift state is clear, and they are looked up on the
					// bar at the top of the root's popup stack.
					if (l >= 48u) if (l < 58u || (l >= 65u && l < 91u)) if (((int)Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState() & 4) == 0) {
						i = RootMenu.PopupStack.Peek().FindAccelItem(Message.CharCode);
						if (i != null) {
							i.Control.Keyed();
						}
					}
				}
				// Standard virtual-key codes: Up and Down move the selection, Home and End jump to
				// the first or last visible item, Enter activates the selection, Escape ends a
				// drag or closes the menu, and Delete removes an item in design mode.
				switch (Message.CharCode) {
				case 38:
					Select(false);
					break;
				case 40:
					Select(true);
					break;
				case 36:
					SelectItem(FindFirstVisibleItem().Control);
					break;
				case 35:
					SelectItem(FindLastVisibleItem().Control);
					break;
				case 13:
					if (Selected == null) {
						break;
					}
					Selected.Control.Keyed();
					break;
				case 27:
					if (DesignMode && FDragItem != null) {
						Elrevia.Vcl.Controls.Unit.DragDone(false);
					} else {
						if (Elrevia.Vcl.Controls.Unit.Mouse.IsDragging) {
							Elrevia.Vcl.Controls.Unit.CancelDrag();
						} else {
							CloseMenu();
						}
					}
					break;
				case 46:
					if (DesignMode && Selected != null) {
						i = Selected;
						// Deleting is refused with an exception when the item does not allow it;
						// an item that has sub-items is deleted only if the confirmation dialog
						// returns 1.
						if ((i.ChangesAllowed & Elrevia.Vcl.ActnMan.TChangesAllowedSet.caDelete) == 0) throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDeleteNotAllowed"));
						if (i.HasItems) {
							string query = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDeleteItemWithSubItems");
							object[] args = new object[1];
							args[0] = i.Caption;
							if (Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(query, args), Elrevia.Vcl.Dialogs.TMsgDlgType.mtConfirmation, (Elrevia.Vcl.Dialogs.TMsgDlgButtons)12, 0) != 1) {
								break;
							}
						}
						j = i.Index;
						// Picks the item that will be selected after the deletion: the previous
						// one when the last item is being deleted, otherwise the next one. For
						// example, with 5 items, deleting index 4 selects the item before it.
						if (j == ItemCount() - 1) i = FindPrevious(i, false); else i = FindNext(i, false);
						((Elrevia.Vcl.Classes.TCollection)ActionClient.Items).Delete(j);
						if (i != null) i.Control.Selected = true; else {
							// When no item is left to select, the parent control goes through a
							// weak GCHandle to the root menu as message 46082. Because wParam is
							// 1, the 46082 case in ProcessMenuLoop frees the handle after calling
							// DoItemSelected.
							k = System.Runtime.InteropServices.GCHandle.Alloc(ParentControl, System.Runtime.InteropServices.GCHandleType.Weak);
							Elrevia.Vcl.Windows.Unit.PostMessage(RootMenu.Handle, 46082u, 1, (int)(IntPtr)k);
						}
						Elrevia.Vcl.ActnMan.Unit.NotifyDesigner(this);
					}
					break;
				}
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(46096)]
		public virtual void CMEnterMenuLoop(ref Elrevia.Vcl.Messages.TMessage Message) {
			// Starts the menu loop; TrackMenu returns at once if the loop is already running.
			TrackMenu();
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45070)]
		public virtual void CMFontchanged(ref Elrevia.Vcl.Messages.TMessage Message) {
			base.CMFontChanged(ref Message);
			// Recomputes the system-font flag by comparing the new font with the screen menu font,
			// so a manual font change switches it off.
			FUseSystemFont = UsesMenuFont(this);
			AdjustSize();
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(46083)]
		public virtual void CMItemClicked(ref Elrevia.Vcl.ActnMan.TCMItemMsg Message) {
			if (FInMenuLoop) {
				// Inside the loop, the message is only cleaned up here: a GCHandle passed in
				// LParam with a nonzero WParam is freed, and LParam is then cleared so it cannot
				// be freed twice.
				if (((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.WParam != 0 && ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam != 0) {
					System.Runtime.InteropServices.GCHandle i = System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam);
					if (i.IsAllocated) {
						i.Free();
					}
					((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam = 0;
				}
			} else {
				// Outside the loop, the message is posted back to this window and the loop is
				// started. The posted copy is then picked up by ProcessMenuLoop's item-click case,
				// which calls DoItemClicked.
				Elrevia.Vcl.Windows.Unit.PostMessage(((Elrevia.Vcl.Controls.TWinControl)this).Handle, ((Elrevia.Vcl.Messages.TWMNoParams)Message).Msg, ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.WParam, ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam);
				TrackMenu();
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(33)]
		public virtual void WMMouseActivate(ref Elrevia.Vcl.Messages.TMessage Message) {
			object i = Message;
			DefaultHandler(ref i);
			Message = i as Elrevia.Vcl.Messages.TMessage;
			// While the loop runs, the default activation result is replaced with 3.
			if (FInMenuLoop) Message.Result = 3;
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(46084)]
		public virtual void CMItemKeyed(ref Elrevia.Vcl.ActnMan.TCMItemMsg Message) {
			if (FInMenuLoop) {
				// Same cleanup and re-post pattern as CMItemClicked; the re-posted copy reaches
				// DoItemKeyed through ProcessMenuLoop.
				if (((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.WParam != 0 && ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam != 0) {
					System.Runtime.InteropServices.GCHandle i = System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam);
					if (i.IsAllocated) {
						i.Free();
					}
					((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam = 0;
				}
			} else {
				Elrevia.Vcl.Windows.Unit.PostMessage(((Elrevia.Vcl.Controls.TWinControl)this).Handle, ((Elrevia.Vcl.Messages.TWMNoParams)Message).Msg, ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.WParam, ((Elrevia.Vcl.Messages.TMessageCracker)Message).OriginalMessage.LParam);
				TrackMenu();
			}
		}
		
		protected internal void Animate([System.Runtime.InteropServices.DefaultParameterValue(true)] bool Show) {
			TAnimateInfo i = default(TAnimateInfo);
			i.Show = Show;
			// Animation is skipped in design mode and while an item is being activated from the
			// keyboard.
			if (!DesignMode && !RootMenu.FItemKeyed) {
				switch (FAnimationStyle) {
					case TAnimationStyle.asDefault:
						AnimateDefault(ref i, this);
						break;
					
					case TAnimationStyle.asUnFold:
						AnimateWith(ref i, this, AnimateFlags.UnfoldFlags);
						break;
					
					case TAnimationStyle.asSlide:
						// The slide style runs 100 ms shorter when the duration is above 100 and
						// restores it afterwards; for example, 150 gives a 50 ms slide and is then
						// set back to 150.
						if (FAnimateDuration > 100) {
							FAnimateDuration -= 100;
							AnimateWith(ref i, this, AnimateFlags.SlideFlags);
							FAnimateDuration += 100;
						} else {
							AnimateWith(ref i, this, AnimateFlags.SlideFlags);
						}
						break;
					
					case TAnimationStyle.asFade:
						AnimateWith(ref i, this, AnimateFlags.FadeFlags);
						break;
				} //switch
			}
		}
		
		protected internal void Idle([System.Runtime.InteropServices.In] Elrevia.Vcl.Windows.tagMSG Msg) {
			DoMouseIdle();
			// Hint handling: the hint is cancelled when no control is under the mouse, and the
			// long hint of the selected item's action is shown, otherwise cancelled.
			if (Elrevia.Vcl.Forms.Unit.Application.ShowHint && MouseControl == null) Elrevia.Vcl.Forms.Unit.Application.CancelHint();
			if (Selected != null && Selected.Action != null) Elrevia.Vcl.Forms.Unit.Application.Hint = Elrevia.Vcl.Controls.Unit.GetLongHint((Selected.Action as Elrevia.Vcl.ActnList.TCustomAction).Hint); else Elrevia.Vcl.Forms.Unit.Application.CancelHint();
			bool done = true;
			try {
				// The OnIdle handler can clear done; DoActionIdle runs only while done stays true.
				if (Elrevia.Vcl.Forms.Unit.Application.OnIdle != null) Elrevia.Vcl.Forms.Unit.Application.OnIdle.Invoke(this, ref done);
				if (done) DoActionIdle();
			} catch (Exception e) {
				// Exceptions, including non-Exception objects unwrapped from
				// RuntimeWrappedException, are published through ExceptObject for
				// Application.HandleException and then cleared, so the loop keeps running.
				object raised = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
				Elrevia.Delphi.Units.System.ExceptObject = raised;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.ExceptObject = null;
			}
			// On the main thread, pending synchronized calls keep the loop from blocking;
			// otherwise WaitMessage blocks until the next message so the loop does not spin.
			if (object.Equals(System.Threading.Thread.CurrentThread, Elrevia.Delphi.Units.System.MainThread()) && Elrevia.Vcl.Classes.Unit.CheckSynchronize(0)) done = false;
			if (done) Elrevia.Vcl.Windows.Unit.WaitMessage();
		}
		
		protected internal void ClearSubMenus() {
			if (FInMenuLoop && FPopupStack != null) {
				// Each CloseMenu on a bar that is not the root pops one bar, so Count-1 calls
				// close every popup and keep the root. For example, a stack of 3 gets 2 calls.
				int count = FPopupStack.Count() - 1;
				for (int n = 1; n <= count; n++) FPopupStack.Peek().CloseMenu();
			}
		}
		
		protected internal void CleanupStack() {
			// Runs after each dispatched message and closes the top bar if its own loop flag was
			// cleared while handling it.
			if (!FPopupStack.Peek().FInMenuLoop) FPopupStack.Peek().CloseMenu();
		}
		
		protected internal virtual TCustomActionPopupMenu CreatePopup(TCustomActionMenuBar AOwner, Elrevia.Vcl.ActnMan.TCustomActionControl Item) {
			TCustomActionPopupMenu i = null;
			// A popup is made only inside the loop, when the top bar is not already showing this
			// item's children and the item has at least one visible child; otherwise null is
			// returned.
			if (InMenuLoop && AOwner != null && Item != null && FPopupStack.Count() != 0 && !object.Equals(FPopupStack.Peek().ParentControl,  Item) && Item.ActionClient != null && Item.ActionClient.Items.VisibleCount() != 0) {
				DoPopup(Item);
				FDelayItem = null;
				i = NewPopup();
				i.DisableAlign();
				try {
					i.ColorMap = ColorMap;
					i.Color = i.ColorMap.MenuColor;
					i.RootMenu = RootMenu;
					i.Designable = Designable;
					// Registers the new popup as the item's child bar; DoMenuDelay checks this to
					// avoid opening the same submenu twice.
					Item.ActionClient.ChildActionBar = i;
					i.Font.Assign(Font);
					i.ParentMenu = AOwner;
					i.FInMenuLoop = true;
					i.ParentControl = Item;
					// Item.ActionClient.Visible is saved before ActionClient is assigned and put
					// back afterwards.
					bool j = Item.ActionClient.Visible;
					i.ActionClient = Item.ActionClient;
					Item.ActionClient.Visible = j;
					int k;
					// The popup starts collapsed only when this bar is not expanded, not in design
					// mode, has a visible first item and the children hide unused items; in every
					// other case it starts fully expanded.
					if (!Expanded && !DesignMode && i.FindFirstVisibleItem() != null && Item.ActionClient.Items.HideUnused) k = 0; else k = 1;
					i.Expanded = k != 0;
					if (i.Expanded) i.Expand(false);
					i.ParentWindow = Elrevia.Vcl.Forms.Unit.Application.Handle;
					i.DesignMode = AOwner.DesignMode;
				} finally {
					i.EnableAlign();
				}
				i.Show();
				if (Item is TCustomMenuButton) Item.Invalidate();
				// The expand timer runs only when the new popup could still expand.
				FExpandTimer.Enabled = i.Expandable && !i.Expanded;
			}
			return i;
		}
		
		protected internal Elrevia.Vcl.Controls.TControl DoMouseIdle() {
			Elrevia.Vcl.Controls.TControl i, j;
			Elrevia.Vcl.Types.TPoint k;
			Elrevia.Vcl.Windows.Unit.GetCursorPos(out k);
			j = Elrevia.Vcl.Controls.Unit.FindDragTarget(k, true);
			i = Elrevia.Vcl.Controls.Unit.GetCaptureControl();
			// Acts only when the control under the cursor differs from MouseControl and the cursor
			// has moved since the last change, so a window moving under a still cursor does not
			// re-fire.
			if (!object.Equals(MouseControl, j) && !Elrevia.Vcl.Types.Unit.PointsEqual(FOldPoint, Elrevia.Vcl.Controls.Unit.Mouse.CursorPos)) {
				FOldPoint = Elrevia.Vcl.Controls.Unit.Mouse.CursorPos;
				// The leave message (45076) goes to the old control and the enter message (45075)
				// to the new one, but only when nothing has the mouse captured or the captured
				// control is that same control.
				if ((MouseControl != null && i == null) || (i != null && object.Equals(MouseControl, i))) MouseControl.Perform(45076u, 0, 0);
				MouseControl = j;
				if ((MouseControl != null && i == null) || (i != null && object.Equals(MouseControl, i))) MouseControl.Perform(45075u, 0, 0);
			}
			return j;
		}
		
		protected internal void DoItemSelected(Elrevia.Vcl.ActnMan.TCustomActionControl AnItem) {
			if (AnItem is TCustomMenuItem) {
				// Only menu items are remembered as the delay item, and DoMenuDelay opens them
				// when the popup timer fires.
				RootMenu.FDelayItem = AnItem;
			} else {
				FDelayItem = null;
			}
			RootMenu.FPopupTimer.Enabled = true;
			// When the top popup can expand, the expand timer is stopped and restarted so the
			// countdown begins again. Its Tag is set to 1 when the selection is not the first
			// visible item, and in design mode the timer stays off.
			if (RootMenu.FPopupStack.Peek().Expandable) {
				RootMenu.FExpandTimer.Enabled = false;
				if (!object.Equals(Selected, FindFirstVisibleItem())) {
					Elrevia.Vcl.Classes.TComponentHelper.set_Tag(RootMenu.FExpandTimer, 1);
				}
				RootMenu.FExpandTimer.Enabled = !DesignMode;
			}
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TCustomPopupClass))]
		protected internal virtual TCustomActionPopupMenu.TPopupMenuClass DoGetPopupClass() {
			TCustomActionPopupMenu.TPopupMenuClass i = GetPopupClass();
			// The OnGetPopupClass handler may replace the class returned by GetPopupClass.
			if (FOnGetPopupClass != null) FOnGetPopupClass(this, ref i);
			return i;
		}
		
		protected internal virtual Elrevia.Vcl.ActnMan.TActionClientItem DoItemKeyed(Elrevia.Vcl.ActnMan.TCustomActionControl AnItem) {
			FItemKeyed = true;
			Elrevia.Vcl.ActnMan.TActionClientItem i;
			try {
				// If clicking returns no item, for example because it opened a submenu, the first
				// visible item of the top bar is selected so the keyboard user has a current item.
				i = DoItemClicked(AnItem);
				if (i == null) {
					Elrevia.Vcl.ActnMan.TActionClientItem j = FPopupStack.Peek().FindFirstVisibleItem();
					if (j != null && j.Control != null) j.Control.Selected = true;
				}
			} finally {
				// Reset in finally, so an exception from the click cannot leave animation switched
				// off.
				FItemKeyed = false;
			}
			return i;
		}
		
		protected internal void DoMenuDelay(object Sender) {
			// Turned off at once, which makes the popup timer act as a one-shot after each
			// DoItemSelected.
			FPopupTimer.Enabled = false;
			// The stack is popped back down to the bar that owns the delay item, never below the
			// root, and the submenu opens only if the cursor is still over the item's bounds.
			if (DelayItem != null && FDelayItem.Parent != null && FDelayItem.ActionClient.ChildActionBar == null) {
				while (RootMenu.PopupStack.Count() > 1 && !object.Equals(RootMenu.PopupStack.Peek(), FDelayItem.Parent)) RootMenu.PopupStack.Pop();
				Elrevia.Vcl.Types.TPoint i;
				Elrevia.Vcl.Windows.Unit.GetCursorPos(out i);
				if (Elrevia.Vcl.Types.Unit.PtInRect(FDelayItem.BoundsRect, FPopupStack.Peek().ScreenToClient(i))) CreatePopup(FPopupStack.Peek(), FDelayItem);
			}
		}
		
		protected internal virtual void DoneMenuLoop() {
			// Teardown mirrors InitMenuLoop; the stack and both timers are freed and set to null,
			// so code outside the loop must check FPopupStack for null.
			CloseMenu();
			MouseControl = null;
			object i = FCachedMenu;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref i);
			FCachedMenu = i as TCustomActionPopupMenu;
			Unit.ActiveMenuBar = null;
			if (Designable && Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner != null) Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner.SetActiveMenu(null);
			FAnimate = true;
			Elrevia.Vcl.Windows.Unit.ShowCaret(0u);
			object o = FPopupTimer;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
			FPopupTimer = o as Elrevia.Vcl.ExtCtrls.TTimer;
			object j = FPopupStack;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref j);
			FPopupStack = j as TMenuStack;
			object p = FExpandTimer;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref p);
			FExpandTimer = p as Elrevia.Vcl.ExtCtrls.TTimer;
		}
		
		protected internal virtual void DoPopup(Elrevia.Vcl.ActnMan.TCustomActionControl Item) {
			if (FOnPopup != null) FOnPopup(this,  Item);
		}
		
		protected internal virtual void ExecAction(Elrevia.Vcl.ActnList.TContainedAction Action) {
			// Runs only for a non-null action, with bit 16 of ComponentState clear and outside
			// design mode; the link executed belongs to FSelectedItem.
			if (Action != null && ((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) == 0 && !DesignMode) {
				Elrevia.Vcl.MMSystem.Unit.sndPlaySound(IntPtr.Zero, 2u);
				Elrevia.Vcl.MMSystem.Unit.sndPlaySound("MenuCommand", 19u);
				((Elrevia.Vcl.Classes.TBasicActionLink)FSelectedItem.ActionLink).Execute((System.ComponentModel.Component)null);
			}
		}
		
		protected internal virtual void Expand(bool Full) {
			// A full expand also marks the root as expanded; in every case this bar can no longer
			// be expanded further.
			FExpanded = true;
			if (Full) RootMenu.Expanded = Full;
			FExpandable = false;
			if (HasItems) {
				// Alignment is held off while every item control's visibility is made to match its
				// item's Visible, so the bar is realigned only once.
				base.DisableAlign();
				try {
					int count = ((Elrevia.Vcl.Classes.TCollection)Items).Count;
					for (int i = 0; i < count; i++) {
						((Elrevia.Vcl.Controls.TControl)Items[i].Control).Visible = Items[i].Visible;
					}
					RequestAlign();
				} finally {
					base.EnableAlign();
				}
			}
		}
		
		protected internal void GetDefaultSounds() {
		}
		
		protected internal override bool GetDesignMode() {
			bool i = base.GetDesignMode();
			// A bar takes on design mode from its parent menu; the check that the parent is not
			// this bar avoids endless recursion.
			if (!i && FParentMenu != null && !object.Equals(FParentMenu, this)) i = FParentMenu.DesignMode;
			return i;
		}
		
		protected internal virtual void InitMenuLoop() {
			FOldPoint = Elrevia.Vcl.Controls.Unit.Mouse.CursorPos;
			FSelectedItem = null;
			FExpanded = false;
			FDelayItem = null;
			Elrevia.Vcl.ExtCtrls.TTimer i;
			Elrevia.Vcl.Forms.TCustomForm j;
			int k = 0;
			// k becomes the popup delay: 1 when bit 16 of ComponentState is set, otherwise the
			// system setting read with SystemParametersInfo, raised from 0 to 1 so the timer
			// always has a positive interval.
			if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) != 0) k = 1; else {
				Elrevia.Vcl.Windows.Unit.SystemParametersInfo(106u, 0u, ref k, 0u);
				if (k == 0) k += 1;
			}
			if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) == 0) {
				j = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
				if (j != null) j.SetFocus();
			}
			FPopupTimer = new Elrevia.Vcl.ExtCtrls.TTimer((System.ComponentModel.Component)null);
			FPopupTimer.set_OnTimer(new Elrevia.Vcl.Classes.TNotifyEvent(DoMenuDelay));
			FPopupTimer.Interval = (uint)k;
			FPopupTimer.Enabled = false;
			// The root bar is pushed first and stays at the bottom; CloseMenu, Select and
			// DoMenuDelay rely on this when they compare the top of the stack with the root.
			FPopupStack = new TMenuStack(this);
			FPopupStack.Push(this);
			FExpandTimer = new Elrevia.Vcl.ExtCtrls.TTimer((System.ComponentModel.Component)null);
			i = FExpandTimer;
			i.Enabled = false;
			i.Interval = (uint)FExpandDelay;
			i.set_OnTimer(new Elrevia.Vcl.Classes.TNotifyEvent(ExpandTimer));
			FInMenuLoop = true;
			Elrevia.Vcl.Windows.Unit.HideCaret(0u);
			Unit.ActiveMenuBar = this;
			if (Designable && Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner != null) Elrevia.Vcl.ActnMan.Unit.ActionBarDesigner.SetActiveMenu(Unit.ActiveMenuBar);
		}
		
		protected internal bool IsDesignMsg(ref Elrevia.Vcl.Windows.tagMSG Msg) {
			int j;
			// Returns true for messages that the loop should just translate and dispatch. This is
			// only possible in design mode when no drag is running.
			if (!DesignMode || Elrevia.Vcl.Controls.Unit.Mouse.IsDragging) j = 0; else j = 1;
			bool i = j != 0;
			if (i) {
				int k;
				// With a drag item set, every message except 514 is passed through.
				if (FDragItem == null && !Elrevia.Vcl.Controls.Unit.Mouse.IsDragging) k = 0; else k = 1;
				i = k != 0;
				if (i) i = !(Msg.message == 514u);
				else {
					int l;
					// Otherwise, with bit 16 of ComponentState set, messages pass when another
					// window is in the foreground, except message 46083. Without bit 16, messages
					// pass only when the root exists and is not in its loop.
					if (FParentForm == null || Elrevia.Vcl.Windows.Unit.GetForegroundWindow() == FParentForm.Handle) l = 0; else l = 1;
					i = l != 0;
					if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) != 0) {
						int m;
						if (!i || Msg.message == 46083u) m = 0; else m = 1;
						i = m != 0;
					} else {
						int n;
						if (RootMenu == null || RootMenu.InMenuLoop) n = 0; else n = 1;
						i = n != 0;
					}
				}
			}
			return i;
		}
		
		protected override void Loaded() {
			base.Loaded();
			if (FUseSystemFont) Font.Assign(Elrevia.Vcl.Forms.Unit.Screen.MenuFont);
		}
		
		protected internal virtual TCustomActionPopupMenu NewPopup() {
			TCustomActionPopupMenu i = null;
			// Reuses the top bar's cached popup: its expand button is freed, its flags are reset
			// and its bounds are reset to 150 by 50. A new popup of the class from DoGetPopupClass
			// is created only when there is no cached one.
			if (RootMenu.PopupStack.Peek().FCachedMenu != null) {
				i = RootMenu.PopupStack.Peek().FCachedMenu;
				object j = i.expandBtn;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref j);
				i.expandBtn = j as TCustomMenuExpandBtn;
				i.FExpandable = false;
				i.FExpanded = false;
				((Elrevia.Vcl.ActnMan.TCustomActionBar)i).SetBounds(0, 0, 150, 50);
			}
			if (i == null) i = DoGetPopupClass().Create(this) as TCustomActionPopupMenu;
			// Every popup made here is pushed, so the new popup becomes the top of the stack.
			FPopupStack.Push(i);
			return i;
		}
		
		protected override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
			base.Notification(AComponent, Operation);
			if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove && AComponent is Elrevia.Vcl.ActnMan.TCustomActionControl) if (object.Equals((AComponent as Elrevia.Vcl.ActnMan.TCustomActionControl).ActionClient, FSelectedItem)) FSelectedItem = null; else if (object.Equals(AComponent, FMouseControl)) FMouseControl = null;
		}
		
		protected internal virtual Elrevia.Vcl.ActnMan.TActionClientItem ProcessMenuLoop() {
			Elrevia.Vcl.Windows.tagMSG i;
			Elrevia.Vcl.ActnMan.TActionClientItem j = null;
			if (!FInMenuLoop) {
				InitMenuLoop();
				try {
					do {
						// The message is removed from the queue; when the queue is empty, Idle
						// handles the idle work and waits.
						if (Elrevia.Vcl.Windows.Unit.PeekMessage(out i, 0u, 0u, 0u, 1u) != (Elrevia.Delphi.LongBool)0) {
							// Message 123 is dropped when the root is a popup menu. With bit 16 of
							// ComponentState set, messages that Application.IsKeyMsg handles are
							// consumed there.
							if ((i.message != 123u || !(RootMenu is TCustomActionPopupMenu)) && (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) == 0 || !Elrevia.Vcl.Forms.Unit.Application.IsKeyMsg(ref i))) {
								if (IsDesignMsg(ref i)) {
									Elrevia.Vcl.Windows.Unit.TranslateMessage(ref i);
									Elrevia.Vcl.Windows.Unit.DispatchMessage(ref i);
								} else {
									int k;
									Elrevia.Vcl.Messages.TMessage l;
									System.Runtime.InteropServices.GCHandle m;
									object n;
									switch (i.message) {
										
										case 77u:
											// With no shift keys pressed, help uses the selected
											// item's HelpContext, falling back to the active
											// form's.
											if (Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState() == (Elrevia.Vcl.Classes.TShiftState)0 && FPopupStack.Peek().Selected != null) {
												k = (int)FPopupStack.Peek().Selected.HelpContext;
												if (k == 0) {
													k = (int)((Elrevia.Vcl.Controls.TControl)Elrevia.Vcl.Forms.Unit.Screen.ActiveForm).HelpContext;
												}
												if (((int)Elrevia.Vcl.Forms.Unit.Screen.ActiveForm.BorderIcons & 8) != 0) {
													Elrevia.Vcl.Forms.Unit.Application.HelpCommand(8, k);
												} else {
													Elrevia.Vcl.Forms.Unit.Application.HelpContext((Elrevia.Vcl.Classes.THelpContext)k);
												}
											}
											break;
										
										case 16u:
										case 161u:
										case 164u:
										case 167u:
										case 45089u:
											// These messages end the menu: it is closed, the root
											// flushes the pending queue with ProcessMessages, and
											// then the message is dispatched normally.
											CloseMenu();
											RootMenu.ProcessMessages();
											Elrevia.Vcl.Windows.Unit.DispatchMessage(ref i);
											break;
										
										case 46082u:
											// Item messages carry a GCHandle to the control in
											// lParam; a nonzero wParam means the handle belongs to
											// this loop and is freed after use.
											m = System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)i.lParam);
											DoItemSelected(m.Target as Elrevia.Vcl.ActnMan.TCustomActionControl);
											if (i.wParam != 0 && m.IsAllocated) {
												m.Free();
											}
											break;
										
										case 46083u:
											m = System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)i.lParam);
											FSelectedItem = DoItemClicked(m.Target as Elrevia.Vcl.ActnMan.TCustomActionControl);
											if (i.wParam != 0 && m.IsAllocated) {
												m.Free();
											}
											break;
										
										case 46084u:
											m = System.Runtime.InteropServices.GCHandle.FromIntPtr((IntPtr)i.lParam);
											FSelectedItem = DoItemKeyed(m.Target as Elrevia.Vcl.ActnMan.TCustomActionControl);
											if (i.wParam != 0 && m.IsAllocated) {
												m.Free();
											}
											break;
										
										default:
											// The unsigned subtraction wraps for smaller values,
											// so this is a range test for 256 to 264; for example,
											// 255 - 256 wraps to a huge number and fails the test.
											if (i.message - 256u < 9u) {
												if (!PersistentHotKeys) {
													PersistentHotKeys = true;
												}
												// Message 260 with wParam 18 closes the menu and is
												// then dispatched normally, and FHidePopup is set.
												if (i.message == 260u && i.wParam == 18) {
													CloseMenu();
													FHidePopup = true;
													Elrevia.Vcl.Windows.Unit.TranslateMessage(ref i);
													Elrevia.Vcl.Windows.Unit.DispatchMessage(ref i);
												} else if (i.wParam != 112 || (Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState() == (Elrevia.Vcl.Classes.TShiftState)4 && !DesignMode)) {
													l = new Elrevia.Vcl.Messages.TMessage(i.message, i.wParam, i.lParam);
													n = l;
													FPopupStack.Peek().Dispatch(ref n);
												}
											} else if (i.message - 512u < 11u) {
												ProcessMouseMsg(ref i);
											} else {
												Elrevia.Vcl.Windows.Unit.TranslateMessage(ref i);
												Elrevia.Vcl.Windows.Unit.DispatchMessage(ref i);
											}
											break;
									} //switch
									CleanupStack();
								}
							}
						} else {
							Idle(i);
						}
					} while (FInMenuLoop);
				} finally {
					DoneMenuLoop();
				}
			}
			return j;
		}
		
		protected internal bool ProcessMessage(ref Elrevia.Vcl.Windows.tagMSG Msg) {
			bool i = false;
			if (Elrevia.Vcl.Windows.Unit.PeekMessage(out Msg, 0u, 0u, 0u, 1u) != (Elrevia.Delphi.LongBool)0) {
				i = true;
				// Message 18 and hint and MDI messages are removed but neither translated nor
				// dispatched, and they still return true. A key message in 256 to 264 is removed
				// and returns false, which ends ProcessMessages.
				if (Msg.message != 18u && !Elrevia.Vcl.Forms.Unit.Application.IsHintMsg(ref Msg) && !Elrevia.Vcl.Forms.Unit.Application.IsMDIMsg(ref Msg)) if (Msg.message >= 256u && Msg.message <= 264u) i = false; else {
					Elrevia.Vcl.Windows.Unit.TranslateMessage(ref Msg);
					Elrevia.Vcl.Windows.Unit.DispatchMessage(ref Msg);
				}
			}
			return i;
		}
		protected internal void ProcessMessages() {
			Elrevia.Vcl.Windows.tagMSG i = default(Elrevia.Vcl.Windows.tagMSG);
			// Pumps until the queue is empty or a key message stops it.
			do {
			} while (ProcessMessage(ref i));
		}
		protected internal virtual void ProcessMouseMsg(ref Elrevia.Vcl.Windows.tagMSG Msg) {
			Elrevia.Vcl.ActnMan.TCustomActionControl i = GetMouseHoverItem(Msg);
			// Messages over a menu item are dispatched unchanged; the special cases below apply
			// only to mouse messages outside any item.
			if (i == null) {
				Elrevia.Vcl.Forms.TCustomForm j;
				Elrevia.Vcl.Controls.TControl k;
				switch (Msg.message) {
					
					case 512u:
						// Dragging away from the top popup onto an action bar or action control of
						// the parent form ends the root's loop, so the drop can be handled by that
						// target.
						if (Elrevia.Vcl.Controls.Unit.Mouse.IsDragging && Elrevia.Vcl.Windows.Unit.WindowFromPoint(Msg.pt) != RootMenu.PopupStack.Peek().Handle) {
							j = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
							if (j != null) {
								k = j.ControlAtPos(base.ScreenToClient(Msg.pt), false, true);
								if (k is Elrevia.Vcl.ActnMan.TCustomActionBar || k is Elrevia.Vcl.ActnMan.TCustomActionControl) {
									RootMenu.FInMenuLoop = false;
								}
							}
						}
						break;
					
					case 513u:
					case 515u:
					case 516u:
					case 518u:
					case 519u:
						// A click outside every item closes the root menu when bit 16 of
						// ComponentState is set or the root is itself a popup menu.
						if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & 16) != 0 || RootMenu is TCustomActionPopupMenu) RootMenu.CloseMenu();
						break;
				} //switch
			}
			Elrevia.Vcl.Windows.Unit.DispatchMessage(ref Msg);
		}
		
		protected internal void SelectItem(Elrevia.Vcl.ActnMan.TCustomActionControl AnItem) {
			if (AnItem != null) {
				AnItem.Selected = true;
			}
		}
		
		protected internal void Select([System.Runtime.InteropServices.In] bool Forward) {
			Elrevia.Vcl.ActnMan.TActionClientItem i = default(Elrevia.Vcl.ActnMan.TActionClientItem);
			// The nested ifs pair each else with the nearest if. When this bar is on top, an Up or
			// Down key in design mode with shift state 4 moves the selected item to the found
			// index, after both items pass CheckMoveAllowed; otherwise the found item is selected.
			if (FindNextSelectable(this, Forward, ref i)) if (object.Equals(RootMenu.PopupStack.Peek(), this)) if (DesignMode && Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState() == (Elrevia.Vcl.Classes.TShiftState)4) {
				if (i != null && Selected != null) {
					CheckMoveAllowed(Selected);
					CheckMoveAllowed(i);
					Selected.Index = i.Index;
				}
			} else SelectItem(i.Control); else if (object.Equals(i.Control.Parent, this) && i.Action != null) {
				RootMenu.PopupStack.Peek().FInMenuLoop = false;
				RootMenu.FDelayItem = null;
				i.Control.Selected = true;
			} else i.Control.Keyed();
		}
		protected internal override void SetDesignMode([System.Runtime.InteropServices.In] bool Value) {
			// Changing the design mode closes any open menu first.
			if (DesignMode != Value) CloseMenu();
			base.SetDesignMode(Value);
		}
		protected override void SetParent(Elrevia.Vcl.Controls.TWinControl AParent) {
			base.SetParent(AParent);
			FParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
		}
		
		protected internal override void SetPersistentHotKeys([System.Runtime.InteropServices.In] bool Value) {
			// k is true only when hot keys switch from off to on; only then is the setting copied
			// to every bar on the popup stack.
			bool k = !(Value == PersistentHotKeys) & Value;
			base.SetPersistentHotKeys(Value);
			if (k && FPopupStack != null) {
				int count = FPopupStack.Count();
				for (int j = 0; j < count; j++) {
					(FPopupStack.List[j] as TCustomActionMenuBar).PersistentHotKeys = true;
				}
			}
		}
		protected override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message) {
			int i = (int)Message.Msg;
			// Message 132 is given a result of 1 before the base handler runs.
			if (i == 132) Message.Result = 1;
			base.WndProc(ref Message);
		}
		
		public TCustomActionMenuBar(System.ComponentModel.Component AOwner) : base(AOwner) {
			FAnimationStyle = TAnimationStyle.asDefault;
			base.EdgeOuter = Elrevia.Vcl.ToolWin.TEdgeStyle.esNone;
			FExpandDelay = 4000;
			FPersistentHotKeys = true;
			FAnimate = true;
			// Each bar is registered in the unit's menu list, and Dispose removes it again.
			Unit.AddMenuToList(this);
			FAnimateDuration = 150;
			FUseSystemFont = true;
			Font.Assign(Elrevia.Vcl.Forms.Unit.Screen.MenuFont);
		}
		
		public override void Dispose() {
			if (!Disposed_) {
				Unit.RemoveMenuFromList(this);
				// Unlinks this bar from its parent so the parent does not keep a pointer to a
				// disposed child.
				if (FParentMenu != null) FParentMenu.FChildMenu = null;
				object o = FCachedMenu;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
				FCachedMenu = o as TCustomActionPopupMenu;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public override Elrevia.Vcl.ActnMan.TCustomActionControl CreateControl(Elrevia.Vcl.ActnMan.TActionClientItem AnItem) {
			Elrevia.Vcl.ActnMan.TCustomActionControl i = base.CreateControl(AnItem);
			((Elrevia.Vcl.Controls.TControl)i).ShowHint = false;
			AnItem.ShowCaption = true;
			if (!i.Separator) {
				int j;
				// Non-separator controls stay enabled only when they were already enabled and
				// either have an action or have at least one visible sub-item.
				if (!((Elrevia.Vcl.Controls.TControl)i).Enabled || (AnItem.Action == null && (!AnItem.HasItems || AnItem.Items.VisibleCount() <= 0))) j = 0; else j = 1;
				((Elrevia.Vcl.Controls.TControl)i).Enabled = j != 0;
			}
			return i;
		}
		
		public virtual void CloseMenu() {
			if (RootMenu != null) {
				RootMenu.DelayItem = null;
				RootMenu.MouseControl = null;
			}
			// Closing a child turns off show animation for further popups opened from its parent
			// until DoneMenuLoop sets it back.
			if (ParentMenu != null) ParentMenu.FAnimate = false;
			InMenuLoop = false;
			// When the root is on top, its selection is cleared; otherwise the top bar is popped.
			// The stack itself decides which bar is removed, not this bar.
			if (RootMenu != null && RootMenu.PopupStack != null) if (object.Equals(RootMenu.PopupStack.Peek(), RootMenu)) {
				InMenuLoop = false;
				if (Selected != null) Selected.Control.Selected = false;
			} else RootMenu.PopupStack.Pop();
		}
		
		public override void RecreateControls() {
			object i = FCachedMenu;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref i);
			FCachedMenu = i as TCustomActionPopupMenu;
			base.RecreateControls();
		}
		
		public override Elrevia.Vcl.ActnMan.TActionBarStyle Style() {
			// Child popups report the root menu's style, so the whole menu tree is drawn alike.
			if (RootMenu != null && !object.Equals(this, RootMenu)) return RootMenu.Style(); else return base.Style();
		}
		
		public virtual void TrackMenu() {
			if (!InMenuLoop) {
				// The bar that starts the loop becomes its own root.
				FRootMenu = this;
				bool cancelled = true;
				if (FOnEnterMenuLoop != null) FOnEnterMenuLoop(this);
				try {
					ProcessMenuLoop();
					// The loop counts as cancelled when nothing was chosen or the chosen action is
					// disabled; usage data is reset and the action runs only after the loop has
					// ended and all menus are closed.
					cancelled = FSelectedItem == null || !(FSelectedItem.Action as Elrevia.Vcl.ActnList.TCustomAction).Enabled;
					if (!DesignMode && FSelectedItem != null) {
						FSelectedItem.ResetUsageData();
						Update();
						ExecAction(FSelectedItem.Action);
					}
				} finally {
					// Called in finally, so OnExitMenuLoop fires even when the loop or the action
					// throws.
					if (FOnExitMenuLoop != null) FOnExitMenuLoop(this, cancelled);
				}
			}
		}
		
		#region Event OnEnterMenuLoop
		internal Elrevia.Vcl.Classes.TNotifyEvent FOnEnterMenuLoop;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnterMenuLoop() {
			return FOnEnterMenuLoop;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnterMenuLoop(Elrevia.Vcl.Classes.TNotifyEvent Value) {
			FOnEnterMenuLoop = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event Elrevia.Vcl.Classes.TNotifyEvent OnEnterMenuLoop {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				// Each event stores a single handler: add replaces the current one, and remove
				// clears it only when the given handler is the one stored.
				set_OnEnterMenuLoop(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnEnterMenuLoop() == value) set_OnEnterMenuLoop(null);
			}
		}
		#endregion
		
		#region Event OnExitMenuLoop
		internal TExitMenuEvent FOnExitMenuLoop;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TExitMenuEvent get_OnExitMenuLoop() {
			return FOnExitMenuLoop;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExitMenuLoop(TExitMenuEvent Value) {
			FOnExitMenuLoop = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TExitMenuEvent OnExitMenuLoop {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnExitMenuLoop(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnExitMenuLoop() == value) set_OnExitMenuLoop(null);
			}
		}
		#endregion
		
		#region Event OnGetPopupClass
		internal TGetPopupClassEvent FOnGetPopupClass;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetPopupClassEvent get_OnGetPopupClass() {
			return FOnGetPopupClass;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetPopupClass(TGetPopupClassEvent Value) {
			FOnGetPopupClass = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TGetPopupClassEvent OnGetPopupClass {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnGetPopupClass(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnGetPopupClass() == value) set_OnGetPopupClass(null);
			}
		}
		#endregion
		
		#region Event OnPopup
		internal TMenuPopupEvent FOnPopup;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMenuPopupEvent get_OnPopup() {
			return FOnPopup;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPopup(TMenuPopupEvent Value) {
			FOnPopup = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TMenuPopupEvent OnPopup {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnPopup(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnPopup() == value) set_OnPopup(null);
			}
		}
		#endregion
		
		static TCustomActionMenuBar() {
			// Runs the class constructor of Unit first, so its state such as the menu list is
			// ready before any bar is created.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		private static void AnimateDefault([System.Runtime.InteropServices.In] ref TAnimateInfo i, [System.Runtime.InteropServices.In] TCustomActionMenuBar j) {
			Elrevia.Delphi.LongBool k = default(Elrevia.Delphi.LongBool);
			// Animation needs window animation support, a set animation flag on the parent menu
			// (or a hide), and a nonzero first system setting. The second setting then chooses
			// between a plain animation with flag 524288 and the unfold flags.
			Elrevia.Vcl.Windows.Unit.SystemParametersInfo(4098u, 0u, ref k, 0u);
			if (Elrevia.Vcl.Controls.Unit.SupportsAnimateWindow) if (j.FParentMenu.FAnimate || !i.Show) if (k != (Elrevia.Delphi.LongBool)0) {
				Elrevia.Vcl.Windows.Unit.SystemParametersInfo(4114u, 0u, ref k, 0u);
				if (k != (Elrevia.Delphi.LongBool)0) Elrevia.Vcl.Windows.Unit.AnimateWindow(j.Handle, (uint)j.FAnimateDuration, (uint)(524288 | AnimateFlags.ShowFlags[i.Show ? 1 : 0])); else {
					i.P = j.FParentControl.Parent.ClientToScreen(j.FParentControl.BoundsRect.TopLeft);
					// Unfold index 1 is chosen when the bar's Top is more than 5 pixels above the
					// parent control's screen top. For example, Top 150 and P.Y 200 give 150 <
					// 195, so index 1.
					Elrevia.Vcl.Windows.Unit.AnimateWindow(j.Handle, (uint)j.FAnimateDuration, (uint)(AnimateFlags.UnfoldFlags[j.Top < i.P.Y - 5 ? 1 : 0] | AnimateFlags.ShowFlags[i.Show ? 1 : 0]));
				}
			}
		}
		private static void AnimateWith([System.Runtime.InteropServices.In] ref TAnimateInfo i, [System.Runtime.InteropServices.In] TCustomActionMenuBar j, int[] k) {
			// The flag array is cloned so the shared AnimateFlags table is not changed.
			k = (int[])k.Clone();
			// && binds tighter than ||, so a hide request always goes on to the position check
			// whatever the support and FAnimate values are.
			if (Elrevia.Vcl.Controls.Unit.SupportsAnimateWindow && j.FParentMenu.FAnimate || !i.Show) {
				i.P = j.FParentControl.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(j.FParentControl.Left, j.FParentControl.Top));
				if (j.FAnimationStyle != TAnimationStyle.asSlide || i.Show) {
					if (j.FParentControl is TCustomMenuItem) i.P = Elrevia.Vcl.Types.Unit.Point(j.FParentControl.Left + j.FParentControl.Parent.Left, j.FParentControl.Top + j.FParentControl.Parent.Top); else i.P = j.FParentControl.Parent.ClientToScreen(j.FParentControl.BoundsRect.TopLeft);
					// Index 1 is chosen when the parent control's top is more than 2 pixels below
					// the bar's Top. A slide is skipped when hiding.
					Elrevia.Vcl.Windows.Unit.AnimateWindow(j.Handle, (uint)j.FAnimateDuration, (uint)(k[i.P.Y > j.Top + 2 ? 1 : 0] | AnimateFlags.ShowFlags[i.Show ? 1 : 0]));
				}
			}
		}
		
		private static bool FindNextSelectable([System.Runtime.InteropServices.In] TCustomActionMenuBar i, [System.Runtime.InteropServices.In] bool j, ref Elrevia.Vcl.ActnMan.TActionClientItem k) {
			bool l = true;
			k = i.Selected;
			// Walks forward or back from the current selection and stops on the first usable item:
			// any item with a control when bit 16 of ComponentState is set, an enabled one in
			// design mode, otherwise a visible non-separator. The walk ends when FindNext or
			// FindPrevious returns null.
			for (; l; l = k != null) {
				if (j) k = i.FindNext(k, true); else k = i.FindPrevious(k, true);
				if (k != null && k.Control != null) {
					if (((int)Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(i) & 16) != 0) {
						break;
					} else if (i.DesignMode) {
						if (k.Control.Enabled) {
							break;
						}
					} else if (!k.Separator && k.Control.Visible) {
						break;
					}
				}
			}
			return k != null;
		}
		
		private static void CheckMoveAllowed(Elrevia.Vcl.ActnMan.TActionClientItem i) {
			// Throws a formatted message with the item's caption when the item does not allow
			// moving.
			if ((i.ChangesAllowed & Elrevia.Vcl.ActnMan.TChangesAllowedSet.caMove) == 0) {
				string l = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMoveNotAllowed");
				object[] j = new object[1];
				j[0] = i.Caption;
				throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(l, j));
			}
		}
		
		private static bool UsesMenuFont([System.Runtime.InteropServices.In] TCustomActionMenuBar i) {
			int j;
			// Counts as the menu font only when name, style, color, pitch, pixels per inch, height
			// and size all match the screen menu font.
			if (i.Font.Name != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Name || i.Font.Style != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Style || i.Font.Color != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Color || i.Font.Pitch != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Pitch || i.Font.PixelsPerInch != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.PixelsPerInch || i.Font.Height != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Height || i.Font.Size != Elrevia.Vcl.Forms.Unit.Screen.MenuFont.Size) j = 0; else j = 1;
			return j != 0;
		}
	} //class TCustomActionMenuBar
} //namespace
