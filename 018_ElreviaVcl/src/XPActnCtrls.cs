/*
 * Draws the XP look for action-manager controls: menu items, menu-bar buttons, popup menus and
 * their expand button, toolbar buttons, drop-down buttons and the customize popup. Each class
 * overrides the base drawing hooks, sets the canvas brush and pen from the bar's or menu's
 * ColorMap, and then mostly calls the base method. A menu button and the popup it opens cooperate:
 * the button skips one frame edge, and the popup's NCPaint erases its matching frame edge, so the
 * two look joined. Popups for menu buttons also get an extra shadow window, made lazily and
 * released in Dispose.
 */
namespace Elrevia.Vcl.XPActnCtrls {
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ShadowWnd;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

public partial class TXPStyleMenuItem : TCustomMenuItem
{
    /// <summary>
    /// Paints a left gutter for the glyph column, then the item body via the base method, then the
    /// selection box. The selection test below is Selected &amp;&amp; (Enabled || !MouseSelected).
    /// </summary>
    protected internal override void DrawBackground (ref TRect PaintRect)
    {
        if (ActionClient != null)
        {
            // A colour set on the action client overrides the default brush.
            if (ActionClient.Color != TColor.clDefault)
                base.Canvas.Brush.Color = ActionClient.Color;

            var TempRect   = new TRect();
            TRect Holder   = PaintRect;
            if (TextBounds.Left > GlyphPos.X)
                Holder.Left = 0;
            TempRect       = PaintRect;

            if (TextBounds.Left > GlyphPos.X)
                TempRect.Right = TextBounds.Left - 3;
            else
                TempRect.Right = TextBounds.Right + 3;

            // The gutter always ends at x = 25, so Holder.Left becomes the gutter width and the
            // base call paints only the area to its right.
            TempRect.Right = 25;
            Holder.Left    = TempRect.Right - TempRect.Left;
            // Items hidden as unused get the map's UnusedColor in the gutter.
            if (ActionClient.Unused ())
            {
                Canvas.Brush.Color = ActionBar.ColorMap.UnusedColor;
            }
            else
            {
                Canvas.Brush.Color = ActionBar.ColorMap.Color;
            }
            Canvas.FillRect (TempRect);
            Canvas.Brush.Color = Menu.ColorMap.MenuColor;
            if ((Selected && Enabled) || Selected && !MouseSelected)
            {
                if (Enabled && !ActionBar.DesignMode)
                {
                    if (!Separator || (Separator && ActionBar.DesignMode))
                        Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
                }

                // The selection fill runs one pixel short on the right. Right is then restored
                // before FrameRect, so the frame covers the full width.
                PaintRect.Right--;
            }
            base.DrawBackground (ref Holder);

            if (ActionBar.DesignMode || !Separator)
            {
                // While a drag is in progress, no selection box is drawn.
                if (! Controls.Unit.Mouse.IsDragging)
                {
                    if ((Selected && Enabled) || Selected && !MouseSelected)
                    {
                        Canvas.FillRect (PaintRect);
                        Canvas.Brush.Color = ActionBar.ColorMap.BtnFrameColor;
                        PaintRect.Right++;
                        Canvas.FrameRect (PaintRect);
                    }
                }
            }
        }
    }

