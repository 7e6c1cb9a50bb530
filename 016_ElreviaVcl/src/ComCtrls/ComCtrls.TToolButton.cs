/*
 * Models one button that sits on a TToolBar and keeps the toolbar's button list in step with its
 * own fields. Property setters store the new value in a field. Then, only while FToolBar is set,
 * they send a numbered message to the toolbar with the button's Index, or call UpdateButton,
 * RefreshButton, RecreateButtons and the toolbar's resize and reposition methods. Index is the
 * button's position in FToolBar.FButtons, so every call keyed by Index depends on that list being
 * current. GetButtonState and SetButtonState convert the down, enabled, hidden, indeterminate,
 * wrap and marked flags to and from one packed byte. Loading and design-time checks on
 * ComponentState decide when the toolbar is rebuilt and when bounds or visibility are left alone.
 */
#pragma warning disable 0219, 1591, 1573
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ComObj;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    
    public partial class TToolButton : TGraphicControl
    {
        /// <summary>
        /// Packs the button's flags into one byte by OR-ing entries of Unit.ButtonStates: entry 0
        /// or 1 for Down (entry 0 only for the tbsCheck style), entry 2 for enabled, entry 3 for
        /// hidden at run time, entry 4 for indeterminate, entry 5 for Wrap and entry 7 for Marked.
        /// Entry 6 is not read. With every flag clear the result is 0.
        /// </summary>
        internal byte GetButtonState()
        {
            byte state;
            state = 0;
            if (FDown)
            {
                if (Style == TToolButtonStyle.tbsCheck)
                {
                    state = (byte)(state | Unit.ButtonStates[0]);
                }
                else
                {
                    state = (byte)(state | Unit.ButtonStates[1]);
                }
            }
            // EnableDropdown counts as enabled here, so a disabled button with an enabled
            // drop-down still gets entry 2. A disabled toolbar withholds entry 2 from every button
            // on it.
            if ((Enabled || FEnableDropdown))
            {
                if ((FToolBar == null || FToolBar.Enabled))
                {
                    state = (byte)(state | Unit.ButtonStates[2]);
                }
            }
            // The hidden entry is never set while designing, however Visible is set.
            if (((Visible == false) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)))
            {
                state = (byte)(state | Unit.ButtonStates[3]);
            }
            // A disabled button whose drop-down is enabled also sets the indeterminate entry, so it
            // shows greyed while the toolbar keeps it enabled for its drop-down arrow.
            if (FIndeterminate || (FEnableDropdown && !Enabled))
            {
                state = (byte)(state | Unit.ButtonStates[4]);
            }
            if (FWrap)
            {
                state = (byte)(state | Unit.ButtonStates[5]);
            }
            if (FMarked)
            {
                state = (byte)(state | Unit.ButtonStates[7]);
            }
            return state;
        }
        
        /// <summary>
        /// Returns the position in the toolbar's FButtons list, or -1 when the button is on no
        /// toolbar. The value is recomputed on every read, so it follows inserts, removals and
        /// reorders.
        /// </summary>
        internal int GetIndex()
        {
            if (FToolBar != null) return FToolBar.FButtons.IndexOf(this);
            else return -1;
        }
        
        /// <summary>
        /// True unless an action link of type TToolButtonActionLink reports Checked as linked.
        /// stored_Down returns this value, so Down counts as stored only when the action does not
        /// supply it.
        /// </summary>
        internal bool IsCheckedStored()
        {
            TToolButtonActionLink link;
            if (((object)(link = ActionLink as TToolButtonActionLink) != null && link.IsCheckedLinked()) == false) return true;
            else return false;
        }
        
        /// <summary>
        /// Same rule as IsCheckedStored, but for ImageIndex; stored_ImageIndex returns it.
        /// </summary>
        internal bool IsImageIndexStored()
        {
            TToolButtonActionLink link;
            if (((object)(link = ActionLink as TToolButtonActionLink) != null && link.IsImageIndexLinked()) == false) return true;
            else return false;
        }
        
        /// <summary>
        /// Width counts as stored only for styles whose ordinal lies from tbsSeparator to
        /// tbsDivider inclusive. Other styles take their width from the toolbar, as
        /// ValidateContainer and SetBounds show.
        /// </summary>
        internal bool IsWidthStored()
        {
            TToolButtonStyle style;
            style = Style;
            if ((Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider))) return true;
            else return false;
        }
        
        /// <summary>
        /// Unpacks a state byte with fixed masks: 3 for Down, 4 for Enabled, 8 for hidden, 16 for
        /// indeterminate, 32 for Wrap and 128 for Marked. Enabled and Visible go through their
        /// property setters; the other flags are written straight to fields without messaging the
        /// toolbar. Example: state 36 (32 + 4) gives Down false, Enabled true, Visible true at run
        /// time, Indeterminate false, Wrap true and Marked false.
        /// </summary>
        internal void SetButtonState(byte state)
        {
            FDown = ((state & Convert.ToByte(3)) > 0);
            Enabled = ((state & Convert.ToByte(4)) > 0);
            // Visibility is read back only outside the designer, matching GetButtonState, which
            // never reports hidden at design time.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) Visible = ((state & Convert.ToByte(8)) == 0);
            // Indeterminate becomes true only when bit 16 is set and Down is false, so a pressed
            // button never reads back as indeterminate. This relies on FDown having been assigned
            // first.
            FIndeterminate = (FDown || ((state & Convert.ToByte(16)) == 0)) == false;
            FWrap = ((state & Convert.ToByte(32)) == Convert.ToByte(32));
            FMarked = ((state & Convert.ToByte(128)) == Convert.ToByte(128));
        }
        
        /// <summary>
        /// Changing Down sends the message taken from Unit.ButtonStateMessages to the toolbar:
        /// index 1 for tbsCheck buttons and 0 for every other style. The new value goes in the low
        /// word, as 1 or 0, and UpdateButtonStates follows. Setting the current value does nothing.
        /// </summary>
        internal void SetDown(bool value)
        {
            if (value != FDown)
            {
                FDown = value;
                if (FToolBar != null)
                {
                    FToolBar.Perform((uint)Unit.ButtonStateMessages[Convert.ToInt32(Style == TToolButtonStyle.tbsCheck)], Index, Elrevia.Vcl.Windows.Unit.MakeLong(Convert.ToUInt16(value), Convert.ToUInt16(0)));
                    FToolBar.UpdateButtonStates();
                }
            }
        }
        
        /// <summary>
        /// Registers for free notification on the new menu, so Notification can clear DropdownMenu
        /// when that menu is removed.
        /// </summary>
        internal void SetDropdownMenu(TPopupMenu value)
        {
            if (object.Equals(value, FDropdownMenu) == false)
            {
                FDropdownMenu = value;
                if (value != null) value.FreeNotification(this);
            }
        }
        
        /// <summary>
        /// Message 1025 is sent only while the button itself is disabled: turning EnableDropdown on
        /// sends 1, and turning it off sends 0. While EnableDropdown is on, CMEnabledChanged sends
        /// nothing, so the last value sent to the toolbar stays in effect.
        /// </summary>
        internal void SetEnableDropdown(bool value)
        {
            if (FEnableDropdown != value)
            {
                FEnableDropdown = value;
                if ((Enabled == false) && (FToolBar != null))
                {
                    if (FEnableDropdown) FToolBar.Perform(1025, Index, 1);
                    else FToolBar.Perform(1025, Index, 0);
                }
            }
        }
        
        /// <summary>
        /// Grouped has no toolbar message of its own; UpdateControl passes the change on through
        /// the toolbar's UpdateButton.
        /// </summary>
        internal void SetGrouped(bool value)
        {
            if (FGrouped != value)
            {
                FGrouped = value;
                UpdateControl();
            }
        }
        
        /// <summary>
        /// A new index first refreshes the button's toolbar entry, then sends message 1067 with the
        /// index as the last argument. Transparent or flat toolbars also get this control
        /// invalidated. With no toolbar, only the field changes.
        /// </summary>
        internal void SetImageIndex([TImageIndex] int value)
        {
            if (FImageIndex != value)
            {
                FImageIndex = value;
                if (FToolBar != null)
                {
                    RefreshControl();
                    FToolBar.Perform(1067, Index, value);
                    if (FToolBar.Transparent || FToolBar.Flat) Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Turning indeterminate on releases Down first through SetDown, which messages the toolbar
        /// itself, so Down and Indeterminate are never both true after this setter. Turning it off
        /// leaves Down alone.
        /// </summary>
        internal void SetIndeterminate(bool value)
        {
            if (FIndeterminate != value)
            {
                if (value) SetDown(false);
                FIndeterminate = value;
                if (FToolBar != null) FToolBar.Perform(1029, Index, Convert.ToInt32(value));
            }
        }
        
        /// <summary>
        /// On a toolbar, message 1030 carries the new flag as 1 or 0.
        /// </summary>
        internal void SetMarked(bool value)
        {
            if (FMarked != value)
            {
                FMarked = value;
                if (FToolBar != null) FToolBar.Perform(1030, Index, Convert.ToInt32(value));
            }
        }
        
        /// <summary>
        /// Copies Action, Caption, Checked (as Down), Enabled, Hint, ImageIndex and Visible from
        /// the menu item through the public setters, so each copied value takes the normal toolbar
        /// notification path. Free notification is requested only for an item different from the
        /// current one. A null value just clears the reference and leaves the other properties as
        /// they are.
        /// </summary>
        internal void SetMenuItem(TMenuItem value)
        {
            if (value != null)
            {
                if (object.Equals(FMenuItem, value) == false) value.FreeNotification(this);
                Action = value.Action;
                Caption = value.Caption;
                Down = value.Checked;
                Enabled = value.Enabled;
                Hint = value.Hint;
                ImageIndex = value.ImageIndex;
                Visible = value.Visible;
            }
            FMenuItem = value;
        }
        
        /// <summary>
        /// After the repaint, a style change made outside loading, on a toolbar, is pushed to the
        /// toolbar. With ShowCaptions, the cached button width and height are zeroed and all
        /// buttons are recreated. Otherwise separators and dividers refresh their entry, drop-down
        /// buttons force a full recreate, and other styles just update; the toolbar then resizes
        /// its buttons and repositions with this Index. The toolbar's AdjustSize runs in both
        /// cases. During loading, only the field and the repaint change.
        /// </summary>
        internal void SetStyle(TToolButtonStyle value)
        {
            if (FStyle != value)
            {
                FStyle = value;
                Invalidate();
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && (FToolBar != null))
                {
                    if (FToolBar.ShowCaptions)
                    {
                        // Both cached sizes are cleared before RecreateButtons. The same three
                        // steps recur in CMTextChanged and SetAutoSize.
                        FToolBar.FButtonWidth = 0;
                        FToolBar.FButtonHeight = 0;
                        FToolBar.RecreateButtons();
                    }
                    else
                    {
                        TToolButtonStyle style;
                        style = Style;
                        if ((Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider))) RefreshControl();
                        else if (Style == TToolButtonStyle.tbsDropDown) FToolBar.RecreateButtons();
                        else UpdateControl();
                        FToolBar.ResizeButtons();
                        FToolBar.RepositionButtons(Index);
                    }
                    ((TWinControl)FToolBar).AdjustSize();
                }
            }
        }
        
        /// <summary>
        /// A Wrap change refreshes the button's toolbar entry, and GetButtonState reports the flag
        /// through entry 5.
        /// </summary>
        internal void SetWrap(bool value)
        {
            if (FWrap != value)
            {
                FWrap = value;
                if (FToolBar != null) RefreshControl();
            }
        }

        /// <summary>
        /// Forwards the enabled state to the toolbar as message 1025 with 1 or 0, but not while
        /// EnableDropdown is on. In that case the toolbar keeps whatever SetEnableDropdown last
        /// sent.
        /// </summary>
        [MessageMethod(45068)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            if ((FToolBar != null && (FEnableDropdown == false))) FToolBar.Perform(1025, Index, Convert.ToInt32(Enabled));
        }
        
        /// <summary>
        /// Computes 0 for the separator and divider styles unless DragKind is dkDock, and 1 in
        /// every other case.
        /// </summary>
        [MessageMethod(45066)]
        public virtual void CMHitTest(ref TWMPosition Message)
        {
            TWMPosition position;
            TToolButtonStyle style;
            position = Message;
            style = Style;
            ((TWMNoParams)position).Result = Convert.ToInt32(((((int)style >= (int)TToolButtonStyle.tbsSeparator) && ((int)style <= (int)TToolButtonStyle.tbsDivider)) && (DragKind != TDragKind.dkDock)) == false);
        }
        
        [MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            // The message is boxed so DefaultHandler can take it by reference as an object, then
            // cast back. The default handling runs before the toolbar's entry is updated.
            object message = Message;
            DefaultHandler(ref message);
            Message = message as TMessage;
            UpdateControl();
            // Only when captions are shown, and not while loading, are the cached sizes cleared
            // and all buttons recreated.
            if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FToolBar != null) && FToolBar.ShowCaptions))
            {
                FToolBar.FButtonWidth = 0;
                FToolBar.FButtonHeight = 0;
                FToolBar.RecreateButtons();
            }
        }
        
        /// <summary>
        /// At run time, hides or shows the button's toolbar entry. Message 1047 fetches the entry
        /// at Index into buttonInfo. If it returns non-zero, message 1028 is sent with that entry's
        /// idCommand rather than the index, and with 1 in the low word when the button is now
        /// hidden. An auto-sized toolbar then adjusts its size before the button is updated and
        /// repositioned. In the designer nothing happens, matching GetButtonState.
        /// </summary>
        [MessageMethod(45067)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
            TToolBar toolBar;
            int found;
            _TBBUTTON buttonInfo = default(_TBBUTTON);
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && (FToolBar != null)))
            {
                if (FToolBar != null)
                {
                    toolBar = FToolBar;
                    object info = buttonInfo;
                    found = toolBar.Perform(1047, Index, ref info);
                    buttonInfo = (_TBBUTTON)info;
                    if (found != 0) toolBar.Perform(1028, buttonInfo.idCommand, Elrevia.Vcl.Windows.Unit.MakeLong(Convert.ToUInt16(Visible == false), Convert.ToUInt16(0)));
                    if (toolBar.AutoSize) ((TWinControl)toolBar).AdjustSize();
                }
                UpdateControl();
                FToolBar.RepositionButtons(Index);
            }
        }
        
        /// <summary>
        /// After the base call, Down and ImageIndex come from any TCustomAction, and PopupMenu,
        /// DropdownMenu and EnableDropdown come from a TControlAction. When CheckDefaults is true,
        /// each value is taken only if the button's own value is still at its default: Down false,
        /// ImageIndex -1, menus null, EnableDropdown false. Example: with CheckDefaults true and
        /// ImageIndex 3, the action's ImageIndex 5 is ignored; with ImageIndex -1 it becomes 5.
        /// </summary>
        protected internal override void ActionChange(object Sender, bool CheckDefaults)
        {
            base.ActionChange(Sender, CheckDefaults);
            if (Sender is TCustomAction)
            {
                TCustomAction action;
                action = (TCustomAction)Sender;
                if (!CheckDefaults || !Down) Down = action.Checked;
                if (!CheckDefaults || ImageIndex == -1) ImageIndex = action.ImageIndex;
            }
            if (Sender is TControlAction)
            {
                TControlAction controlAction;
                controlAction = (TControlAction)Sender;
                if (!CheckDefaults || PopupMenu == null) PopupMenu = controlAction.PopupMenu;
                if (!CheckDefaults || DropdownMenu == null) DropdownMenu = controlAction.DropdownMenu;
                if (!CheckDefaults || !EnableDropdown) EnableDropdown = controlAction.EnableDropdown;
            }
        }
        
        /// <summary>
        /// After the base assignment, copies Down into the action's Checked and copies ImageIndex
        /// across, the reverse of the TCustomAction half of ActionChange.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            base.AssignTo(Dest);
            if (Dest is TCustomAction)
            {
                TCustomAction action;
                action = (TCustomAction)Dest;
                action.Checked = Down;
                action.ImageIndex = ImageIndex;
            }
        }
        
        /// <summary>
        /// Counts nested updates. While FUpdateCount is above zero, SetBounds skips the toolbar
        /// handling and applies bounds directly, so each BeginUpdate needs a matching EndUpdate.
        /// </summary>
        protected internal virtual void BeginUpdate()
        {
            ++FUpdateCount;
        }
        
        protected internal virtual void EndUpdate()
        {
            --FUpdateCount;
        }
        
        /// <summary>
        /// The returned value comes from TToolButtonActionLink; IsCheckedStored and
        /// IsImageIndexStored consult ActionLink only when it is of that type.
        /// </summary>
        [return: TAliasType(typeof(TControlActionLinkClass))]
        protected internal override TControlActionLink.gc GetActionLinkClass()
        {
            return TToolButtonActionLink.ir.cnp;
        }
        
        /// <summary>
        /// A left press on a drop-down button toggles Down before the base handling runs, provided
        /// the button or its drop-down is enabled. Other styles leave Down alone here.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (Style == TToolButtonStyle.tbsDropDown && Button == TMouseButton.mbLeft) if (Enabled || EnableDropdown) Down = !Down;
            base.MouseDown(Button, Shift, X, Y);
        }
        
        /// <summary>
        /// While the mouse is captured, a drop-down button shows as down only while the pointer is
        /// within its client area, so dragging off releases it and dragging back presses it again.
        /// Example: with ClientWidth 23, X 23 is outside, because X must be below ClientWidth.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            if ((Style == TToolButtonStyle.tbsDropDown) && MouseCapture)
            {
                bool inside;
                if (((X < 0 || X >= ClientWidth || Y < 0 || Y > ClientHeight) == false)) inside = true;
                else inside = false;
                Down = inside;
            }
        }
        
        /// <summary>
        /// Releasing the left button within a drop-down button's client area sets Down false.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if ((Button == TMouseButton.mbLeft) && ((X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight)) && (Style == TToolButtonStyle.tbsDropDown)) Down = false;
        }
        
        /// <summary>
        /// Clears DropdownMenu or MenuItem through their setters when the referenced component is
        /// removed. Because of the else, a component held in both places clears only DropdownMenu.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, DropdownMenu)) DropdownMenu = null;
                else if (object.Equals(AComponent, MenuItem)) MenuItem = null;
            }
        }
        
        /// <summary>
        /// Draws only when the button is on a toolbar, in three independent passes: a drop-down
        /// arrow edge for one exact common-controls version, a divider line, and design-time
        /// outlines.
        /// </summary>
        protected internal override void Paint()
        {
            if (FToolBar != null)
            {
                TCanvas designCanvas;
                TCanvas canvas;
                TRect rect;
                TCanvas dividerCanvas;
                TThemedElementDetails details;
                // The right 14 pixels hold the arrow part. This block runs only when
                // GetComCtlVersion returns exactly 0x00050050 and the toolbar is neither flat nor
                // transparent.
                if (Style == TToolButtonStyle.tbsDropDown && FToolBar.Flat == false && FToolBar.FTransparent == false && Unit.GetComCtlVersion() == 0x00050050)
                {
                    canvas = Canvas;
                    if (Down == false)
                    {
                        // In the up state, the first edge is drawn from y 1, then the rectangle
                        // moves to y 0 for the second edge. Example: Width 36 gives a rectangle
                        // from x 22 to 36.
                        rect = Elrevia.Vcl.Types.Unit.Rect(Width - 14, 1, Width, Height);
                        Elrevia.Vcl.Windows.Unit.DrawEdge(canvas.Handle, ref rect, 1u, 14u);
                        rect.Top = 0;
                        Elrevia.Vcl.Windows.Unit.DrawEdge(canvas.Handle, ref rect, 6u, 1u);
                    }
                    else
                    {
                        // The down state shifts the rectangle one pixel right and starts it at y
                        // -1. Example: Width 36 gives x 23 to 36.
                        rect = Elrevia.Vcl.Types.Unit.Rect(Width - 14 + 1, -1, Width, Height);
                        Elrevia.Vcl.Windows.Unit.DrawEdge(canvas.Handle, ref rect, 10u, 14u);
                        Elrevia.Vcl.Windows.Unit.DrawEdge(canvas.Handle, ref rect, 6u, 1u);
                    }
                }
                if (Style == TToolButtonStyle.tbsDivider)
                {
                    dividerCanvas = Canvas;
                    // The divider rectangle starts one pixel left of centre and runs to the right
                    // edge. Example: Width 8 gives x 3 to 8.
                    rect = Elrevia.Vcl.Types.Unit.Rect(Width / 2 - 1, 0, Width, Height);
                    if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                    {
                        details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedToolBar.ttbSeparatorNormal);
                        Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(dividerCanvas.Handle, details, rect);
                    }
                    else Elrevia.Vcl.Windows.Unit.DrawEdge(dividerCanvas.Handle, ref rect, 6u, 1u);
                }
                // In the designer, separators and dividers get a dotted XOR outline. Buttons that
                // are not down, on flat or themed toolbars, get an edge around their full bounds.
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
                {
                    switch (Style)
                    {
                        case TToolButtonStyle.tbsSeparator:
                        case TToolButtonStyle.tbsDivider:
                            designCanvas = Canvas;
                            designCanvas.Pen.Style = TPenStyle.psDot;
                            designCanvas.Pen.Mode = TPenMode.pmXor;
                            designCanvas.Pen.Color = (TColor)0xFFD8CE;
                            designCanvas.Brush.Style = TBrushStyle.bsClear;
                            designCanvas.Rectangle(0, 0, ClientWidth, ClientHeight);
                            break;
                        default:
                            if (FToolBar.Flat || Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                            {
                                if ((Down == false))
                                {
                                    rect = Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height);
                                    if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                                    {
                                        details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedToolBar.ttbButtonHot);
                                        Elrevia.Vcl.Themes.Unit.ThemeServices().DrawEdge(Canvas.Handle, details, rect, 4u, 15u);
                                    }
                                    else Elrevia.Vcl.Windows.Unit.DrawEdge(Canvas.Handle, ref rect, 4u, 15u);
                                }
                            }
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// RefreshControl and UpdateControl both hand the current Index to the toolbar and do
        /// nothing without one. SetStyle and SetBounds show which change calls which.
        /// </summary>
        protected internal virtual void RefreshControl()
        {
            if (FToolBar != null) FToolBar.RefreshButton(Index);
        }
        
        /// <summary>
        /// Stores the flag and updates the toolbar entry. With captions shown, and not while
        /// loading, the cached sizes are cleared and the buttons recreated, as in SetStyle.
        /// </summary>
        protected internal override void SetAutoSize(bool Value)
        {
            if (Value != AutoSize)
            {
                FAutoSize = Value;
                UpdateControl();
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && (FToolBar != null) && (FToolBar.ShowCaptions))
                {
                    FToolBar.FButtonWidth = 0;
                    FToolBar.FButtonHeight = 0;
                    FToolBar.RecreateButtons();
                }
            }
        }
        
        /// <summary>
        /// Moves the button between toolbars: it is removed from the old toolbar before Parent
        /// changes, and inserted into the new one afterwards. Passing the current toolbar does
        /// nothing; passing null removes the button and clears Parent.
        /// </summary>
        protected internal void SetToolBar(TToolBar AToolBar)
        {
            if (object.Equals(FToolBar, AToolBar) == false)
            {
                if (FToolBar != null) FToolBar.RemoveButton(this);
                Parent = AToolBar;
                if (AToolBar != null) AToolBar.InsertButton(this);
            }
        }
        
        protected internal virtual void UpdateControl()
        {
            if (FToolBar != null) FToolBar.UpdateButton(Index);
        }
        
        /// <summary>
        /// While loading into a TToolBar, the button takes the toolbar's ButtonHeight, and its
        /// ButtonWidth unless it is a separator or divider, which keep their own width. Example:
        /// ButtonWidth 30 and ButtonHeight 28 give a button 30 by 28, while a separator of width 8
        /// becomes 8 by 28. During loading, the SetBounds override below passes straight to the
        /// base.
        /// </summary>
        protected internal override void ValidateContainer(Component AComponent)
        {
            base.ValidateContainer(AComponent);
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) && (AComponent is TToolBar))
            {
                int width;
                TToolButtonStyle style;
                style = Style;
                if ((Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider))) width = Width;
                else width = ((TToolBar)AComponent).ButtonWidth;
                SetBounds(Left, Top, width, ((TToolBar)(AComponent)).ButtonHeight);
            }
        }
        
        /// <summary>
        /// Without theme support, csCaptureMouse is included, which MouseMove's drop-down tracking
        /// reads through MouseCapture; with themes available it is left out. Size starts at 23 by
        /// 22. ImageIndex starts at -1, the value ActionChange treats as unset, and the style
        /// starts as tbsButton.
        /// </summary>
        public TToolButton(Component AOwner)
            : base(AOwner)
        {
            if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesAvailable) ControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption;
            else ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption;
            Width = 23;
            Height = 22;
            FImageIndex = -1;
            FStyle = TToolButtonStyle.tbsButton;
        }
        
        /// <summary>
        /// Returns false at design time, when there is neither an auto-popup DropdownMenu nor a
        /// MenuItem, or when there is no toolbar; otherwise the toolbar's CheckMenuDropdown
        /// decides. Example: a DropdownMenu with AutoPopup false and no MenuItem gives false.
        /// </summary>
        public virtual bool CheckMenuDropdown()
        {
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || ((DropdownMenu == null || DropdownMenu.AutoPopup == false) && MenuItem == null) || (FToolBar == null || FToolBar.CheckMenuDropdown(this) == false))) return false;
            else return true;
        }
        
        public override void Click()
        {
            base.Click();
        }
        
        /// <summary>
        /// On a toolbar, outside loading and with no update in progress, a bounds change becomes a
        /// request to the toolbar rather than a direct move. ReorderButton may give the button a
        /// new position from ALeft and ATop. Only separators and dividers can be resized, only in
        /// width, and only when not reordered. Unchanged bounds, loading, a positive update count
        /// or no toolbar send the call straight to the base.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            int index;
            bool reordered, resized, widthChanged, heightChanged;
            TToolButtonStyle style;
            if ((ALeft != Left || ATop != Top || AWidth != Width || AHeight != Height))
            {
                if ((FUpdateCount == 0 && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && (FToolBar != null)))
                {
                    index = Index;
                    // A returned position different from the current one means the button moved.
                    reordered = FToolBar.ReorderButton(index, ALeft, ATop) != index;
                    if (reordered)
                    {
                        resized = false;
                        // index keeps the lower of the old and new positions. Example: moving from
                        // 5 to 2 leaves index 2, and moving from 2 to 5 keeps 2.
                        if (Index < index) index = Index;
                    }
                    else
                    {
                        style = Style;
                        // A width change on a separator or divider counts as both resized and
                        // reordered, which leads to the full resize path below.
                        resized = (Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider)) && (AWidth != Width);
                        reordered = resized;
                    }
                    if (Style == TToolButtonStyle.tbsDropDown)
                    {
                        if ((Unit.GetComCtlVersion() >= 0x00040047 || (FToolBar.Flat == false)))
                        {
                            // When the version is at least 0x00040047 or the toolbar is not flat,
                            // a drop-down button's requested width is recast as a toolbar button
                            // width by adding its change from Width to ButtonWidth. Example: Width
                            // 36, ButtonWidth 23 and AWidth 40 give 23 + 40 - 36 = 27.
                            AWidth = FToolBar.ButtonWidth + AWidth - Width;
                        }
                    }
                    style = Style;
                    // Separators and dividers never count as a width change. Other styles do
                    // whenever the width differs from the toolbar's ButtonWidth, and every style
                    // does for height when it differs from ButtonHeight.
                    widthChanged = (((Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider))) || (AWidth == FToolBar.ButtonWidth)) == false;
                    heightChanged = (AHeight == FToolBar.ButtonHeight) == false;
                    if (resized)
                    {
                        base.SetBounds(ALeft, ATop, AWidth, AHeight);
                    }
                    // Only in the designer does a new size for one button set the toolbar-wide
                    // ButtonWidth or ButtonHeight. At run time such a size is not applied, and the
                    // toolbar repositions the button below.
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
                    {
                        if (widthChanged)
                        {
                            FToolBar.ButtonWidth = AWidth;
                        }
                        if (heightChanged)
                        {
                            FToolBar.ButtonHeight = AHeight;
                        }
                    }
                    // The full resize and reposition from 0 runs only for a reorder or separator
                    // resize with no width or height change. Every other case repositions the
                    // single button at index.
                    if ((reordered && ((widthChanged || heightChanged) == false)))
                    {
                        if (resized)
                        {
                            style = Style;
                            if (((Convert.ToInt32(style) >= Convert.ToInt32(TToolButtonStyle.tbsSeparator)) && (Convert.ToInt32(style) <= Convert.ToInt32(TToolButtonStyle.tbsDivider)))) FToolBar.RefreshButton(index);
                            else FToolBar.UpdateButton(index);
                        }
                        FToolBar.ResizeButtons();
                        FToolBar.RepositionButtons(0);
                    }
                    else
                    {
                        FToolBar.RepositionButton(index);
                    }
                    // Returning here skips the base call at the end, so the requested bounds are
                    // applied directly only when resized.
                    return;
                }
            }
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
        }
        
        /// <summary>
        /// Indicates the index of the button on the toolbar.
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get { return GetIndex(); }
        }
        
        [Browsable(true)]
        public new TBasicAction Action
        {
            get { return base.Action; }
            set { base.Action = value; }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool AllowAllUp
        {
            get { return FAllowAllUp; }
            set { FAllowAllUp = value; }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool AutoSize
        {
            get { return FAutoSize; }
            set { SetAutoSize(value); }
        }
        
        public new string Caption
        {
            [return: TCaption]
            get { return base.Caption; }
            [param: In, TCaption]
            set { base.Caption = value; }
        }
        
        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }
        
        public bool Down
        {
            get { return FDown; }
            set { SetDown(value); }
        }
        
        public bool stored_Down()
        {
            return IsCheckedStored();
        }
        
        [Browsable(true)]
        [DefaultValue((short)(-12))]
        public new TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }
        
        [Browsable(true)]
        public TPopupMenu DropdownMenu
        {
            get { return FDropdownMenu; }
            set { SetDropdownMenu(value); }
        }
        
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool EnableDropdown
        {
            get { return FEnableDropdown; }
            set { SetEnableDropdown(value); }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Grouped
        {
            get { return FGrouped; }
            set { SetGrouped(value); }
        }

        public new int Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }
        
        /// <summary>
        /// Height is never stored; ValidateContainer takes it from the toolbar's ButtonHeight when
        /// loading.
        /// </summary>
        public new bool stored_Height()
        {
            return false;
        }
        
        public int ImageIndex
        {
            [return: TImageIndex]
            get { return FImageIndex; }
            [param: TImageIndex]
            set { SetImageIndex(value); }
        }
        
        public bool stored_ImageIndex()
        {
            return IsImageIndexStored();
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool Indeterminate
        {
            get { return FIndeterminate; }
            set { SetIndeterminate(value); }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Marked
        {
            get { return FMarked; }
            set { SetMarked(value); }
        }
        
        [Browsable(true)]
        public TMenuItem MenuItem
        {
            get { return FMenuItem; }
            set { SetMenuItem(value); }
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }
        
        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Wrap
        {
            get { return FWrap; }
            set { SetWrap(value); }
        }
        
        public new bool ShowHint
        {
            get { return base.ShowHint; }
            set { base.ShowHint = value; }
        }
        
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TToolButtonStyle Style
        {
            get { return FStyle; }
            set { SetStyle(value); }
        }
        
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        public new int Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }
        
        /// <summary>
        /// Width is stored only for separators and dividers, as decided by IsWidthStored.
        /// </summary>
        public new bool stored_Width()
        {
            return IsWidthStored();
        }

        /// <summary>
        /// MethodImplOptions.Synchronized makes each of these accessors hold a lock on the instance
        /// while it runs; they and the event accessors below only forward to the base class
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        
        /// <summary>
        /// Handlers are added to and removed from the base OnClick, under the same instance lock.
        /// </summary>
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }
        
        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }
        
        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }
        
        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }
        
        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        
        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        
        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        
        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }
        
        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }
        
        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }
        
        /// <summary>
        /// Runs Unit's type initialiser before any TToolButton member, such as GetButtonState
        /// reading Unit.ButtonStates, can use it.
        /// </summary>
        static TToolButton()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// Holds TToolButton's type handle and TGraphicControl.ie.cne as its class parent, and
        /// builds TToolButton instances through its override.
        /// </summary>
        [ComVisibleAttribute(false), CLSCompliant(false)]
        public class id : TGraphicControl.ie
        {
            public static id cnd;
            
            public id()
            {
                FInstanceTypeHandle = typeof(TToolButton).TypeHandle;
                FClassParent = TGraphicControl.ie.cne;
            }
            
            /// <summary>
            /// Creates the single cnd instance, then forces TToolButton's own static constructor,
            /// so Unit is initialised as well.
            /// </summary>
            static id()
            {
                cnd = new TToolButton.id();
                RuntimeHelpers.RunClassConstructor(typeof(TToolButton).TypeHandle);
            }
            
            /// <summary>
            /// Builds a new TToolButton for the given owner, which picks up the constructor's
            /// style, size and ImageIndex defaults.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TToolButton(AOwner);
            }
        }
    }
}
