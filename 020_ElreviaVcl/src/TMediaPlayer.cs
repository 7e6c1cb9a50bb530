/*
 * Implements a media-player control that draws a row of nine push buttons and turns clicks and key
 * presses on them into MCI commands sent through mciSendCommand. The mouse handlers hit-test the
 * button strip and track a press in Pressed, Down and CurrentRect. On release they call DoClick,
 * which raises OnClick, runs the matching command such as Play or Eject, and then raises
 * OnPostClick. The command methods share one scheme: the Wait, Notify, StartPos and EndPos setters
 * store a value plus a pending mark, and the next command that reads a mark folds it into FFlags
 * and clears it. Most commands record their result in FError, and the layout code keeps Width
 * equal to whole buttons that overlap by one pixel.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

using System;
using System.Text;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.ComponentModel;
namespace Elrevia.Vcl
{
    public partial class TMediaPlayer : TCustomControl
    {
        /// <summary>
        /// Per-button state indexed by (int)TMPBtnType; each entry holds Visible, Enabled, Colored
        /// and Auto flags plus one bitmap per glyph state, filled by the constructor and
        /// LoadBitmaps.
        /// </summary>
        internal TMPButton[] Buttons;
        /// <summary>
        /// Each button set stores one bit per button at position (int)Btn, and its setter copies
        /// each bit onto the matching Buttons entry, so set and per-button flags stay in step only
        /// when changed through those setters.
        /// </summary>
        internal TButtonSet FVisibleButtons;
        internal TButtonSet FEnabledButtons;
        internal TButtonSet FColoredButtons;
        /// <summary>
        /// Consulted instead of the Enabled bits while AutoEnable is on; Close empties it, and
        /// DrawAutoButtons copies it onto each button's Auto flag.
        /// </summary>
        internal TButtonSet FAutoButtons;
        /// <summary>
        /// Pressed stays true from a hit in DoMouseDown until the button is released; Down tracks
        /// whether the pointer is still inside CurrentRect, and the button is drawn sunken only
        /// while both hold.
        /// </summary>
        internal bool Pressed;
        internal bool Down;
        /// <summary>
        /// Button a command acts on; DoClick and DoPostClick dispatch on this field, so callers set
        /// it first.
        /// </summary>
        internal TMPBtnType CurrentButton;
        /// <summary>
        /// Client rectangle of the pressed button, kept so WMMouseMove can test the pointer against
        /// it.
        /// </summary>
        internal TRect CurrentRect;
        /// <summary>
        /// Width of one button including both border pixels; neighbours share a border, so each
        /// following left edge moves by ButtonWidth - 1.
        /// </summary>
        internal int ButtonWidth;
        /// <summary>
        /// Largest glyph size plus padding, set by LoadBitmaps and used by WMSize as the smallest
        /// allowed button.
        /// </summary>
        internal TPoint MinBtnSize;
        internal EMPNotify FOnClick;
        internal EMPPostNotify FOnPostClick;
        internal TNotifyEvent FOnNotify;
        /// <summary>
        /// Button that gets the focus rectangle; moved by mouse presses and by the arrow handling
        /// in KeyDown.
        /// </summary>
        internal TMPBtnType FocusedButton;
        internal bool MCIOpened;
        internal TMPDevCapsSet FCapabilities;
        internal bool FCanPlay;
        internal bool FCanStep;
        internal bool FCanEject;
        internal bool FCanRecord;
        internal bool FHasVideo;
        /// <summary>
        /// Scratch flag word for the command being built; each command method overwrites it before
        /// sending, so between calls it only reflects the last command.
        /// </summary>
        internal int FFlags;
        /// <summary>
        /// FWait and FNotify hold the requested value, FUseWait and FUseNotify mark it as pending;
        /// the next command consumes and clears the mark, so a setting applies to one command only.
        /// </summary>
        internal bool FWait;
        internal bool FNotify;
        internal bool FUseWait;
        internal bool FUseNotify;
        /// <summary>
        /// Mark StartPos and EndPos as pending for the next Play or StartRecording, which clear
        /// them after adding the range to the command.
        /// </summary>
        internal bool FUseFrom;
        internal bool FUseTo;
        internal TMediaDevice FDeviceID;
        internal TMPDeviceTypes FDeviceType;
        internal int FTo;
        internal int FFrom;
        internal int FFrames;
        /// <summary>
        /// Result code of the last command that records one; zero means success, and WMLButtonUp,
        /// Close and SetDisplay branch on it.
        /// </summary>
        internal int FError;
        internal TMPNotifyValues FNotifyValue;
        /// <summary>
        /// Control whose window receives video output; Notification drops it when that control is
        /// removed.
        /// </summary>
        internal TWinControl FDisplay;
        /// <summary>
        /// Used by SetDisplayRect as the right and bottom edges when the caller passes a rectangle
        /// whose Right and Bottom are both zero.
        /// </summary>
        internal int FDWidth;
        internal int FDHeight;
        internal string FElementName;
        internal bool FAutoEnable;
        internal bool FAutoOpen;
        internal bool FAutoRewind;
        internal bool FShareable;

        /// <summary>
        /// Creates one bitmap per button and glyph state and loads each from an embedded resource
        /// whose name joins the glyph-state table entry and the button-type table entry with an
        /// underscore. While loading it keeps the largest width and height seen; the padding added
        /// at the end turns them into MinBtnSize. It must run after Buttons is allocated and before
        /// any drawing or DestroyBitmaps.
        /// </summary>
        [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
        internal void LoadBitmaps()
        {

            MinBtnSize = Elrevia.Vcl.Units.Types.Point(0, 0);
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                for (TMPGlyph Glyph = TMPGlyph.mgEnabled; Glyph <= TMPGlyph.mgColored; Glyph++)
                {
                    Buttons[(int) Btn].Bitmaps[(int) Glyph] = new TBitmap();
                    string ResName = Elrevia.Vcl.Units.SysUtils.Format("%s_%s", new object[]{Elrevia.Vcl.Units.MPlayer.BtnStateName[(int) Glyph], Elrevia.Vcl.Units.MPlayer.BtnTypeName[(int) Btn]});
                    Buttons[(int) Btn].Bitmaps[(int) Glyph].LoadFromResourceName(ResName, "Elrevia.Vcl.MPlayer", Assembly.GetExecutingAssembly(), (CultureInfo) null);
                    if (MinBtnSize.X < Buttons[(int) Btn].Bitmaps[(int) Glyph].Width)
                        MinBtnSize.X = Buttons[(int) Btn].Bitmaps[(int) Glyph].Width;
                    if (MinBtnSize.Y < Buttons[(int) Btn].Bitmaps[(int) Glyph].Height)
                        MinBtnSize.Y = Buttons[(int) Btn].Bitmaps[(int) Glyph].Height;
                }
            }
            // Padding example: glyphs no larger than 16 by 14 give MinBtnSize 24 by 18.
            MinBtnSize.X += 8;
            MinBtnSize.Y += 4;
        } //TMediaPlayer.LoadBitmaps

        /// <summary>
        /// Frees every bitmap LoadBitmaps created; it expects every button and glyph entry to be
        /// filled, so it belongs after a completed LoadBitmaps, as in Destroy.
        /// </summary>
        internal void DestroyBitmaps()
        {
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                for (TMPGlyph Glyph = TMPGlyph.mgEnabled; Glyph <= TMPGlyph.mgColored; Glyph++)
                {
                    Buttons[(int) Btn].Bitmaps[(int) Glyph].Free();
                }
            }
        } //TMediaPlayer.DestroyBitmaps

        /// <summary>
        /// Stores the set and sets each button's Enabled flag from bit (int)Btn; a set holding only
        /// bits 0 and 2 enables the first and third buttons and disables the rest. DoMouseDown and
        /// DrawButton read these flags only when AutoEnable is off or at design time.
        /// </summary>
        internal void SetEnabledButtons(TButtonSet Value)
        {
            FEnabledButtons = Value;
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                Buttons[(int) Btn].Enabled = ((int) FEnabledButtons & (1 << ((int) Btn))) != 0;
            }
            Invalidate();
        } //TMediaPlayer.SetEnabledButtons

        /// <summary>
        /// Same bit projection for Colored; DrawButton shows the colored glyph instead of the plain
        /// one for usable buttons with this flag.
        /// </summary>
        internal void SetColored(TButtonSet Value)
        {
            FColoredButtons = Value;
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                Buttons[(int) Btn].Colored = ((int) FColoredButtons & (1 << ((int) Btn))) != 0;
            }
            Invalidate();
        } //TMediaPlayer.SetColored

        /// <summary>
        /// Inside a csUpdating batch only ButtonWidth is recomputed from the current Width, so
        /// painting stays consistent, and the width change waits for Updated, which calls Adjust;
        /// outside a batch Adjust resizes at once.
        /// </summary>
        internal void SetVisible(TButtonSet Value)
        {
            FVisibleButtons = Value;
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                Buttons[(int) Btn].Visible = ((int) FVisibleButtons & (1 << ((int) Btn))) != 0;
            }
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csUpdating) != 0)
            {
                // Example: Width 235 with 6 visible gives 234 / 6 + 1 = 40.
                ButtonWidth = (Width - 1) / VisibleButtonCount() + 1;
                Invalidate();
            } //if
            else
            {
                // Adjust keeps ButtonWidth and changes Width, so hiding buttons narrows the
                // control instead of widening the remaining buttons.
                Adjust();
            } //if
        } //TMediaPlayer.SetVisible

        /// <summary>
        /// Acts only on a change. Turning it on shows the FAutoButtons state; turning it off
        /// reapplies FEnabledButtons through SetEnabledButtons, which also repaints.
        /// </summary>
        internal void SetAutoEnable(bool Value)
        {
            if (Value != FAutoEnable)
            {
                FAutoEnable = Value;
                if (FAutoEnable)
                    DrawAutoButtons();
                else
                    SetEnabledButtons(FEnabledButtons);
            } //if
        } //TMediaPlayer.SetAutoEnable

        /// <summary>
        /// Copies FAutoButtons onto each button's Auto flag and repaints; while AutoEnable is on,
        /// DrawButton and DoMouseDown read Auto in place of Enabled.
        /// </summary>
        internal void DrawAutoButtons()
        {
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                Buttons[(int) Btn].Auto = ((int) FAutoButtons & (1 << ((int) Btn))) != 0;
            }
            Invalidate();
        } //TMediaPlayer.DrawAutoButtons

        /// <summary>
        /// Walks the visible buttons left to right with i as the current left edge, matching XPos
        /// inclusively from i to i + ButtonWidth. Example with ButtonWidth 27: XPos 30 misses the
        /// first button (0..27), i becomes 26, and the second visible button (26..53) is hit. A
        /// shared border pixel goes to the earlier button because it is tested first; YPos is not
        /// consulted.
        /// </summary>
        internal void DoMouseDown(int XPos, int YPos)
        {
            TMPBtnType Btn;
            bool Found = false;
            int i = 0;
            for (Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                if (Buttons[(int) Btn].Visible)
                {
                    if ((XPos >= i) && (XPos <= (i + ButtonWidth)))
                    {
                        // A hit on an unusable button ends here with no state changed: under
                        // AutoEnable the Auto flag decides, otherwise Enabled.
                        if (FAutoEnable)
                        {
                            if (!Buttons[(int) Btn].Auto)
                                return;
                        }
                        else if (!Buttons[(int) Btn].Enabled)
                            return;
                        Found = true;
                        break;
                    } //if
                    i = i + (ButtonWidth - 1);
                } //if
            }
            // Without a hit the loop has run past btEject, so Btn names no button; returning keeps
            // it out of CurrentButton.
            if (!Found)
                return;
            CurrentButton = Btn;
            // A focus move needs a full Paint because the old button's focus rectangle has to be
            // erased too.
            if (CurrentButton != FocusedButton)
            {
                FocusedButton = CurrentButton;
                Paint();
            } //if
            CurrentRect = Elrevia.Vcl.Units.Types.Rect(i, 0, i + ButtonWidth, Height);
            Pressed = true;
            Down = true;
            DrawButton(Btn, i);
            // Capture makes move and release messages arrive even after the pointer leaves the
            // control, so every press ends in WMLButtonUp.
            MouseCapture = true;
        } //TMediaPlayer.DoMouseDown

        /// <summary>
        /// Shares DoMouseDown with WMLButtonDblClk, so both messages start the same press.
        /// </summary>
        [MessageMethod(513)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            DoMouseDown(Message.XPos, Message.YPos);
        } //TMediaPlayer.WMLButtonDown

        [MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            DoMouseDown(Message.XPos, Message.YPos);
        } //TMediaPlayer.WMLButtonDblClk

        /// <summary>
        /// During a press, flips Down each time the pointer crosses the edge of CurrentRect and
        /// redraws only that button, so it sinks and pops up under the pointer.
        /// </summary>
        [MessageMethod(512)]
        public virtual void WMMouseMove(ref TWMMouse Message)
        {
            if (Pressed)
            {
                TPoint P = Elrevia.Vcl.Units.Types.Point((int) Message.XPos, (int) Message.YPos);
                if (Elrevia.Vcl.Units.Types.PtInRect(CurrentRect, P) != Down)
                {
                    Down = !Down;
                    DrawButton(CurrentButton, CurrentRect.Left);
                } //if
            } //if
        } //TMediaPlayer.WMMouseMove

        /// <summary>
        /// Capture is released in every case. The command runs only if the pointer was released
        /// inside the pressed button; releasing outside cancels. The auto set is recomputed only
        /// when the command left FError at zero and a device is open.
        /// </summary>
        [MessageMethod(514)]
        public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            MouseCapture = false;
            if (Pressed && Down)
            {
                Down = false;
                DrawButton(CurrentButton, CurrentRect.Left);
                DoClick(CurrentButton);
                if (FAutoEnable && (FError == 0) && MCIOpened)
                {
                    AutoButtonSet(CurrentButton);
                    // DrawAutoButtons follows AutoButtonSet so the per-button Auto flags and the
                    // repaint reflect FAutoButtons after that call.
                    DrawAutoButtons();
                } //if
            } //if
            // Cleared in every case so later moves without a press redraw nothing.
            Pressed = false;
        } //TMediaPlayer.WMLButtonUp

        /// <summary>
        /// Repaints so DrawButton adds the focus rectangle, which depends on GetFocus matching this
        /// window.
        /// </summary>
        [MessageMethod(7)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            Paint();
        } //TMediaPlayer.WMSetFocus

        /// <summary>
        /// Repaints so the focus rectangle disappears once focus has gone.
        /// </summary>
        [MessageMethod(8)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            Paint();
        } //TMediaPlayer.WMKillFocus

        [MessageMethod(135)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            Message.Result = (IntPtr) 1;
        } //TMediaPlayer.WMGetDlgCode

        /// <summary>
        /// Base handling runs first; outside a csUpdating batch the size is snapped to whole
        /// buttons. Example: Width 240 with nine visible gives ButtonWidth 239 / 9 + 1 = 27 and
        /// NewW 9 * 26 + 1 = 235, so the control narrows to 235. Neither dimension goes below the
        /// glyph-based minimum.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            int NewW;
            int NewH;
            TPoint Min;
            base.WMSize(ref Message);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csUpdating) == 0)
            {
                int i = VisibleButtonCount();
                // Minimum is i buttons of MinBtnSize.X sharing borders, for example 9 * 23 + 1 =
                // 208 when MinBtnSize.X is 24.
                Min.X = i * (MinBtnSize.X - 1) + 1;
                Min.Y = MinBtnSize.Y;
                ButtonWidth = (Width - 1) / i + 1;
                NewW = i * (ButtonWidth - 1) + 1;
                if (NewW < Min.X)
                    NewW = Min.X;
                if (Height < Min.Y)
                    NewH = Min.Y;
                else
                    NewH = Height;
                // SetBounds is called only when something differs, so a size that already fits
                // leads to no further resize.
                if ((NewW != Width) || (NewH != Height))
                    SetBounds(Left, Top, NewW, NewH);
                Message.Result = (IntPtr)0;
            } //if
        } //TMediaPlayer.WMSize

        /// <summary>
        /// Counts visible buttons but never returns less than 1, so the divisions in WMSize and
        /// SetVisible never divide by zero; with every button hidden the layout still reserves one
        /// button.
        /// </summary>
        internal int VisibleButtonCount()
        {
            int Result;
            Result = 0;
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                if (Buttons[(int) Btn].Visible)
                {
                    Result++;
                }
            }
            if (Result == 0)
                Result++;
            return Result;
        } //TMediaPlayer.VisibleButtonCount

        /// <summary>
        /// Sets Width to exactly Count buttons sharing borders, for example ButtonWidth 27 and six
        /// visible give 6 * 26 + 1 = 157.
        /// </summary>
        internal void Adjust()
        {
            int Count;
            Count = VisibleButtonCount();
            Width = Count * (ButtonWidth - 1) + 1;
            Invalidate();
        } //TMediaPlayer.Adjust

        /// <summary>
        /// Raises OnClick with DoDefault true; a handler that clears it suppresses both the command
        /// and OnPostClick. Dispatch uses CurrentButton, which both callers set before calling.
        /// </summary>
        internal void DoClick(TMPBtnType Button)
        {
            bool Temp;
            Temp = true;
            Click(CurrentButton, ref Temp);
            if (Temp)
            {
                switch (CurrentButton)
                {  //case
                    case TMPBtnType.btPlay:
                        Play();
                        break;
                    case TMPBtnType.btPause:
                        Pause();
                        break;
                    case TMPBtnType.btStop:
                        Stop();
                        break;
                    case TMPBtnType.btNext:
                        Next();
                        break;
                    case TMPBtnType.btPrev:
                        Previous();
                        break;
                    case TMPBtnType.btStep:
                        Step();
                        break;
                    case TMPBtnType.btBack:
                        Back();
                        break;
                    case TMPBtnType.btRecord:
                        StartRecording();
                        break;
                    case TMPBtnType.btEject:
                        Eject();
                        break;
                }  //case
                // Runs after the command returns, so a handler can read Error for that command
                // when it records one.
                DoPostClick(CurrentButton);
            } //if
        } //TMediaPlayer.DoClick

        internal void DoPostClick(TMPBtnType Button)
        {
            PostClick(CurrentButton);
        } //TMediaPlayer.DoPostClick

        /// <summary>
        /// Draws one button with left edge X over the full height: face and frame first, then a
        /// sunken bevel (shadow on top and left only) when pressed or a raised one (highlight top
        /// and left, shadow bottom and right), then the glyph, then the focus rectangle.
        /// </summary>
        internal void DrawButton(TMPBtnType Btn, int X)
        {
            int Offset;
            TCanvas Canvas;
            TBitmap Glyph;
            int GlyphPos;
            bool Flag;
            TMPGlyph GlyphKind;
            // Offset is 1 only for the pressed button while the pointer is inside it; Flag mirrors
            // it for the bevel, glyph and focus offsets.
            if (Down && (Btn == CurrentButton))
                Offset = 1;
            else
                Offset = 0;
            Flag = Offset != 0;
            Canvas = base.Canvas;
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Brush.Color = Graphics.clBtnFace;
            Canvas.Pen.Color = Graphics.clWindowFrame;
            Canvas.Pen.Width = 1;
            Canvas.Rectangle(X, 0, X + ButtonWidth, Height);
            if (Flag)
            {
                Canvas.Pen.Color = Graphics.clBtnShadow;
                Canvas.MoveTo(X + 1, Height - 2);
                Canvas.LineTo(X + 1, 1);
                Canvas.LineTo(X + ButtonWidth - 1, 1);
            }
            else
            {
                Canvas.Pen.Color = Graphics.clBtnHighlight;
                Canvas.MoveTo(X + 1, Height - 2);
                Canvas.LineTo(X + 1, 1);
                Canvas.LineTo(X + ButtonWidth - 1, 1);
                Canvas.Pen.Color = Graphics.clBtnShadow;
                Canvas.MoveTo(X + 2, Height - 2);
                Canvas.LineTo(X + ButtonWidth - 2, Height - 2);
                Canvas.LineTo(X + ButtonWidth - 2, 1);
            } //if
            // A disabled control shows every button with the disabled image at run time. Otherwise
            // the Auto flag decides at run time under AutoEnable and the Enabled flag decides at
            // design time or without AutoEnable; a usable button takes the colored image if
            // Colored is set.
            if (Enabled || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
            {
                if (FAutoEnable && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
                    if (Buttons[(int) Btn].Auto)
                    {
                        GlyphKind = TMPGlyph.mgEnabled;
                        if (Buttons[(int) Btn].Colored)
                            GlyphKind = TMPGlyph.mgColored;
                    }
                    else
                        GlyphKind = TMPGlyph.mgDisabled;
                else
                    if (Buttons[(int) Btn].Enabled)
                    {
                        GlyphKind = TMPGlyph.mgEnabled;
                        if (Buttons[(int) Btn].Colored)
                            GlyphKind = TMPGlyph.mgColored;
                    }
                    else
                        GlyphKind = TMPGlyph.mgDisabled;
            }
            else
                GlyphKind = TMPGlyph.mgDisabled;
            Glyph = Buttons[(int) Btn].Bitmaps[(int) GlyphKind];
            // Centers with integer halves: ButtonWidth 27 and glyph width 16 give 13 - 8 = 5
            // pixels from X, becoming 6 when pressed so the image moves with the sunken face.
            GlyphPos = ButtonWidth / 2 - Glyph.Width / 2;
            int bmpTop = Height / 2 - Glyph.Height / 2;
            if (Flag)
            {
                ++GlyphPos;
                ++bmpTop;
            } //if
            // BrushCopy paints the bitmap's clOlive pixels with the current brush, the button face
            // color, so that color acts as the glyph's transparent key.
            Canvas.BrushCopy(Elrevia.Vcl.Units.Types.Bounds(X + GlyphPos, bmpTop, Glyph.Width, Glyph.Height), Glyph, Elrevia.Vcl.Units.Types.Rect(0, 0, Glyph.Width, Glyph.Height), Graphics.clOlive);
            // The focus rectangle appears only when this window has input focus and this is the
            // focused button; it is inset 3 pixels and shifted with a pressed face.
            if (((IntPtr) Elrevia.Vcl.Units.Windows.GetFocus() == Handle) && (Btn == FocusedButton))
            {
                TRect R;
                R = Elrevia.Vcl.Units.Types.Bounds(X, 0, ButtonWidth, Height);
                Elrevia.Vcl.Units.Windows.InflateRect(ref R, -3, -3);
                if (Flag)
                    Elrevia.Vcl.Units.Types.OffsetRect(ref R, 1, 1);
                Elrevia.Vcl.Units.Windows.DrawFocusRect(base.Canvas.Handle, ref R);
            } //if
        } //TMediaPlayer.DrawButton

        /// <summary>
        /// Guard used by most commands; raises EMCIDeviceError with the localized not-open message
        /// when MCIOpened is false.
        /// </summary>
        internal void CheckIfOpen()
        {
            if (!MCIOpened)
            {
                throw EMCIDeviceError.CreateRes(EMCIDeviceError.EMCIDeviceErrorClass.Instance2, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNotOpenErr"));
            }
        } //TMediaPlayer.CheckIfOpen

        /// <summary>
        /// Seeks to Value. FFlags comes from the pending Wait and Notify choices; with no Wait
        /// choice pending, the same literal bit is set as for Wait true, and a further fixed bit is
        /// always added. Handle is passed as the notification target, and the result goes to
        /// FError.
        /// </summary>
        internal void SetPosition(int Value)
        {
            tagMCI_SEEK_PARMS Parms = new tagMCI_SEEK_PARMS();
            CheckIfOpen();
            FFlags = 0;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = 2;
                FUseWait = false;
            }
            else
            {
                FFlags = 2;
            } //if
            if (FUseNotify)
            {
                if (FNotify)
                {
                    FFlags = FFlags | 1;
                }
                FUseNotify = false;
            } //if
            FFlags = FFlags | 8;
            Parms.dwCallback = Handle;
            Parms.dwTo = (uint) Value;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SEEK, (IntPtr) FFlags, ref Parms);
        } //TMediaPlayer.SetPosition

        /// <summary>
        /// Only stores the value; no device command is sent.
        /// </summary>
        internal void SetDeviceType(TMPDeviceTypes Value)
        {
            if (Value != FDeviceType)
            {
                FDeviceType = Value;
            } //if
        } //TMediaPlayer.SetDeviceType

        /// <summary>
        /// The mark is set even when the value is unchanged, so assigning Wait its current value
        /// still affects the next command. Example: Wait = false then Stop sends no wait bit, and
        /// the Stop after that waits again because the mark was cleared.
        /// </summary>
        internal void SetWait(bool Flag)
        {
            if (Flag != FWait)
            {
                FWait = Flag;
            } //if
            FUseWait = true;
        } //TMediaPlayer.SetWait

        /// <summary>
        /// Same one-shot rule as SetWait, for Notify.
        /// </summary>
        internal void SetNotify(bool Flag)
        {
            if (Flag != FNotify)
            {
                FNotify = Flag;
            } //if
            FUseNotify = true;
        } //TMediaPlayer.SetNotify

        /// <summary>
        /// Marks StartPos as pending for the next Play or StartRecording; Previous and Next also
        /// set it to start playback at a track.
        /// </summary>
        internal void SetFrom(int Value)
        {
            if (Value != FFrom)
            {
                FFrom = Value;
            } //if
            FUseFrom = true;
        } //TMediaPlayer.SetFrom

        /// <summary>
        /// EndPos counterpart of SetFrom, consumed by the same two commands.
        /// </summary>
        internal void SetTo(int Value)
        {
            if (Value != FTo)
            {
                FTo = Value;
            } //if
            FUseTo = true;
        } //TMediaPlayer.SetTo

        /// <summary>
        /// Sends the change without CheckIfOpen, with a fixed flag word and the enum value passed
        /// as the numeric format; the result goes to FError.
        /// </summary>
        internal void SetTimeFormat(TMPTimeFormats Value)
        {
            tagMCI_SET_PARMS Parms = new tagMCI_SET_PARMS();
            FFlags = 1025;
            Parms.dwTimeFormat = (uint) Value;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SET, (IntPtr) FFlags, ref Parms);
        } //TMediaPlayer.SetTimeFormat

        /// <summary>
        /// With an open video device, output is directed to Value's window: on failure FDisplay is
        /// cleared, on success FreeNotification makes Notification clear it when Value is
        /// destroyed. With no device, no video or a null Value, the reference is stored and nothing
        /// is sent.
        /// </summary>
        internal void SetDisplay(TWinControl Value)
        {
            tagMCI_ANIM_WINDOW_PARMS WParms = new tagMCI_ANIM_WINDOW_PARMS();
            if (((Value != null)) && MCIOpened && FHasVideo)
            {
                FFlags = 65538;
                WParms.Wnd = Value.Handle;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_WINDOW, (IntPtr) FFlags, ref WParms);
                if (FError != 0)
                {
                    FDisplay = null;
                }
                else
                {
                    FDisplay = Value;
                    Value.FreeNotification(this);
                } //if
            }
            else
            {
                FDisplay = Value;
            } //if
        } //TMediaPlayer.SetDisplay

        /// <summary>
        /// Sends the window command SetDisplay uses, with a zero handle; Notification calls it
        /// before dropping the display control.
        /// </summary>
        internal void SetOrigDisplay()
        {
            tagMCI_ANIM_WINDOW_PARMS WParms = new tagMCI_ANIM_WINDOW_PARMS();
            if (MCIOpened && FHasVideo)
            {
                FFlags = 65538;
                WParms.Wnd = IntPtr.Zero;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_WINDOW, (IntPtr) FFlags, ref WParms);
            } //if
        } //TMediaPlayer.SetOrigDisplay

        /// <summary>
        /// Does nothing unless an open device has video. Example: Rect(10, 20, 0, 0) with FDWidth
        /// 320 and FDHeight 240 becomes (10, 20, 320, 240); any other rectangle passes through
        /// unchanged.
        /// </summary>
        internal void SetDisplayRect(TRect Value)
        {
            tagMCI_ANIM_RECT_PARMS RParms = new tagMCI_ANIM_RECT_PARMS();
            TRect R;
            if (MCIOpened && FHasVideo)
            {
                if ((Value.Bottom == 0) && (Value.Right == 0))
                {
                    R = Elrevia.Vcl.Units.Types.Rect(Value.Left, Value.Top, FDWidth, FDHeight);
                }
                else
                {
                    R = Value;
                } //if
                FFlags = 327680;
                RParms.rc = R;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_PUT, (IntPtr) FFlags, ref RParms);
            } //if
        } //TMediaPlayer.SetDisplayRect

        /// <summary>
        /// An all-zero rectangle without an open video device; otherwise the rectangle the device
        /// reports, with FError updated.
        /// </summary>
        internal TRect GetDisplayRect()
        {
            TRect Result = new TRect();
            tagMCI_ANIM_RECT_PARMS RParms = new tagMCI_ANIM_RECT_PARMS();
            if (MCIOpened && FHasVideo)
            {
                FFlags = 262144;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_WHERE, (IntPtr) FFlags, ref RParms);
                Result = RParms.rc;
            } //if
            return Result;
        } //TMediaPlayer.GetDisplayRect

        /// <summary>
        /// Zero when there is no device object; Close and Destroy treat zero as nothing to close.
        /// </summary>
        internal ushort GetDeviceID()
        {
            ushort Result;
            if (FDeviceID != null)
                Result = FDeviceID.DeviceId;
            else
                Result = 0;
            return Result;
        } //TMediaPlayer.GetDeviceID

        [FileIOPermission(SecurityAction.Demand, Unrestricted = true)]
        internal string GetFileName()
        {
            string Result;
            Result = FElementName;
            return Result;
        } //TMediaPlayer.GetFileName

        /// <summary>
        /// Queries the position item with an extra start flag; the reply field is returned even
        /// when the command fails, so check Error afterwards.
        /// </summary>
        internal int GetStart()
        {
            int Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            CheckIfOpen();
            FFlags = 258 | MMSystem.MCI_STATUS_START;
            SParms.dwItem = MMSystem.MCI_STATUS_POSITION;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetStart

        internal int GetLength()
        {
            int Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            CheckIfOpen();
            FFlags = 258;
            SParms.dwItem = MMSystem.MCI_STATUS_LENGTH;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetLength

        /// <summary>
        /// No CheckIfOpen here, which is why Pause tests MCIOpened itself. The reply is shifted
        /// down by a fixed offset and narrowed to a byte to form the TMPModes value; each read
        /// sends a status command.
        /// </summary>
        internal TMPModes GetMode()
        {
            TMPModes Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            FFlags = 258;
            SParms.dwItem = MMSystem.MCI_STATUS_MODE;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (TMPModes) ((byte) (SParms.dwReturn - 524));
            return Result;
        } //TMediaPlayer.GetMode

        /// <summary>
        /// Track count; Next compares the current track number against it.
        /// </summary>
        internal int GetTracks()
        {
            int Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            CheckIfOpen();
            FFlags = 258;
            SParms.dwItem = MMSystem.MCI_STATUS_NUMBER_OF_TRACKS;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetTracks

        /// <summary>
        /// No CheckIfOpen; Play and Step compare it with Length for auto-rewind, and Previous and
        /// Next read it for track numbers.
        /// </summary>
        internal int GetPosition()
        {
            int Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            FFlags = 258;
            SParms.dwItem = MMSystem.MCI_STATUS_POSITION;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetPosition

        /// <summary>
        /// Translates FError, the last recorded code, through mciGetErrorString into a
        /// 4096-character buffer; if the lookup fails, the localized unknown-error text is
        /// returned.
        /// </summary>
        internal string GetErrorMessage()
        {
            string Result;
            StringBuilder S = new StringBuilder(4096);
            if (MMSystem.mciGetErrorString((uint) FError, S, (uint) S.Capacity) == false)
                Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SMCIUnknownError");
            else
                Result = S.ToString();
            return Result;
        } //TMediaPlayer.GetErrorMessage

        /// <summary>
        /// Reply narrowed to a byte and cast; Previous and Next test for tfTMSF to choose between
        /// track-based and start or end seeking.
        /// </summary>
        internal TMPTimeFormats GetTimeFormat()
        {
            TMPTimeFormats Result;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            CheckIfOpen();
            FFlags = 258;
            SParms.dwItem = MMSystem.MCI_STATUS_TIME_FORMAT;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (TMPTimeFormats)((byte) SParms.dwReturn);
            return Result;
        } //TMediaPlayer.GetTimeFormat

        /// <summary>
        /// The command result is not stored, so Error keeps the code of an earlier command; the
        /// reply field is returned as it stands.
        /// </summary>
        internal int GetTrackLength(int TrackNum)
        {
            int Result = 0;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            CheckIfOpen();
            FFlags = 258 | MMSystem.MCI_TRACK;
            SParms.dwItem = MMSystem.MCI_STATUS_LENGTH;
            SParms.dwTrack = (uint) TrackNum;
            MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetTrackLength

        /// <summary>
        /// Like GetTrackLength but without CheckIfOpen; Previous and Next use it to find track
        /// starts.
        /// </summary>
        internal int GetTrackPosition(int TrackNum)
        {
            int Result=0;
            tagMCI_STATUS_PARMS SParms = new tagMCI_STATUS_PARMS();
            FFlags = 258 | MMSystem.MCI_TRACK;
            SParms.dwItem = MMSystem.MCI_STATUS_POSITION;
            SParms.dwTrack = (uint) TrackNum;
            MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STATUS, (IntPtr) FFlags, ref SParms);
            Result = (int) SParms.dwReturn;
            return Result;
        } //TMediaPlayer.GetTrackPosition

        /// <summary>
        /// Only stores the name; Save sends it as the target file.
        /// </summary>
        [FileIOPermission(SecurityAction.Demand, Unrestricted = true)]
        internal void SetFileName(string Value)
        {
            if (Value != FElementName)
            {
                FElementName = Value;
            } //if
        } //TMediaPlayer.SetFileName

        /// <summary>
        /// Code 37 moves focus to an earlier visible button, 39 to a later one, 32 clicks the
        /// focused button. Moving down stops at index 0 even when that button is hidden: focus on 3
        /// with 1 and 2 hidden lands on 0. Moving up stops at btEject the same way. A focus change
        /// invalidates for repaint.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            TMPBtnType Btn;
            switch (Key)
            {  //case
                case 37:  // VK_LEFT
                    Btn = FocusedButton;
                    do
                    {
                        if ((int) Btn > 0)
                            Btn = (TMPBtnType) ((byte) Btn) - 1;
                    }
                    while ((int) Btn != 0 && !Buttons[(int) Btn].Visible);
                    if (Btn != FocusedButton)
                    {
                        FocusedButton = Btn;
                        Invalidate();
                    } //if
                    break;
                // Only Enabled is checked, even under AutoEnable, and the auto set is refreshed
                // whenever AutoEnable is on.
                case 32:  // VK_SPACE
                    if (Buttons[(int) FocusedButton].Enabled)
                    {
                        CurrentButton = FocusedButton;
                        DoClick(CurrentButton);
                        if (FAutoEnable)
                        {
                            AutoButtonSet(CurrentButton);
                            DrawAutoButtons();
                        } //if
                    } //if
                    break;
                case 39:  // VK_RIGHT
                    Btn = FocusedButton;
                    do
                    {
                        if (Btn < TMPBtnType.btEject)
                            Btn = Btn + 1;
                    }
                    while ((Btn != TMPBtnType.btEject) && !Buttons[(int) Btn].Visible);
                    if (Btn != FocusedButton)
                    {
                        FocusedButton = Btn;
                        Invalidate();
                    } //if
                    break;
            } //case
        } //TMediaPlayer.KeyDown

        /// <summary>
        /// Opens automatically only at run time, after streaming has set properties such as
        /// FileName, so Open sees the loaded values.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                if (FAutoOpen)
                    Open();
            } //if
        } //TMediaPlayer.Loaded

        /// <summary>
        /// When the display control is being removed, SetOrigDisplay is sent first if a device is
        /// open, then the reference is dropped so no later command passes that control's window.
        /// </summary>
        protected internal override void Notification(
                                                      Component AComponent,
                                                      TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (AComponent == FDisplay)
                {
                    if (MCIOpened)
                    {
                        SetOrigDisplay();
                    } //if
                    FDisplay = null;
                } //if
            } //if
        } //TMediaPlayer.Notification

        /// <summary>
        /// Draws the outer frame with a clear brush, then each visible button in order, moving the
        /// left edge by ButtonWidth - 1 so neighbours share a border; DoMouseDown steps the same
        /// way, so hit tests match the drawing.
        /// </summary>
        protected internal override void Paint()
        {
            int BtnPos;
            TMPBtnType i;
            TCanvas Canvas;
            Canvas = base.Canvas;
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Pen.Color = Graphics.clWindowFrame;
            Canvas.Pen.Width = 1;
            Canvas.Rectangle(0, 0, Width, Height);
            BtnPos = 0;
            for (i = TMPBtnType.btPlay; i <= TMPBtnType.btEject; i++)
            {
                if (Buttons[(int) i].Visible)
                {
                    DrawButton(i, BtnPos);
                    BtnPos = BtnPos + (ButtonWidth - 1);
                } //if
            }
        } //TMediaPlayer.Paint

        /// <summary>
        /// OnClick gets DoDefault by reference; setting it false cancels the command and
        /// OnPostClick in DoClick.
        /// </summary>
        protected internal virtual void Click(TMPBtnType Button, ref bool DoDefault)
        {
            if (FOnClick != null)
                FOnClick(this, Button, ref DoDefault);
        } //TMediaPlayer.Click

        protected internal virtual void PostClick(TMPBtnType Button)
        {
            if (FOnPostClick != null)
                FOnPostClick(this, Button);
        } //TMediaPlayer.PostClick

        protected internal virtual void DoNotify()
        {
            if (FOnNotify != null)
            {
                FOnNotify(this);
            } //if
        } //TMediaPlayer.DoNotify

        /// <summary>
        /// Once a csUpdating batch ends, Adjust applies the width change SetVisible deferred.
        /// </summary>
        protected internal override void Updated()
        {
            base.Updated();
            Adjust();
        } //TMediaPlayer.Updated

        /// <summary>
        /// All nine button entries are allocated and initialized before LoadBitmaps fills them. The
        /// three sets start full with matching per-button flags, and Auto starts false, so under
        /// AutoEnable every button shows the disabled image until FAutoButtons is set.
        /// </summary>
        public TMediaPlayer(Component AOwner)
            : base(AOwner)
        {
            Buttons = new TMPButton[9];
            for (int i = 0; i < 9; i++)
            {
                Buttons[i].__Initialize__();
            }
            ControlStyle = ControlStyle | TControlStyle.csOpaque;
            LoadBitmaps();
            FVisibleButtons = TButtonSet.btPlay | TButtonSet.btPause | TButtonSet.btStop | TButtonSet.btNext | TButtonSet.btPrev | TButtonSet.btStep | TButtonSet.btBack | TButtonSet.btRecord | TButtonSet.btEject;
            FEnabledButtons = TButtonSet.btPlay | TButtonSet.btPause | TButtonSet.btStop | TButtonSet.btNext | TButtonSet.btPrev | TButtonSet.btStep | TButtonSet.btBack | TButtonSet.btRecord | TButtonSet.btEject;
            FColoredButtons = TButtonSet.btPlay | TButtonSet.btPause | TButtonSet.btStop | TButtonSet.btNext | TButtonSet.btPrev | TButtonSet.btStep | TButtonSet.btBack | TButtonSet.btRecord | TButtonSet.btEject;
            for (TMPBtnType Btn = TMPBtnType.btPlay; Btn <= TMPBtnType.btEject; Btn++)
            {
                Buttons[(int) Btn].Visible = true;
                Buttons[(int) Btn].Enabled = true;
                Buttons[(int) Btn].Colored = true;
                Buttons[(int) Btn].Auto = false;
            } //for
            // Starting size, subject to the whole-button snapping in WMSize.
            Width = 240;
            Height = 30;
            FocusedButton = TMPBtnType.btPlay;
            FAutoEnable = true;
            FAutoOpen = false;
            FAutoRewind = true;
            FDeviceType = TMPDeviceTypes.dtAutoSelect;
            TabStop = true;
        } //TMediaPlayer.TMediaPlayer

        /// <summary>
        /// Runs once, guarded by Disposed_. An open device is closed with a waiting close whose
        /// result is ignored, the id is zeroed, the device object is freed, and the bitmaps are
        /// freed before the base teardown.
        /// </summary>
        public override void Destroy()
        {
            tagMCI_GENERIC_PARMS GParms = new tagMCI_GENERIC_PARMS();
            if (!Disposed_)
            {
                // DeviceID is nonzero only when FDeviceID exists, since GetDeviceID returns 0
                // otherwise, so the field write after the close has an object.
                if (DeviceID != 0)
                {
                    MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_CLOSE, (IntPtr) MMSystem.MCI_WAIT, ref GParms);
                    FDeviceID.DeviceId = 0;
                } //if
                if (FDeviceID != null)
                {
                    System.GC.SuppressFinalize(FDeviceID);
                    object DeviceObject = FDeviceID;
                    SysUtils.FreeAndNil(ref DeviceObject);
                    FDeviceID = DeviceObject as Elrevia.Vcl.TMediaDevice;
                } //if
                DestroyBitmaps();
                base.Destroy();
                Disposed_ = true;
            }
        } //TMediaPlayer.Destroy

        /// <summary>
        /// Closes only when a device id is set; waiting is the default unless a pending Wait false
        /// says otherwise. State is reset only on success: MCIOpened false, id zero, FAutoButtons
        /// emptied and redrawn, so under AutoEnable every button shows disabled. On failure
        /// everything stays and Error holds the code.
        /// </summary>
        public void Close()
        {
            tagMCI_GENERIC_PARMS GParms = new tagMCI_GENERIC_PARMS();
            if (DeviceID != 0)
            {
                FFlags = 0;
                if (FUseWait)
                {
                    if (FWait)
                        FFlags = MMSystem.MCI_WAIT;
                    FUseWait = false;
                }
                else
                    FFlags = MMSystem.MCI_WAIT;
                if (FUseNotify)
                {
                    if (FNotify)
                        FFlags = FFlags | MMSystem.MCI_NOTIFY;
                    FUseNotify = false;
                }
                GParms.dwCallback = Handle;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_CLOSE, (IntPtr) FFlags, ref GParms);
                if (FError == 0)
                {
                    MCIOpened = false;
                    FDeviceID.DeviceId = 0;
                    FAutoButtons = 0;
                    DrawAutoButtons();
                }
            } //if
        } //TMediaPlayer.Close

        /// <summary>
        /// Unlike the waiting commands, Play notifies by default and waits only on request.
        /// Auto-rewind needs Position exactly equal to Length with no pending range; a pending
        /// range plays from StartPos and/or to EndPos and the marks are then cleared.
        /// </summary>
        public void Play()
        {
            tagMCI_PLAY_PARMS PParms = new tagMCI_PLAY_PARMS();
            CheckIfOpen();
            // Position and Length each send a status command, and both are evaluated only while
            // FAutoRewind is true.
            if (FAutoRewind && (Position == Length) && (!FUseFrom) && (!FUseTo))
                Rewind();
            FFlags = 0;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            }
            else
                FFlags = MMSystem.MCI_NOTIFY;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = FFlags | MMSystem.MCI_WAIT;
                FUseWait = false;
            } //if
            if (FUseFrom)
            {
                FFlags = FFlags | MMSystem.MCI_FROM;
                PParms.dwFrom = (uint) FFrom;
                FUseFrom = false;
            } //if
            if (FUseTo)
            {
                FFlags = FFlags | MMSystem.MCI_TO;
                PParms.dwTo = (uint) FTo;
                FUseTo = false;
            } //if
            PParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_PLAY, (IntPtr) FFlags, ref PParms);
        } //TMediaPlayer.Play

        /// <summary>
        /// Waits by default; a pending Notify true adds notification.
        /// </summary>
        public void Stop()
        {
            tagMCI_GENERIC_PARMS GParms = new tagMCI_GENERIC_PARMS();
            CheckIfOpen();
            FFlags = 0;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = MMSystem.MCI_WAIT;
                FUseWait = false;
            }
            else
                FFlags = MMSystem.MCI_WAIT;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = FFlags | MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            } //if
            GParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STOP, (IntPtr) FFlags, ref GParms);
        } //TMediaPlayer.Stop

        /// <summary>
        /// Playing goes to PauseOnly, paused goes to Resume, any other mode does nothing. MCIOpened
        /// is checked directly because GetMode doesn't, and Mode may be queried twice.
        /// </summary>
        public void Pause()
        {
            if (!MCIOpened)
            {
                throw EMCIDeviceError.CreateRes(EMCIDeviceError.EMCIDeviceErrorClass.Instance2, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNotOpenErr"));
            }
            if (Mode == TMPModes.mpPlaying)
            {
                PauseOnly();
            } //if
            else
                if (Mode == TMPModes.mpPaused)
                {
                    Resume();
                } //if
        } //TMediaPlayer.Pause

        /// <summary>
        /// Steps forward FFrames frames, only when the device has video; otherwise nothing is sent
        /// and Error is unchanged. At the end of the media it rewinds first when AutoRewind is on.
        /// </summary>
        public void Step()
        {
            tagMCI_ANIM_STEP_PARMS SParms = new tagMCI_ANIM_STEP_PARMS();
            CheckIfOpen();
            if (FHasVideo)
            {
                if (FAutoRewind && (Position == Length))
                    Rewind();
                FFlags = 0;
                if (FUseWait)
                {
                    if (FWait)
                        FFlags = MMSystem.MCI_WAIT;
                    FUseWait = false;
                }
                else
                    FFlags = MMSystem.MCI_WAIT;
                if (FUseNotify)
                {
                    if (FNotify)
                        FFlags = FFlags | MMSystem.MCI_NOTIFY;
                    FUseNotify = false;
                } //if
                FFlags = FFlags | MMSystem.MCI_ANIM_STEP_FRAMES;
                SParms.dwFrames = (uint) FFrames;
                SParms.dwCallback = Handle;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STEP, (IntPtr) FFlags, ref SParms);
            } //if
        } //TMediaPlayer.Step

        /// <summary>
        /// Same as Step plus the reverse flag, without auto-rewind.
        /// </summary>
        public void Back()
        {
            tagMCI_ANIM_STEP_PARMS SParms = new tagMCI_ANIM_STEP_PARMS();
            CheckIfOpen();
            if (FHasVideo)
            {
                FFlags = 0;
                if (FUseWait)
                {
                    if (FWait)
                        FFlags = MMSystem.MCI_WAIT;
                    FUseWait = false;
                }
                else
                    FFlags = MMSystem.MCI_WAIT;
                if (FUseNotify)
                {
                    if (FNotify)
                        FFlags = FFlags | MMSystem.MCI_NOTIFY;
                    FUseNotify = false;
                } //if
                FFlags = FFlags | MMSystem.MCI_ANIM_STEP_FRAMES | MMSystem.MCI_ANIM_STEP_REVERSE;
                SParms.dwFrames = (uint) FFrames;
                SParms.dwCallback = Handle;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_STEP, (IntPtr) FFlags, ref SParms);
            } //if
        } //TMediaPlayer.Back

        /// <summary>
        /// Under TMSF it goes to the current track's start, or to the previous track's start when
        /// already at the current track's start and not on track 1. While playing, the target goes
        /// into StartPos and Play runs from it; the flags built here are not sent on that path and
        /// the pending marks are already cleared. Other formats seek to the start.
        /// </summary>
        public void Previous()
        {
            tagMCI_SEEK_PARMS SParms = new tagMCI_SEEK_PARMS();
            int CurPos, CurTrackPos;
            int R;
            CheckIfOpen();
            FFlags = 0;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = MMSystem.MCI_WAIT;
                FUseWait = false;
            }
            else
                FFlags = MMSystem.MCI_WAIT;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = FFlags | MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            } //if
            // R keeps the wait and notify bits so the seek target flag can be added afterwards.
            R = FFlags;
            if (TimeFormat == TMPTimeFormats.tfTMSF)
            {
                CurPos = Position;
                CurTrackPos = GetTrackPosition(MMSystem.mci_TMSF_Track(Position));
                if (Mode == TMPModes.mpPlaying)
                {
                    // Only minute and second are compared, frames are not. On track 3, a position
                    // at 0:00 matching the track start leads to track 2's start; at 1:15 it leads
                    // back to track 3's start.
                    if ((MMSystem.mci_TMSF_Track(CurPos) != 1) && (MMSystem.mci_TMSF_Minute(CurPos) == MMSystem.mci_TMSF_Minute(CurTrackPos)) && (MMSystem.mci_TMSF_Second(CurPos) == MMSystem.mci_TMSF_Second(CurTrackPos)))
                        StartPos = GetTrackPosition(MMSystem.mci_TMSF_Track(Position) - 1);
                    else
                        StartPos = CurTrackPos;
                    Play();
                    // CurrentButton becomes btPlay so DoPostClick and the auto-enable update that
                    // follow the click treat this as Play.
                    CurrentButton = TMPBtnType.btPlay;
                    return;
                } //if
                else
                {
                    if ((MMSystem.mci_TMSF_Track(CurPos) != 1) && (MMSystem.mci_TMSF_Minute(CurPos) == MMSystem.mci_TMSF_Minute(CurTrackPos)) && (MMSystem.mci_TMSF_Second(CurPos) == MMSystem.mci_TMSF_Second(CurTrackPos)))
                        SParms.dwTo = (uint) GetTrackPosition(MMSystem.mci_TMSF_Track(Position) - 1);
                    else
                        SParms.dwTo = (uint) CurTrackPos;
                    FFlags = R | MMSystem.MCI_TO;
                } //if
            } //if
            else
                FFlags = R | MMSystem.MCI_SEEK_TO_START;
            SParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SEEK, (IntPtr) FFlags, ref SParms);
        } //TMediaPlayer.Previous

        /// <summary>
        /// Under TMSF it goes to the next track's start, or to the last track's own start when
        /// already on it; while playing it sets StartPos and calls Play like Previous. Other
        /// formats seek to the end.
        /// </summary>
        public void Next()
        {
            tagMCI_SEEK_PARMS SParms = new tagMCI_SEEK_PARMS();
            int R;
            CheckIfOpen();
            FFlags = 0;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = MMSystem.MCI_WAIT;
                FUseWait = false;
            }
            else
                FFlags = MMSystem.MCI_WAIT;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = FFlags | MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            } //if
            R = FFlags;
            if (TimeFormat == TMPTimeFormats.tfTMSF)
            {
                if (Mode == TMPModes.mpPlaying)
                {
                    if (MMSystem.mci_TMSF_Track(Position) == Tracks)
                        StartPos = GetTrackPosition(Tracks);
                    else
                        StartPos = GetTrackPosition(MMSystem.mci_TMSF_Track(Position) + 1);
                    Play();
                    CurrentButton = TMPBtnType.btPlay;
                    return;
                } //if
                else
                {
                    if (MMSystem.mci_TMSF_Track(Position) == Tracks)
                        SParms.dwTo = (uint) GetTrackPosition(Tracks);
                    else
                        SParms.dwTo = (uint) GetTrackPosition(MMSystem.mci_TMSF_Track(Position) + 1);
                    FFlags = R | MMSystem.MCI_TO;
                } //if
            } //if
            else
                FFlags = R | MMSystem.MCI_SEEK_TO_END;
            SParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SEEK, (IntPtr) FFlags, ref SParms);
        } //TMediaPlayer.Next

        /// <summary>
        /// Same flag rules as Play, sent as a record command: notify by default, wait only on
        /// request, From and To consumed; there is no auto-rewind.
        /// </summary>
        public void StartRecording()
        {
            tagMCI_RECORD_PARMS RParms = new tagMCI_RECORD_PARMS();
            CheckIfOpen();
            FFlags = 0;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            }
            else
                FFlags = MMSystem.MCI_NOTIFY;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = FFlags | MMSystem.MCI_WAIT;
                FUseWait = false;
            } //if
            if (FUseFrom)
            {
                FFlags = FFlags | MMSystem.MCI_FROM;
                RParms.dwFrom = (uint) FFrom;
                FUseFrom = false;
            } //if
            if (FUseTo)
            {
                FFlags = FFlags | MMSystem.MCI_TO;
                RParms.dwTo = (uint) FTo;
                FUseTo = false;
            } //if
            RParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_RECORD, (IntPtr) FFlags, ref RParms);
        } //TMediaPlayer.StartRecording

        /// <summary>
        /// Sends nothing when FCanEject is false; otherwise sends a door-open set command with the
        /// usual waiting default.
        /// </summary>
        public void Eject()
        {
            tagMCI_SET_PARMS SetParms = new tagMCI_SET_PARMS();
            CheckIfOpen();
            if (FCanEject)
            {
                FFlags = 0;
                if (FUseWait)
                {
                    if (FWait)
                        FFlags = MMSystem.MCI_WAIT;
                    FUseWait = false;
                }
                else
                    FFlags = MMSystem.MCI_WAIT;
                if (FUseNotify)
                {
                    if (FNotify)
                        FFlags = FFlags | MMSystem.MCI_NOTIFY;
                    FUseNotify = false;
                } //if
                FFlags = FFlags | MMSystem.MCI_SET_DOOR_OPEN;
                SetParms.dwCallback = Handle;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SET, (IntPtr) FFlags, ref SetParms);
            }
        } //TMediaPlayer.Eject

        /// <summary>
        /// Saves to FileName; with a null or empty name nothing is sent and Error is unchanged.
        /// </summary>
        public void Save()
        {
            MCI_SAVE_PARMS SParms = new MCI_SAVE_PARMS();
            CheckIfOpen();
            if (!string.IsNullOrEmpty(FElementName))
            {
                SParms.lpfilename = FElementName;
                FFlags = 0;
                if (FUseWait)
                {
                    if (FWait)
                        FFlags = MMSystem.MCI_WAIT;
                    FUseWait = false;
                }
                else
                    FFlags = MMSystem.MCI_WAIT;
                if (FUseNotify)
                {
                    if (FNotify)
                        FFlags = FFlags | MMSystem.MCI_NOTIFY;
                    FUseNotify = false;
                } //if
                SParms.dwCallback = Handle;
                FFlags = FFlags | MMSystem.MCI_SAVE_FILE;
                FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SAVE, (IntPtr) FFlags, ref SParms);
            } //if
        } //TMediaPlayer.Save

        /// <summary>
        /// Sends pause whatever the current mode, unlike Pause, which checks the mode first.
        /// </summary>
        public void PauseOnly()
        {
            tagMCI_GENERIC_PARMS GParms = new tagMCI_GENERIC_PARMS();
            CheckIfOpen();
            FFlags = 0;
            if (FUseWait)
            {
                if (FWait)
                    FFlags = MMSystem.MCI_WAIT;
                FUseWait = false;
            }
            else
                FFlags = MMSystem.MCI_WAIT;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = FFlags | MMSystem.MCI_NOTIFY;
                FUseNotify = false;
            } //if
            GParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_PAUSE, (IntPtr) FFlags, ref GParms);
        } //TMediaPlayer.PauseOnly

        /// <summary>
        /// Notify is the default. The pending marks are read here but cleared only on success; if
        /// the resume fails, Play runs and consumes them itself, so Wait = true before a failed
        /// resume still makes Play wait.
        /// </summary>
        public void Resume()
        {
            tagMCI_GENERIC_PARMS GParms = new tagMCI_GENERIC_PARMS();
            CheckIfOpen();
            FFlags = 0;
            if (FUseNotify)
            {
                if (FNotify)
                    FFlags = MMSystem.MCI_NOTIFY;
            }
            else
                FFlags = MMSystem.MCI_NOTIFY;
            if (FUseWait && FWait)
                FFlags = FFlags | MMSystem.MCI_WAIT;
            GParms.dwCallback = Handle;
            FError = (int) MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_RESUME, (IntPtr) FFlags, ref GParms);
            if (FError != 0)
            {
                Play();
            }
            else
            {
                if (FUseNotify)
                    FUseNotify = false;
                if (FUseWait)
                    FUseWait = false;
            } //if
        } //TMediaPlayer.Resume

        /// <summary>
        /// Seeks to the start with wait and no notify; the result is not stored in FError, and
        /// pending Wait or Notify marks are left for the next command.
        /// </summary>
        public void Rewind()
        {
            tagMCI_SEEK_PARMS SParms = new tagMCI_SEEK_PARMS();
            CheckIfOpen();
            int Flags = MMSystem.MCI_WAIT | MMSystem.MCI_SEEK_TO_START;
            MMSystem.mciSendCommand((uint)DeviceID, MMSystem.MCI_SEEK, (IntPtr) Flags, ref SParms);
        } //TMediaPlayer.Rewind

        /// <summary>
        /// Exposes GetTrackPosition, which skips CheckIfOpen.
        /// </summary>
        public int get_TrackPosition(int TrackNum)
        {
            return GetTrackPosition(TrackNum);
        }

        /// <summary>
        /// Indexer named TrackLength; player[2] asks the device for track 2's length.
        /// </summary>
        [IndexerName("TrackLength")]
        [Browsable(false)]
        public int this[int TrackNum]
        {
            get
            {
                return GetTrackLength(TrackNum);
            }
        }
        [Browsable(false)]
        public TMPDevCapsSet Capabilities
        {
            get
            {
                return FCapabilities;
            }
        }
        /// <summary>
        /// Reflects only commands that record a result; GetTrackLength, GetTrackPosition and Rewind
        /// leave it as it was.
        /// </summary>
        [Browsable(false)]
        public int Error
        {
            get
            {
                return FError;
            }
        }
        /// <summary>
        /// Text for the current Error code, looked up on each read.
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                return GetErrorMessage();
            }
        }
        [Browsable(false)]
        public int Start
        {
            get
            {
                return GetStart();
            }
        }
        [Browsable(false)]
        public int Length
        {
            get
            {
                return GetLength();
            }
        }
        [Browsable(false)]
        public int Tracks
        {
            get
            {
                return GetTracks();
            }
        }
        /// <summary>
        /// Number of frames each Step or Back moves.
        /// </summary>
        [Browsable(false)]
        public int Frames
        {
            get
            {
                return FFrames;
            }
            set
            {
                FFrames = value;
            }
        }
        [Browsable(false)]
        public TMPModes Mode
        {
            get
            {
                return GetMode();
            }
        }
        /// <summary>
        /// Reading sends a status query and writing sends a seek; nothing is cached.
        /// </summary>
        [Browsable(false)]
        public int Position
        {
            get
            {
                return GetPosition();
            }
            set
            {
                SetPosition(value);
            }
        }
        /// <summary>
        /// Reading returns the stored value whether or not it is still pending for a command.
        /// </summary>
        [Browsable(false)]
        public bool Wait
        {
            get
            {
                return FWait;
            }
            set
            {
                SetWait(value);
            }
        }
        [Browsable(false)]
        public bool Notify
        {
            get
            {
                return FNotify;
            }
            set
            {
                SetNotify(value);
            }
        }
        [Browsable(false)]
        public TMPNotifyValues NotifyValue
        {
            get
            {
                return FNotifyValue;
            }
        }
        /// <summary>
        /// StartPos and EndPos read the stored values even after a command consumed them; only the
        /// pending marks are cleared.
        /// </summary>
        [Browsable(false)]
        public int StartPos
        {
            get
            {
                return FFrom;
            }
            set
            {
                SetFrom(value);
            }
        }
        [Browsable(false)]
        public int EndPos
        {
            get
            {
                return FTo;
            }
            set
            {
                SetTo(value);
            }
        }
        /// <summary>
        /// Zero means no device object.
        /// </summary>
        [Browsable(false)]
        public ushort DeviceID
        {
            get
            {
                return GetDeviceID();
            }
        }
        /// <summary>
        /// Both directions talk to the device; reading checks open state, setting does not.
        /// </summary>
        [Browsable(false)]
        public TMPTimeFormats TimeFormat
        {
            get
            {
                return GetTimeFormat();
            }
            set
            {
                SetTimeFormat(value);
            }
        }
        [Browsable(false)]
        public TRect DisplayRect
        {
            get
            {
                return GetDisplayRect();
            }
            set
            {
                SetDisplayRect(value);
            }
        }
        [Browsable(true)]
        [DefaultValue((short)511)]
        public TButtonSet ColoredButtons
        {
            get
            {
                return FColoredButtons;
            }
            set
            {
                SetColored(value);
            }
        }
        public bool get_Enabled()
        {
            return Enabled;
        }
        public void set_Enabled(bool Value)
        {
            Enabled = Value;
        }
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        [DefaultValue((short)511)]
        [Browsable(true)]
        public TButtonSet EnabledButtons
        {
            get
            {
                return FEnabledButtons;
            }
            set
            {
                SetEnabledButtons(value);
            }
        }
        [Browsable(true)]
        [DefaultValue((short)511)]
        public TButtonSet VisibleButtons
        {
            get
            {
                return FVisibleButtons;
            }
            set
            {
                SetVisible(value);
            }
        }
        public TAnchors get_Anchors()
        {
            return Anchors;
        }
        public void set_Anchors(TAnchors Value)
        {
            Anchors = Value;
        }
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        [DefaultValue((sbyte)-1)]
        [Browsable(true)]
        public bool AutoEnable
        {
            get
            {
                return FAutoEnable;
            }
            set
            {
                SetAutoEnable(value);
            }
        }
        [Browsable(true)]
        [DefaultValue((sbyte)0)]
        public bool AutoOpen
        {
            get
            {
                return FAutoOpen;
            }
            set
            {
                FAutoOpen = value;
            }
        }
        [DefaultValue((sbyte)-1)]
        [Browsable(true)]
        public bool AutoRewind
        {
            get
            {
                return FAutoRewind;
            }
            set
            {
                FAutoRewind = value;
            }
        }
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            set
            {
                base.Constraints = value;
            }
        }
        [Browsable(true)]
        [DefaultValue((sbyte)0)]
        public TMPDeviceTypes DeviceType
        {
            get
            {
                return FDeviceType;
            }
            set
            {
                SetDeviceType(value);
            }
        }
        /// <summary>
        /// A failed redirect leaves Display null, so read Error after assigning it with an open
        /// video device.
        /// </summary>
        [Browsable(true)]
        public TWinControl Display
        {
            get
            {
                return FDisplay;
            }
            set
            {
                SetDisplay(value);
            }
        }
        [Browsable(true)]
        public string FileName
        {
            get
            {
                return GetFileName();
            }
            set
            {
                SetFileName(value);
            }
        }
        [DefaultValue((sbyte)0)]
        [Browsable(true)]
        public bool Shareable
        {
            get
            {
                return FShareable;
            }
            set
            {
                FShareable = value;
            }
        }
        public bool get_Visible()
        {
            return Visible;
        }
        public void set_Visible(bool Value)
        {
            Visible = Value;
        }
        public bool stored_Visible()
        {
            return base.stored_Visible();
        }
        [Browsable(true)]
        [DefaultValue((sbyte)-1)]
        public bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        public bool get_ShowHint()
        {
            return ShowHint;
        }
        public void set_ShowHint(bool Value)
        {
            ShowHint = Value;
        }
        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }
        [Browsable(true)]
        [DefaultValue((sbyte)-1)]
        public TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }
        [Browsable(true)]
        [DefaultValue((sbyte)-1)]
        public bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public EMPNotify get_OnClick()
        {
            return FOnClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(EMPNotify Value)
        {
            FOnClick = Value;
        }
        /// <summary>
        /// Adding replaces any stored handler rather than combining, and removing clears it only
        /// when the given delegate is the stored one; OnPostClick and OnNotify follow the same
        /// rule.
        /// </summary>
        public event EMPNotify OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnClick == value)
                    set_OnClick(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return OnContextPopup;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            OnContextPopup = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return OnEnter;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            OnEnter = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            return OnExit;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            OnExit = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter()
        {
            return OnMouseEnter;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            OnMouseEnter = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave()
        {
            return OnMouseLeave;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            OnMouseLeave = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public EMPPostNotify get_OnPostClick()
        {
            return FOnPostClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostClick(EMPPostNotify Value)
        {
            FOnPostClick = Value;
        }
        public event EMPPostNotify OnPostClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPostClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnPostClick == value)
                    set_OnPostClick(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnNotify()
        {
            return FOnNotify;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNotify(TNotifyEvent Value)
        {
            FOnNotify = Value;
        }
        public event TNotifyEvent OnNotify
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnNotify(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnNotify == value)
                    set_OnNotify(null);
            }
        }
        /// <summary>
        /// Runs MPlayer's type initializer before any TMediaPlayer code, so the name tables
        /// LoadBitmaps reads are ready.
        /// </summary>
        static TMediaPlayer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MPlayer).TypeHandle);
        }
    } //TMediaPlayer
} //Elrevia.Vcl