    protected internal override void DrawGlyph ([In] TPoint Location)
    {
        // An action that is checked but has no image gets a drawn check mark at (6, 3) from the
        // glyph position. A highlighted box is drawn behind it if the item reports itself checked.
        if (ActionClient != null && !ActionClient.HasGlyph () &&
            (Action is TCustomAction) && (Action as TCustomAction).Checked)
        {
            if (IsChecked ())
            {
                TRect pr = Types.Unit.Rect (Location.X - 1, 1, Location.X + 20, Height - 1);
                Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
                Canvas.FillRect (pr);
                Canvas.Pen.Color   = ActionBar.ColorMap.BtnFrameColor;
                Canvas.Rectangle (pr);
            }

            Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
            GraphUtil.Unit.DrawCheck (Canvas, Types.Unit.Point (Location.X + 6, Location.Y + 3),
                2, true);
        }
        else
        {
            if (IsChecked ())
            {
                TRect pr = Types.Unit.Rect (Location.X - 1, 1, Location.X + 20, Height - 1);
                Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
                Canvas.Pen.Color   = ActionBar.ColorMap.BtnFrameColor;
                Canvas.Rectangle (pr);
            }

            // The brush colour is restored at the end, so drawing the glyph does not change the
            // colour later drawing steps use.
            var OldColor = Canvas.Brush.Color;
            if ((Selected && Enabled) || Selected && !MouseSelected)
            {
                Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
            }
            else
            {
                Canvas.Brush.Color = Menu.ColorMap.ShadowColor;
            }

            TPoint HoldingPoint = Location;
            // A selected item with an image gets a drop shadow. The image's mask is drawn as a
            // one-colour shape in a darkened selected colour at (+3, +2). The real glyph is then
            // drawn at (+1, 0), so the shadow shows down and to the right.
            if (Selected && Enabled && ActionClient.HasGlyph ())
            {
                var TempPenColor = Canvas.Brush.Color;
                var buffer       = new TBitmap ();
                try
                {
                    TCustomImageList List;
                    // Images come from the action's own list when the action has one; otherwise
                    // they come from the owning action manager.
                    if ((ActionClient.Action != null) && (ActionClient.Action.ActionList != null))
                    {
                        List = ActionClient.Action.ActionList.Images;
                    }
                    else
                    {
                        List = ActionClient.OwningCollection.ActionManager.Images;
                    }

                    if (List != null)
                    {
                        Canvas.Brush.Color = GraphUtil.Unit.GetShadowColor (Menu.ColorMap.SelectedColor, -50);

                        buffer.Width  = List.Width;
                        buffer.Height = List.Width;
                        List.Draw (buffer.Canvas, 0, 0, ActionClient.ImageIndex, TDrawingStyle.dsNormal, TImageType.itMask, true);

                        Windows.Unit.DrawState (Canvas.Handle, Canvas.Brush.Handle, null, (int)buffer.Handle, 0,
                            HoldingPoint.X + 3, HoldingPoint.Y + 2, 0, 0,
                            0x0004 | 0x0080 /* DST_BITMAP | DSS_MONO */);
                    }
                }
                finally
                {
                    buffer.Free ();
                    // Runs even if drawing throws, so the shadow colour never leaks out. The
                    // bitmap is also freed.
                    Canvas.Brush.Color = TempPenColor;
                }

                HoldingPoint.X++;
                base.DrawGlyph (HoldingPoint);
            }
            else
            {
                // When there is no shadow, the glyph moves by (+2, +1), so plain glyphs and lifted
                // glyphs stay close in position.
                HoldingPoint.X += 2;
                HoldingPoint.Y++;
                base.DrawGlyph (HoldingPoint);
            }

            Canvas.Brush.Color = OldColor;
        }
    }

    protected internal override void DrawSeparator ([In] Int32 Offset)
    {
        // The recall objects capture the current brush and pen. Freeing them in the finally block
        // restores both, so the separator leaves the canvas unchanged.
        var HooldingBrush = new TBrushRecall (Canvas.Brush);
        var HooldingColor = new TPenRecall (Canvas.Pen);

        try
        {
            // Used items, transparent items and items with no action client get the menu colour
            // and raised edges on the left and right. Unused separators only switch to a solid
            // brush.
            if (ActionClient == null || ActionClient.Unused () == false ||
                Transparent == true)
            {
                Canvas.Brush.Color = Menu.ColorMap.Color;
                
                TRect R = BoundsRect;
                Windows.Unit.DrawEdge (Canvas.Handle, ref R, 4 /* BDR_RAISEDINNER */, 1 /* BF_LEFT */);
                Windows.Unit.DrawEdge (Canvas.Handle, ref R, 4 /* BDR_RAISEDINNER */, 4 /* BF_RIGHT */);
            }
            else
            {
            	Canvas.Brush.Style = TBrushStyle.bsSolid;
            }

            Canvas.Pen.Color = Menu.ColorMap.DisabledFontColor;
            // The rule starts at x = 32, past the glyph gutter, and runs at half the client height
            // to the right edge.
            Canvas.MoveTo (32, ClientHeight / 2);
            Canvas.LineTo (ClientWidth, ClientHeight / 2);
        }
        finally
        {
            HooldingBrush.Free ();
            HooldingColor.Free ();
        }
    }

