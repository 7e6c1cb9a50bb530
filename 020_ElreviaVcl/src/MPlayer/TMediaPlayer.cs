/*
 * Implements a media player control that draws a row of up to nine buttons on one canvas and
 * drives an MCI device through mciSendCommand. Mouse presses and keys pick a button, by horizontal
 * position or by focus. DoClick then raises the Click hook, runs the matching command such as
 * Play, Stop or Eject, and raises PostClick. Every command method builds its MCI flags in the
 * shared flags field, consumes the one-shot Wait, Notify, StartPos and EndPos choices, and stores
 * the MCI result in error. On resize the button width is recomputed so neighbouring buttons share
 * a one-pixel border, and each button's glyph depends on its Visible, Enabled, Colored and Auto
 * flags.
 */
using System;
using bv = Elrevia.Vcl;
using bcl = Elrevia.Vcl.Classes;
using bs = Elrevia.Vcl.SysUtils;
using bc = Elrevia.Vcl.Controls;
using bg = Elrevia.Vcl.Graphics;
using bw = Elrevia.Vcl.Windows;
using bt = Elrevia.Vcl.Types;
using bmm = Elrevia.Vcl.MMSystem;

namespace Elrevia.Vcl.MPlayer
{
    #region TMediaPlayer
    
    public partial class TMediaPlayer : bc.TCustomControl
    {
        #region Fields

        internal bool shareable;
        
        /// <summary>
        /// One record per button type, indexed by the TMPBtnType ordinal. The constructor allocates
        /// nine, and every loop walks btPlay through btEject. Each record holds that button's
        /// bitmaps and its Visible, Enabled, Colored and Auto flags.
        /// </summary>
        internal TMPButton[] buttons;
        /// <summary>
        /// Bit sets tested with 1 &lt;&lt; ordinal. The setters copy each bit into the matching
        /// record, so drawing and hit tests read the records, not these sets.
        /// </summary>
        internal TButtonSet visibleButtons;
        internal TButtonSet enabledButtons;
        internal TButtonSet coloredButtons;
        internal TButtonSet autoButtons;
        /// <summary>
        /// mouseTracking is true from a hit in DoMouseDown until the button-up message.
        /// buttonPressed tracks whether the cursor is currently inside buttonRect, which decides
        /// the sunken look and whether the release fires a click.
        /// </summary>
        internal bool mouseTracking;
        internal bool buttonPressed;
        /// <summary>
        /// currentButton is the button being clicked, and focusedButton is the one with the
        /// keyboard focus rectangle. A mouse hit sets both, while arrow keys move only the focus.
        /// </summary>
        internal TMPBtnType currentButton;
        internal bt::TRect buttonRect;
        /// <summary>
        /// buttonWidth includes both border pixels. Neighbours overlap by one pixel, so the step
        /// between left edges is buttonWidth - 1.
        /// </summary>
        internal int buttonWidth;
        /// <summary>
        /// Largest glyph size plus padding, filled in by LoadBitmaps. WMSize never lets the control
        /// shrink below what this requires.
        /// </summary>
        internal bt::TPoint minButtonSize;
        internal EMPNotify onClick;
        internal EMPPostNotify onPostClick;
        internal bcl::TNotifyEvent onNotify;
        internal TMPBtnType focusedButton;
        internal bool deviceOpen;
        /// <summary>
        /// canEject gates Eject, and capabilities is returned as is by Capabilities.
        /// </summary>
        internal TMPDevCapsSet capabilities;
        internal bool canPlay;
        internal bool canRecord;
        internal bool canEject;
        internal bool canStep;
        /// <summary>
        /// When false, Step, Back and the display methods send nothing to the device.
        /// </summary>
        internal bool usesWindow;
        /// <summary>
        /// Scratch flags for the most recent command. Each command and most status reads overwrite
        /// it before sending.
        /// </summary>
        internal int flags;
        /// <summary>
        /// wait and notify hold the values assigned through Wait and Notify. useWait and useNotify
        /// record that an assignment happened, and the next command that consumes them clears them,
        /// so a setting applies to one command only.
        /// </summary>
        internal bool wait;
        internal bool notify;
        internal bool useWait;
        internal bool useNotify;
        /// <summary>
        /// useFrom and useTo mark that StartPos or EndPos was assigned. Play and StartRecording add
        /// the from/to range and then clear the mark.
        /// </summary>
        internal bool useFrom;
        internal bool useTo;
        internal TMediaDevice mediaDevice;
        internal TMPDeviceTypes deviceType;
        internal int endPos;
        internal int startPos;
        internal int frames;
        /// <summary>
        /// Result of the last mciSendCommand that stored one; zero means success. WMLButtonUp
        /// updates the auto buttons only when this is zero.
        /// </summary>
        internal int error;
        internal TMPNotifyValues notifyValue;
        /// <summary>
        /// Window that receives video output. It is cleared when that control is removed.
        /// </summary>
        internal bc.TWinControl display;
        /// <summary>
        /// Used by SetDisplayRect when it is given a rectangle with zero right and bottom.
        /// </summary>
        internal int defaultDisplayWidth;
        internal int defaultDisplayHeight;
        internal string fileName;
        internal bool autoEnable;
        internal bool autoOpen;
        internal bool autoRewind;

        #endregion


        #region Methods

        /// <summary>
        /// Creates and loads every glyph bitmap for every button, tracking the largest width and
        /// height. The resource names come from formatting the state name and the button type name
        /// with "%s_%s". The largest size plus 8 pixels across and 4 down becomes minButtonSize,
        /// leaving room around the glyph.
        /// </summary>
        internal void LoadBitmaps()
        {
            // Reset so the maximum is computed from the bitmaps alone.
            this.minButtonSize = bt::Unit.Point(0, 0);
            TMPGlyph glyph = default;
            TMPBtnType button = TMPBtnType.btPlay;
            do
            {
                glyph = TMPGlyph.mgEnabled;
                // The inner loop runs from mgEnabled through mgColored, the glyph kinds DrawButton
                // chooses from.
                do
                {
                    this.buttons[(int)button].Bitmaps[(int)glyph] = new bg::TBitmap();
                    string fmt = "%s_%s";
                    string s;
                    object[] args = new object[2];
                    args[0] = Unit.ButtonStateNames[(int)glyph];
                    args[1] = Unit.ButtonTypeNames[(int)button];
                    s = Elrevia.Vcl.Units.SysUtils.Format(fmt, args);
                    this.buttons[(int)button].Bitmaps[(int)glyph].LoadFromResourceName(s, "Elrevia.Vcl.MPlayer", System.Reflection.Assembly.GetExecutingAssembly(), (System.Globalization.CultureInfo)null);
                    if (this.minButtonSize.X < this.buttons[(int)button].Bitmaps[(int)glyph].Width)
                    {
                        this.minButtonSize.X = this.buttons[(int)button].Bitmaps[(int)glyph].Width;
                    }
                    if (this.minButtonSize.Y < this.buttons[(int)button].Bitmaps[(int)glyph].Height)
                    {
                        this.minButtonSize.Y = this.buttons[(int)button].Bitmaps[(int)glyph].Height;
                    }
                    glyph++;
                }
                while (glyph <= TMPGlyph.mgColored);
                button++;
            }
            while (button <= TMPBtnType.btEject);
            // Example: if the largest glyph is 16 by 14, minButtonSize becomes 24 by 18.
            this.minButtonSize.X += 8;
            this.minButtonSize.Y += 4;
        }
        
        /// <summary>
        /// Frees every bitmap LoadBitmaps created, walking the same button and glyph ranges.
        /// Dispose calls it.
        /// </summary>
        internal void FreeBitmaps()
        {
            TMPGlyph glyph = default;
            TMPBtnType button = TMPBtnType.btPlay;
            do
            {
                glyph = TMPGlyph.mgEnabled;
                do
                {
                    this.buttons[(int)button].Bitmaps[(int)glyph].Free();
                    glyph++;
                }
                while (glyph <= TMPGlyph.mgColored);
                button++;
            }
            while (button <= TMPBtnType.btEject);
        }
        
