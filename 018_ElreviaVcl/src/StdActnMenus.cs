/*
 * Supplies the standard look for action-bar menus: menu items, menu-bar buttons, toolbar scroll
 * buttons, expand buttons and popup menus, each overriding painting hooks of its custom base
 * class. The overrides pick brush and pen colors from the owning bar's or menu's ColorMap, draw
 * one-pixel bevel lines, and usually then call the base method, so the brush color set before that
 * call decides the fill. Several overrides shrink or shift the paint rectangle, passed by ref,
 * before the base sees it. Design time is detected either through ActionBar.DesignMode or through
 * a ComponentState bit. The popup also adds one pixel to its autosized height, paints its own
 * non-client border and overlaps its parent bar.
 */
namespace Elrevia.Vcl {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActnMenus")]
    public class TStandardMenuItem : TCustomMenuItem {
        /// <summary>
        /// Bit tested against ComponentState; while it is set, the glyph frame below is not drawn.
        /// </summary>
        private const int csDesigningFlag = 16;
        
        [Elrevia.Delphi.MessageMethodAttribute(45074)]
        public virtual void CMTextchanged(ref TMessage Message) {
            // The base handles the text change first, so a separator's height set below is not
            // overwritten by it.
            base.CMTextchanged(ref Message);
            if (this.Separator) {
                // A separator gets half of the system metric's value as its height, for example 19
                // gives 9 through integer division.
                this.Height = Elrevia.Vcl.Units.Windows.GetSystemMetrics(15) / 2;
            }
        }
        
        protected internal override void DrawBackground(ref TRect PaintRect) {
            // Without an ActionClient nothing is painted, not even the base background.
            if ((this.ActionClient != null)) {
                // Runtime highlight is kept clear of the glyph column: for a rect spanning 0..100,
                // a glyph or check gives 21..99, otherwise 1..99.
                if ((this.Selected && this.Enabled)
                            || (this.Selected && !this.MouseSelected)) {
                    if (!this.ActionBar.DesignMode) {
                        if ((this.ActionClient.HasGlyph() || this.IsChecked())) {
                            PaintRect.Left = (PaintRect.Left + 21);
                        }
                        else {
                            PaintRect.Left = (PaintRect.Left + 1);
                        }
                        PaintRect.Right = (PaintRect.Right - 1);
                    }
                }
                // Brush color is decided by precedence: menu color, then selection color, then the
                // unused color for unselected unused items, and the design-time rule last, so
                // later checks override earlier ones.
                this.Canvas.Brush.Color = this.ActionBar.ColorMap.MenuColor;
                if (this.Selected) {
                    // A separator shows the selection color only in design mode; at runtime it
                    // keeps the menu color.
                    if ((!this.Separator || this.ActionBar.DesignMode && this.Separator)) {
                        this.Canvas.Brush.Color = this.ActionBar.ColorMap.SelectedColor;
                    }
                }
                if ((this.ActionClient.Unused() && !this.Selected)) {
                    this.Canvas.Brush.Color = this.ActionBar.ColorMap.UnusedColor;
                }
                // At design time a selected item with no sub-items loses the selection color and
                // shows its normal or unused color instead.
                if ((this.Selected && this.ActionBar.DesignMode && !this.ActionClient.HasItems)) {
                    if (this.ActionClient.Unused()) {
                        this.Canvas.Brush.Color = this.ActionBar.ColorMap.UnusedColor;
                    }
                    else {
                        this.Canvas.Brush.Color = this.ActionBar.ColorMap.MenuColor;
                    }
                }
                base.DrawBackground(ref PaintRect);
            }
        }
        