    protected internal override void DrawSubMenuGlyph ()
    {
        base.DrawSubMenuGlyph ();
        var TempCanvas = Canvas;

        TempCanvas.Pen.Color   = Menu.ColorMap.FontColor;
        // Brush and pen share the font colour, so the arrow is filled with the same colour as its
        // outline.
        TempCanvas.Brush.Color = TempCanvas.Pen.Color;

        // A right-pointing arrow of size 3, placed 11 pixels in from the right edge and centred
        // vertically.
        GraphUtil.Unit.DrawArrow (Canvas, GraphUtil.TScrollDirection.sdRight,
            Types.Unit.Point (Width - 11, Height / 2 - 3), 3);
    }

    protected internal override void DrawText (ref TRect Rect, ref UInt32 Flags, String Text)
    {
        // Text moves 6 pixels right to clear the glyph gutter. DrawShadowedText applies the same
        // shift, so disabled or shadowed text lines up with normal text.
        Types.Unit.OffsetRect (ref Rect, 6, 0);
        base.DrawText (ref Rect, ref Flags, Text);
    }

    /// <summary>
    /// Left empty so the base unused-item edges are never drawn in this style.
    /// </summary>
    protected internal override void DrawUnusedEdges ()
    {
        // Ignore Unused Edges on XP Items
    }

    protected internal override void DrawShadowedText (TRect Rect, UInt32 Flags, String Text, TColor TextColor, TColor ShadowColor)
    {
        Types.Unit.OffsetRect (ref Rect, 6, 0);
        base.DrawShadowedText (Rect, Flags, Text, TextColor, ShadowColor);
    }

    protected internal override void CalcLayout ()
    {
        base.CalcLayout ();
        // The glyph moves down one pixel. CalcBounds adds two pixels of height and, when there is
        // no glyph, moves the text down one pixel to match.
        GlyphPos = Types.Unit.Point (GlyphPos.X, GlyphPos.Y + 1);
    }

    public override void CalcBounds ()
    {
        base.CalcBounds ();
        if (Separator)
        {
            // Separators get a fixed height of 3 pixels, whatever the base calculated.
            Height = 3;
        }
        else
        {
            Height += 2;
        }

        if (! HasGlyph ())
        {
            TRect Loc = TextBounds;
            Loc.Top++;
            TextBounds = Loc;
        }
    }
    
    public TXPStyleMenuItem (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }
}

public partial class TXPStyleMenuButton : TCustomMenuButton
{
    /// <summary>
    /// Sets the brush for the menu-bar button, then lets the base method fill PaintRect.
    /// </summary>
    protected internal override void DrawBackground (ref TRect PaintRect)
    {
        Canvas.Brush.Color = ActionBar.ColorMap.Color;

        if ((ActionBar is TCustomActionMenuBar) && (ActionBar as TCustomActionMenuBar).InMenuLoop)
        {
            if (Selected)
            {
                if (ActionClient.ChildActionBar == null)
                {
                    // With no submenu, the button is highlighted only while its popup is the only
                    // one on the stack.
                    if ((Menu.RootMenu.PopupStack).Count () == 1)
                    {
                        DrawMouseInBackground (ref PaintRect, this);
                        Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
                    }
                }
                else
                {
                    // With a submenu, the button is framed, and the edge next to the submenu is
                    // then painted over in the fill colour. If the button's screen top is at or
                    // below the submenu's bottom, the submenu lies above, so row 0 is erased;
                    // otherwise row Height-1 is erased. TXPStylePopupMenu.NCPaint erases the
                    // matching edge on the popup side.
                    Canvas.Brush.Color = Menu.ColorMap.BtnSelectedColor;
                    Canvas.Pen.Color   = ActionBar.ColorMap.FrameTopLeftOuter;
                    Canvas.Rectangle (0, 0, Width, Height);

                    TPoint MousePoints = Parent.ClientToScreen (BoundsRect.TopLeft);
                    if (MousePoints.Y >= ActionClient.ChildActionBar.BoundsRect.Bottom)
                    {
                        MousePoints.Y = 0;
                    }
                    else
                    {
                        MousePoints.Y = Height - 1;
                    }

                    Canvas.Pen.Color = ActionBar.ColorMap.BtnSelectedColor;
                    Canvas.MoveTo (1, MousePoints.Y);
                    Canvas.LineTo (Width - 1, MousePoints.Y);
                    // Shrinking PaintRect by one pixel on each side keeps the base fill inside the
                    // frame just drawn.
                    Windows.Unit.InflateRect (ref PaintRect, -1, -1);
                }
            }
        }
        else if (MouseInControl)
        {
            DrawMouseInBackground (ref PaintRect, this);
        }

        base.DrawBackground (ref PaintRect);
    }

