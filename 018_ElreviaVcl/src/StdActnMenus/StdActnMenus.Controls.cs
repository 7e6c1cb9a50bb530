/*
 * Paints the standard style's action-menu pieces. The add/remove item draws its background, a box
 * behind its glyph and a check-box column. The customize popup draws its own two-pixel 3D frame in
 * the non-client area. The button control shifts its text and glyph one pixel when pressed and
 * draws an inner bevel. Each override sets rectangles and brush or pen colours taken from the
 * bar's or menu's colour map, then hands off to the base drawing or adds to it. Bit 16 of
 * ComponentState switches off the edge drawing and the pressed offset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

// Moved from the flat StdActnMenus.cs (which stays out), their only copy, into the StdActnMenus
// unit's namespace: the standard add/remove item, customize popup and button.
namespace Elrevia.Vcl.StdActnMenus
{
    public partial class TStandardAddRemoveItem : TCustomAddRemoveItem {
        /// <summary>
        /// While this bit is set in ComponentState, the DrawEdge calls in DrawGlyph are skipped.
        /// </summary>
        private const int csDesigningFlag = 16;
        
        /// <summary>
        /// Draws nothing when ActionClient is null. Otherwise it may narrow PaintRect, then picks
        /// the brush by priority before the base class fills: menu colour, replaced by the selected
        /// colour, then by the unused colour for unselected unused items. In design mode a selected
        /// item without sub-items goes back to the unused or menu colour.
        /// </summary>
        protected internal override void DrawBackground(ref TRect PaintRect) {
            if ((this.ActionClient != null)) {
                // Highlighted means selected and enabled, or selected without the mouse. A
                // disabled item that was selected with the mouse is never inset.
                if ((this.Selected && this.Enabled)
                            || (this.Selected && !this.MouseSelected)) {
                    if (!this.ActionBar.DesignMode) {
                        if ((this.ActionClient.HasGlyph() || this.IsChecked())) {
                            // These insets are one pixel wider than in TStandardMenuItem: 22 on
                            // the left with a glyph, and 2 on the right.
                            PaintRect.Left = (PaintRect.Left + 22);
                        }
                        else {
                            // Without a glyph or check the left inset is 1. For example, a
                            // rectangle from 0 to 120 becomes 1 to 118, or 22 to 118 with a glyph.
                            PaintRect.Left = (PaintRect.Left + 1);
                        }
                        PaintRect.Right = (PaintRect.Right - 2);
                    }
                }
                this.Canvas.Brush.Color = this.ActionBar.ColorMap.MenuColor;
                if (this.Selected) {
                    this.Canvas.Brush.Color = this.ActionBar.ColorMap.SelectedColor;
                }
                if ((this.ActionClient.Unused() && !this.Selected)) {
                    this.Canvas.Brush.Color = this.ActionBar.ColorMap.UnusedColor;
                }
                // This design-mode rule runs last, so it overrides the selected colour set above
                // for items with no sub-items.
                if ((this.Selected && this.ActionBar.DesignMode && !this.ActionClient.HasItems)) {
                    if (this.ActionClient.Unused()) {
                        this.Canvas.Brush.Color = this.ActionBar.ColorMap.UnusedColor;
                    }
                    else {
                        this.Canvas.Brush.Color = this.ActionBar.ColorMap.MenuColor;
                    }
                }
                // The base fill uses the brush chosen above and the possibly narrowed rectangle.
                base.DrawBackground(ref PaintRect);
            }
        }
        
        /// <summary>
        /// Drawing order: the glyph box when the item is highlighted or checked, a bare check mark
        /// when it is checked without a glyph, then the base glyph on top, then a check-box column
        /// for visible actions.
        /// </summary>
        protected internal override void DrawGlyph([In] TPoint Location) {
            TRect ARect;
            if (this.HasGlyph()) {
                // The glyph box is fixed at 19 pixels wide, from Location.X-1 to Location.X+18.
                ARect = Elrevia.Vcl.Types.Unit.Rect((Location.X - 1), 0, (Location.X + 18), this.Height);
                if (((this.Selected && this.Enabled) 
                            || ((this.Selected && !this.MouseSelected) 
                            || this.IsChecked()))) {
                    // Offsets is indexed by whether the item has the menu's top edge (or bottom
                    // edge below), so the box is trimmed vertically only at those edges.
                    ARect.Top = (ARect.Top + Unit.Offsets[((this.Edges & TMenuEdges.ebTop) > 0 ? 1 : 0)]);
                    ARect.Bottom = (ARect.Bottom - Unit.Offsets[((this.Edges & TMenuEdges.ebBottom) > 0 ? 1 : 0)]);
                    if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                                == 0)) {
                        // Checked items use the second frame style. Transparent items use the
                        // second fill style together with all four border flags (15).
                        Elrevia.Vcl.Windows.Unit.DrawEdge(this.Canvas.Handle, ref ARect, ((uint)(Elrevia.Vcl.ActnCtrls.Unit.FrameStyle[(this.IsChecked() ? 1 : 0)])), 
                                ((uint)((Elrevia.Vcl.ActnCtrls.Unit.FillStyles[(this.Transparent ? 1 : 0)] 
                                    | 15))));
                    }
                    // Opaque items fill the box shrunk by one pixel so the edge stays visible.
                    // Unselected items get a pattern bitmap of the menu colour and its lightened
                    // form (19); selected items get the plain menu colour.
                    if (!this.Transparent) {
                        if (!this.Selected) {
                            this.Canvas.Brush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(this.Menu.ColorMap.MenuColor, 
                                    Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Menu.ColorMap.MenuColor, 19));
                        }
                        else {
                            this.Canvas.Brush.Color = this.Menu.ColorMap.MenuColor;
                        }
                        Elrevia.Vcl.Windows.Unit.InflateRect(ref ARect, -1, -1);
                        this.Canvas.FillRect(ARect);
                    }
                }
            }
            // A check mark with no box behind it, drawn 4 pixels right of and below Location.
            if ((!this.HasGlyph() && this.IsChecked())) {
                this.Canvas.Pen.Color = this.Menu.ColorMap.FontColor;
                Elrevia.Vcl.GraphUtil.Unit.DrawCheck(this.Canvas, Elrevia.Vcl.Types.Unit.Point((Location.X + 4), (Location.Y + 4)), 
                        2, true);
            }
            base.DrawGlyph(Location);
            // A visible action gets a check box in the fixed first column, from x = 1 to 18. It is
            // always drawn sunken, and the check mark sits at x = 6, one pixel below the vertical
            // centre.
            if (this.IsActionVisible()) {
                ARect = Elrevia.Vcl.Types.Unit.Rect(1, 0, 18, this.Height);
                ARect.Top = (ARect.Top + Unit.Offsets[((this.Edges & TMenuEdges.ebTop) > 0 ? 1 : 0)]);
                ARect.Bottom = (ARect.Bottom - Unit.Offsets[((this.Edges & TMenuEdges.ebBottom) > 0 ? 1 : 0)]);
                if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                            == 0)) {
                    // The check-box column always uses FrameStyle[1] and FillStyles[0], whatever
                    // the item's checked or transparent state.
                    Elrevia.Vcl.Windows.Unit.DrawEdge(this.Canvas.Handle, ref ARect, ((uint)(Elrevia.Vcl.ActnCtrls.Unit.FrameStyle[1])), 
                            ((uint)((Elrevia.Vcl.ActnCtrls.Unit.FillStyles[0] 
                                | 15))));
                }
                if (!this.Transparent) {
                    if (!this.Selected) {
                        this.Canvas.Brush.Bitmap = Elrevia.Vcl.Graphics.Unit.AllocPatternBitmap(this.Menu.ColorMap.MenuColor, 
                                Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Menu.ColorMap.MenuColor, 19));
                    }
                    else {
                        // Here selected items are filled with the lightened menu colour, not the
                        // plain menu colour that the glyph box uses.
                        this.Canvas.Brush.Color = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Menu.ColorMap.MenuColor, 
                                19);
                    }
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref ARect, -1, -1);
                    this.Canvas.FillRect(ARect);
                }
                // For an item 22 pixels high the mark is drawn at (6, 12).
                Elrevia.Vcl.GraphUtil.Unit.DrawCheck(this.Canvas, Elrevia.Vcl.Types.Unit.Point(6, ((this.Height / 2) + 1)), 
                        2, true);
            }
        }
        
        public TStandardAddRemoveItem(Component AOwner) : 
                base(AOwner) {
        }
    }
    
    public partial class TStandardCustomizePopup : TCustomizeActionToolBar {
        /// <summary>
        /// Defers entirely to the base, and returns its result and any changes to NewWidth and
        /// NewHeight unchanged.
        /// </summary>
        protected override bool CanAutoSize(ref int NewWidth, ref int NewHeight) {
            bool Result = base.CanAutoSize(ref NewWidth, ref NewHeight);
            return Result;
        }
        
        protected internal override void PositionPopup(TCustomActionBar AnOwner, TCustomActionControl ParentItem) {
            base.PositionPopup(AnOwner, ParentItem);
        }
        
        /// <summary>
        /// Paints only the border. The client area is clipped out of DC, and the window rectangle
        /// is converted to coordinates that start at (0, 0).
        /// </summary>
        protected override void NCPaint(uint DC) {
            TRect ARect;
            TRect BigARect;
            Elrevia.Vcl.Windows.Unit.GetClientRect(this.Handle, out BigARect);
            Elrevia.Vcl.Windows.Unit.GetWindowRect(this.Handle, out ARect);
            TPoint[] Corners = { ARect.TopLeft, ARect.BottomRight };
            // Maps the window's screen corners into client coordinates, so the window's top-left
            // becomes negative by the border width.
            Elrevia.Vcl.Windows.Unit.MapWindowPoints(0, this.Handle, Corners, 2);
            ARect.TopLeft = Corners[0];
            ARect.BottomRight = Corners[1];
            // Shifting the client rectangle by minus that top-left places it relative to the
            // window origin. For example, a 2-pixel border maps the top-left to (-2,-2), so the
            // client rectangle starts at (2,2).
            Elrevia.Vcl.Types.Unit.OffsetRect(ref BigARect, -ARect.Left, -ARect.Top);
            Elrevia.Vcl.Windows.Unit.ExcludeClipRect(DC, BigARect.Left, BigARect.Top, 
                    BigARect.Right, BigARect.Bottom);
            // After this, ARect runs from (0,0) to the window's width and height.
            Elrevia.Vcl.Types.Unit.OffsetRect(ref ARect, -ARect.Left, -ARect.Top);
            // The canvas's own handle is put back in finally, so the canvas draws to its usual DC
            // again even if a drawing call throws.
            uint OldDC = this.Canvas.Handle;
            try {
                this.Canvas.Handle = DC;
                this.Canvas.Pen.Width = 1;
                // Outer and then inner light lines run along the top and left. Outer and then
                // inner dark lines run along the right and bottom. The inner line of each pair
                // sits one pixel further in.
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
        
        public TStandardCustomizePopup(Component AOwner) : 
                base(AOwner) {
        }
    }
    
    public partial class TStandardButtonControl : TCustomButtonControl {
        private const int csDesigningFlag = 16;
        
        /// <summary>
        /// Outside the bit-16 state, pressed or checked buttons have their text moved one pixel
        /// down and right before the base draws it.
        /// </summary>
        protected internal override void DrawText(ref TRect ARect, ref uint Flags, string Text) {
            if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                        == 0)) {
                if (((this.FState == TButtonState.bsDown) 
                            || this.IsChecked())) {
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref ARect, 1, 1);
                }
            }
            // Button text always uses the font colour from the bar's colour map.
            this.Canvas.Font.Color = this.ActionBar.ColorMap.FontColor;
            base.DrawText(ref ARect, ref Flags, Text);
        }
        
        protected internal override void DrawGlyph([In] TPoint Location) {
            TPoint NewLocation = Location;
            if ((((int)TComponentHelper.get_ComponentState(this) & csDesigningFlag) 
                        == 0)) {
                // The glyph is shifted by the same one pixel as the text, so both move together
                // when the button is pressed.
                if (((this.FState == TButtonState.bsDown) 
                            || this.IsChecked())) {
                    NewLocation.X = (NewLocation.X + 1);
                    NewLocation.Y = (NewLocation.Y + 1);
                }
            }
            base.DrawGlyph(NewLocation);
        }
        
        /// <summary>
        /// After the base frame, adds an inner bevel when the button is down, not flat, under the
        /// mouse or checked. The top-left takes the inner highlight colour and the bottom-right the
        /// inner shadow, swapped when Down is true.
        /// </summary>
        protected internal override void DrawFrame(TRect ARect, bool Down) {
            // Index 0 holds the inner highlight colour and index 1 the inner shadow; Down picks
            // which one draws the top-left.
            Elrevia.Vcl.Graphics.TColor[] ClrArray = new Elrevia.Vcl.Graphics.TColor[2];
            base.DrawFrame(ARect, Down);
            if (((this.FState == TButtonState.bsDown) 
                        || (!this.Flat 
                        || (this.MouseInControl 
                        || this.IsChecked())))) {
                ClrArray[0] = this.ActionBar.ColorMap.FrameTopLeftInner;
                ClrArray[1] = this.ActionBar.ColorMap.FrameBottomRightInner;
                this.Canvas.Pen.Color = ClrArray[(Down ? 1 : 0)];
                // The one-pixel terms depend on Down. When not down, the top line starts at
                // Right-1 and the left line stops at Bottom-1. When down, the right line starts at
                // Top-1 and the bottom line stops at Left+1.
                this.Canvas.MoveTo((ARect.Right - (!Down ? 1 : 0)), ARect.Top);
                this.Canvas.LineTo(ARect.Left, ARect.Top);
                this.Canvas.LineTo(ARect.Left, (ARect.Bottom - (!Down ? 1 : 0)));
                this.Canvas.Pen.Color = ClrArray[(!Down ? 1 : 0)];
                this.Canvas.MoveTo((ARect.Right - 1), (ARect.Top - (Down ? 1 : 0)));
                this.Canvas.LineTo((ARect.Right - 1), (ARect.Bottom - 1));
                this.Canvas.LineTo((ARect.Left + (Down ? 1 : 0)), (ARect.Bottom - 1));
            }
        }
        
        public TStandardButtonControl(Component AOwner) : 
                base(AOwner) {
        }
    }
}