        protected internal override void DrawDesignFocus(ref TRect PaintRect) {
            // Nothing is drawn while the mouse is dragging.
            if (!Elrevia.Vcl.Units.Controls.Mouse.IsDragging) {
                TCanvas aCanvas = this.Canvas;
                // Items with sub-items get four two-pixel strips forming a border. PATINVERT XORs
                // the pattern, so painting the same strips again restores the pixels underneath.
                if ((this.ActionClient != null) && this.ActionClient.HasItems) {
                    TRect ARect = this.ClientRect;
                    aCanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBlue;
                    Elrevia.Vcl.Units.Windows.PatBlt(aCanvas.Handle, ARect.Left, ARect.Top, 
                            this.Width, 2, Elrevia.Vcl.Units.Windows.PATINVERT);
                    Elrevia.Vcl.Units.Windows.PatBlt(aCanvas.Handle, (ARect.Left + this.Width) 
                                    - 2 - 2, ARect.Top + 2, 2, this.Height, Elrevia.Vcl.Units.Windows.PATINVERT);
                    Elrevia.Vcl.Units.Windows.PatBlt(aCanvas.Handle, ARect.Left + 3, (ARect.Top + this.Height) 
                                    - 2, this.Width - 7, 2, Elrevia.Vcl.Units.Windows.PATINVERT);
                    Elrevia.Vcl.Units.Windows.PatBlt(aCanvas.Handle, ARect.Left + 1, ARect.Top + 2, 2, 
                            this.Height, Elrevia.Vcl.Units.Windows.PATINVERT);
                }
                else {
                    base.DrawDesignFocus(ref PaintRect);
                }
            }
        }
        
        protected internal override void DrawEdge(TMenuEdges Edges) {
            // Index 0 holds the highlight color and index 1 the shadow color, both derived from
            // the bar color.
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            base.DrawEdge(Edges);
            ClrArray[0] = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(this.ActionBar.Color, 19);
            ClrArray[1] = Elrevia.Vcl.Units.GraphUtil.GetShadowColor(this.ActionBar.Color, -50);
            this.Canvas.Pen.Color = ClrArray[0];
            // The pen starts at the top-right corner; each MoveTo in an else branch skips an edge
            // that is not requested while keeping the pen where the next segment starts.
            this.Canvas.MoveTo(this.ClientRect.Right, this.ClientRect.Top);
            if ((Edges & TMenuEdges.ebTop) > 0) {
                this.Canvas.LineTo(this.ClientRect.Left, this.ClientRect.Top);
            }
            else {
                this.Canvas.MoveTo(this.ClientRect.Left, this.ClientRect.Top);
            }
            if ((Edges & TMenuEdges.ebLeft) > 0) {
                this.Canvas.LineTo(this.ClientRect.Left, this.ClientRect.Bottom);
            }
            else {
                this.Canvas.MoveTo(this.ClientRect.Left, this.ClientRect.Bottom);
            }
            // The shadow pass draws the far-right column, then a second column one pixel inside
            // it.
            this.Canvas.Pen.Color = ClrArray[1];
            this.Canvas.Pen.Width = 1;
            this.Canvas.MoveTo((this.ClientRect.Right - 1), this.ClientRect.Top);
            this.Canvas.LineTo((this.ClientRect.Right - 1), this.ClientRect.Bottom);
            this.Canvas.MoveTo((this.ClientRect.Right - 2), this.ClientRect.Top);
            this.Canvas.Pen.Color = ClrArray[1];
            // The inner shadow column is drawn only for a used item with a right edge; for an
            // unused item the pen just moves down.
            if (((this.ActionClient != null) 
                        && (!this.ActionClient.Unused() 
                        && ((Edges & TMenuEdges.ebRight) > 0)))) {
                this.Canvas.LineTo((this.ClientRect.Right - 2), (this.ClientRect.Bottom + 1));
            }
            else {
                this.Canvas.MoveTo((this.ClientRect.Right - 2), (this.ClientRect.Bottom - 1));
            }
            // The bottom shadow runs from the pen's current point leftwards one pixel above the
            // bottom.
            if ((Edges & TMenuEdges.ebBottom) > 0) {
                this.Canvas.LineTo(this.ClientRect.Left, (this.ClientRect.Bottom - 1));
            }
        }
        
