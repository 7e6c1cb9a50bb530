/*
 * Draws a framed box with its caption set into the top border, either through the theme services
 * or with plain frame rectangles. It shrinks the client area so that child controls sit inside the
 * frame. Caption and 3D changes invalidate and re-run alignment, because both affect the drawing
 * and the space that AdjustClientRect leaves for children. A caption accelerator key moves focus
 * to the first child control.
 */
using System;
using System.CodeDom.Compiler;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

using _Type = System.Type;
using Console = System.Console;
using ArgumentException = System.ArgumentException;

namespace Elrevia.Vcl.StdCtrls
{
    public class TCustomGroupBox : TCustomControl
    {
        [MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            // When the key matches an accelerator in Caption and the box can take focus, focus
            // goes to the first child and Result 1 marks the key handled. Otherwise the base class
            // handles it.
            if (Forms.Unit.IsAccel(Message.CharCode, Caption) && CanFocus())
            {
                SelectFirst();
                Message.Result = 1;
            }
            else
            {
                base.CMDialogChar(ref Message);
            }
        }
        [MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            Invalidate();
            // Realign places the child controls again inside the rect that AdjustClientRect
            // produces.
            Realign();
        }
        [MessageMethod(45072)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            base.CMCtl3DChanged(ref Message);
            Invalidate();
            Realign();
        }
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            Invalidate();
        }
        protected internal override void AdjustClientRect(ref TRect Rect)
        {
            base.AdjustClientRect(ref Rect);
            TCanvas canvas = Canvas;
            canvas.Font = Font;
            // Children start below one line of caption text and are inset by 1 pixel, or 2 with
            // Ctl3D. A 100x80 rect with text height 13 becomes (1,14,99,79), or (2,15,98,78) with
            // Ctl3D.
            Rect.Top = Rect.Top + canvas.TextHeight("0");
            Windows.Unit.InflateRect(ref Rect, -1, -1);
            if (Ctl3D) Windows.Unit.InflateRect(ref Rect, -1, -1);
        }
        protected internal unsafe override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            fixed (TWndClassInfo* windowClass = &Params.WindowClass)
            {
                // Clears the two lowest bits of the window class style.
                windowClass->style = windowClass->style & 0xfffffffcu;
            }
        }
        protected internal override void Paint()
        {
            int textHeight;
            TThemedButton buttonState;
            int flags;
            TRect frameRect;
            TCanvas canvas = Canvas;
            canvas.Font = Font;
            if (Themes.Unit.ThemeServices().ThemesEnabled)
            {
                TRect captionRect;
                TRect boxRect;
                TSize textSize;
                TThemedElementDetails details;
                if (!string.IsNullOrEmpty(Text))
                {
                    // The caption is measured and placed 8 pixels from the left, or for
                    // right-to-left layout 8 pixels in from the right end of Width.
                    Windows.Unit.GetTextExtentPoint32(canvas.Handle, Text, ((string)(Text)) != null ? ((string)(Text)).Length : 0, out textSize);
                    captionRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, textSize.cx, textSize.cy);
                    if (!UseRightToLeftAlignment())
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref captionRect, 8, 0);
                    else
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref captionRect, Width - 8 - captionRect.Right, 0);
                }
                else
                {
                    captionRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
                }
                boxRect = ClientRect;
                // The themed frame starts halfway down the caption so its top border passes behind
                // the middle of the text.
                boxRect.Top = (captionRect.Bottom - captionRect.Top) / 2;
                // Excluding the caption rect keeps the frame from being drawn under the text. The
                // clip region is cleared again before the text itself is drawn.
                Windows.Unit.ExcludeClipRect(canvas.Handle, captionRect.Left, captionRect.Top, captionRect.Right, captionRect.Bottom);
                if (Enabled) buttonState = TThemedButton.tbGroupBoxNormal;
                else buttonState = TThemedButton.tbGroupBoxDisabled;
                details = Themes.Unit.ThemeServices().GetElementDetails(buttonState);
                Themes.Unit.ThemeServices().DrawElement(canvas.Handle, details, boxRect);
                Windows.Unit.SelectClipRgn(canvas.Handle, 0);
                if (!string.IsNullOrEmpty(Text))
                    Themes.Unit.ThemeServices().DrawText(canvas.Handle, details, Text, captionRect, 0, 0);
            }
            else
            {
                textHeight = canvas.TextHeight("0");
                // The frame's top sits at half the text height minus 1, so the border line runs
                // through the caption.
                frameRect = Elrevia.Vcl.Types.Unit.Rect(0, textHeight / 2 - 1, Width, Height);
                if (Ctl3D)
                {
                    // With Ctl3D the frame is drawn twice in two colors, first shifted 1 pixel
                    // right and down, then moved back up and left, leaving two offset lines.
                    frameRect.Left = frameRect.Left + 1;
                    frameRect.Top = frameRect.Top + 1;
                    canvas.Brush.Color = (TColor)(-16777196);
                    canvas.FrameRect(frameRect);
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref frameRect, -1, -1);
                    canvas.Brush.Color = (TColor)(-16777200);
                }
                else
                {
                    canvas.Brush.Color = (TColor)(-16777210);
                }
                canvas.FrameRect(frameRect);
                if (!string.IsNullOrEmpty(Text))
                {
                    if (!UseRightToLeftAlignment())
                        frameRect = Elrevia.Vcl.Types.Unit.Rect(8, 0, 0, textHeight);
                    else
                        frameRect = Elrevia.Vcl.Types.Unit.Rect(frameRect.Right - Canvas.TextWidth(Text) - 8, 0, 0, textHeight);
                    // The first DrawText call only sizes frameRect to the text. The brush is then
                    // set to Color, and the second call draws the caption into that rect.
                    flags = DrawTextBiDiModeFlags(32);
                    Windows.Unit.DrawText(canvas.Handle, Text, ((string)(Text)) != null ? ((string)(Text)).Length : 0, ref frameRect,
                     (uint)(flags | 1024/*using calc*/));
                    canvas.Brush.Color = Color;
                    Windows.Unit.DrawText(canvas.Handle, Text, ((string)(Text)) != null ? ((string)(Text)).Length : 0, ref frameRect, (uint)flags);
                }
            }
        }
        public TCustomGroupBox(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse
             | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks
             | TControlStyle.csReplicatable | TControlStyle.csParentBackground;
            // The default size is 185x105.
            Width = 185;
            Height = 105;
        }
        static TCustomGroupBox()
        {
            // Forces Unit's class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class MetaClass : TCustomControl.hd
        {
            public static readonly new MetaClass Instance;
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TCustomGroupBox).TypeHandle;
                FClassParent = TCustomControl.hd.cme;
            }
            static MetaClass()
            {
                // Instance is created first, and then TCustomGroupBox's class constructor is
                // forced to run.
                Instance = new TCustomGroupBox.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomGroupBox).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Creates a TCustomGroupBox owned by AOwner.
                return (TCustomGroupBox)(new TCustomGroupBox(AOwner));
            }
        }
    }
}