    protected internal override void DrawText (ref TRect ARect, ref UInt32 Flags, String Text)
    {
        Types.Unit.OffsetRect (ref ARect, 1, 0);
        base.DrawText (ref ARect, ref Flags, Text);
    }

    /// <summary>
    /// Draws a framed highlight over the whole button, then insets PaintRect by one so the later
    /// fill does not cover the frame.
    /// </summary>
    private static void DrawMouseInBackground ([In] ref TRect PaintRect, [In]TXPStyleMenuButton Self)
    {
        Self.Canvas.Brush.Color = Self.Menu.ColorMap.SelectedColor;
        Self.Canvas.Pen.Color   = Self.ActionBar.ColorMap.BtnFrameColor;
        Self.Canvas.Rectangle (0, 0, Self.Width, Self.Height);
        Windows.Unit.InflateRect (ref PaintRect, -1, -1);
    }

    public TXPStyleMenuButton (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }
}

public partial class TXPStylePopupMenu : TCustomActionPopupMenu
{
    /// <summary>
    /// Extra shadow for the menu button that opened this popup. It is created in DisplayShadow,
    /// hidden in HideShadow and freed in Dispose.
    /// </summary>
    internal TShadowWindow FBtnShadow;

    protected internal override TCustomMenuExpandBtn.bb GetExpandBtnClass ()
    {
        return TXPStyleExpandBtn.cg.hi;
    }