        /// <summary>
        /// Stores the set, copies bit (1 &lt;&lt; ordinal) into each button's Enabled flag, then
        /// repaints. Example: a set holding only the btPlay and btStop bits enables those two
        /// records and disables all the others.
        /// </summary>
        internal void SetEnabledButtons(TButtonSet Value)
        {
            this.enabledButtons = Value;
            TMPBtnType button = default;
            button = TMPBtnType.btPlay;
            do
            {
                ref TMPButton item = ref this.buttons[(int)button];
                item.Enabled = ((int)this.enabledButtons & (1 << (int)button)) != 0;
                button++;
            }
            while (button <= TMPBtnType.btEject);
            this.Invalidate();
        }
        
        /// <summary>
        /// Same pattern as SetEnabledButtons, for the Colored flag. That flag makes DrawButton pick
        /// the mgColored glyph for an active button.
        /// </summary>
        internal void SetColoredButtons(TButtonSet Value)
        {
            this.coloredButtons = Value;
            TMPBtnType button = default;
            button = TMPBtnType.btPlay;
            do
            {
                ref TMPButton item = ref this.buttons[(int)button];
                item.Colored = ((int)this.coloredButtons & (1 << (int)button)) != 0;
                button++;
            }
            while (button <= TMPBtnType.btEject);
            this.Invalidate();
        }
        
        /// <summary>
        /// Copies the set into each button's Visible flag, then resizes. While the component is
        /// updating, only buttonWidth is recomputed from the current Width, and Updated calls
        /// AdjustWidth when the update ends. Otherwise AdjustWidth sets the width from the new
        /// visible count at once.
        /// </summary>
        internal void SetVisibleButtons(TButtonSet Value)
        {
            this.visibleButtons = Value;
            TMPBtnType button = default;
            button = TMPBtnType.btPlay;
            do
            {
                ref TMPButton item = ref this.buttons[(int)button];
                item.Visible = ((int)this.visibleButtons & (1 << (int)button)) != 0;
                button++;
            }
            while (button <= TMPBtnType.btEject);
            if ((bcl::TComponentHelper.get_ComponentState(this) & bcl::TComponentState.csUpdating) != 0)
            {
                // Example: Width 240 with 5 visible buttons gives 239 / 5 + 1 = 48.
                this.buttonWidth = (base.Width - 1) / this.VisibleButtonCount() + 1;
                this.Invalidate();
            }
            else
            {
                this.AdjustWidth();
            }
        }
        
        /// <summary>
        /// Turning AutoEnable on copies autoButtons into the records. Turning it off re-applies
        /// enabledButtons, so the Enabled flags and a repaint take effect again. If the value is
        /// unchanged, nothing happens.
        /// </summary>
        internal void SetAutoEnable(bool Value)
        {
            if (this.autoEnable != Value)
            {
                this.autoEnable = Value;
                if (this.autoEnable)
                {
                    this.UpdateAutoButtons();
                }
                else
                {
                    this.SetEnabledButtons(this.enabledButtons);
                }
            }
        }

        /// <summary>
        /// Copies autoButtons into each record's Auto flag and repaints. In AutoEnable mode,
        /// DrawButton and DoMouseDown read Auto instead of Enabled.
        /// </summary>
        internal void UpdateAutoButtons()
        {
            TMPBtnType button = default;
            button = TMPBtnType.btPlay;
            do
            {
                ref TMPButton item = ref this.buttons[(int)button];
                item.Auto = ((int)this.autoButtons & (1 << (int)button)) != 0;
                button++;
            }
            while (button <= TMPBtnType.btEject);
            this.Invalidate();
        }
        