        [SecurityPermission
            (System.Security.Permissions.SecurityAction.Assert, UnmanagedCode=true)]
        protected internal override void DrawGlyph([In] TPoint Location) {
            // The frame is painted before the base glyph so the glyph lands on top of it.
            this.DrawGlyphFrame(Location);
            // A checked item without a glyph gets a drawn check mark, centred in the space left of
            // the text: with TextBounds.Left 25 and Height 20 it sits at (10, 10).
            if ((!this.HasGlyph() && this.IsChecked())) {
                this.Canvas.Pen.Color = this.ActionBar.ColorMap.FontColor;
                Elrevia.Vcl.Units.GraphUtil.DrawCheck(this.Canvas, Elrevia.Vcl.Units.Types.Point(((this.TextBounds.Left - 5) 
                                / 2), (this.Height / 2)), 2, true);
            }
            base.DrawGlyph(Location);
        }
        
        /// <summary>
        /// Draws the sunken or raised box behind a glyph or check mark and fills its inside. Called
        /// from DrawGlyph and DrawLargeGlyph before the base draws the image.
        /// </summary>
        protected internal void DrawGlyphFrame([In] TPoint Location) {
            TRect ARect;
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            if ((this.HasGlyph() || this.IsChecked())) {
                // The box spans from one pixel left of Location.X to five pixels short of the
                // text: Location.X 2 and TextBounds.Left 26 give Rect(1, 0, 23, Height).
                ARect = Elrevia.Vcl.Units.Types.Rect((Location.X - 1), 0, ((Location.X + this.TextBounds.Left) 
                                - 5), this.Height);
                if (((this.Selected && this.Enabled) 
                            || ((this.Selected && !this.MouseSelected) 
                            || this.IsChecked()))) {
                    if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                                == 0)) {
                        // Top and bottom are pulled in by EdgesOffset, indexed 1 when that edge is
                        // present and 0 otherwise.
                        ARect.Top = (ARect.Top 
                                    + Elrevia.Vcl.Units.StdActnMenus.EdgesOffset[((this.Edges & TMenuEdges.ebTop) > 0 ? 1 : 0)]);
                        ARect.Bottom = (ARect.Bottom 
                                    - Elrevia.Vcl.Units.StdActnMenus.EdgesOffset[((this.Edges & TMenuEdges.ebBottom) > 0 ? 1 : 0)]);
                        ClrArray[0] = this.Menu.ColorMap.FrameTopLeftInner;
                        ClrArray[1] = this.Menu.ColorMap.FrameBottomRightInner;
                        // A checked item swaps the two colors, putting the bottom-right color on
                        // the top and left lines so the box looks pressed in.
                        this.Canvas.Pen.Color = ClrArray[(this.IsChecked() ? 1 : 0)];
                        this.Canvas.MoveTo((ARect.Right - 1), ARect.Top);
                        this.Canvas.LineTo(ARect.Left, ARect.Top);
                        this.Canvas.LineTo(ARect.Left, ARect.Bottom);
                        this.Canvas.Pen.Color = ClrArray[(!this.IsChecked() ? 1 : 0)];
                        this.Canvas.MoveTo((ARect.Right - 1), ARect.Top);
                        this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                        this.Canvas.LineTo((ARect.Left - 1), (ARect.Bottom - 1));
                    }
                }
                // Transparent items skip the fill entirely.
                if (!this.Transparent) {
                    // An unselected checked item is filled with a pattern bitmap mixing the menu
                    // and unused colors; other cases use a solid color.
                    if ((!this.Selected && this.IsChecked())) {
                        this.Canvas.Brush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap(this.Menu.ColorMap.MenuColor, 
                                this.Menu.ColorMap.UnusedColor);
                    }
                    else {
                        if (this.ActionClient.Unused()) {
                            this.Canvas.Brush.Color = this.Menu.ColorMap.UnusedColor;
                        }
                        else {
                            this.Canvas.Brush.Color = this.Menu.ColorMap.MenuColor;
                        }
                    }
                    // Shrinking by one pixel on each side keeps the fill inside the frame lines.
                    Elrevia.Vcl.Units.Windows.InflateRect(ref ARect, -1, -1);
                    this.Canvas.FillRect(ARect);
                }
            }
        }
        
        /// <summary>
        /// The Offset argument is ignored and a fixed offset is passed to the base instead.
        /// </summary>
        protected internal override void DrawSeparator([In] int Offset) {
            // Color is set to whatever brush color the earlier painting left on the canvas before
            // the base draws the separator.
            this.Color = this.Canvas.Brush.Color;
            base.DrawSeparator(13);
        }
        
        protected internal override void DrawText(ref TRect Rect, ref uint Flags, string Text) {
            string NewText = Text;
            // On a bar whose PersistentHotKeys is false the text is replaced by FNoPrefix; in
            // every other case, including a parent that is not an action bar, the given text is
            // used.
            if ((this.Parent is TCustomActionBar) 
                        && !(this.Parent as TCustomActionBar).PersistentHotKeys) {
                NewText = this.FNoPrefix;
            }
            Text = NewText;
            base.DrawText(ref Rect, ref Flags, Text);
        }
        
        /// <summary>
        /// Large glyphs get the same frame as small ones before the base draws the image.
        /// </summary>
        protected internal override void DrawLargeGlyph(TPoint Location) {
            this.DrawGlyphFrame(Location);
            base.DrawLargeGlyph(Location);
        }
        
        public TStandardMenuItem(Component AOwner) : 
                base(AOwner) {
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActnMenus")]
    public class TStandardMenuButton : TCustomMenuButton {
        private const int csDesigningFlag = 16;
        
        protected internal override void DrawBackground(ref TRect PaintRect) {
            // The special background applies only to a selected button on a menu bar that is in
            // its menu loop.
            if (((this.ActionBar is TCustomActionMenuBar) 
                        && ((this.ActionBar as TCustomActionMenuBar).InMenuLoop 
                        && this.Selected))) {
                // With no child bar open, the selected frame is drawn only when a single popup is
                // on the root menu's stack.
                if ((this.ActionClient.ChildActionBar == null)) {
                    if ((this.Menu.RootMenu.PopupStack.Count() == 1)) {
                        // Passing !MouseInControl as Down makes a keyboard-selected button look
                        // pressed; the call also shrinks PaintRect by one pixel.
                        DrawSelectedFrame(ref PaintRect, this, !this.MouseInControl);
                        this.Canvas.Brush.Color = this.Menu.ColorMap.SelectedColor;
                    }
                }
                else {
                    this.Canvas.Brush.Color = this.Menu.ColorMap.BtnSelectedColor;
                    this.Canvas.Pen.Color = this.ActionBar.ColorMap.FrameTopLeftOuter;
                    // With a child bar open, the button gets a full outline, and one of its
                    // horizontal edges is then repainted in the fill color.
                    this.Canvas.Rectangle(0, 0, this.Width, this.Height);
                    TPoint TempP = this.Parent.ClientToScreen(this.BoundsRect.TopLeft);
                    // Comparing the button's screen top with the child bar's bottom decides which
                    // edge faces the child bar: at or below it the top row (y 0) is erased,
                    // otherwise the bottom row (Height - 1).
                    if ((TempP.Y >= this.ActionClient.ChildActionBar.BoundsRect.Bottom)) {
                        TempP.Y = 0;
                    }
                    else {
                        TempP.Y = (this.Height - 1);
                    }
                    this.Canvas.Pen.Color = this.ActionBar.ColorMap.BtnSelectedColor;
                    this.Canvas.MoveTo(1, TempP.Y);
                    this.Canvas.LineTo((this.Width - 1), TempP.Y);
                    Elrevia.Vcl.Units.Windows.InflateRect(ref PaintRect, -1, -1);
                }
            }
            // This runs in every case and sets the brush the base will fill with, replacing any
            // color chosen above.
            if (this.Selected) {
                this.Canvas.Brush.Color = this.ActionBar.ColorMap.BtnSelectedColor;
            }
            else {
                this.Canvas.Brush.Color = this.ActionBar.ColorMap.Color;
            }
            base.DrawBackground(ref PaintRect);
        }
        
        protected internal override void DrawText(ref TRect ARect, ref uint Flags, string Text) {
            // At runtime a down or checked button shifts its text by one pixel right and down, for
            // example Rect(4, 2, 60, 20) becomes Rect(5, 3, 61, 21); at design time the text stays
            // put.
            if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                        == 0)) {
                if (((this.FState == TButtonState.bsDown) 
                            || this.IsChecked())) {
                    Elrevia.Vcl.Units.Types.OffsetRect(ref ARect, 1, 1);
                }
            }
            base.DrawText(ref ARect, ref Flags, Text);
        }
        
        /// <summary>
        /// Unlike the menu item, the button always uses the base design focus, suppressed only
        /// while dragging.
        /// </summary>
        protected internal override void DrawDesignFocus(ref TRect PaintRect) {
            if (!Elrevia.Vcl.Units.Controls.Mouse.IsDragging) {
                base.DrawDesignFocus(ref PaintRect);
            }
        }
        
        protected internal override void DrawFrame(TRect ARect, bool Down) {
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            base.DrawFrame(ARect, Down);
            // Extra bevel lines are drawn only for a down, non-flat, hovered or checked button.
            if ((((this.FState == TButtonState.bsDown) || !this.Flat) 
                        || (this.MouseInControl || this.IsChecked()))) {
                ClrArray[0] = this.ActionBar.ColorMap.FrameTopLeftInner;
                ClrArray[1] = this.ActionBar.ColorMap.FrameBottomRightInner;
                // Down chooses which inner color goes on the top-left and which on the
                // bottom-right, so the same lines read as raised or sunken.
                this.Canvas.Pen.Color = ClrArray[(Down ? 1 : 0)];
                // When not down the top line stops one pixel short of the right edge and the left
                // line one short of the bottom; when down both run the full length.
                this.Canvas.MoveTo((ARect.Right - (!Down ? 1 : 0)), ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Top);
                this.Canvas.LineTo(ARect.Left, (ARect.Bottom - (!Down ? 1 : 0)));
                this.Canvas.Pen.Color = ClrArray[(!Down ? 1 : 0)];
                this.Canvas.MoveTo((ARect.Right - 1), (ARect.Top - (Down ? 1 : 0)));
                this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                this.Canvas.LineTo((ARect.Left + (Down ? 1 : 0)), (ARect.Bottom - 1));
            }
        }
        
        public TStandardMenuButton(Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Same bevel as the button's DrawFrame but taking the rectangle by ref; after drawing it
        /// shrinks PaintRect by one pixel per side so the following background fill stays inside
        /// the lines.
        /// </summary>
        private static void DrawSelectedFrame([In] ref TRect PaintRect, [In] TStandardMenuButton Self, bool Down) {
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            ClrArray[0] = Self.ActionBar.ColorMap.FrameTopLeftInner;
            ClrArray[1] = Self.ActionBar.ColorMap.FrameBottomRightInner;
            Self.Canvas.Pen.Color = ClrArray[(Down ? 1 : 0)];
            Self.Canvas.MoveTo((PaintRect.Right - (!Down ? 1 : 0)), PaintRect.Top);
            Self.Canvas.LineTo(PaintRect.Left, PaintRect.Top);
            Self.Canvas.LineTo(PaintRect.Left, (PaintRect.Bottom - (!Down ? 1 : 0)));
            Self.Canvas.Pen.Color = ClrArray[(!Down ? 1 : 0)];
            Self.Canvas.MoveTo((PaintRect.Right - 1), (PaintRect.Top - (Down ? 1 : 0)));
            Self.Canvas.LineTo((PaintRect.Right - 1), (PaintRect.Bottom - 1));
            Self.Canvas.LineTo((PaintRect.Left + (Down ? 1 : 0)), (PaintRect.Bottom - 1));
            Elrevia.Vcl.Units.Windows.InflateRect(ref PaintRect, -1, -1);
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActnMenus")]
    public class TStandardToolScrollBtn : TCustomToolScrollBtn {
        protected internal override void DrawFrame(TRect ARect, bool Down) {
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            // The frame is drawn only while the mouse is over the button, and the base frame is
            // never called, so otherwise no frame appears.
            if (this.MouseInControl) {
                ClrArray[0] = this.ActionBar.ColorMap.FrameTopLeftInner;
                ClrArray[1] = this.ActionBar.ColorMap.FrameBottomRightInner;
                this.Canvas.Pen.Color = ClrArray[(Down ? 1 : 0)];
                this.Canvas.MoveTo((ARect.Right - (!Down ? 1 : 0)), ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Top);
                this.Canvas.LineTo(ARect.Left, (ARect.Bottom - (!Down ? 1 : 0)));
                this.Canvas.Pen.Color = ClrArray[(!Down ? 1 : 0)];
                this.Canvas.MoveTo((ARect.Right - 1), (ARect.Top - (Down ? 1 : 0)));
                this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                this.Canvas.LineTo((ARect.Left + (Down ? 1 : 0)), (ARect.Bottom - 1));
            }
        }
        
        public TStandardToolScrollBtn(Component AOwner) : 
                base(AOwner) {
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActnMenus")]
    public class TStandardMenuExpandBtn : TCustomMenuExpandBtn {
        protected internal override void DrawBackground(ref TRect PaintRect) {
            // The menu color is filled first so the base background draws on it.
            this.Canvas.Brush.Color = this.Menu.ColorMap.MenuColor;
            this.Canvas.FillRect(PaintRect);
            base.DrawBackground(ref PaintRect);
            // Down, non-flat, hovered or checked buttons are then filled again with the unused
            // color over the whole rectangle.
            if ((((this.FState == TButtonState.bsDown) || !this.Flat) 
                        || (this.MouseInControl || this.IsChecked()))) {
                this.Canvas.Brush.Color = this.Menu.ColorMap.UnusedColor;
                this.Canvas.FillRect(PaintRect);
            }
        }
        
        protected internal override void DrawFrame(TRect ARect, bool Down) {
            Elrevia.Vcl.Units.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Units.Graphics.TColor[2];
            // The frame rectangle is moved down one pixel and shrunk by 2 horizontally and 4
            // vertically: (0, 0, 20, 16) becomes (2, 5, 18, 13).
            Elrevia.Vcl.Units.Types.OffsetRect(ref ARect, 0, 1);
            Elrevia.Vcl.Units.Windows.InflateRect(ref ARect, -2, -4);
            base.DrawFrame(ARect, Down);
            if ((((this.FState == TButtonState.bsDown) || !this.Flat) 
                        || (this.MouseInControl || this.IsChecked()))) {
                ClrArray[0] = this.Menu.ColorMap.FrameTopLeftInner;
                ClrArray[1] = this.Menu.ColorMap.FrameBottomRightInner;
                ClrArray[0] = this.ActionBar.ColorMap.FrameTopLeftInner;
                ClrArray[1] = this.ActionBar.ColorMap.FrameBottomRightInner;
                // The pen colors are taken directly from the menu's ColorMap.
                this.Canvas.Pen.Color = this.Menu.ColorMap.FrameTopLeftInner;
                this.Canvas.MoveTo((ARect.Right - (!Down ? 1 : 0)), ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Top);
                this.Canvas.LineTo(ARect.Left, (ARect.Bottom - (!Down ? 1 : 0)));
                this.Canvas.Pen.Color = this.Menu.ColorMap.FrameBottomRightInner;
                this.Canvas.MoveTo((ARect.Right - 1), (ARect.Top - (Down ? 1 : 0)));
                this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                this.Canvas.LineTo((ARect.Left + (Down ? 1 : 0)), (ARect.Bottom - 1));
            }
        }
        
        public TStandardMenuExpandBtn(Component AOwner) : 
                base(AOwner) {
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActnMenus")]
    public class TStandardMenuPopup : TCustomActionPopupMenu {
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight) {
            // The base result is returned unchanged; only the proposed height grows by one pixel.
            bool Result = base.CanAutoSize(ref NewWidth, ref NewHeight);
            NewHeight = (NewHeight + 1);
            return Result;
        }
        
        protected internal override TCustomMenuExpandBtn.ay GetExpandBtnClass() {
            // The expand button type is supplied as TStandardMenuExpandBtn.bw.gz.
            TCustomMenuExpandBtn.ay Result = TStandardMenuExpandBtn.bw.gz;
            return Result;
        }
        
        protected internal override void NCPaint(nint DC) {
            TRect ARect;
            TRect BigARect;
            // BigARect holds the client area in client coordinates, and ARect the window rectangle
            // in screen coordinates.
            Elrevia.Vcl.Units.Windows.GetClientRect(this.Handle, out BigARect);
            Elrevia.Vcl.Units.Windows.GetWindowRect(this.Handle, out ARect);
            // Mapping the window rectangle into client coordinates makes its Left and Top the
            // negative border widths, for example (-2, -2, 98, 78) for a two-pixel frame.
            Elrevia.Vcl.Units.Windows.MapWindowPoints(IntPtr.Zero, this.Handle, ref ARect, 2);
            // Shifting the client rect by the border widths puts it in window coordinates, (0, 0,
            // 96, 76) becoming (2, 2, 98, 78), so excluding it from the clip leaves only the
            // border paintable.
            Elrevia.Vcl.Units.Types.OffsetRect(ref BigARect, -ARect.Left, -ARect.Top);
            Elrevia.Vcl.Units.Windows.ExcludeClipRect(DC, BigARect.Left, BigARect.Top, 
                    BigARect.Right, BigARect.Bottom);
            // ARect is moved to the origin, giving (0, 0, 100, 80) in the example, the window's
            // own coordinates.
            Elrevia.Vcl.Units.Types.OffsetRect(ref ARect, -ARect.Left, -ARect.Top);
            // The canvas is pointed at the non-client DC for drawing and its previous handle is
            // restored in finally, even if drawing throws.
            nint OldDC = this.Canvas.Handle;
            try {
                this.Canvas.Handle = DC;
                this.Canvas.Pen.Width = 1;
                // Two outer lines and two inner lines on each side form a two-pixel bevel around
                // the popup.
                this.Canvas.Pen.Color = this.ColorMap.FrameTopLeftOuter;
                this.Canvas.MoveTo(ARect.Right, ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Bottom);
                this.Canvas.Pen.Color = this.ColorMap.FrameTopLeftInner;
                this.Canvas.MoveTo((ARect.Right - 1), (ARect.Top + 1));
                this.Canvas.LineTo((ARect.Left + 1), (ARect.Top + 1));
                this.Canvas.LineTo((ARect.Left + 1), (ARect.Bottom - 2));
                this.Canvas.Pen.Color = this.ColorMap.FrameBottomRightOuter;
                this.Canvas.MoveTo((ARect.Right - 1), ARect.Top);
                this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                this.Canvas.LineTo((ARect.Left - 1), (ARect.Bottom - 1));
                this.Canvas.Pen.Color = this.ColorMap.FrameBottomRightInner;
                this.Canvas.MoveTo((ARect.Right - 2), (ARect.Top + 1));
                this.Canvas.LineTo((ARect.Right - 2), (ARect.Bottom - 2));
                this.Canvas.LineTo(ARect.Left, (ARect.Bottom - 2));
            } finally {
                this.Canvas.Handle = OldDC;
            }
        }
        
        protected internal override void PositionPopup(TCustomActionBar AnOwner, TCustomActionControl ParentItem) {
            // The base position stays unless the popup was opened from a menu item and ended up
            // right of the parent bar's left edge.
            base.PositionPopup(AnOwner, ParentItem);
            if (ParentItem is TCustomMenuItem) {
                if ((this.Left > ParentItem.Parent.BoundsRect.Left)) {
                    // The popup's left is then pulled back to overlap the parent bar by six
                    // pixels: a parent right edge of 250 gives Left 244.
                    this.Left = (ParentItem.Parent.BoundsRect.Right - 6);
                }
            }
        }
        
        public TStandardMenuPopup(Component AOwner) : 
                base(AOwner) {
        }
    }
    
}