    /// <summary>
    /// Paints the popup's non-client frame as four nested lines. The client rect is moved into
    /// window coordinates and excluded from clipping, so only the border is touched. The canvas is
    /// pointed at the given DC and its own handle is restored in finally.
    /// </summary>
    protected override void NCPaint (uint DC)
    {
        TRect ClientRect, WndRects;
        Windows.Unit.GetClientRect (Handle, out ClientRect);
        Windows.Unit.GetWindowRect (Handle, out WndRects);
        Windows.Unit.MapWindowPoints (0, Handle, ref WndRects, 2);

        Types.Unit.OffsetRect (ref ClientRect, -WndRects.Left, -WndRects.Top);
        Windows.Unit.ExcludeClipRect (DC, ClientRect.Left, ClientRect.Top, ClientRect.Right, ClientRect.Bottom);
        Types.Unit.OffsetRect (ref WndRects, -WndRects.Left, -WndRects.Top);

        uint OldHandle = Canvas.Handle;
        try
        {
            Canvas.Handle      = DC;

            Canvas.Pen.Width   = 1;
            Canvas.Pen.Color   = ColorMap.FrameTopLeftOuter;

            Canvas.MoveTo (WndRects.Right, WndRects.Top);
            Canvas.LineTo (WndRects.Left, WndRects.Top);
            Canvas.LineTo (WndRects.Left, WndRects.Bottom);

            Canvas.Pen.Color = ColorMap.FrameTopLeftInner;
            Canvas.MoveTo (WndRects.Right - 1, WndRects.Top + 1);
            Canvas.LineTo (WndRects.Left + 1, WndRects.Top + 1);
            Canvas.LineTo (WndRects.Left + 1, WndRects.Bottom - 2);

            Canvas.Pen.Color = ColorMap.FrameBottomRightOuter;
            Canvas.MoveTo (WndRects.Right - 1, WndRects.Top);
            Canvas.LineTo (WndRects.Right - 1, WndRects.Bottom - 1);
            Canvas.LineTo (WndRects.Left - 1, WndRects.Bottom - 1);

            Canvas.Pen.Color = ColorMap.FrameBottomRightInner;
            Canvas.MoveTo (WndRects.Right - 2, WndRects.Top + 1);
            Canvas.LineTo (WndRects.Right - 2, WndRects.Bottom - 2);
            Canvas.LineTo (WndRects.Left, WndRects.Bottom - 2);

            // Erases the frame segment that touches the parent menu button. This only happens when
            // the selected colour differs from the outer frame colour, since otherwise the erase
            // would change nothing. For example, a button at screen x 100 with width 50 under a
            // popup with Left 99 gives a line from x 2 to 50.
            if (ActionClient != null && ColorMap.BtnSelectedColor != ColorMap.FrameTopLeftOuter
                && ParentControl is TXPStyleMenuButton)
            {
                TPoint MousePoints = (ParentControl.Parent as TControl).ClientToScreen (ParentControl.BoundsRect.TopLeft);

                // If the popup's bottom is at or above the button's top, the popup opened upward,
                // so its bottom edge is erased; otherwise its top row is erased.
                if (BoundsRect.Bottom <= MousePoints.Y)
                {
                    MousePoints.Y = WndRects.Bottom - 1;
                }
                else
                {
                    MousePoints.Y = 0;
                }

                Canvas.MoveTo (MousePoints.X - Left + 1, MousePoints.Y);
                Canvas.Pen.Color = ColorMap.BtnSelectedColor;
                Canvas.LineTo (MousePoints.X - Left + ParentControl.Width - 1, MousePoints.Y);
            }
        }
        finally
        {
            Canvas.Handle = OldHandle;
        }
    }

    protected internal override void PositionPopup (
        TCustomActionBar AnOwner,
        TCustomActionControl ParentItem)
    {
        base.PositionPopup (AnOwner, ParentItem);

        // A submenu opened to the right of its parent menu is moved so it overlaps the parent's
        // right edge by one pixel. A popup under a menu button moves one pixel left when it starts
        // right of the button's left.
        if ((ParentItem is TCustomMenuItem) && (Left > (ParentItem as TCustomMenuItem).Parent.BoundsRect.Left))
        {
            Left = (ParentItem as TCustomMenuItem).Parent.BoundsRect.Right - 1;
        }
        else if ((ParentItem is TCustomMenuButton) && (Left > ParentItem.BoundsRect.Left))
        {
            Left--;
        }
    }

    protected override void VisibleChanging ()
    {
        // The parent button is repainted when the popup shows or hides, because the button's frame
        // and erased edge depend on whether the popup is open.
        if (ParentControl is TCustomButtonControl)
        {
            ParentControl.Invalidate ();
        }
        base.VisibleChanging ();
    }

    protected internal override void DisplayShadow ()
    {
        base.DisplayShadow ();
        if ((! Shadow) || DesignMode)
            return;

        // Only popups owned by a menu button get the extra shadow, and it is created at most once.
        if (ActionClient != null && ActionClient is TActionClientItem &&
            (ActionClient as TActionClientItem).Control is TCustomMenuButton && FBtnShadow == null)
        {
            // This version's shadow window casts only right and bottom shadows: the button's is its right one.
            FBtnShadow = new TShadowWindow (this, TControlSide.csRight, default(dk));
        }

        if (FBtnShadow != null)
        {
            // Retargeted on every display, so the shadow follows the button's current position.
            FBtnShadow.Control = (ActionClient as TActionClientItem).Control;
        }
    }