        /// <summary>
        /// Hit-tests a mouse press against the visible buttons from left to right; only cx matters,
        /// since each button spans the full height. A hit on an inactive button returns with no
        /// change; inactive means not Auto in AutoEnable mode, otherwise not Enabled. A press past
        /// the last button also returns. A valid hit makes the button current and focused, stores
        /// its rectangle, draws it pressed and captures the mouse so the release is delivered here.
        /// </summary>
        internal void DoMouseDown(int cx, int cy)
        {
            TMPBtnType newbutton = default;
            int xstop = 0;
            newbutton = TMPBtnType.btPlay;
            do
            {
                if (this.buttons[(int)newbutton].Visible)
                {
                    // Both ends are inclusive and neighbours share a border pixel, so the shared
                    // pixel belongs to the left button. Example with buttonWidth 27: the first
                    // visible button covers 0 to 27 and the second starts at 26, so a press at x =
                    // 26 hits the first.
                    if (cx >= xstop && cx <= xstop + this.buttonWidth)
                    {
                        if (this.autoEnable)
                        {
                            if (this.buttons[(int)newbutton].Auto)
                            {
                                break;
                            }
                            return;
                        }
                        else
                        {
                            if (this.buttons[(int)newbutton].Enabled)
                            {
                                break;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // Only visible buttons advance the position, which matches the layout
                        // Paint draws.
                        xstop += this.buttonWidth - 1;
                    }
                }
                newbutton++;
            }
            while (newbutton <= TMPBtnType.btEject);
            // The loop runs past btEject only when no visible button was hit.
            if (newbutton > TMPBtnType.btEject)
            {
                return;
            }
            this.currentButton = newbutton;
            // Repaints everything when the focus moves, so the old focus rectangle is erased.
            if (this.currentButton != this.focusedButton)
            {
                this.focusedButton = this.currentButton;
                this.Paint();
            }
            this.buttonRect = bt::Unit.Rect(xstop, 0, xstop + this.buttonWidth, base.Height);
            this.mouseTracking = true;
            this.buttonPressed = true;
            this.DrawButton(newbutton, xstop);
            base.MouseCapture = true;
        }
        
        /// <summary>
        /// Counts visible buttons but never returns less than 1. Callers divide Width by this
        /// count, and multiply by it to get the control's width.
        /// </summary>
        internal int VisibleButtonCount()
        {
            int i = 0;
            TMPBtnType button = default;
            button = TMPBtnType.btPlay;
            do
            {
                if (this.buttons[(int)button].Visible)
                {
                    i++;
                }
                button++;
            }
            while (button <= TMPBtnType.btEject);
            if (i == 0)
            {
                i = 1;
            }
            return i;
        }
        
        /// <summary>
        /// Sets Width so the visible buttons fit exactly with shared borders. Example: 9 buttons of
        /// width 27 give 9 * 26 + 1 = 235.
        /// </summary>
        internal void AdjustWidth()
        {
            int button_count = 0;
            button_count = this.VisibleButtonCount();
            base.Width = button_count * (this.buttonWidth - 1) + 1;
            this.Invalidate();
        }
        
        /// <summary>
        /// Raises the Click hook first, and a handler may set DoDefault to false to skip both the
        /// built-in command and the PostClick hook. Otherwise the command for currentButton runs,
        /// then PostClick is raised. The choice of command follows currentButton, which DoMouseDown
        /// and KeyDown set before calling.
        /// </summary>
        internal void DoClick(TMPBtnType newbutton)
        {
            bool dodefault = true;
            this.Click(this.currentButton, ref dodefault);
            if (dodefault)
            {
                switch (this.currentButton)
                {
                    case TMPBtnType.btPlay:
                        this.Play();
                        break;
                    case TMPBtnType.btPause:
                        this.Pause();
                        break;
                    case TMPBtnType.btStop:
                        this.Stop();
                        break;
                    case TMPBtnType.btNext:
                        this.Next();
                        break;
                    case TMPBtnType.btPrev:
                        this.Previous();
                        break;
                    case TMPBtnType.btStep:
                        this.Step();
                        break;
                    case TMPBtnType.btBack:
                        this.Back();
                        break;
                    case TMPBtnType.btRecord:
                        this.StartRecording();
                        break;
                    case TMPBtnType.btEject:
                        this.Eject();
                        break;
                }
                // Reached only after the default command returns, so an exception from the command
                // skips PostClick.
                this.DoPostClick(this.currentButton);
            }
        }

        internal void DoPostClick(TMPBtnType Button)
        {
            this.PostClick(this.currentButton);
        }
        
        /// <summary>
        /// Paints one button at xstart. It draws a framed rectangle in the button face colour and a
        /// bevel, raised unless this is the current button with buttonPressed set. Then come a
        /// centred glyph and, when the control has focus and this button is focused, a focus
        /// rectangle.
        /// </summary>
        internal void DrawButton(TMPBtnType aButton, int xstart)
        {
            int js;
            if (!this.buttonPressed || aButton != this.currentButton)
                js = 0;
            else
                js = 1;
            bg::TCanvas l = default;
            bg::TBitmap b = default;
            bool pressed = js != 0;
            l = base.Canvas;
            l.Brush.Style = bg::TBrushStyle.bsSolid;
            l.Brush.Color = bg::Unit.clBtnFace;
            l.Pen.Color = bg::Unit.clWindowFrame;
            l.Pen.Width = 1;
            // The frame spans the full button width, so its right edge falls on the next button's
            // left edge.
            l.Rectangle(xstart, 0, xstart + this.buttonWidth, base.Height);
            // A pressed button shows only a shadow line along the top and left. A raised button
            // has highlight at the top left and shadow at the bottom right.
            if (pressed)
            {
                l.Pen.Color = bg::Unit.clBtnShadow;
                l.MoveTo(xstart + 1, base.Height - 2);
                l.LineTo(xstart + 1, 1);
                l.LineTo(xstart + this.buttonWidth - 1, 1);
            }
            else
            {
                l.Pen.Color = bg::Unit.clBtnHighlight;
                l.MoveTo(xstart + 1, base.Height - 2);
                l.LineTo(xstart + 1, 1);
                l.LineTo(xstart + this.buttonWidth - 1, 1);
                l.Pen.Color = bg::Unit.clBtnShadow;
                l.MoveTo(xstart + 2, base.Height - 2);
                l.LineTo(xstart + this.buttonWidth - 2, base.Height - 2);
                l.LineTo(xstart + this.buttonWidth - 2, 1);
            }
            int left = 0;
            int top = 0;
            TMPGlyph gtype = 0;
            // Glyph choice: at run time, a disabled control shows every button dimmed. In
            // AutoEnable mode at run time the Auto flag decides; otherwise, design time included,
            // the Enabled flag decides. An active button uses the coloured glyph when Colored is
            // set.
            if (this.Enabled || (bcl::TComponentHelper.get_ComponentState(this) & bcl::TComponentState.csDesigning) != 0)
            {
                if (this.autoEnable && ((bcl::TComponentHelper.get_ComponentState(this) & bcl::TComponentState.csDesigning) == 0))
                {
                    if (this.buttons[(int)aButton].Auto)
                    {
                        gtype = TMPGlyph.mgEnabled;
                        if (this.buttons[(int)aButton].Colored)
                        {
                            gtype = TMPGlyph.mgColored;
                        }
                    }
                    else
                    {
                        gtype = TMPGlyph.mgDisabled;
                    }
                }
                else
                {
                    if (this.buttons[(int)aButton].Enabled)
                    {
                        gtype = TMPGlyph.mgEnabled;
                        if (this.buttons[(int)aButton].Colored)
                        {
                            gtype = TMPGlyph.mgColored;
                        }
                    }
                    else
                    {
                        gtype = TMPGlyph.mgDisabled;
                    }
                }
            }
            else
            {
                gtype = TMPGlyph.mgDisabled;
            }
            b = this.buttons[(int)aButton].Bitmaps[(int)gtype];
            // Centres the glyph. Example: buttonWidth 27, Height 30 and a 16 by 14 glyph give left
            // 13 - 8 = 5 and top 15 - 7 = 8. A pressed glyph moves one pixel right and down.
            left = this.buttonWidth / 2 - b.Width / 2;
            top = base.Height / 2 - b.Height / 2;
            if (pressed)
            {
                left++;
                top++;
            }
            // BrushCopy copies the glyph and replaces its clOlive pixels with the canvas brush,
            // which is still the button face colour. Olive therefore acts as the glyphs'
            // transparent colour.
            l.BrushCopy(bt::Unit.Bounds(xstart + left, top, b.Width, b.Height), b, bt::Unit.Rect(0, 0, b.Width, b.Height), bg::Unit.clOlive);
            // The focus rectangle is inset 3 pixels and follows the glyph's one-pixel shift when
            // pressed.
            if (bw::Unit.GetFocus() == base.Handle)
            {
                if (aButton == this.focusedButton)
                {
                    bt::TRect R = default;
                    R = bt::Unit.Bounds(xstart, 0, this.buttonWidth, base.Height);
                    bw::Unit.InflateRect(ref R, -3, -3);
                    if (pressed)
                    {
                        bt::Unit.OffsetRect(ref R, 1, 1);
                    }
                    bw::Unit.DrawFocusRect(l.Handle, ref R);
                }
            }
        }
        
        /// <summary>
        /// Throws EMCIDeviceError with a resource message when no device is open. Commands call it
        /// before building their flags.
        /// </summary>
        internal void CheckIfOpen()
        {
            if (!this.deviceOpen)
            {
                throw new EMCIDeviceError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNotOpenErr"));
            }
        }
        
        /// <summary>
        /// Seeks to NewPosition in the current time format, using the flag rules most commands
        /// share. With no prior Wait assignment the call waits; after one, it waits only if Wait
        /// was true. Notify is added only when Notify was set to true. Both one-shot marks are then
        /// cleared, and the window handle goes in as the callback so notification messages reach
        /// this control.
        /// </summary>
        internal void SetPosition(int NewPosition)
        {
            bmm::tagMCI_SEEK_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_WAIT;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            this.flags = this.flags | bmm::Unit.MCI_TO;
            dwParam.dwCallback = base.Handle;
            dwParam.dwTo = (uint)NewPosition;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SEEK, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// Only stores the type; this method sends nothing to the device.
        /// </summary>
        internal void SetDeviceType(TMPDeviceTypes NewDeviceType)
        {
            if (NewDeviceType != this.deviceType)
            {
                this.deviceType = NewDeviceType;
            }
        }
        
        /// <summary>
        /// Assigning Wait, even to its current value, sets useWait, so the next command honours it.
        /// </summary>
        internal void SetWait(bool Value)
        {
            if (Value != this.wait)
            {
                this.wait = Value;
            }
            this.useWait = true;
        }
        
        /// <summary>
        /// Same as SetWait, for Notify.
        /// </summary>
        internal void SetNotify(bool Value)
        {
            if (Value != this.notify)
            {
                this.notify = Value;
            }
            this.useNotify = true;
        }
        
        /// <summary>
        /// Assigning StartPos marks a range start for the next Play or StartRecording, even if the
        /// value is unchanged. Previous and Next use this to start play at a track.
        /// </summary>
        internal void SetStartPos(int Value)
        {
            if (Value != this.startPos)
            {
                this.startPos = Value;
            }
            this.useFrom = true;
        }
        
        /// <summary>
        /// Same as SetStartPos, for the range end.
        /// </summary>
        internal void SetEndPos(int Value)
        {
            if (Value != this.endPos)
            {
                this.endPos = Value;
            }
            this.useTo = true;
        }
        
        /// <summary>
        /// Sends the time format with the notify flag instead of wait, so the one-shot Wait and
        /// Notify choices are neither read nor cleared. The enum ordinal is passed as the MCI time
        /// format value.
        /// </summary>
        internal void SetTimeFormat(TMPTimeFormats NewFormat)
        {
            bmm::tagMCI_SET_PARMS dwParam = default;
            this.flags = bmm::Unit.MCI_NOTIFY | bmm::Unit.MCI_SET_TIME_FORMAT;
            dwParam.dwTimeFormat = (uint)NewFormat;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SET, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// When an open device uses a window, the display's window handle is sent to the device
        /// first. If that fails, no display is kept. If it succeeds, the value is stored and a free
        /// notification is requested, so Notification drops it when that control is destroyed. In
        /// any other case, null included, the value is only stored.
        /// </summary>
        internal void SetDisplay(bc::TWinControl Value)
        {
            bmm::tagMCI_ANIM_WINDOW_PARMS dwParam = default;
            if (Value != null && this.deviceOpen && this.usesWindow)
            {
                this.flags = (int)(bmm::Unit.MCI_WAIT | bmm::Unit.MCI_ANIM_WINDOW_HWND);
                dwParam.Wnd = Value.Handle;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_WINDOW, (uint)this.flags, ref dwParam);
                if (this.error != 0)
                {
                    this.display = null;
                }
                else
                {
                    this.display = Value;
                    Value.FreeNotification(this);
                }
            }
            else
            {
                this.display = Value;
            }
        }
        
        /// <summary>
        /// Sends a zero window handle so the device stops drawing into a control that is going
        /// away. Does nothing unless an open device uses a window.
        /// </summary>
        internal void ClearDisplay()
        {
            bmm::tagMCI_ANIM_WINDOW_PARMS dwParam = default;
            if (this.deviceOpen && this.usesWindow)
            {
                this.flags = (int)(bmm::Unit.MCI_WAIT | bmm::Unit.MCI_ANIM_WINDOW_HWND);
                dwParam.Wnd = 0;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_WINDOW, (uint)this.flags, ref dwParam);
            }
        }
        
        /// <summary>
        /// A rectangle with zero Right and Bottom means the default size: left and top are kept,
        /// and defaultDisplayWidth and defaultDisplayHeight become right and bottom. Example: (10,
        /// 10, 0, 0) becomes (10, 10, defaultDisplayWidth, defaultDisplayHeight).
        /// </summary>
        internal void SetDisplayRect(bt::TRect NewRect)
        {
            bmm::tagMCI_ANIM_RECT_PARMS dwParam = default;
            bt::TRect r = default;
            if (this.deviceOpen && this.usesWindow)
            {
                if (NewRect.Bottom == 0 && NewRect.Right == 0)
                {
                    r = bt::Unit.Rect(NewRect.Left, NewRect.Top, this.defaultDisplayWidth, this.defaultDisplayHeight);
                }
                else
                {
                    r = NewRect;
                }
                // Sent without the wait flag, and the one-shot settings are left untouched.
                this.flags = (int)(bmm::Unit.MCI_ANIM_RECT | bmm::Unit.MCI_ANIM_PUT_DESTINATION);
                dwParam.rc = r;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_PUT, (uint)this.flags, ref dwParam);
            }
        }
        
        /// <summary>
        /// Returns an all-zero rectangle unless an open device uses a window.
        /// </summary>
        internal bt::TRect GetDisplayRect()
        {
            bt::TRect r = default;
            bmm::tagMCI_ANIM_RECT_PARMS dwParam = default;
            if (this.deviceOpen && this.usesWindow)
            {
                this.flags = (int)(bmm::Unit.MCI_ANIM_WHERE_DESTINATION);
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_WHERE, (uint)this.flags, ref dwParam);
                r = dwParam.rc;
            }
            return r;
        }
        
