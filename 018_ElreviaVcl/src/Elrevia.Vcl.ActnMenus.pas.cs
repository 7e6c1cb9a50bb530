/*
 * Runs the keyboard and mouse menu loop for action-based menu bars and the cascading popups they
 * open. TrackMenu makes the bar the root, runs the loop, then executes the chosen item's action
 * and reports through OnExitMenuLoop whether the loop ended without a usable choice. InitMenuLoop
 * and DoneMenuLoop create and free the per-loop state: a stack of open menus with the root at the
 * bottom, a timer that opens submenus after the system menu show delay, and an expand timer.
 * CreatePopup builds or reuses a popup and pushes it onto the stack, and CloseMenu pops it again.
 * Idle and ProcessMessage handle hints, action updates and message dispatch while the loop runs,
 * and design-time keys let items be deleted or reordered.
 */
#pragma warning disable 1587
namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMenuBar : TCustomActionDockBar
    {
        /// <summary>
        /// One-shot timer that batches action updates when Application.ActionUpdateDelay is
        /// positive; Idle starts it and ActionIdleTimerProc switches it off before running the
        /// update.
        /// </summary>
        internal TTimer FActionIdleTimer;

        /// <summary>
        /// When false, LocalAnimateDefault and LocalAnimateUnFold skip show animations for child
        /// popups of this bar; CloseMenu clears it on the parent and DoneMenuLoop sets it back to
        /// true.
        /// </summary>
        internal bool FAnimatePopups;

        internal TAnimationStyle FAnimationStyle;

        internal bool FCancelMenu;

        /// <summary>
        /// Menu control whose submenu DoMenuDelay opens when the popup timer fires; it is held on
        /// the root menu and cleared whenever a popup is created or the menu closes.
        /// </summary>
        internal TCustomActionControl FDelayItem;

        internal TCustomActionControl FDragItem;

        internal bool FExpandable;

        internal bool FExpanded;

        /// <summary>
        /// True while this bar takes part in a running menu loop; WMKeyDown, WMMouseActivate and
        /// CreatePopup act only when it is set, and CleanupStack closes the top popup once it turns
        /// false.
        /// </summary>
        internal bool FInMenuLoop;

        /// <summary>
        /// Set only while DoItemKeyed runs; Animate reads it from the root menu, so submenus opened
        /// by keyboard while it is set on the root appear without animation.
        /// </summary>
        internal bool FItemKeyed;

        /// <summary>
        /// Control under the mouse; set through SetMouseControl so a free notification clears it if
        /// the control is destroyed.
        /// </summary>
        internal TControl FMouseControl;

        internal TPoint FMousePos;

        /// <summary>
        /// Form holding this bar, refreshed by SetParent and used by IsDesignMsg for its
        /// foreground-window test.
        /// </summary>
        internal TCustomForm FParentForm;

        internal TCustomActionMenuBar FParentMenu;

        internal TCustomActionControl FParentControl;

        /// <summary>
        /// Open menus of the current loop, root first; it exists only between InitMenuLoop and
        /// DoneMenuLoop, so code that peeks at it must check for null outside a loop.
        /// </summary>
        internal TMenuStack FPopupStack;

        internal TMenuPopupEvent FOnPopup;

        /// <summary>
        /// Expand timer interval in milliseconds, copied into FExpandTimer by InitMenuLoop; the
        /// constructor sets 4000.
        /// </summary>
        internal int FExpandDelay;

        /// <summary>
        /// Root of the menu tree; TrackMenu sets it to this bar and CreatePopup copies it into each
        /// popup, so every popup reaches the shared stack and timers through it.
        /// </summary>
        internal TCustomActionMenuBar FRootMenu;

        internal bool FDefaultFont;

        /// <summary>
        /// Duration handed to AnimateWindowProc; SetAnimateDuration keeps it at 1 or more.
        /// </summary>
        internal int FAnimateDuration;

        internal TNotifyEvent FOnEnterMenuLoop;

        internal TExitMenuEvent FOnExitMenuLoop;

        internal bool FUseSystemFont;

        internal bool FAutoFocus;

        /// <summary>
        /// Item chosen during the loop; TrackMenu executes its action link after the loop, and
        /// Notification clears it when the item's control is removed.
        /// </summary>
        protected internal TActionClientItem FSelectedItem;

        /// <summary>
        /// Popup kept for reuse by NewPopup; DoneMenuLoop, RecreateControls and Destroy free it.
        /// </summary>
        protected internal TCustomActionPopupMenu FCachedMenu;

        /// <summary>
        /// Back-link to the popup whose ParentMenu is this bar, set by SetParentMenu and cleared by
        /// that popup's Destroy.
        /// </summary>
        protected internal TCustomActionMenuBar FChildMenu;

        protected internal TTimer FExpandTimer;

        protected internal TTimer FPopupTimer;

        /// <summary>
        /// Timer handler for deferred action updates; it disables its own timer first so each start
        /// from Idle runs DoActionIdle once.
        /// </summary>
        internal void ActionIdleTimerProc(object Sender)
        {
            try
            {
                FActionIdleTimer.Enabled = false;
                DoActionIdle();
            }
            catch (Exception Ex)
            {
                // Non-Exception objects thrown by other languages arrive wrapped; the original
                // object is unwrapped so Application.HandleException sees what was actually
                // thrown, and CurrentException is cleared afterwards.
                object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
                System.CurrentException = E;
                Forms.Application.HandleException((object)Forms.Application);
                System.CurrentException = null;
            }
        }

        [MessageMethod(Messages.WM_KEYDOWN)]
        public virtual void WMKeyDown(ref TWMKey Message)
        {
            base.WMKeyDown(ref Message);
            // Keys are handled only during a menu loop; outside it the inherited handler alone
            // runs.
            if (FInMenuLoop)
            {
                TActionClientItem Item;
                int Indx;
                ushort Key;
                if (RootMenu != default)
                {
                    Key = Message.CharCode;
                    // Accepts the virtual-key codes for digits 48–57, letters 65–90 and numeric
                    // keypad digits 96–105; holding Ctrl skips accelerator lookup.
                    if ((Key >= 48 && Key < 58) || (Key >= 65 && Key < 91) || (Key >= 96 && Key < 106))
                    {
                        if ((Forms.KeyboardStateToShiftState() & TShiftState.ssCtrl) == 0)
                        {
                            Indx = Message.CharCode;
                            // Keypad digits are mapped onto the matching digit code, e.g. keypad 3
                            // is 99, and 48 + 99 − 96 = 51, the code for the 3 key, so both key
                            // sets find the same accelerator.
                            if (Key >= 96 && Key < 106)
                            {
                                Indx = 48 + Message.CharCode - 96;
                            }

                            // Accelerators are looked up on the topmost open menu of the root's
                            // stack, not on this bar, so only the innermost visible popup
                            // responds.
                            Item = RootMenu.PopupStack.Peek().FindAccelItem((ushort)Indx);
                            if (Item != default)
                            {
                                Item.Control.Keyed();
                            }
                        }
                    }
                }

                switch (Message.CharCode)
                {
                    case Windows.VK_ESCAPE:
                        // Escape first ends a design-time drag of an item, then a running drag,
                        // and closes the menu only when neither is in progress.
                        if (DesignMode && FDragItem != default)
                        {
                            Controls.DragDone(false);
                        }
                        else
                        {
                            if (Controls.Mouse.IsDragging)
                            {
                                Controls.CancelDrag();
                            }
                            else
                            {
                                CloseMenu();
                            }
                        }

                        break;
                    case Windows.VK_END:
                        SelectItem(FindLastVisibleItem().Control);
                        break;
                    case Windows.VK_HOME:
                        SelectItem(FindFirstVisibleItem().Control);
                        break;
                    case Windows.VK_UP:
                        Select(false);
                        break;
                    case Windows.VK_DOWN:
                        Select(true);
                        break;
                    case Windows.VK_RETURN:
                        if (Selected != default)
                        {
                            Selected.Control.Keyed();
                        }

                        break;
                    case Windows.VK_DELETE:
                        // Delete works only in design mode; it throws if the item forbids deletion
                        // and asks for confirmation when it has sub-items, where Cancel leaves the
                        // item untouched.
                        if (DesignMode && Selected != default)
                        {
                            Item = Selected;
                            if ((Item.ChangesAllowed & TChangesAllowedSet.caDelete) == 0)
                            {
                                throw new Exception(System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SDeleteNotAllowed"));
                            }

                            if (Item.HasItems)
                            {
                                if (Dialogs.MessageDlg(SysUtils.Format(System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SDeleteItemWithSubItems"), new object[] { Item.Caption }), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel, 0) != Controls.mrOk)
                                {
                                    break;
                                }
                            }

                            // The neighbour to select is found before deleting: the previous item
                            // if the deleted one is last, otherwise the next one, since the
                            // deletion shifts indexes.
                            Indx = Item.Index;
                            if (Indx == ItemCount() - 1)
                            {
                                Item = FindPrevious(Item, false);
                            }
                            else
                            {
                                Item = FindNext(Item, false);
                            }

                            ActionClient.Items.Delete(Indx);
                            if (Item != default)
                            {
                                Item.Control.Selected = true;
                            }
                            else
                            {
                                // With no neighbour left, a message carrying a weak handle to the
                                // parent control is posted to the root menu so it is handled after
                                // this key press finishes.
                                GCHandle MenuHandle;
                                MenuHandle = GCHandle.Alloc(ParentControl, GCHandleType.Weak);
                                Windows.PostMessage(RootMenu.Handle, 46082, (IntPtr)1, (IntPtr)MenuHandle);
                            }

                            ActnMan.NotifyDesigner(this);
                        }

                        break;
                }
            }
        }

        [MessageMethod(46096)]
        public virtual void CMEnterMenuLoop(ref TMessage Message)
        {
            // Entering the menu loop through this message simply starts TrackMenu, which returns
            // at once if a loop already runs.
            TrackMenu();
        }

        [MessageMethod(Controls.CM_FONTCHANGED)]
        public virtual void CMFontchanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            // A font that no longer matches the screen menu font switches UseSystemFont off; the
            // field is written directly so the font is not reassigned.
            FUseSystemFont = FontIsMenuFont(this);
            AdjustSize();
        }

        [MessageMethod(Messages.WM_MOUSEACTIVATE)]
        public virtual void WMMouseActivate(ref TWMMouseActivate Message)
        {
            base.WMMouseActivate(ref Message);
            if (FInMenuLoop)
            {
                // During a menu loop the inherited activation answer is replaced with 3 so clicks
                // on the menu are treated that way while it tracks.
                Message.Result = (IntPtr)3;
            }
        }

        /// <summary>
        /// Links a popup to its parent: the parent gets this as FChildMenu, and persistent hot
        /// keys, the control-class event (only when the parent has one) and the animation style are
        /// inherited.
        /// </summary>
        internal void SetParentMenu([In] TCustomActionMenuBar Value)
        {
            if (!Equals(FParentMenu, Value))
            {
                FParentMenu = Value;
                if (FParentMenu != default)
                {
                    FParentMenu.FChildMenu = this;
                    PersistentHotKeys = FParentMenu.PersistentHotKeys;
                    if (FParentMenu.get_OnGetControlClass() != default)
                    {
                        set_OnGetControlClass(FParentMenu.get_OnGetControlClass());
                    }

                    FAnimationStyle = FParentMenu.AnimationStyle;
                }
            }
        }

        internal void SetAnimateDuration([In] int Value)
        {
            // Durations of zero or below are clamped to 1, e.g. −5 and 0 both store 1.
            if (Value <= 0)
            {
                FAnimateDuration = 1;
            }
            else
            {
                FAnimateDuration = Value;
            }
        }

        /// <summary>
        /// Sends message 45125 to each custom form whose handle exists and whose window is visible
        /// and enabled; forms without a handle are skipped so none gets created here.
        /// </summary>
        internal void DoActionIdle()
        {
            int i;
            TCustomForm Form;
            for (i = 0; i <= Forms.Screen.CustomFormCount - 1; i = i + 1)
            {
                Form = Forms.Screen.get_CustomForms(i);
                if (Form.HandleAllocated() && Windows.IsWindowVisible(Form.Handle) != default && Windows.IsWindowEnabled(Form.Handle) != default)
                {
                    Form.Perform(45125, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Moves the free notification from the old control to the new one, so Notification can
        /// clear FMouseControl if the tracked control is destroyed.
        /// </summary>
        internal void SetMouseControl([In] TControl Value)
        {
            if (!Equals(Value, MouseControl))
            {
                if (FMouseControl != default)
                {
                    FMouseControl.RemoveFreeNotification(this);
                }

                FMouseControl = Value;
                if (FMouseControl != default)
                {
                    FMouseControl.FreeNotification(this);
                }
            }
        }

        internal void SetUseSystemFont([In] bool Value)
        {
            if (FUseSystemFont != Value)
            {
                FUseSystemFont = Value;
                // Only switching on loads the screen menu font; switching off keeps the current
                // font.
                if (Value)
                {
                    Font.Assign(Forms.Screen.MenuFont);
                }
            }
        }

        protected internal void Animate([DefaultParameterValue(true)] bool Show)
        {
            TLocalAnimation Local = default;
            Local.Show = Show;
            // Animation is skipped in design mode and while the root is handling a keyed item.
            if (DesignMode || RootMenu.FItemKeyed)
            {
            }
            else
            {
                switch (FAnimationStyle)
                {
                    case TAnimationStyle.asDefault:
                        LocalAnimateDefault(this, ref Local);
                        break;
                    case TAnimationStyle.asUnFold:
                        LocalAnimateUnFold(ref Local, this, AnimationConsts.UnfoldAnimationStyle);
                        break;
                    case TAnimationStyle.asSlide:
                        // Slide animations longer than 100 ms run 100 ms shorter and the field is
                        // restored afterwards, e.g. 150 runs as 50 and stays 150.
                        if (FAnimateDuration > 100)
                        {
                            FAnimateDuration = FAnimateDuration - 100;
                            LocalAnimateUnFold(ref Local, this, AnimationConsts.SlideAnimationStyle);
                            FAnimateDuration = FAnimateDuration + 100;
                        }
                        else
                        {
                            LocalAnimateUnFold(ref Local, this, AnimationConsts.SlideAnimationStyle);
                        }

                        break;
                    case TAnimationStyle.asFade:
                        LocalAnimateUnFold(ref Local, this, AnimationConsts.FadeAnimationStyle);
                        break;
                }
            }
        }

        /// <summary>
        /// One idle step of the menu loop: updates the hint, runs OnIdle and action updates, and
        /// blocks in WaitMessage only if nothing asked for more work.
        /// </summary>
        protected internal void Idle([In] tagMSG Msg)
        {
            bool Done;
            // With no control under the mouse any hint is cancelled; the hint is then set from the
            // selected item's action or cancelled again.
            if (Forms.Application.ShowHint && MouseControl == default)
            {
                Forms.Application.CancelHint();
            }

            if (Selected != default && Selected.Action != default)
            {
                Forms.Application.Hint = Controls.GetLongHint((Selected.Action as TCustomAction).Hint);
            }
            else
            {
                Forms.Application.CancelHint();
            }

            Done = true;
            try
            {
                if (Forms.Application.OnIdle != default)
                {
                    // OnIdle may set Done to false, which skips the action updates below and the
                    // wait at the end.
                    Forms.Application.OnIdle(this, ref Done);
                }

                if (Done)
                {
                    // A delay of zero or less updates actions at once; otherwise the one-shot
                    // timer is started, and a running timer is left alone so repeated idles don't
                    // push the update back.
                    if (Forms.Application.ActionUpdateDelay <= 0)
                    {
                        DoActionIdle();
                    }
                    else if (!FActionIdleTimer.Enabled)
                    {
                        FActionIdleTimer.Interval = (uint)Forms.Application.ActionUpdateDelay;
                        FActionIdleTimer.Enabled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                object E = Ex is RuntimeWrappedException ? ((RuntimeWrappedException)Ex).WrappedException : Ex;
                System.CurrentException = E;
                Forms.Application.HandleException((object)this);
                System.CurrentException = null;
            }

            // Pending synchronize calls handled on the main thread clear Done, so the loop comes
            // back without waiting for a new message.
            if (Equals(Thread.CurrentThread, System.MainThread()) && Classes.CheckSynchronize(0))
            {
                Done = false;
            }

            if (Done)
            {
                Windows.WaitMessage();
            }
        }

        /// <summary>
        /// Closes every popup above the root: Count starts one below the stack size, e.g. three
        /// open menus give two CloseMenu calls on the top menu, leaving the root.
        /// </summary>
        protected internal void ClearSubMenus()
        {
            int Count;
            if (FInMenuLoop && FPopupStack != default)
            {
                Count = FPopupStack.Count() - 1;
                while (Count >= 1)
                {
                    FPopupStack.Peek().CloseMenu();
                    Count = Count - 1;
                }
            }
        }

        /// <summary>
        /// Closes the top popup once something has taken it out of the loop, as Select and
        /// ProcessMouseMsg do by clearing its FInMenuLoop.
        /// </summary>
        protected internal void CleanupStack()
        {
            if (FPopupStack != default && !FPopupStack.Peek().FInMenuLoop)
            {
                FPopupStack.Peek().CloseMenu();
            }
        }

        /// <summary>
        /// Opens the submenu of Item on top of the stack, or returns null when no loop runs, an
        /// argument is null, the stack is empty, the top popup already belongs to Item, or Item has
        /// no visible sub-items.
        /// </summary>
        protected internal virtual TCustomActionPopupMenu CreatePopup(TCustomActionMenuBar AOwner, TCustomActionControl Item)
        {
            TCustomActionPopupMenu Result = default;
            if (!InMenuLoop || AOwner == default || Item == default || FPopupStack.Count() == 0 || Equals(FPopupStack.Peek().ParentControl, Item) || Item.ActionClient == default || Item.ActionClient.Items.VisibleCount() == 0)
            {
                return Result;
            }

            DoPopup(Item);
            FDelayItem = default;
            Result = NewPopup();
            // Alignment is held off while the popup is configured and re-enabled in finally, so it
            // aligns once and is not left disabled by an exception.
            Result.DisableAlign();
            try
            {
                Result.ColorMap = ColorMap;
                ((TWinControl)Result).Color = Result.ColorMap.MenuColor;
                Result.RootMenu = RootMenu;
                Result.Designable = Designable;
                Item.ActionClient.ChildActionBar = (TCustomActionBar)Result;
                Result.Font.Assign(Font);
                Result.ParentMenu = AOwner;
                Result.FInMenuLoop = true;
                Result.ParentControl = Item;
                // The item's Visible is saved and written back after assigning ActionClient, so
                // whatever that assignment does to it is undone.
                bool Visible = Item.ActionClient.Visible;
                Result.ActionClient = Item.ActionClient;
                Item.ActionClient.Visible = Visible;
                // The popup starts collapsed only when this bar is collapsed, not in design mode,
                // the popup has a visible item and unused items are hidden; any other case expands
                // it fully at once.
                Result.Expanded = !Expanded && !DesignMode && Result.FindFirstVisibleItem() != default && Item.ActionClient.Items.HideUnused ? false : true;
                if (Result.Expanded)
                {
                    Result.Expand(false);
                }

                Result.ParentWindow = Forms.Application.Handle;
                Result.DesignMode = AOwner.DesignMode;
            }
            finally
            {
                Result.EnableAlign();
            }

            Result.Show();
            if (Item is TCustomMenuButton)
            {
                Item.Invalidate();
            }

            // The expand timer runs only for a popup that can still expand, so collapsed menus
            // unfold after the delay.
            FExpandTimer.Enabled = Result.Expandable && !Result.Expanded;
            return Result;
        }

        /// <summary>
        /// Returns the control under the cursor, disabled ones included, through the drag-target
        /// search.
        /// </summary>
        protected internal TControl DoMouseIdle()
        {
            TControl Result;
            TPoint P;
            Windows.GetCursorPos(out P);
            Result = Controls.FindDragTarget(P, true);
            return Result;
        }

        /// <summary>
        /// Selecting a menu item arms the root's popup timer so its submenu opens after the show
        /// delay; other controls clear the delay item.
        /// </summary>
        protected internal void DoItemSelected(TCustomActionControl AnItem)
        {
            if (AnItem is TCustomMenuItem)
            {
                RootMenu.FDelayItem = AnItem;
            }
            else
            {
                FDelayItem = default;
            }

            RootMenu.FPopupTimer.Enabled = true;
            if (RootMenu.FPopupStack.Peek().Expandable)
            {
                // Disabling before re-enabling restarts the expand countdown on every selection;
                // it runs only outside design mode and only when the top popup is expandable.
                RootMenu.FExpandTimer.Enabled = false;
                if (!Equals(Selected, FindFirstVisibleItem()))
                {
                    RootMenu.FExpandTimer.Tag = (sbyte)1;
                }

                RootMenu.FExpandTimer.Enabled = !DesignMode;
            }
        }

        protected internal virtual TCustomActionPopupMenu.TMetaClass DoGetPopupClass()
        {
            // The class from GetPopupClass can be replaced by the OnGetPopupClass handler.
            TCustomActionPopupMenu.TMetaClass Result = GetPopupClass();
            if (FOnGetPopupClass != default)
            {
                FOnGetPopupClass(this, ref Result);
            }

            return Result;
        }

        protected internal virtual TActionClientItem DoItemKeyed(TCustomActionControl AnItem)
        {
            TActionClientItem Result;
            TActionClientItem Item;
            // FItemKeyed stays set for the click so Animate skips animations, and finally resets
            // it even if the click throws.
            FItemKeyed = true;
            try
            {
                Result = DoItemClicked(AnItem);
                // When the keyed item returned no result, the first visible item of the top popup
                // is selected so keyboard navigation keeps a highlight.
                if (Result == default)
                {
                    Item = FPopupStack.Peek().FindFirstVisibleItem();
                    if (Item != default && Item.Control != default)
                    {
                        Item.Control.Selected = true;
                    }
                }
            }
            finally
            {
                FItemKeyed = false;
            }

            return Result;
        }

        /// <summary>
        /// Popup timer handler; it fires once per arming and opens the delay item's submenu only if
        /// it has no child bar yet and the item is still on a menu.
        /// </summary>
        protected internal void DoMenuDelay(object Sender)
        {
            FPopupTimer.Enabled = false;
            if (DelayItem != default)
            {
                if (FDelayItem.Parent == default || FDelayItem.ActionClient.ChildActionBar != default)
                {
                }
                else
                {
                    // Popups above the delay item's menu are popped, stopping at the root, so only
                    // the branch of the hovered item remains open.
                    while (RootMenu.PopupStack.Count() > 1 && !Equals(RootMenu.PopupStack.Peek(), FDelayItem.Parent))
                    {
                        RootMenu.PopupStack.Pop();
                    }

                    TPoint P;
                    Windows.GetCursorPos(out P);
                    // The submenu opens only if the cursor is still over the item, converted into
                    // the top popup's client coordinates, so a mouse that left during the delay
                    // opens nothing.
                    if (Types.PtInRect(FDelayItem.BoundsRect, FPopupStack.Peek().ScreenToClient(P)))
                    {
                        CreatePopup(FPopupStack.Peek(), FDelayItem);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes InitMenuLoop: frees the cached popup, both timers and the stack, clears the
        /// active menu and shows the caret hidden when the loop started.
        /// </summary>
        protected internal virtual void DoneMenuLoop()
        {
            object Obj;
            MouseControl = default;
            Obj = FCachedMenu;
            SysUtils.FreeAndNil(ref Obj);
            FCachedMenu = Obj as TCustomActionPopupMenu;
            ActnMenus.ActiveMenu = default;
            if (Designable && ActnMan.ActionBarDesigner != default)
            {
                ActnMan.ActionBarDesigner.SetActiveMenu(default);
            }

            FAnimatePopups = true;
            Windows.ShowCaret(IntPtr.Zero);
            Obj = FPopupTimer;
            SysUtils.FreeAndNil(ref Obj);
            FPopupTimer = Obj as TTimer;
            Obj = FPopupStack;
            SysUtils.FreeAndNil(ref Obj);
            FPopupStack = Obj as TMenuStack;
            Obj = FExpandTimer;
            SysUtils.FreeAndNil(ref Obj);
            FExpandTimer = Obj as TTimer;
        }

        protected internal virtual void DoPopup(TCustomActionControl Item)
        {
            if (FOnPopup != default)
            {
                FOnPopup(this, Item);
            }
        }

        protected internal virtual void ExecAction(TContainedAction Action)
        {
            // Nothing runs for a null action or while the component is being designed; in runtime
            // design mode sounds and execution are skipped too.
            if (Action == default || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                return;
            }

            if (!DesignMode)
            {
                // The first call stops any sound still playing, then the menu command sound plays
                // asynchronously without a default sound.
                MMSystem.sndPlaySound(IntPtr.Zero, MMSystem.SND_NODEFAULT);
                MMSystem.sndPlaySound("MenuCommand", MMSystem.SND_ASYNC | MMSystem.SND_NODEFAULT | MMSystem.SND_NOSTOP);
                // The selected item's action link is executed, not the Action argument, which only
                // decides whether anything runs.
                FSelectedItem.ActionLink.Execute((Component)null);
            }
        }

        /// <summary>
        /// Shows every item control whose item is visible, so hidden unused items appear; Full also
        /// marks the root as expanded, and the bar can no longer expand.
        /// </summary>
        protected internal virtual void Expand(bool Full)
        {
            int I;
            FExpanded = true;
            if (Full)
            {
                RootMenu.Expanded = Full;
            }

            FExpandable = false;
            if (HasItems())
            {
                // Alignment is suspended while visibility changes, and RequestAlign lays the bar
                // out once when EnableAlign runs.
                DisableAlign();
                try
                {
                    for (I = 0; I <= Items.Count - 1; I = I + 1)
                    {
                        Items[I].Control.Visible = Items[I].Visible;
                    }

                    RequestAlign();
                }
                finally
                {
                    EnableAlign();
                }
            }
        }

        protected internal void GetDefaultSounds()
        {
        }

        protected internal override bool GetDesignMode()
        {
            bool Result;
            Result = base.GetDesignMode();
            // A popup that isn't in design mode itself follows its parent menu; the check against
            // this avoids asking itself again.
            if (!Result && FParentMenu != default && !Equals(FParentMenu, this))
            {
                Result = FParentMenu.DesignMode;
            }

            return Result;
        }

        /// <summary>
        /// Prepares the per-loop state; it must run before the timers or stack are used, as
        /// DoneMenuLoop frees them.
        /// </summary>
        protected internal virtual void InitMenuLoop()
        {
            int SpiResult = 0;
            TCustomForm ParentForm;
            FMousePos = Controls.Mouse.CursorPos;
            FSelectedItem = default;
            FExpanded = false;
            FDelayItem = default;
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                // At design time the submenu delay is 1 ms; otherwise the system menu show delay
                // is read, and 0 is raised to 1 because a TTimer with Interval 0 never fires.
                SpiResult = 1;
            }
            else
            {
                Windows.SystemParametersInfo(Windows.SPI_GETMENUSHOWDELAY, 0, ref SpiResult, 0);
                if (SpiResult == 0)
                {
                    SpiResult = SpiResult + 1;
                }
            }

            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && FAutoFocus)
            {
                ParentForm = Forms.GetParentForm(this, true);
                if (ParentForm != default)
                {
                    ParentForm.SetFocus();
                }
            }

            FPopupTimer = new TTimer(null);
            FPopupTimer.OnTimer = DoMenuDelay;
            FPopupTimer.Interval = (uint)SpiResult;
            FPopupTimer.Enabled = false;
            // The stack is created with this bar at the bottom, so Peek returns the root until a
            // popup is pushed.
            FPopupStack = new TMenuStack(this);
            FPopupStack.Push(this);
            FExpandTimer = new TTimer(null);
            FExpandTimer.Enabled = false;
            FExpandTimer.Interval = (uint)FExpandDelay;
            FExpandTimer.OnTimer = ExpandTimer;
            FInMenuLoop = true;
            Windows.HideCaret(IntPtr.Zero);
            ActnMenus.ActiveMenu = this;
            if (Designable && ActnMan.ActionBarDesigner != default)
            {
                ActnMan.ActionBarDesigner.SetActiveMenu(ActnMenus.ActiveMenu);
            }
        }

        /// <summary>
        /// Tells the loop whether a message belongs to design-time handling; it can be true only in
        /// design mode with no drag running.
        /// </summary>
        protected internal bool IsDesignMsg(ref tagMSG Msg)
        {
            bool Result = (DesignMode && !Controls.Mouse.IsDragging) ? true : false;
            if (Result)
            {
                // With a dragged item every message except left-button-up counts as a design
                // message, so the drop still reaches the loop.
                Result = (FDragItem != default || Controls.Mouse.IsDragging) ? true : false;
                if (Result)
                {
                    Result = (Msg.message != Messages.WM_LBUTTONUP);
                }
                else
                {
                    // Without a drag, while the component is being designed the result is true
                    // when the parent form is not the foreground window and the message isn't
                    // 46083; otherwise it is true when the root has left its loop.
                    Result = (FParentForm != default && (IntPtr)Windows.GetForegroundWindow() != FParentForm.Handle) ? true : false;
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                    {
                        Result = (Result && Msg.message != 46083) ? true : false;
                    }
                    else
                    {
                        Result = (RootMenu != default && !RootMenu.InMenuLoop) ? true : false;
                    }
                }
            }

            return Result;
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // After streaming, the screen menu font is reapplied so a stored font does not
            // override UseSystemFont.
            if (FUseSystemFont)
            {
                Font.Assign(Forms.Screen.MenuFont);
            }
        }

        protected internal override TMouseActivate MouseActivate(TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest)
        {
            TMouseActivate Result;
            Result = base.MouseActivate(Button, Shift, X, Y, HitTest);
            // With AutoFocus off a default activation becomes no activation, so clicking the bar
            // does not focus its form.
            if (Result == TMouseActivate.maDefault && !FAutoFocus)
            {
                Result = TMouseActivate.maNoActivate;
            }

            return Result;
        }

        protected internal virtual TCustomActionPopupMenu NewPopup()
        {
            TCustomActionPopupMenu Result = default;
            // The top menu's cached popup is reused after freeing its expand button, resetting its
            // expand flags and shrinking it to 150 × 50 until it is laid out again.
            if (RootMenu.PopupStack.Peek().FCachedMenu != default)
            {
                Result = RootMenu.PopupStack.Peek().FCachedMenu;
                object Obj = Result.FExpandBtn;
                SysUtils.FreeAndNil(ref Obj);
                Result.FExpandBtn = Obj as TCustomMenuExpandBtn;
                Result.FExpandable = false;
                Result.FExpanded = false;
                Result.SetBounds(0, 0, 150, 50);
            }

            if (Result == default)
            {
                Result = DoGetPopupClass().Create(this) as TCustomActionPopupMenu;
            }

            // Every new popup is pushed onto this bar's stack, which CloseMenu pops again.
            FPopupStack.Push(Result);
            return Result;
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Removed controls are forgotten so no dangling reference remains: the selected item
            // is cleared first, otherwise the tracked mouse control.
            if (Operation == TOperation.opRemove && AComponent is TCustomActionControl)
            {
                if (Equals(((TCustomActionControl)AComponent).ActionClient, FSelectedItem))
                {
                    FSelectedItem = default;
                }
                else if (Equals(AComponent, FMouseControl))
                {
                    FMouseControl = default;
                }
            }
        }

        /// <summary>
        /// Removes one message; it returns false when the queue is empty, and also when the message
        /// lies in 256–265, the Windows keyboard message range.
        /// </summary>
        protected internal bool ProcessMessage(ref tagMSG Msg)
        {
            bool Result = false;
            if (Windows.PeekMessage(out Msg, IntPtr.Zero, 0, 0, Windows.PM_REMOVE) != default)
            {
                Result = true;
                // WM_QUIT, hint and MDI messages are removed but neither translated nor dispatched
                // here.
                if ((Msg.message != Messages.WM_QUIT) && !Forms.Application.IsHintMsg(ref Msg) && !Forms.Application.IsMDIMsg(ref Msg))
                {
                    if (Msg.message >= 256 && Msg.message <= 265)
                    {
                        // Keyboard messages are not dispatched; they stay in Msg for the caller,
                        // and the false result ends the ProcessMessages loop.
                        Result = false;
                    }
                    else
                    {
                        Windows.TranslateMessage(ref Msg);
                        Windows.DispatchMessage(ref Msg);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Drains the queue until it is empty or a keyboard message arrives.
        /// </summary>
        protected internal void ProcessMessages()
        {
            tagMSG Msg = default;
            do
            {
            }
            while (ProcessMessage(ref Msg));
        }

        protected internal virtual void ProcessMouseMsg(ref tagMSG Msg)
        {
            TCustomActionControl Item;
            TCustomForm ParentForm;
            TControl C;
            Item = GetMouseHoverItem(Msg);
            if (Item == default)
            {
                switch (Msg.message)
                {
                    case (uint)Messages.WM_MOUSEMOVE:
                        // While dragging outside the top popup, reaching an action bar or action
                        // control on the parent form ends the root's loop so the drag can continue
                        // there.
                        if (Controls.Mouse.IsDragging && (IntPtr)Windows.WindowFromPoint(Msg.pt) != RootMenu.PopupStack.Peek().Handle)
                        {
                            ParentForm = Forms.GetParentForm(this, true);
                            if (ParentForm != default)
                            {
                                C = ParentForm.ControlAtPos(ScreenToClient(Msg.pt), false, true, false);
                                if (C != default)
                                {
                                    if (C is TCustomActionBar || C is TCustomActionControl)
                                    {
                                        RootMenu.FInMenuLoop = false;
                                    }
                                }
                            }
                        }

                        break;
                    case (uint)Messages.WM_LBUTTONDOWN:
                    case (uint)Messages.WM_RBUTTONDOWN:
                    case (uint)Messages.WM_MBUTTONDOWN:
                    case (uint)Messages.WM_RBUTTONDBLCLK:
                    case (uint)Messages.WM_LBUTTONDBLCLK:
                        // A click that misses every item closes the whole tree for popup menus or
                        // while designing.
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || RootMenu is TCustomActionPopupMenu)
                        {
                            RootMenu.CloseMenu();
                        }

                        break;
                }
            }

            // Each mouse message is dispatched, whether or not it hit an item.
            Windows.DispatchMessage(ref Msg);
        }

        protected internal void SelectItem(TCustomActionControl AnItem)
        {
            if (AnItem != default)
            {
                AnItem.Selected = true;
            }
        }

        /// <summary>
        /// Moves the selection one visible item forward or back; in design mode Ctrl with the
        /// arrows reorders items instead.
        /// </summary>
        protected internal virtual void Select([In] bool Forward)
        {
            TActionClientItem NextItem = default;
            if (GetNextItem(this, Forward, ref NextItem))
            {
                // Arrows move inside a bar only when it is the top of the stack; CheckMove throws
                // before any reordering if either item forbids moving.
                if (Equals(RootMenu.PopupStack.Peek(), this))
                {
                    if (DesignMode && Forms.KeyboardStateToShiftState() == TShiftState.ssCtrl)
                    {
                        if (NextItem != default && Selected != default)
                        {
                            CheckMove(Selected);
                            CheckMove(NextItem);
                            Selected.Index = NextItem.Index;
                        }
                    }
                    else
                    {
                        SelectItem(NextItem.Control);
                    }
                }
                else if (Equals(NextItem.Control.Parent, this) && NextItem.Action != default)
                {
                    RootMenu.PopupStack.Peek().FInMenuLoop = false;
                    RootMenu.FDelayItem = default;
                    NextItem.Control.Selected = true;
                }
                else
                {
                    NextItem.Control.Keyed();
                }
            }
        }

        protected internal override void SetDesignMode([In] bool Value)
        {
            // A change of design mode closes any open menu before the new value applies.
            if (DesignMode != Value)
            {
                CloseMenu();
            }

            base.SetDesignMode(Value);
        }

        protected internal override void SetParent(TWinControl AParent)
        {
            base.SetParent(AParent);
            // The parent form is looked up again whenever the parent changes.
            FParentForm = Forms.GetParentForm(this, true);
        }

        protected internal override void SetPersistentHotKeys([In] bool Value)
        {
            int i;
            // Only switching persistent hot keys on is passed to every menu on the stack;
            // switching off affects this bar alone.
            bool NeedToSet = (Value != PersistentHotKeys) & Value;
            base.SetPersistentHotKeys(Value);
            if (NeedToSet && FPopupStack != default)
            {
                for (i = 0; i <= FPopupStack.Count() - 1; i = i + 1)
                {
                    ((TCustomActionMenuBar)FPopupStack.List[i]).PersistentHotKeys = true;
                }
            }
        }

        protected internal override void WndProc(ref TMessage Message)
        {
            int Msg = Message.Msg;
            if (Msg == Messages.WM_ERASEBKGND)
            {
                // When double buffered, erase requests with differing WParam and LParam get 1 and
                // don't reach the base handler; equal pairs are passed on.
                if (FDoubleBuffered && Message.WParam != Message.LParam)
                {
                    Message.Result = (IntPtr)1;
                    return;
                }
            }
            else if (Msg == Messages.WM_NCHITTEST)
            {
                // Hit tests are answered with 1 before the base handler runs.
                Message.Result = (IntPtr)1;
            }

            base.WndProc(ref Message);
        }

        /// <summary>
        /// Set through SetAnimateDuration, so stored durations are never below 1.
        /// </summary>
        protected internal int AnimateDuration
        {
            get
            {
                int Result = FAnimateDuration;
                return Result;
            }

            set
            {
                SetAnimateDuration(value);
            }
        }

        protected internal TCustomActionControl DelayItem
        {
            get
            {
                TCustomActionControl Result = FDelayItem;
                return Result;
            }

            set
            {
                FDelayItem = value;
            }
        }

        protected internal bool Expandable
        {
            get
            {
                bool Result = FExpandable;
                return Result;
            }

            set
            {
                FExpandable = value;
            }
        }

        protected internal bool Expanded
        {
            get
            {
                bool Result = FExpanded;
                return Result;
            }

            set
            {
                FExpanded = value;
            }
        }

        protected internal TControl MouseControl
        {
            get
            {
                TControl Result = FMouseControl;
                return Result;
            }

            set
            {
                SetMouseControl(value);
            }
        }

        protected internal TCustomActionMenuBar ParentMenu
        {
            get
            {
                TCustomActionMenuBar Result = FParentMenu;
                return Result;
            }

            set
            {
                SetParentMenu(value);
            }
        }

        /// <summary>
        /// Computed by GetSelected on each read.
        /// </summary>
        protected internal TActionClientItem Selected
        {
            get
            {
                TActionClientItem Result = GetSelected();
                return Result;
            }
        }

        /// <summary>
        /// Sets default behaviour: 4000 ms expand delay, 150 ms animation, system menu font, auto
        /// focus, and a disabled idle timer; the bar is added to the global menu list, which
        /// Destroy undoes.
        /// </summary>
        public TCustomActionMenuBar(Component AOwner) : base(AOwner)
        {
            FAnimationStyle = TAnimationStyle.asDefault;
            EdgeOuter = TEdgeStyle.esNone;
            FExpandDelay = 4000;
            FDefaultFont = true;
            FAnimatePopups = true;
            ActnMenus.AddMenuToList(this);
            FAnimateDuration = 150;
            FUseSystemFont = true;
            FAutoFocus = true;
            Font.Assign(Forms.Screen.MenuFont);
            FActionIdleTimer = new TTimer(null);
            FActionIdleTimer.Enabled = false;
            FActionIdleTimer.OnTimer = ActionIdleTimerProc;
        }

        public override void Destroy()
        {
            // Disposed_ makes repeat calls do nothing, so the list removal and the frees happen
            // once.
            if (!Disposed_)
            {
                ActnMenus.RemoveMenuFromList(this);
                if (FParentMenu != default)
                {
                    // The parent's back-link is cleared so it doesn't keep pointing at a freed
                    // popup.
                    FParentMenu.FChildMenu = null;
                }

                object Obj = FCachedMenu;
                SysUtils.FreeAndNil(ref Obj);
                FCachedMenu = Obj as TCustomActionPopupMenu;
                FActionIdleTimer.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override TCustomActionControl CreateControl(TActionClientItem AnItem)
        {
            TCustomActionControl Result;
            Result = base.CreateControl(AnItem);
            // Menu controls never show their own hints, Idle shows action hints through the
            // application, and captions are forced on.
            Result.ShowHint = false;
            AnItem.ShowCaption = true;
            if (!Result.Separator)
            {
                // Non-separators stay enabled only if they already are and have an action or
                // visible sub-items, e.g. a submenu item with no action and no visible children is
                // disabled.
                Result.Enabled = (Result.Enabled && (AnItem.Action != default || (AnItem.HasItems && AnItem.Items.VisibleCount() > 0))) ? true : false;
            }

            return Result;
        }

        public virtual void CloseMenu()
        {
            // Closing clears the root's pending delay item and mouse control so no submenu opens
            // afterwards.
            if (RootMenu != default)
            {
                RootMenu.DelayItem = default;
                RootMenu.MouseControl = default;
            }

            if (ParentMenu != default)
            {
                // The parent menu stops animating further popups of this close sequence.
                ParentMenu.FAnimatePopups = false;
            }

            InMenuLoop = false;
            if (RootMenu != default && RootMenu.PopupStack != default)
            {
                // With only the root open, its selection is cleared; otherwise the top popup is
                // popped, whichever bar called.
                if (Equals(RootMenu.PopupStack.Peek(), RootMenu))
                {
                    InMenuLoop = false;
                    if (Selected != default)
                    {
                        Selected.Control.Selected = false;
                    }
                }
                else
                {
                    RootMenu.PopupStack.Pop();
                }
            }
        }

        public override void RecreateControls()
        {
            // The cached popup is freed before the controls are rebuilt, so NewPopup creates a
            // fresh one.
            object Obj = FCachedMenu;
            SysUtils.FreeAndNil(ref Obj);
            FCachedMenu = Obj as TCustomActionPopupMenu;
            base.RecreateControls();
        }

        public override TActionBarStyle Style()
        {
            TActionBarStyle Result;
            // Popups take the root menu's style so a whole tree looks the same.
            if (RootMenu != default && !Equals(this, RootMenu))
            {
                Result = RootMenu.Style();
            }
            else
            {
                Result = base.Style();
            }

            return Result;
        }

        /// <summary>
        /// Runs a menu loop with this bar as root; a call during a running loop returns at once.
        /// </summary>
        public virtual void TrackMenu()
        {
            bool UseCancelResult;
            if (!InMenuLoop)
            {
                FRootMenu = this;
                UseCancelResult = true;
                if (FOnEnterMenuLoop != default)
                {
                    FOnEnterMenuLoop(this);
                }

                try
                {
                    ProcessMenuLoop();
                    // Cancel is reported unless an item was selected and its action is not a
                    // TCustomAction or is enabled, e.g. a disabled TCustomAction reports true.
                    UseCancelResult = FSelectedItem != default && (FSelectedItem == default || !(FSelectedItem.Action is TCustomAction) || ((TCustomAction)FSelectedItem.Action).Enabled) ? false : true;
                    if (!DesignMode && FSelectedItem != default)
                    {
                        // Usage data is reset and the bar repainted before the action runs, so the
                        // menu looks closed during execution.
                        FSelectedItem.ResetUsageData();
                        Update();
                        ExecAction(FSelectedItem.Action);
                    }
                }
                finally
                {
                    // OnExitMenuLoop runs in finally, so it fires even if the loop or the action
                    // throws.
                    if (FOnExitMenuLoop != default)
                    {
                        FOnExitMenuLoop(this, UseCancelResult);
                    }
                }
            }
        }

        [Browsable(false)]
        public TAnimationStyle AnimationStyle
        {
            get
            {
                TAnimationStyle Result = FAnimationStyle;
                return Result;
            }

            set
            {
                FAnimationStyle = value;
            }
        }

        [Browsable(false)]
        public bool AutoFocus
        {
            get
            {
                bool Result = FAutoFocus;
                return Result;
            }

            set
            {
                FAutoFocus = value;
            }
        }

        [Browsable(false)]
        public int ExpandDelay
        {
            get
            {
                int Result = FExpandDelay;
                return Result;
            }

            set
            {
                FExpandDelay = value;
            }
        }

        [Browsable(false)]
        public bool InMenuLoop
        {
            get
            {
                bool Result = FInMenuLoop;
                return Result;
            }

            set
            {
                FInMenuLoop = value;
            }
        }

        [Browsable(false)]
        public TCustomActionControl ParentControl
        {
            get
            {
                TCustomActionControl Result = FParentControl;
                return Result;
            }

            set
            {
                FParentControl = value;
            }
        }

        [Browsable(false)]
        public TMenuStack PopupStack
        {
            get
            {
                TMenuStack Result = FPopupStack;
                return Result;
            }
        }

        [Browsable(false)]
        public TCustomActionMenuBar RootMenu
        {
            get
            {
                TCustomActionMenuBar Result = FRootMenu;
                return Result;
            }

            set
            {
                FRootMenu = value;
            }
        }

        [Browsable(false)]
        public bool UseSystemFont
        {
            get
            {
                bool Result = FUseSystemFont;
                return Result;
            }

            set
            {
                SetUseSystemFont(value);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnterMenuLoop()
        {
            TNotifyEvent Result = FOnEnterMenuLoop;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnterMenuLoop(TNotifyEvent Value)
        {
            FOnEnterMenuLoop = Value;
        }

        /// <summary>
        /// Adding replaces the single handler instead of combining delegates, and removing clears
        /// it only when the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnEnterMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnEnterMenuLoop(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnEnterMenuLoop == value)
                {
                    set_OnEnterMenuLoop(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TExitMenuEvent get_OnExitMenuLoop()
        {
            TExitMenuEvent Result = FOnExitMenuLoop;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExitMenuLoop(TExitMenuEvent Value)
        {
            FOnExitMenuLoop = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnEnterMenuLoop.
        /// </summary>
        [Browsable(false)]
        public event TExitMenuEvent OnExitMenuLoop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnExitMenuLoop(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnExitMenuLoop == value)
                {
                    set_OnExitMenuLoop(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetPopupClassEvent get_OnGetPopupClass()
        {
            TGetPopupClassEvent Result = FOnGetPopupClass;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPopupClass(TGetPopupClassEvent Value)
        {
            FOnGetPopupClass = Value;
        }

        /// <summary>
        /// Same single-handler rules; the handler can change the class DoGetPopupClass returns.
        /// </summary>
        [Browsable(false)]
        public event TGetPopupClassEvent OnGetPopupClass
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetPopupClass(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnGetPopupClass == value)
                {
                    set_OnGetPopupClass(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMenuPopupEvent get_OnPopup()
        {
            TMenuPopupEvent Result = FOnPopup;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPopup(TMenuPopupEvent Value)
        {
            FOnPopup = Value;
        }

        /// <summary>
        /// Same single-handler rules; DoPopup calls the handler before each submenu is created.
        /// </summary>
        [Browsable(false)]
        public event TMenuPopupEvent OnPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPopup(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnPopup == value)
                {
                    set_OnPopup(null);
                }
            }
        }

        static TCustomActionMenuBar()
        {
            // Runs the ActnMenus static setup first, as the constructor adds each bar to its menu
            // list.
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
        }

        /// <summary>
        /// Menu animation follows the system settings: nothing without menu animation, a blend with
        /// menu fade, else an unfold whose direction depends on where the popup is.
        /// </summary>
        private static void LocalAnimateDefault([In] TCustomActionMenuBar Self, [In] ref TLocalAnimation Local)
        {
            Windows.SystemParametersInfo((uint)Windows.SPI_GETMENUANIMATION, 0, ref Local.Animate, 0);
            if (Controls.AnimateWindowProc != default)
            {
                // Showing animates only while the parent allows popup animation; hiding always
                // does.
                if (Self.FParentMenu.FAnimatePopups || !(Local.Show))
                {
                    if (Local.Animate != default)
                    {
                        Windows.SystemParametersInfo((uint)Windows.SPI_GETMENUFADE, 0, ref Local.Animate, 0);
                        if (Local.Animate != default)
                        {
                            Controls.AnimateWindowProc(Self.Handle, (uint)Self.FAnimateDuration, (uint)(Windows.AW_BLEND | AnimationConsts.HideShow[Local.Show ? 1 : 0]));
                        }
                        else
                        {
                            Local.P = Self.FParentControl.Parent.ClientToScreen(Self.FParentControl.BoundsRect.TopLeft);
                            // Index 1 is used when the popup's top lies more than 5 pixels above
                            // the parent control's screen top, e.g. top 150 against control at 200
                            // gives 150 < 195, so 1.
                            Controls.AnimateWindowProc(Self.Handle, (uint)Self.FAnimateDuration, (uint)(AnimationConsts.UnfoldAnimationStyle[Self.Top < Local.P.Y - 5 ? 1 : 0] | AnimationConsts.HideShow[Local.Show ? 1 : 0]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Animates with the given two-entry style table, using a copy of the array; slide hides
        /// are skipped.
        /// </summary>
        private static void LocalAnimateUnFold([In] ref TLocalAnimation Local, [In] TCustomActionMenuBar Self, int[] Style)
        {
            if (Style != default)
            {
                Style = ((int[])Style.Clone());
            }

            if ((Controls.AnimateWindowProc != default && Self.FParentMenu.FAnimatePopups) || !(Local.Show))
            {
                Local.P = Self.FParentControl.ClientToScreen(Types.Point(Self.FParentControl.Left, Self.FParentControl.Top));
                if (Self.FAnimationStyle != TAnimationStyle.asSlide || Local.Show)
                {
                    // For a menu item the origin is its position offset by its menu's position;
                    // other controls are converted to screen coordinates.
                    if (Self.FParentControl is TCustomMenuItem)
                    {
                        Local.P = Types.Point(Self.FParentControl.Left + Self.FParentControl.Parent.Left, Self.FParentControl.Top + Self.FParentControl.Parent.Top);
                    }
                    else
                    {
                        Local.P = Self.FParentControl.Parent.ClientToScreen(Self.FParentControl.BoundsRect.TopLeft);
                    }

                    // Index 1 is chosen when the origin lies more than 2 pixels below the popup's
                    // top, e.g. origin y 300 and top 100 give 1.
                    Controls.AnimateWindowProc(Self.Handle, (uint)Self.FAnimateDuration, (uint)(Style[Local.P.Y > Self.Top + 2 ? 1 : 0] | AnimationConsts.HideShow[Local.Show ? 1 : 0]));
                }
            }
        }

        /// <summary>
        /// Steps from the selection with FindNext or FindPrevious until a usable item is found or
        /// they return null; it returns whether one was found.
        /// </summary>
        private static bool GetNextItem([In] TCustomActionMenuBar Self, [In] bool Forward, ref TActionClientItem NextItem)
        {
            bool Result = true;
            NextItem = Self.Selected;
            while (Result)
            {
                if (Forward)
                {
                    NextItem = Self.FindNext(NextItem, true);
                }
                else
                {
                    NextItem = Self.FindPrevious(NextItem, true);
                }

                if (NextItem != default && NextItem.Control != default)
                {
                    // What counts as usable depends on the mode: any item with a control while
                    // designed, an enabled control in design mode, otherwise a visible
                    // non-separator.
                    if ((TComponentHelper.get_ComponentState(Self) & TComponentState.csDesigning) != 0)
                    {
                        break;
                    }
                    else if (Self.DesignMode)
                    {
                        if (NextItem.Control.Enabled)
                        {
                            break;
                        }
                    }
                    else if (!NextItem.Separator && NextItem.Control.Visible)
                    {
                        break;
                    }
                }

                Result = NextItem != default;
            }

            return NextItem != default;
        }

        private static void CheckMove(TActionClientItem AnItem)
        {
            // Throws a formatted error naming the item when it forbids moving.
            if ((AnItem.ChangesAllowed & TChangesAllowedSet.caMove) == 0)
            {
                throw ExceptionHelper.CreateFmt(System.ClassOf(typeof(Exception).TypeHandle), System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMoveNotAllowed"), new object[] { AnItem.Caption });
            }
        }

        private static bool FontIsMenuFont([In] TCustomActionMenuBar Self)
        {
            // True only when name, style, color, pitch, pixel density, height and size all match
            // the screen menu font; any difference gives false.
            bool Result = (System.CompareStrings(Self.Font.Name, Forms.Screen.MenuFont.Name) != 0 || Self.Font.Style != Forms.Screen.MenuFont.Style || Self.Font.Color != Forms.Screen.MenuFont.Color || Self.Font.Pitch != Forms.Screen.MenuFont.Pitch || Self.Font.PixelsPerInch != Forms.Screen.MenuFont.PixelsPerInch || Self.Font.Height != Forms.Screen.MenuFont.Height || Self.Font.Size != Forms.Screen.MenuFont.Size) ? false : true;
            return Result;
        }
    }
}