    protected internal override void HideShadow ()
    {
        base.HideShadow ();
        if (FBtnShadow != null)
            FBtnShadow.Hide ();
    }

    public TXPStylePopupMenu (System.ComponentModel.Component AOwner) : base (AOwner)
    {
        // No vertical margin, so items sit directly against the frame NCPaint draws.
        VertMargin = 0;
    }
    
    // Destructors
    public override void Dispose ()
    {
        // The Disposed_ flag makes repeated Dispose calls harmless. FreeAndNil goes through an
        // object local because it takes a ref object, and the result is written back to clear the
        // field.
        if (!Disposed_)
        {
            object BtnShadow = FBtnShadow;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil (ref BtnShadow);
            FBtnShadow = BtnShadow as TShadowWindow;
            base.Dispose ();
            Disposed_ = true;
        }
    }
}

public partial class TXPStyleExpandBtn : TCustomMenuExpandBtn
{
    /// <summary>
    /// Fills the button with the menu colour and the left 24 pixels with the selected-button
    /// colour, which continues the item gutter. When the button is hot, pressed, checked or not
    /// flat, an inner highlight is added.
    /// </summary>
    protected internal override void DrawBackground (ref TRect PaintRect)
    {
        Canvas.Brush.Color = Menu.ColorMap.MenuColor;
        Canvas.FillRect (PaintRect);

        var HoldingRect   = PaintRect;
        HoldingRect.Right = 24;
        Canvas.Brush.Color = Menu.ColorMap.BtnSelectedColor;
        Canvas.FillRect (HoldingRect);

        if (FState == TButtonState.bsDown || !Flat || MouseInControl || IsChecked ())
        {
            // With PaintRect (0,0,100,20), the shift gives (0,1,100,21) and the inset gives
            // (2,5,98,17). DrawFrame uses the same steps, so its outline fits this fill exactly.
            Types.Unit.OffsetRect (ref PaintRect, 0, 1);
            Windows.Unit.InflateRect (ref PaintRect, -2, -4);
            Canvas.Brush.Color = Menu.ColorMap.SelectedColor;
            Canvas.FillRect (PaintRect);
        }
    }

    protected internal override void DrawFrame (TRect ARect, Boolean Down)
    {
        if (Enabled && ((FState == TButtonState.bsDown) || !Flat || MouseInControl || IsChecked ()))
        {
            Types.Unit.OffsetRect (ref ARect, 0, 1);
            Windows.Unit.InflateRect (ref ARect, -2, -4);
            Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
            Canvas.Rectangle (ARect);
        }
    }

    public TXPStyleExpandBtn (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }
}

public partial class TXPStyleButton : TCustomButtonControl
{
    protected internal override void DrawBackground (ref TRect PaintRect)
    {
        // The selected colour is used only when the button is enabled, not in design mode, hot or
        // checked, and not a separator.
        if (Enabled && !ActionBar.DesignMode && (MouseInControl || IsChecked ()))
        {
            if (ActionClient != null && ActionClient.Separator == false)
            {
                Canvas.Brush.Color = ActionBar.ColorMap.SelectedColor;
            }
            else
            {
                Canvas.Brush.Color = ActionBar.ColorMap.Color;
            }
        }
        else
        {
            Canvas.Brush.Color = ActionBar.ColorMap.Color;
        }

        base.DrawBackground (ref PaintRect);
    }

    protected internal override void DrawFrame (TRect ARect, Boolean Down)
    {
        if (!ActionBar.DesignMode && Enabled && ((FState == TButtonState.bsDown) || !Flat || MouseInControl || IsChecked ()))
        {
            Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;
            // A clear brush makes Rectangle draw only the outline and keep the background fill.
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Rectangle (ARect);
        }
    }