        /// <summary>
        /// With no mediaDevice the ID reads as 0, which Close and Dispose treat as nothing to
        /// close.
        /// </summary>
        internal ushort GetDeviceID()
        {
            if (this.mediaDevice != null)
            {
                return this.mediaDevice.FDeviceId;
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Asks for a position item together with the start flag, so the reply is where the media
        /// starts rather than the current point.
        /// </summary>
        internal int GetStart()
        {
            this.CheckIfOpen();
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM | bmm::Unit.MCI_STATUS_START;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_POSITION;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }
        
        /// <summary>
        /// Length in the current time format, read synchronously.
        /// </summary>
        internal int GetLength()
        {
            this.CheckIfOpen();
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_LENGTH;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }
        
        /// <summary>
        /// Subtracts the not-ready mode value, so that mode maps to ordinal 0 of TMPModes and the
        /// others follow in order. Pause reads this twice, and each read is a separate status
        /// request.
        /// </summary>
        internal TMPModes GetMode()
        {
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_MODE;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (TMPModes)(dwParam.dwReturn - bmm::Unit.MCI_MODE_NOT_READY);
        }
        
        /// <summary>
        /// Number of tracks on the media. Next compares the current track with it.
        /// </summary>
        internal int GetTracks()
        {
            this.CheckIfOpen();
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_NUMBER_OF_TRACKS;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }
        
        /// <summary>
        /// Current position in the current time format. In TMSF format, Previous and Next decode
        /// its track, minute and second fields.
        /// </summary>
        internal int GetPosition()
        {
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_POSITION;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }
        
        /// <summary>
        /// Looks up the text for the last stored error in a 4096-character buffer. A zero return
        /// from mciGetErrorString means no text was found, and the generic resource message is used
        /// instead.
        /// </summary>
        internal string GetErrorMessage()
        {
            System.Text.StringBuilder TemporaryBuffer = default;
            TemporaryBuffer = new System.Text.StringBuilder(4096);
            if (bmm::Unit.mciGetErrorString((uint)this.error, TemporaryBuffer, (uint)TemporaryBuffer.Capacity) == 0)
            {
                return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMCIUnknownError");
            }
            else
            {
                return TemporaryBuffer.ToString();
            }
        }
        
        /// <summary>
        /// Returns the device's time format cast to TMPTimeFormats, the reverse of SetTimeFormat.
        /// </summary>
        internal TMPTimeFormats GetTimeFormat()
        {
            this.CheckIfOpen();
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_TIME_FORMAT;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (TMPTimeFormats)dwParam.dwReturn;
        }
        
        /// <summary>
        /// The track flag makes the length that of track TrackNum. The command's result is not
        /// stored in error, so Error still reports the previous command.
        /// </summary>
        internal int GetTrackLength(int TrackNum)
        {
            this.CheckIfOpen();
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_TRACK | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_LENGTH;
            dwParam.dwTrack = (uint)TrackNum;
            bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }
        
        /// <summary>
        /// Start position of track TrackNum. Previous and Next seek to this value or play from it.
        /// </summary>
        internal int GetTrackPosition(int TrackNum)
        {
            this.flags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_TRACK | bmm::Unit.MCI_STATUS_ITEM;
            bmm::tagMCI_STATUS_PARMS dwParam = default;
            dwParam.dwItem = bmm::Unit.MCI_STATUS_POSITION;
            dwParam.dwTrack = (uint)TrackNum;
            bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STATUS, (uint)this.flags, ref dwParam);
            return (int)dwParam.dwReturn;
        }

        /// <summary>
        /// Both this handler and the double-click handler start a button press, so a fast second
        /// click acts as another press.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(513)]
        public virtual void WMLButtonDown(ref bv::Messages.TWMMouse Message)
        {
            this.DoMouseDown((int)Message.XPos, (int)Message.YPos);
        }
        
        [Elrevia.Delphi.MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref bv::Messages.TWMMouse Message)
        {
            this.DoMouseDown((int)Message.XPos, (int)Message.YPos);
        }
        
        /// <summary>
        /// While tracking, toggles the pressed look each time the cursor crosses buttonRect, and
        /// redraws only the current button.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(512)]
        public virtual void WMMouseMove(ref bv::Messages.TWMMouse Message)
        {
            if (this.mouseTracking)
            {
                bt::TPoint p = bt::Unit.Point((int)Message.XPos, (int)Message.YPos);
                if (bt::Unit.PtInRect(this.buttonRect, p) != this.buttonPressed)
                {
                    this.buttonPressed = !this.buttonPressed;
                    this.DrawButton(this.currentButton, this.buttonRect.Left);
                }
            }
        }
        
        /// <summary>
        /// Always releases capture and ends tracking. A click happens only when the release comes
        /// while the cursor is still inside buttonRect. The button is first redrawn raised, then
        /// the command runs. In AutoEnable mode, after a successful command on an open device,
        /// AutoButtonSet and UpdateAutoButtons refresh which buttons are active.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(514)]
        public virtual void WMLButtonUp(ref bv::Messages.TWMMouse Message)
        {
            base.MouseCapture = false;
            if (this.mouseTracking && this.buttonPressed)
            {
                this.buttonPressed = false;
                this.DrawButton(this.currentButton, this.buttonRect.Left);
                this.DoClick(this.currentButton);
                if (this.autoEnable && this.error == 0 && this.deviceOpen)
                {
                    this.AutoButtonSet(this.currentButton);
                    this.UpdateAutoButtons();
                }
            }
            this.mouseTracking = false;
        }
        
        /// <summary>
        /// Repaints on focus changes so the focus rectangle appears or disappears, since DrawButton
        /// checks GetFocus.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(7)]
        public virtual void WMSetFocus(ref bv::Messages.TWMSetFocus Message)
        {
            this.Paint();
        }
        
        [Elrevia.Delphi.MessageMethod(8)]
        public virtual void WMKillFocus(ref bv::Messages.TWMKillFocus Message)
        {
            this.Paint();
        }
        
        /// <summary>
        /// Tells the dialog manager to pass arrow keys to the control, so KeyDown can move the
        /// focus between buttons.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(135)]
        public virtual void WMGetDlgCode(ref bv::Messages.TWMNoParams Message)
        {
            Message.Result = bw::Unit.DLGC_WANTARROWS;
        }
        
        /// <summary>
        /// Outside an update, recomputes buttonWidth from the new width after the base handling. It
        /// then snaps the size so the visible buttons fit with shared borders and are never smaller
        /// than minButtonSize. Example: Width 240 with 9 buttons gives buttonWidth 27 and a snapped
        /// width of 235. SetBounds is called only when the size actually changes.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(5)]
        public virtual void WMSize(ref bv::Messages.TWMSize Message)
        {
            int x = 0;
            int y = 0;
            int button_count = 0;
            bt::TPoint smallsize = default;
            base.WMSize(ref Message);
            if ((bcl::TComponentHelper.get_ComponentState(this) & bcl::TComponentState.csUpdating) == 0)
            {
                button_count = this.VisibleButtonCount();
                // The minimum width uses the same shared-border formula, with minButtonSize.X as
                // the button width.
                smallsize.X = button_count * (this.minButtonSize.X - 1) + 1;
                smallsize.Y = this.minButtonSize.Y;
                this.buttonWidth = (base.Width - 1) / button_count + 1;
                x = button_count * (this.buttonWidth - 1) + 1;
                if (x < smallsize.X)
                {
                    x = smallsize.X;
                }
                if (base.Height < smallsize.Y)
                {
                    y = smallsize.Y;
                }
                else
                {
                    y = base.Height;
                }
                if (x != base.Width || y != base.Height)
                {
                    base.SetBounds(base.Left, base.Top, x, y);
                }
                Message.Result = 0;
            }
        }

        /// <summary>
        /// Left and Right move the focus to the nearest visible button in that direction and
        /// repaint. Space clicks the focused button if its Enabled flag is set, then refreshes the
        /// auto buttons in AutoEnable mode. Other keys are ignored.
        /// </summary>
        protected override void KeyDown(ref ushort Key, bcl::TShiftState Shift)
        {
            TMPBtnType newbtn = default;
            switch (Key)
            {
                case bw::Unit.VK_LEFT:
                    newbtn = this.focusedButton;
                    // Steps left until a visible button is found. The loop stops at btPlay whether
                    // or not that button is visible, and if it ends on the focused button, nothing
                    // changes.
                    do
                    {
                        if (newbtn > TMPBtnType.btPlay)
                            newbtn--;
                    } while (!(newbtn == TMPBtnType.btPlay || this.buttons[(int)newbtn].Visible));
                    if (newbtn == this.focusedButton)
                    {
                        return;
                    }
                    else
                    {
                        this.focusedButton = newbtn;
                        this.Invalidate();
                    }
                    break;
                case bw::Unit.VK_SPACE:
                    if (this.buttons[(int)this.focusedButton].Enabled)
                    {
                        this.currentButton = this.focusedButton;
                        this.DoClick(this.currentButton);
                        if (this.autoEnable)
                        {
                            this.AutoButtonSet(this.currentButton);
                            this.UpdateAutoButtons();
                        }
                    }
                    break;
                case bw::Unit.VK_RIGHT:
                    newbtn = this.focusedButton;
                    // Mirrors the left case and stops at btEject.
                    do
                    {
                        if (newbtn < TMPBtnType.btEject)
                            newbtn++;
                    } while (!(newbtn == TMPBtnType.btEject || this.buttons[(int)newbtn].Visible));
                    if (newbtn == this.focusedButton)
                    {
                        return;
                    }
                    else
                    {
                        this.focusedButton = newbtn;
                        this.Invalidate();
                    }
                    break;
            }
        }
        
        /// <summary>
        /// At run time, once loading finishes, opens the device when AutoOpen is set. The designer
        /// never opens it.
        /// </summary>
        protected override void Loaded()
        {
            base.Loaded();
            if ((bcl::TComponentHelper.get_ComponentState(this) & bcl::TComponentState.csDesigning) == 0)
            {
                if (this.autoOpen)
                {
                    this.Open();
                }
            }
        }
        
        /// <summary>
        /// When the display control is removed, the device is first told to stop using its window,
        /// then the reference is dropped.
        /// </summary>
        protected override void Notification(System.ComponentModel.Component AComponent, bcl::TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == bcl::TOperation.opRemove && object.Equals(AComponent, this.display))
            {
                if (this.deviceOpen)
                {
                    this.ClearDisplay();
                }
                this.display = null;
            }
        }
        