    protected internal override void DrawGlyph ([In] TPoint Location)
    {
        TPoint HoldingPoint = Location;
        // On hover, the glyph's mask is drawn in a darkened selected colour at (+1, +1), and the
        // glyph itself moves to (-1, -1), so it looks lifted over its shadow.
        if (!ActionBar.DesignMode && MouseInControl && !IsChecked () && Enabled && ActionClient.HasGlyph ())
        {
            TPoint HoldingPointCopy = HoldingPoint;
            var OldColor            = Canvas.Brush.Color;
            var buffer              = new TBitmap ();
            try
            {
                TCustomActionList List = ActionClient.Action.ActionList;
                if (List.Images.GetBitmap (ActionClient.ImageIndex, buffer))
                {
                    Canvas.Brush.Color = GraphUtil.Unit.GetShadowColor (ActionBar.ColorMap.SelectedColor, -50);
                    buffer.Width       = List.Images.Width;
                    buffer.Height      = List.Images.Width;
                    
                    List.Images.Draw (buffer.Canvas, 0, 0, ActionClient.ImageIndex, TDrawingStyle.dsNormal, TImageType.itMask, true);
                    Windows.Unit.DrawState (Canvas.Handle, Canvas.Brush.Handle, null, (int)buffer.Handle, 0,
                        HoldingPointCopy.X + 1, HoldingPointCopy.Y + 1, 0, 0,
                        0x0004 | 0x0080 /* DST_BITMAP | DSS_MONO */);
                }
            }
            finally
            {
                buffer.Free ();
                Canvas.Brush.Color = OldColor;
            }

            if (! IsChecked ())
            {
                HoldingPoint.X--;
                HoldingPoint.Y--;
            }
        }

        // A pressed, unchecked button outside design mode, with the mouse button down, moves the
        // glyph by (+1, +1). When hover and press both apply, the two shifts cancel out.
        if (((TComponentHelper.get_ComponentState (this) & TComponentState.csDesigning) == 0) && FState == TButtonState.bsDown &&
             !IsChecked () && Unit.MouseButtonDown ())
        {
            HoldingPoint.X++;
            HoldingPoint.Y++;
        }

        base.DrawGlyph (HoldingPoint);
    }

    protected internal override void DrawText (ref TRect ARect, ref UInt32 Flags, String Text)
    {
        // The hot font colour is used only while hovering and only if the colour map sets one
        // other than clDefault.
        if (MouseInControl && ActionBar.ColorMap.HotFontColor != TColor.clDefault)
            Canvas.Font.Color = ActionBar.ColorMap.HotFontColor;

        base.DrawText (ref ARect, ref Flags, Text);
    }

    public TXPStyleButton (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }
}

public partial class TXPStyleDropDownBtn : TCustomDropDownButton
{
    protected internal override void DrawFrame (TRect ARect, Boolean Down)
    {
        // Applies the same state test as DrawBackground, so frame and fill appear together. An
        // open drop-down also counts as hot.
        if (Enabled && !ActionBar.DesignMode && ((MouseInControl || IsChecked ()) || DroppedDown) &&
            ActionClient != null)
        {
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Pen.Color = ActionBar.ColorMap.BtnFrameColor;

            ARect.Right -= 9;
            Canvas.Rectangle (ARect);

            // The arrow box starts one pixel left of the main box's right edge, so both boxes
            // share a border line. For a rect spanning 0..40 this gives 0..31 and 30..40.
            ARect.Left   = ARect.Right - 1;
            ARect.Right += 9;
            Canvas.Rectangle (ARect);
        }
    }

    protected internal override void DrawBackground (ref TRect PaintRect)
    {
        if (Enabled && !ActionBar.DesignMode && ((MouseInControl || IsChecked ()) || DroppedDown) &&
            ActionClient != null)
        {
            Canvas.Brush.Color = ActionBar.ColorMap.SelectedColor;
        }
        else
        {
            Canvas.Brush.Color = ActionBar.ColorMap.Color;
        }

        base.DrawBackground (ref PaintRect);
    }

    protected internal override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass ()
    {
        return TXPStylePopupMenu.cf.hh;
    }