        /// <summary>
        /// Draws the outer frame with a clear brush, then each visible button from left to right.
        /// Each step is buttonWidth - 1, so borders are shared.
        /// </summary>
        protected override void Paint()
        {
            int xstart = 0;
            TMPBtnType i = default;
            bg::TCanvas l = base.Canvas;
            l.Brush.Style = bg::TBrushStyle.bsClear;
            l.Pen.Color = bg::Unit.clWindowFrame;
            l.Pen.Width = 1;
            l.Rectangle(0, 0, base.Width, base.Height);
            xstart = 0;
            i = TMPBtnType.btPlay;
            do
            {
                if (this.buttons[(int)i].Visible)
                {
                    this.DrawButton(i, xstart);
                    xstart += this.buttonWidth - 1;
                }
                i++;
            }
            while (i <= TMPBtnType.btEject);
        }
        
        /// <summary>
        /// Raises OnClick. DoDefault arrives true, and a handler may set it to false.
        /// </summary>
        protected internal virtual void Click(TMPBtnType Button, ref bool DoDefault)
        {
            if (this.onClick != null)
            {
                this.onClick(this, Button, ref DoDefault);
            }
        }
        
        protected internal virtual void PostClick(TMPBtnType Button)
        {
            if (this.onPostClick != null)
            {
                this.onPostClick(this, Button);
            }
        }
        
        /// <summary>
        /// Raises OnNotify with this control as the sender.
        /// </summary>
        protected internal virtual void DoNotify()
        {
            if (this.onNotify != null)
            {
                this.onNotify(this);
            }
        }
        
        /// <summary>
        /// Ends the component update, then sizes the control to fit the visible buttons. This
        /// finishes the work SetVisibleButtons defers during an update.
        /// </summary>
        protected internal virtual void Updated()
        {
            Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
            this.AdjustWidth();
        }

        #endregion


        #region Construction and Destruction

        /// <summary>
        /// Builds nine button records, loads all glyphs, and sets the defaults. Every button is
        /// visible, enabled and coloured but not auto, the size is 240 by 30 and the focus is on
        /// btPlay. AutoEnable and AutoRewind are on, AutoOpen is off, and the device type is
        /// auto-select. The sets are assigned directly rather than through their setters, so no
        /// resize or repaint happens here.
        /// </summary>
        public TMediaPlayer(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            TMPBtnType i = default;
            int ci = 0;
            TMPButton[] newButtons = new TMPButton[9];
            do
            {
                newButtons[ci].__Initialize__();
                ci++;
            } while (!(ci >= 9));
            this.buttons = newButtons;
            {
                this.ControlStyle = this.ControlStyle | bc::TControlStyle.csOpaque;
                // Glyphs must exist before the first paint and before WMSize reads minButtonSize.
                this.LoadBitmaps();
                this.visibleButtons = TButtonSet.btPlay | TButtonSet.btPause | TButtonSet.btStop | TButtonSet.btNext | TButtonSet.btPrev | TButtonSet.btStep | TButtonSet.btBack | TButtonSet.btRecord | TButtonSet.btEject;
                this.enabledButtons = this.visibleButtons;
                this.coloredButtons = this.visibleButtons;
                i = TMPBtnType.btPlay;
                do
                {
                    this.buttons[(int)i].Visible = true;
                    this.buttons[(int)i].Enabled = true;
                    this.buttons[(int)i].Colored = true;
                    this.buttons[(int)i].Auto = false;
                    i++;
                }
                while (i <= TMPBtnType.btEject);
                base.Width = 240;
                base.Height = 30;
                this.focusedButton = TMPBtnType.btPlay;
                this.autoEnable = true;
                this.autoOpen = false;
                this.autoRewind = true;
                this.deviceType = TMPDeviceTypes.dtAutoSelect;
                this.TabStop = true;
            }
        }
        
        /// <summary>
        /// Closes any open device synchronously, ignoring the result, and zeroes its ID. It then
        /// frees the media device object and all glyph bitmaps. The Disposed_ flag makes a second
        /// call do nothing.
        /// </summary>
        public override void Dispose()
        {
            bmm::tagMCI_GENERIC_PARMS dwParam = default;
            if (!this.Disposed_)
            {
                if (this.DeviceID != 0)
                {
                    bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_CLOSE, bmm::Unit.MCI_WAIT, ref dwParam);
                    this.mediaDevice.FDeviceId = 0;
                }
                if (this.mediaDevice != null)
                {
                    System.GC.SuppressFinalize(this.mediaDevice);
                    object TempObject = this.mediaDevice;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObject);
                    this.mediaDevice = (TMediaDevice)TempObject;
                }
                this.FreeBitmaps();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        #endregion


        #region Public Methods
        
        /// <summary>
        /// Closes the device when it has a nonzero ID. Only on success is the control marked
        /// closed, the ID zeroed and every auto button switched off.
        /// </summary>
        public void Close()
        {
            bmm::tagMCI_GENERIC_PARMS dwParam = default;
            if (this.DeviceID != 0)
            {
                this.flags = 0;
                if (this.useWait)
                {
                    if (this.wait)
                    {
                        this.flags = bmm::Unit.MCI_WAIT;
                    }
                    this.useWait = false;
                }
                else
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                if (this.useNotify)
                {
                    if (this.notify)
                    {
                        this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    }
                    this.useNotify = false;
                }
                dwParam.dwCallback = base.Handle;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_CLOSE, (uint)this.flags, ref dwParam);
                if (this.error == 0)
                {
                    this.deviceOpen = false;
                    this.mediaDevice.FDeviceId = 0;
                    this.autoButtons = (TButtonSet)0;
                    this.UpdateAutoButtons();
                }
            }
        }
        
        /// <summary>
        /// Starts playback. Unlike most commands, Play notifies by default and waits only if Wait
        /// was set to true. A pending StartPos or EndPos is sent as the from or to point and then
        /// cleared.
        /// </summary>
        public void Play()
        {
            bmm::tagMCI_PLAY_PARMS dwParam = default;
            this.CheckIfOpen();
            // With AutoRewind on and no pending range, a device sitting at its end is rewound
            // first; this costs two status requests. Example: Length 5000 and Position 5000
            // rewinds, but if StartPos was assigned the rewind is skipped.
            if (this.autoRewind && this.Position == this.Length && !this.useFrom && !this.useTo)
            {
                this.Rewind();
            }
            this.flags = 0;
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_NOTIFY;
            }
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = this.flags | bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            if (this.useFrom)
            {
                this.flags = this.flags | bmm::Unit.MCI_FROM;
                dwParam.dwFrom = (uint)this.startPos;
                this.useFrom = false;
            }
            if (this.useTo)
            {
                this.flags = this.flags | bmm::Unit.MCI_TO;
                dwParam.dwTo = (uint)this.endPos;
                this.useTo = false;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_PLAY, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// Stops the device, waiting by default, with the shared one-shot rules.
        /// </summary>
        public void Stop()
        {
            bmm::tagMCI_GENERIC_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_WAIT;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STOP, (uint)this.flags, ref dwParam);
        }

        /// <summary>
        /// Toggles the pause state. A playing device is paused and a paused one resumed; in any
        /// other mode nothing is sent.
        /// </summary>
        public void Pause()
        {
            if (!this.deviceOpen)
            {
                throw new EMCIDeviceError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNotOpenErr"));
            }
            if (this.Mode == TMPModes.mpPlaying)
            {
                this.PauseOnly();
            }
            else
            {
                if (this.Mode == TMPModes.mpPaused)
                {
                    this.Resume();
                }
            }
        }
        