    protected internal override void DrawGlyph ([In] TPoint Location)
    {
        TPoint HoldingPoint = Location;
        // Same hover shadow as TXPStyleButton.DrawGlyph, except the image list is read from the
        // contained action.
        if (!ActionBar.DesignMode && MouseInControl && !IsChecked () && Enabled && ActionClient.HasGlyph ())
        {
            TPoint HoldingPointCopy = HoldingPoint;
            var OldColor    = Canvas.Brush.Color;
            var buffer      = new TBitmap ();
            try
            {
                if (Action != null)
                {
                    TCustomActionList List = (Action as TContainedAction).ActionList;
                    if (List.Images.GetBitmap (ActionClient.ImageIndex, buffer))
                    {
                        Canvas.Brush.Color = GraphUtil.Unit.GetShadowColor (ActionBar.ColorMap.SelectedColor, -50);
                        buffer.Width  = List.Images.Width;
                        buffer.Height = List.Images.Width;

                        Windows.Unit.DrawState (Canvas.Handle, Canvas.Brush.Handle, null, (int)buffer.Handle, 0,
                            HoldingPointCopy.X + 1, HoldingPointCopy.Y + 1, 0, 0,
                            0x0004 | 0x0080 /* DST_BITMAP | DSS_MONO */);
                    }
                }
            }
            finally
            {
                buffer.Free ();
                Canvas.Brush.Color = OldColor;
            }

            if (!IsChecked ())
            {
                HoldingPoint.X--;
                HoldingPoint.Y--;
            }
        }

        // Same pressed offset as TXPStyleButton.DrawGlyph.
        if (((TComponentHelper.get_ComponentState (this) & TComponentState.csDesigning) == 0) && FState == TButtonState.bsDown &&
            !IsChecked () && Unit.MouseButtonDown ())
        {
            HoldingPoint.X++;
            HoldingPoint.Y++;
        }
        base.DrawGlyph (HoldingPoint);
    }

    public TXPStyleDropDownBtn (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }
}

public partial class TXPStyleCustomizePopup : TCustomizeActionToolBar
{
    /// <summary>
    /// Frames the customize popup's non-client area with a filled rectangle and draws a line in the
    /// selected-button colour at x = 1. The client area is excluded from clipping beforehand.
    /// Afterwards the clip is widened back to the window rect and the canvas handle is cleared.
    /// </summary>
    protected override void NCPaint (uint DC)
    {
        TRect ClientRect, WndRects;
        Windows.Unit.GetClientRect (Handle, out ClientRect);
        Windows.Unit.GetWindowRect (Handle, out WndRects);
        Windows.Unit.MapWindowPoints (0, Handle, ref WndRects, 2);
        Types.Unit.OffsetRect (ref ClientRect, -WndRects.Left, -WndRects.Top);
        Windows.Unit.ExcludeClipRect (DC, ClientRect.Left, ClientRect.Top, ClientRect.Right, ClientRect.Bottom);
        Types.Unit.OffsetRect (ref WndRects, -WndRects.Left, -WndRects.Top);
        try
        {
            Canvas.Handle = DC;
            Canvas.Pen.Color = ColorMap.FrameTopLeftOuter;
            Canvas.Brush.Color = ColorMap.Color;
            Canvas.Rectangle (WndRects);
            Canvas.Pen.Color = ColorMap.BtnSelectedColor;
            Canvas.MoveTo (1, 1);
            Canvas.LineTo (1, Height - 1);
        }
        finally
        {
            Windows.Unit.IntersectClipRect (Canvas.Handle, WndRects.Left, WndRects.Top, WndRects.Right, WndRects.Bottom);
            Canvas.Handle = 0;
        }
    }

    protected internal TCustomAddRemoveItem.bp GetAddRemoveItemClass ()
    {
        return TXPStyleAddRemoveItem.ck.hm;
    }

    protected internal TCustomActionBarColorMap.bd GetDefaultColorMapClass ()
    {
        return TXPColorMap.cg.hj;
    }

    public TXPStyleCustomizePopup (System.ComponentModel.Component AOwner) : base (AOwner)
    {
        // No vertical margin, matching TXPStylePopupMenu.
        VertMargin = 0;
    }
}

} // namespace Elrevia.Vcl.XPActnCtrls