        /// <summary>
        /// Steps forward by Frames frames, only for devices that use a window. At the end of the
        /// media, AutoRewind rewinds first.
        /// </summary>
        public void Step()
        {
            bmm::tagMCI_ANIM_STEP_PARMS dwParam = default;
            this.CheckIfOpen();
            if (this.usesWindow)
            {
                if (this.autoRewind && this.Position == this.Length)
                {
                    this.Rewind();
                }
                this.flags = 0;
                if (this.useWait)
                {
                    if (this.wait)
                    {
                        this.flags = bmm::Unit.MCI_WAIT;
                    }
                    this.useWait = false;
                }
                else
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                if (this.useNotify)
                {
                    if (this.notify)
                    {
                        this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    }
                    this.useNotify = false;
                }
                this.flags = (int)(this.flags | bmm::Unit.MCI_ANIM_STEP_FRAMES);
                dwParam.dwFrames = (uint)this.frames;
                dwParam.dwCallback = base.Handle;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STEP, (uint)this.flags, ref dwParam);
            }
        }
        
        /// <summary>
        /// Steps Frames frames backwards using the reverse flag. Unlike Step, there is no rewind
        /// check.
        /// </summary>
        public void Back()
        {
            bmm::tagMCI_ANIM_STEP_PARMS dwParam = default;
            this.CheckIfOpen();
            if (this.usesWindow)
            {
                this.flags = 0;
                if (this.useWait)
                {
                    if (this.wait)
                    {
                        this.flags = bmm::Unit.MCI_WAIT;
                    }
                    this.useWait = false;
                }
                else
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                if (this.useNotify)
                {
                    if (this.notify)
                    {
                        this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    }
                    this.useNotify = false;
                }
                this.flags = (int)(this.flags | bmm::Unit.MCI_ANIM_STEP_FRAMES | bmm::Unit.MCI_ANIM_STEP_REVERSE);
                dwParam.dwFrames = (uint)this.frames;
                dwParam.dwCallback = base.Handle;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_STEP, (uint)this.flags, ref dwParam);
            }
        }

        /// <summary>
        /// Moves to the previous track. In TMSF format the target is the current track's start, or
        /// the track before it when the position is still within the track's first second and this
        /// is not track 1. While playing, the target becomes StartPos, Play runs and currentButton
        /// becomes btPlay; otherwise a seek is sent. In other formats it seeks to the start of the
        /// media.
        /// </summary>
        public void Previous()
        {
            int l = 0;
            int l2 = 0;
            bmm::tagMCI_SEEK_PARMS dwParam = default;
            int Param = 0;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_WAIT;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            // Saved because the TimeFormat, Position, Mode and GetTrackPosition calls below each
            // overwrite flags.
            l2 = this.flags;
            if (this.TimeFormat == TMPTimeFormats.tfTMSF)
            {
                l = this.Position;
                Param = this.GetTrackPosition((int)bmm::Unit.mci_TMSF_Track(this.Position));
                if (this.Mode == TMPModes.mpPlaying)
                {
                    // Example: at track 3, 0:00, where the track also starts at 0:00, minute and
                    // second match, so play starts at track 2. At track 3, 1:23, they differ and
                    // track 3 restarts.
                    if (bmm::Unit.mci_TMSF_Track(l) != 1 && bmm::Unit.mci_TMSF_Minute(l) == bmm::Unit.mci_TMSF_Minute(Param) && bmm::Unit.mci_TMSF_Second(l) == bmm::Unit.mci_TMSF_Second(Param))
                    {
                        this.StartPos = this.GetTrackPosition((int)bmm::Unit.mci_TMSF_Track(this.Position) - 1);
                    }
                    else
                    {
                        this.StartPos = Param;
                    }
                    this.Play();
                    this.currentButton = TMPBtnType.btPlay;
                    return;
                }
                else
                {
                    if (bmm::Unit.mci_TMSF_Track(l) != 1 && bmm::Unit.mci_TMSF_Minute(l) == bmm::Unit.mci_TMSF_Minute(Param) && bmm::Unit.mci_TMSF_Second(l) == bmm::Unit.mci_TMSF_Second(Param))
                    {
                        dwParam.dwTo = (uint)this.GetTrackPosition((int)bmm::Unit.mci_TMSF_Track(this.Position) - 1);
                    }
                    else
                    {
                        dwParam.dwTo = (uint)Param;
                    }
                }
                this.flags = l2 | bmm::Unit.MCI_TO;
            }
            else
            {
                this.flags = l2 | bmm::Unit.MCI_SEEK_TO_START;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SEEK, (uint)this.flags, ref dwParam);
        }

        /// <summary>
        /// Moves to the start of the next track in TMSF format, or to the start of the last track
        /// when already on it; while playing, play restarts from there. In other formats it seeks
        /// to the end of the media.
        /// </summary>
        public void Next()
        {
            int l = 0;
            bmm::tagMCI_SEEK_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_WAIT;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            // Saved for the same reason as in Previous: the property reads below overwrite flags.
            l = this.flags;
            if (this.TimeFormat == TMPTimeFormats.tfTMSF)
            {
                if (this.Mode == TMPModes.mpPlaying)
                {
                    if (bmm::Unit.mci_TMSF_Track(this.Position) == this.Tracks)
                    {
                        this.StartPos = this.GetTrackPosition(this.Tracks);
                    }
                    else
                    {
                        this.StartPos = this.GetTrackPosition(bmm::Unit.mci_TMSF_Track(this.Position) + 1);
                    }
                    this.Play();
                    this.currentButton = TMPBtnType.btPlay;
                    return;
                }
                if (bmm::Unit.mci_TMSF_Track(this.Position) == this.Tracks)
                {
                    dwParam.dwTo = (uint)this.GetTrackPosition(this.Tracks);
                }
                else
                {
                    dwParam.dwTo = (uint)this.GetTrackPosition(bmm::Unit.mci_TMSF_Track(this.Position) + 1);
                }
                this.flags = l | bmm::Unit.MCI_TO;
            }
            else
            {
                this.flags = l | bmm::Unit.MCI_SEEK_TO_END;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SEEK, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// Starts recording with Play's flag rules: notify by default, wait only if requested, and
        /// any pending range applied and cleared. No rewind is done.
        /// </summary>
        public void StartRecording()
        {
            bmm::tagMCI_RECORD_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_NOTIFY;
            }
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = this.flags | bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            if (this.useFrom)
            {
                this.flags = this.flags | bmm::Unit.MCI_FROM;
                dwParam.dwFrom = (uint)this.startPos;
                this.useFrom = false;
            }
            if (this.useTo)
            {
                this.flags = this.flags | bmm::Unit.MCI_TO;
                dwParam.dwTo = (uint)this.endPos;
                this.useTo = false;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_RECORD, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// Opens the door only when canEject is set. Otherwise nothing is sent and error keeps its
        /// previous value.
        /// </summary>
        public void Eject()
        {
            bmm::tagMCI_SET_PARMS dwParam = default;
            this.CheckIfOpen();
            if (this.canEject)
            {
                this.flags = 0;
                if (this.useWait)
                {
                    if (this.wait)
                    {
                        this.flags = bmm::Unit.MCI_WAIT;
                    }
                    this.useWait = false;
                }
                else
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                if (this.useNotify)
                {
                    if (this.notify)
                    {
                        this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    }
                    this.useNotify = false;
                }
                this.flags = this.flags | bmm::Unit.MCI_SET_DOOR_OPEN;
                dwParam.dwCallback = base.Handle;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SET, (uint)this.flags, ref dwParam);
            }
        }
        
        /// <summary>
        /// Saves to FileName. An empty or null name sends nothing. The save-file flag tells the
        /// device to read lpfilename.
        /// </summary>
        public void Save()
        {
            bmm::MCI_SAVE_PARMS dwParam = default;
            this.CheckIfOpen();
            if (!string.IsNullOrEmpty(this.fileName))
            {
                dwParam.lpfilename = this.fileName;
                this.flags = 0;
                if (this.useWait)
                {
                    if (this.wait)
                    {
                        this.flags = bmm::Unit.MCI_WAIT;
                    }
                    this.useWait = false;
                }
                else
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                if (this.useNotify)
                {
                    if (this.notify)
                    {
                        this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                    }
                    this.useNotify = false;
                }
                dwParam.dwCallback = (IntPtr)base.Handle;
                this.flags = this.flags | bmm::Unit.MCI_SAVE_FILE;
                this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SAVE, (uint)this.flags, ref dwParam);
            }
        }
        
        /// <summary>
        /// Pauses without checking the mode, waiting by default. Pause calls it only for a playing
        /// device.
        /// </summary>
        public void PauseOnly()
        {
            bmm::tagMCI_GENERIC_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useWait)
            {
                if (this.wait)
                {
                    this.flags = bmm::Unit.MCI_WAIT;
                }
                this.useWait = false;
            }
            else
            {
                this.flags = bmm::Unit.MCI_WAIT;
            }
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = this.flags | bmm::Unit.MCI_NOTIFY;
                }
                this.useNotify = false;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_PAUSE, (uint)this.flags, ref dwParam);
        }
        
        /// <summary>
        /// Resumes, notifying by default. The one-shot Wait and Notify marks are cleared only after
        /// success. If resume fails, Play is called and consumes them instead, so a device that
        /// cannot resume starts playing.
        /// </summary>
        public void Resume()
        {
            bmm::tagMCI_GENERIC_PARMS dwParam = default;
            this.CheckIfOpen();
            this.flags = 0;
            if (this.useNotify)
            {
                if (this.notify)
                {
                    this.flags = bmm::Unit.MCI_NOTIFY;
                }
            }
            else
            {
                this.flags = bmm::Unit.MCI_NOTIFY;
            }
            if (this.useWait && this.wait)
            {
                this.flags = this.flags | bmm::Unit.MCI_WAIT;
            }
            dwParam.dwCallback = base.Handle;
            this.error = (int)bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_RESUME, (uint)this.flags, ref dwParam);
            if (this.error != 0)
            {
                this.Play();
            }
            else
            {
                if (this.useNotify)
                {
                    this.useNotify = false;
                }
                if (this.useWait)
                {
                    this.useWait = false;
                }
            }
        }
        
        /// <summary>
        /// Seeks to the start synchronously. It ignores the one-shot settings and does not store
        /// its result in error. The AutoRewind paths in Play and Step use it.
        /// </summary>
        public void Rewind()
        {
            int dwFlags = 0;
            bmm::tagMCI_SEEK_PARMS dwParam = default;
            this.CheckIfOpen();
            dwFlags = bmm::Unit.MCI_WAIT | bmm::Unit.MCI_SEEK_TO_START;
            bmm::Unit.mciSendCommand((uint)this.DeviceID, bmm::Unit.MCI_SEEK, (uint)dwFlags, ref dwParam);
        }
        
        /// <summary>
        /// Indexer named TrackLength; each read sends a status request.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("TrackLength")]
        [System.ComponentModel.Browsable(false)]
        public int this[int TrackNum] { get { return GetTrackLength(TrackNum); } }
        
        public int get_TrackPosition(int TrackNum)
        {
            return GetTrackPosition(TrackNum);
        }

        [System.ComponentModel.Browsable(false)]
        public TMPDevCapsSet Capabilities { get { return capabilities; } }
        
        [System.ComponentModel.Browsable(false)]
        public int Error { get { return error; } }
        
        [System.ComponentModel.Browsable(false)]
        public string ErrorMessage { get { return GetErrorMessage(); } }
        
        [System.ComponentModel.Browsable(false)]
        public int Start { get { return GetStart(); } }
        
        [System.ComponentModel.Browsable(false)]
        public int Length { get { return GetLength(); } }
        
        [System.ComponentModel.Browsable(false)]
        public int Tracks { get { return GetTracks(); } }
        
        /// <summary>
        /// Frame count used by Step and Back.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Frames { get { return this.frames; } set { this.frames = value; } }
        
        [System.ComponentModel.Browsable(false)]
        public TMPModes Mode { get { return GetMode(); } }
        
        /// <summary>
        /// Reading queries the device. Writing seeks, which requires an open device.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Position { get { return GetPosition(); } set { this.SetPosition(value); } }
        
        [System.ComponentModel.Browsable(false)]
        public bool Wait { get { return this.wait; } set { this.SetWait(value); } }
        
        [System.ComponentModel.Browsable(false)]
        public bool Notify { get { return this.notify; } set { this.SetNotify(value); } }
        
        [System.ComponentModel.Browsable(false)]
        public TMPNotifyValues NotifyValue { get { return this.notifyValue; } }
        
        [System.ComponentModel.Browsable(false)]
        public int StartPos { get { return this.startPos; } set { this.SetStartPos(value); } }
        
        [System.ComponentModel.Browsable(false)]
        public int EndPos { get { return this.endPos; } set { this.SetEndPos(value); } }
        
        /// <summary>
        /// Read from mediaDevice; zero when there is none.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ushort DeviceID { get { return GetDeviceID(); } }
        
        /// <summary>
        /// Each read asks the device. Previous and Next read it to choose between track seeks and
        /// plain start or end seeks.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TMPTimeFormats TimeFormat { get { return GetTimeFormat(); } set { this.SetTimeFormat(value); } }
        
        [System.ComponentModel.Browsable(false)]
        public bt::TRect DisplayRect { get { return GetDisplayRect(); } set { this.SetDisplayRect(value); } }
        
        /// <summary>
        /// A default of 511 has all nine low bits set, one per button ordinal.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)511)]
        [System.ComponentModel.Browsable(true)]
        public TButtonSet ColoredButtons { get { return this.coloredButtons; } set { this.SetColoredButtons(value); } }
        
        public bool get_Enabled()
        {
            return base.Enabled;
        }
        
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)511)]
        public TButtonSet EnabledButtons { get { return this.enabledButtons; } set { this.SetEnabledButtons(value); } }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)511)]
        public TButtonSet VisibleButtons { get { return this.visibleButtons; } set { this.SetVisibleButtons(value); } }
        
        public bc.TAnchors get_Anchors()
        {
            return base.Anchors;
        }
        
        public void set_Anchors(bc.TAnchors Value)
        {
            base.Anchors = Value;
        }
        
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        
        /// <summary>
        /// Setting goes through SetAutoEnable, so the button states refresh.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool AutoEnable { get { return this.autoEnable; } set { this.SetAutoEnable(value); } }
        
        /// <summary>
        /// Read by Loaded. The setter only stores the value, so changing it later does not open the
        /// device.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool AutoOpen { get { return this.autoOpen; } set { this.autoOpen = value; } }
        
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool AutoRewind { get { return this.autoRewind; } set { this.autoRewind = value; } }
        
        [System.ComponentModel.Browsable(true)]
        public bc.TSizeConstraints Constraints { get { return base.Constraints; } set { base.Constraints = value; } }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public TMPDeviceTypes DeviceType { get { return this.deviceType; } set { this.SetDeviceType(value); } }
        
        /// <summary>
        /// Setting goes through SetDisplay, which drops the window if the device rejects it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bc.TWinControl Display { get { return this.display; } set { this.SetDisplay(value); } }
        
        [System.ComponentModel.Browsable(true)]
        public string FileName { get { return this.fileName; } set { this.fileName = value; } }
        
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool Shareable { get { return this.shareable; } set { this.shareable = value; } }
        
        public bool get_Visible()
        {
            return base.Visible;
        }
        
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        
        public bool stored_Visible()
        {
            return base.stored_Visible();
        }
        
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }
        
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }
        
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        
        [System.ComponentModel.Browsable(true)]
        public bv::Menus.TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }
        
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bc.TTabOrder TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }
        
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }

        /// <summary>
        /// These accessors are synchronized on this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public EMPNotify get_OnClick()
        {
            return this.onClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(EMPNotify Value)
        {
            this.onClick = Value;
        }

        /// <summary>
        /// The event holds a single handler. Add replaces any existing handler, and remove clears
        /// it only if the given handler is the current one.
        /// </summary>
        public event EMPNotify OnClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnClick(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnClick(), value))
                    this.set_OnClick(null);
            }
        }
        
        /// <summary>
        /// Forward the inherited context-popup, enter and exit handlers through synchronized
        /// accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bc.TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(bc.TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bcl::TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(bcl::TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bcl::TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(bcl::TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public EMPPostNotify get_OnPostClick()
        {
            return this.onPostClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPostClick(EMPPostNotify Value)
        {
            this.onPostClick = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnClick.
        /// </summary>
        public event EMPPostNotify OnPostClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnPostClick(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnPostClick(), value))
                    this.set_OnPostClick(null);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bcl::TNotifyEvent get_OnNotify()
        {
            return this.onNotify;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnNotify(bcl::TNotifyEvent Value)
        {
            this.onNotify = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnClick.
        /// </summary>
        public event bcl::TNotifyEvent OnNotify
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnNotify(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnNotify(), value))
                    this.set_OnNotify(null);
            }
        }

        #endregion
    }
    
    #endregion
}
