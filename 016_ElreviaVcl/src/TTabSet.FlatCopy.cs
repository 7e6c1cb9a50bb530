/*
 * Implements a tab strip control that lays out string captions as tabs along one side (top,
 * bottom, left or right), paints them into an off-screen bitmap and copies that bitmap to the
 * screen. Each Paint first runs SetupTabPositions, which sizes the back buffer, places the
 * scroller and calls CalcTabPositions to fill TabPositions with pixel spans for the tabs starting
 * at FirstIndex. One of three painters then draws from those spans, and ItemAtPos, ItemRect and
 * the hint handler read the same spans. Vertical sides reuse the horizontal drawing code by
 * swapping X and Y in PaintLine, DrawLine, PaintEdge and ItemAtPos. Edge images, tab height and
 * the background pattern are cached and rebuilt by CreateEdgeParts and CreateBrushPattern when a
 * color, the font, the style, the side or the assigned image list changes, and every selection
 * change goes through SetTabIndex.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// State falls into two groups: layout (TabPositions, FFirstIndex, FVisibleTabs), which is
    /// recomputed on every paint, and cached graphics (FEdgeImageList, BrushBitmap, FTabHeight),
    /// which only property setters and the font and system-color messages rebuild.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Tabs")]
    public class TTabSet : TCustomControl
    {
        #region Fields

        /// <summary>
        /// Scratch list used only by CalcTabPositions in shrink-to-fit mode. It holds one
        /// TTabCoords per measured tab, is sorted with TabPosCompare and is then shrunk in place to
        /// find a common width cap.
        /// </summary>
        TList FSortedTabPositions;
        /// <summary>
        /// Caption list, created through the overridable CreateTabs and given a back link to this
        /// control in the constructor.
        /// </summary>
        TStrings FTabs;
        /// <summary>
        /// Pixel spans of the tabs currently laid out. Entry i describes tab FirstIndex + i, and
        /// StartPos is measured along the strip from the control's start edge. Painters, ItemAtPos,
        /// ItemRect and the hint handler all read this list, so it only matches the control after
        /// SetupTabPositions has run.
        /// </summary>
        TList TabPositions;
        /// <summary>
        /// Effective tab thickness across the strip. CreateEdgeParts derives it from the font, the
        /// image height or TabHeight, so it is not the same value as the TabHeight property.
        /// </summary>
        int FTabHeight;
        /// <summary>
        /// Child scroller created once in the constructor. Its Position maps directly to FirstIndex
        /// through ScrollClick.
        /// </summary>
        TScroller FScroller;
        /// <summary>
        /// Back buffer sized in SetupTabPositions. Every painter draws here, and Paint copies it to
        /// the screen in one call.
        /// </summary>
        TBitmap MemBitmap;
        /// <summary>
        /// Eight by eight background pattern built by CreateBrushPattern and used as the brush for
        /// the default painter's background fill.
        /// </summary>
        TBitmap BrushBitmap;
        /// <summary>
        /// Pre-rendered slanted edge images, added by CreateEdgeParts in the order the edge parts
        /// are painted. The list stays empty for the modern styles, which never call PaintEdge.
        /// </summary>
        TImageList FEdgeImageList;
        TColor FSelectedColor;
        TColor FUnselectedColor;
        TColor FBackgroundColor;
        bool FDitherBackground;
        bool FAutoScroll;
        /// <summary>
        /// Selected tab, or -1 for none. SetTabIndex keeps it within -1..Tabs.Count-1.
        /// </summary>
        int FTabIndex;
        /// <summary>
        /// Index of the tab drawn in the first slot. SetFirstIndex rejects any value outside
        /// 0..Tabs.Count-1.
        /// </summary>
        int FFirstIndex;
        /// <summary>
        /// Number of tabs CalcTabPositions placed on its last run. It can include one partial tab
        /// while the scroller is shown.
        /// </summary>
        int FVisibleTabs;
        /// <summary>
        /// Blank pixels before the first tab. The first tab's face starts at StartMargin +
        /// FEdgeWidth because its left edge image takes the gap in front of it.
        /// </summary>
        int FStartMargin;
        int FEndMargin;
        TTabPosition FTabPosition;
        TCustomImageList FImages;
        TChangeLink FImageChangeLink;
        TTabSetTabStyle FStyle;
        /// <summary>
        /// Backing value of the TabHeight property. It only becomes the drawn height while Style is
        /// tsOwnerDraw.
        /// </summary>
        int FOwnerDrawHeight;
        TTabChangeEvent FOnChange;
        TTabSetDrawTabEvent FOnDrawTab;
        TTabGetImageEvent FOnGetImageIndex;
        TMeasureTabEvent FOnMeasureTab;
        bool FShrinkToFit;
        /// <summary>
        /// Set automatically when Style becomes tsSoftTabs. While it is set, the row next to the
        /// strip is painted in the background color instead of a frame line, both in the edge
        /// images and in the default painter.
        /// </summary>
        bool FSoftTop;
        /// <summary>
        /// Width of the gap between neighbouring tabs, where the slanted edges are drawn. The
        /// constructor fixes it at 9, and every layout, painting and hit-test calculation uses it.
        /// </summary>
        int FEdgeWidth;
        /// <summary>
        /// Set by WMSize after it adjusts FirstIndex. The next SetupTabPositions call clears it,
        /// runs FixTabPos and lays the tabs out again.
        /// </summary>
        bool FDoFix;

        #endregion

        #region Constructors

        /// <summary>
        /// Forces the static constructor of the Tabs unit type to run before this class is used, so
        /// that unit's static state is ready before any tab set exists.
        /// </summary>
        static TTabSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Tabs).TypeHandle);
        }

        /// <summary>
        /// The order of steps matters. The position lists exist before the tab list, so layout code
        /// has somewhere to write. The bitmaps exist before CreateBrushPattern and CreateEdgeParts
        /// draw into them. The background color and dither flag are set before the pattern is
        /// built. CreateEdgeParts runs last because it reads the font, style, side and colors
        /// assigned above to derive FTabHeight.
        /// </summary>
        public TTabSet(Component AOwner) : base(AOwner)
        {
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
            Width = 185;
            Height = 21;
            TabPositions = new TList();
            FSortedTabPositions = new TList();
            FTabHeight = 20;
            FTabs = CreateTabs();
            ((TTabList)FTabs).Tabs = this;
            InitBitmaps();
            CreateScroller();
            // No tab is selected until captions are assigned; SetTabList then selects index 0.
            FTabIndex = -1;
            FFirstIndex = 0;
            FVisibleTabs = 0;
            FStartMargin = 5;
            FEndMargin = 5;
            FTabPosition = TTabPosition.tpBottom;
            FImageChangeLink = new TChangeLink();
            // The handler only repaints. SetImages registers the link with whichever image list is
            // assigned.
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
            FEdgeWidth = 9;
            FSelectedColor = Graphics.clBtnFace;
            FUnselectedColor = Graphics.clWindow;
            FBackgroundColor = Graphics.clBtnFace;
            FDitherBackground = true;
            CreateBrushPattern(BrushBitmap);
            FAutoScroll = true;
            FStyle = TTabSetTabStyle.tsStandard;
            FOwnerDrawHeight = 20;
            // The font is detached from the parent and reset to the default face and height with
            // no styles. This gives a known starting font for the tab height that CreateEdgeParts
            // derives from it.
            ParentFont = false;
            Font.Name = Graphics.DefFontData.Name;
            Font.Height = Graphics.DefFontData.Height;
            Font.Style = new TFontStyles();
            CreateEdgeParts();
        }

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. Each owned object is passed to
        /// FreeAndNil through a local object variable, because that call takes a ref object, and
        /// the result is cast back into the field. DoneBitmaps also releases the edge image list.
        /// The base class is disposed only after the control's own resources.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                object TabsObj = FTabs;
                SysUtils.FreeAndNil(ref TabsObj);
                FTabs = TabsObj as TStrings;
                object PositionsObj = TabPositions;
                SysUtils.FreeAndNil(ref PositionsObj);
                TabPositions = PositionsObj as TList;
                object SortedObj = FSortedTabPositions;
                SysUtils.FreeAndNil(ref SortedObj);
                FSortedTabPositions = SortedObj as TList;
                DoneBitmaps();
                object LinkObj = FImageChangeLink;
                SysUtils.FreeAndNil(ref LinkObj);
                FImageChangeLink = LinkObj as TChangeLink;
                base.Dispose();
                Disposed_ = true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shared by the four edge painters, which write coordinates as if the tabs were
        /// horizontal. For positions from tpLeft through tpRight, each point's X and Y are swapped
        /// in place before drawing, so one set of coordinates serves both orientations. For
        /// example, (3, 1) becomes (1, 3). Polygon selects a filled shape using the current brush
        /// rather than an open polyline.
        /// </summary>
        internal static void PaintLine([In] TTabSet Self, TCanvas Canvas, bool Polygon, params TPoint[] Points)
        {
            int tmp;
            if ((Self.FTabPosition >= TTabPosition.tpLeft) && (Self.FTabPosition <= TTabPosition.tpRight))
            {
                int PointCount = (Points != null) ? Points.Length : 0;
                for (int i = 0; i < PointCount; i++)
                {
                    tmp = Points[i].X;
                    Points[i].X = Points[i].Y;
                    Points[i].Y = tmp;
                }
            }
            if (Polygon)
            {
                Canvas.Polygon(Points);
                return;
            }
            Canvas.Polyline(Points);
        }

        /// <summary>
        /// Paints the slanted left side of an unselected tab into one edge bitmap that is
        /// FEdgeWidth wide. Y is the row where the tab meets the strip, YEnd is the tab's far row,
        /// and YMod steps one row from Y toward the tab; all three are set in CreateEdgeParts. A
        /// shadow line on row Y comes first, then a filled quadrilateral slanting from (3, Y+YMod)
        /// to (FEdgeWidth-1, YEnd). With FEdgeWidth 9 and bottom tabs its corners are (3,1), (8,H),
        /// (9,H) and (9,1).
        /// </summary>
        internal static void PaintUnselectedLeftEdge([In] ref TEdgePaintVariables a, [In] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Graphics.clBtnShadow;
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y));
            Canvas.Pen.Color = Self.UnselectedColor;
            Canvas.Brush.Color = Self.UnselectedColor;
            PaintLine(Self, Canvas, true, Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd),
                     Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.Y + a.YMod),
                     Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod));
            // With a soft top, row Y+YMod is repainted in the background color so no line
            // separates the tab from the strip, and only the slant and the far row are outlined.
            if (Self.SoftTop)
            {
                Canvas.Pen.Color = Self.BackgroundColor;
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(4, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y + a.YMod));
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = Graphics.clBtnShadow;
                }
                else
                {
                    Canvas.Pen.Color = Graphics.clWindowFrame;
                }
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd),
                         Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd));
                return;
            }
            // Without a soft top, the outline also runs along row Y+YMod across the whole edge
            // before turning down the slant, which closes the tab off from the strip. Soft tabs
            // use the shadow color for this outline; other styles use the frame color.
            if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
            {
                Canvas.Pen.Color = Graphics.clBtnShadow;
            }
            else
            {
                Canvas.Pen.Color = Graphics.clWindowFrame;
            }
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y + a.YMod),
                     Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd),
                     Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd));
        }

        /// <summary>
        /// Unlike the unselected edge, the fill starts on row Y itself rather than on Y+YMod, so
        /// the selected tab's face merges into the strip row instead of sitting beyond a line.
        /// </summary>
        internal static void PaintSelectedLeftEdge([In] ref TEdgePaintVariables a, [In] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Self.SelectedColor;
            Canvas.Brush.Color = Self.SelectedColor;
            PaintLine(Self, Canvas, true, Elrevia.Vcl.Units.Types.Point(3, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd),
                     Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.Y),
                     Elrevia.Vcl.Units.Types.Point(3, a.Y));
            Canvas.Pen.Color = Graphics.clBtnShadow;
            // Non-soft styles add a short shadow stub on row Y and a highlight along the slant,
            // then switch to the frame color for the outline. Soft tabs keep the shadow pen set
            // above.
            if (Self.FStyle != TTabSetTabStyle.tsSoftTabs)
            {
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y), Elrevia.Vcl.Units.Types.Point(4, a.Y));
                Canvas.Pen.Color = Graphics.clBtnHighlight;
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(4, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd + 1));
                Canvas.Pen.Color = Graphics.clWindowFrame;
            }
            // With a soft top only the slant is outlined. Otherwise the outline starts at x 0 on
            // row Y+YMod before following the slant.
            if (Self.SoftTop)
            {
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd),
                         Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd));
                return;
            }
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(3, a.Y + a.YMod), 
                Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.YEnd), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.YEnd));
        }

        /// <summary>
        /// Mirror image of the unselected left edge: the slant runs from (FEdgeWidth-3, Y+YMod) to
        /// x 1 and 0 on row YEnd. Several points use x -1 or FEdgeWidth+1, one pixel past the
        /// bitmap on either side. GDI lines leave out their end pixel, so ending one pixel past the
        /// border still paints the last column.
        /// </summary>
        internal static void PaintUnselectedRightEdge([In] ref TEdgePaintVariables a, [In] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Graphics.clBtnShadow;
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(-1, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y));
            Canvas.Pen.Color = Self.UnselectedColor;
            Canvas.Brush.Color = Self.UnselectedColor;
            PaintLine(Self, Canvas, true, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(1, a.YEnd),
                         Elrevia.Vcl.Units.Types.Point(0, a.YEnd), Elrevia.Vcl.Units.Types.Point(0, a.Y + a.YMod), 
                Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 3, a.Y + a.YMod));
            Canvas.Pen.Color = Graphics.clBtnShadow;
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(-1, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y));
            // The soft-top rule is the same as for the left edge: the row next to the strip takes
            // the background color, and only the slant and the far row are outlined.
            if (Self.SoftTop)
            {
                Canvas.Pen.Color = Self.BackgroundColor;
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 1, a.Y + a.YMod));
                if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
                {
                    Canvas.Pen.Color = Graphics.clBtnShadow;
                }
                else
                {
                    Canvas.Pen.Color = Graphics.clWindowFrame;
                }
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 2, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(2, a.YEnd),
                             Elrevia.Vcl.Units.Types.Point(-1, a.YEnd));
                return;
            }
            if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
            {
                Canvas.Pen.Color = Graphics.clBtnShadow;
            }
            else
            {
                Canvas.Pen.Color = Graphics.clWindowFrame;
            }
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(0, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y + a.YMod), 
                Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 2, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(2, a.YEnd), Elrevia.Vcl.Units.Types.Point(-1, a.YEnd));
        }

        /// <summary>
        /// Fills from row Y, like the selected left edge. The polygon closes at (FEdgeWidth+1, Y),
        /// so the face reaches the full width of the gap.
        /// </summary>
        internal static void PaintSelectedRightEdge([In] ref TEdgePaintVariables a, [In] TTabSet Self, TCanvas Canvas)
        {
            Canvas.Pen.Color = Self.SelectedColor;
            Canvas.Brush.Color = Self.SelectedColor;
            PaintLine(Self, Canvas, true, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(2, a.YEnd),
                       Elrevia.Vcl.Units.Types.Point(0, a.YEnd), Elrevia.Vcl.Units.Types.Point(0, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y));
            Canvas.Pen.Color = Graphics.clBtnShadow;
            // Soft tabs get only a short shadow stroke on row Y, drawn through the instance
            // DrawLine, which transposes coordinates itself. Other styles trace the shadow along
            // row Y, down the slant and across the far row, then switch to the frame color.
            if (Self.FStyle == TTabSetTabStyle.tsSoftTabs)
            {
                Self.DrawLine(Canvas, Self.FEdgeWidth + 1, a.Y, Self.FEdgeWidth - 2, a.Y);
            }
            else
            {
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth + 1, a.Y), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 3, a.Y),
                             Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 3, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(1, a.YEnd), 
                             Elrevia.Vcl.Units.Types.Point(-1, a.YEnd));
                Canvas.Pen.Color = Graphics.clWindowFrame;
            }
            // The last outline mirrors PaintSelectedLeftEdge: only the slant with a soft top,
            // otherwise starting from row Y+YMod.
            if (Self.SoftTop)
            {
                PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 2, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(2, a.YEnd),
                             Elrevia.Vcl.Units.Types.Point(-1, a.YEnd));
                return;
            }
            PaintLine(Self, Canvas, false, Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth, a.Y + a.YMod), Elrevia.Vcl.Units.Types.Point(Self.FEdgeWidth - 2, a.Y + a.YMod),
                         Elrevia.Vcl.Units.Types.Point(2, a.YEnd), Elrevia.Vcl.Units.Types.Point(-1, a.YEnd));
        }

        /// <summary>
        /// Returns the pixel position along the strip where the usable space ends. This is the
        /// control's length along the strip less EndMargin, and also less the scroller's footprint
        /// when AutoScroll is on and VisibleTabs is below Tabs.Count - 1. Example: width 185,
        /// EndMargin 5 and a scroller footprint of 40 give 140. FixTabPos passes this value as the
        /// start point of LeftMostPartialTab's backward walk.
        /// </summary>
        internal static int FirstTabInView([In] TTabSet Self)
        {
            int i;
            if ((Self.FTabPosition < TTabPosition.tpLeft))
            {
                i = Self.Width - Self.EndMargin;
            }
            else
            {
                i = Self.Height - Self.EndMargin;
            }
            if (Self.AutoScroll && (Self.FVisibleTabs < Self.Tabs.Count - 1))
            {
                i -= Self.ScrollerSize();
            }
            return i;
        }

        /// <summary>
        /// Walks back from tab Last, subtracting each tab's width plus FEdgeWidth from Start, to
        /// find the lowest index whose tabs up to Last all fit between Stop and Start. The loop
        /// stops on the first tab that crosses Stop without counting it, so the result is raised by
        /// one, or lands on 0 when all tabs fit. Example: Start 100, Stop 5, tabs 40 wide with edge
        /// 9. Start drops to 51, so tab 3 fits; it then drops to 2, below 5, so the result is 3.
        /// Without a handle, FFirstIndex is returned.
        /// </summary>
        internal static int LeftMostPartialTab([In] TTabSet Self, int Start, int Stop, TCanvas Canvas, int Last)
        {
            int result;
            if (Self.HandleAllocated())
            {
                result = Last;
                while ((Start >= Stop) && (result >= 0))
                {
                    int i = Self.ItemWidth(result) + Self.FEdgeWidth;
                    Start -= i;
                    if (Start >= Stop)
                    {
                        result--;
                    }
                }
                if ((Start < Stop) || (result < 0))
                {
                    result++;
                    return result;
                }
            }
            else
            {
                result = Self.FFirstIndex;
            }
            return result;
        }

        /// <summary>
        /// Walks forward from tab First, adding each width plus FEdgeWidth to Start, and returns
        /// the index just past the last tab whose end stays at or before Stop. With First 0 this
        /// equals the number of tabs that fit fully. Example: Start 14, Stop 180, tabs 50 wide with
        /// edge 9. The ends at 73 and 132 fit and 191 does not, so the result is 2. The walk also
        /// stops at Tabs.Count.
        /// </summary>
        internal static int RightMostPartialTab([In] TTabSet Self, int Start, int Stop, TCanvas Canvas, int First)
        {
            int result = First;
            while ((Start < Stop) && (result < Self.Tabs.Count))
            {
                Start += Self.ItemWidth(result) + Self.FEdgeWidth;
                if (Start <= Stop)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// The selected and unselected colors are painted into the cached edge images, so those
        /// images are rebuilt before the repaint.
        /// </summary>
        internal void SetSelectedColor(TColor Value)
        {
            if ((Value != FSelectedColor))
            {
                FSelectedColor = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        internal void SetUnselectedColor(TColor Value)
        {
            if ((Value != FUnselectedColor))
            {
                FUnselectedColor = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// The background color feeds both the dither pattern, which is filled with it, and the
        /// soft-top lines in the edge images, so both caches are rebuilt.
        /// </summary>
        internal void SetBackgroundColor(TColor Value)
        {
            if ((Value != FBackgroundColor))
            {
                FBackgroundColor = Value;
                CreateBrushPattern(BrushBitmap);
                CreateEdgeParts();
                MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the pattern depends on dithering, so the edge images are left unchanged.
        /// </summary>
        internal void SetDitherBackground(bool Value)
        {
            if ((Value != FDitherBackground))
            {
                FDitherBackground = Value;
                CreateBrushPattern(BrushBitmap);
                MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
                Invalidate();
            }
        }

        /// <summary>
        /// The scroller is hidden at once, both as a control and as a window. If AutoScroll is on
        /// and the tabs overflow, SetupTabPositions shows it again on the next paint.
        /// </summary>
        internal void SetAutoScroll(bool Value)
        {
            if ((Value != FAutoScroll))
            {
                FAutoScroll = Value;
                Scroller.Visible = false;
                Elrevia.Vcl.Units.Windows.ShowWindow(Scroller.Handle, 0);
                Invalidate();
            }
        }

        /// <summary>
        /// Margins are only read during layout, which runs on every paint, so a repaint is all a
        /// change needs. The same holds for EndMargin below.
        /// </summary>
        internal void SetStartMargin(int Value)
        {
            if ((Value != FStartMargin))
            {
                FStartMargin = Value;
                Invalidate();
            }
        }

        internal void SetEndMargin(int Value)
        {
            if ((Value != FEndMargin))
            {
                FEndMargin = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Values outside 0..Tabs.Count-1 are ignored rather than clamped. For example, when WMSize
        /// computes Tabs.Count minus 0, the first index stays where it was.
        /// </summary>
        internal void SetFirstIndex(int Value)
        {
            if (((Value >= 0) && (Value < Tabs.Count)))
            {
                FFirstIndex = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Loads the given strings into the existing list through Assign. FTabIndex is forced to -1
        /// first, so the TabIndex setter sees a change even when index 0 was already selected, and
        /// the OnChange veto and click run as they would for a user selection. If OnChange vetoes,
        /// the index stays -1. An empty list leaves nothing to select, so only a repaint is
        /// requested.
        /// </summary>
        internal void SetTabList(TStrings Value)
        {
            FTabs.Assign(Value);
            FTabIndex = -1;
            if ((FTabs.Count > 0))
            {
                TabIndex = 0;
                return;
            }
            Invalidate();
        }

        /// <summary>
        /// Choosing soft tabs also turns SoftTop on. The edge images are rebuilt because each style
        /// draws its outlines in different colors, and the modern styles need no edge images at
        /// all.
        /// </summary>
        internal void SetTabStyle(TTabSetTabStyle Value)
        {
            if ((Value != FStyle))
            {
                FStyle = Value;
                if ((FStyle == TTabSetTabStyle.tsSoftTabs))
                {
                    FSoftTop = true;
                }
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Stores into FOwnerDrawHeight, which becomes the effective tab height only while Style is
        /// tsOwnerDraw. If rebuilding the edge images throws, the old value is restored before the
        /// exception propagates, so the property does not keep a height that failed to build.
        /// </summary>
        internal void SetTabHeight(int Value)
        {
            if ((Value != FOwnerDrawHeight))
            {
                int tmpOldDrawWidth = FOwnerDrawHeight;
                try
                {
                    FOwnerDrawHeight = Value;
                    CreateEdgeParts();
                    Invalidate();
                }
                catch
                {
                    FOwnerDrawHeight = tmpOldDrawWidth;
                    throw;
                }
            }
        }

        /// <summary>
        /// After a resize, when tabs are not shrunk to fit and there are at least two, this
        /// measures how many tabs fit from index 0 and may move FirstIndex so that the last tabs
        /// fill the strip. Example: 6 tabs, 4 fitting and FVisibleTabs 3 give FirstIndex 2; if all
        /// 6 fit, FirstIndex becomes 0. FDoFix then asks the next layout pass to bring the selected
        /// tab back into view.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            if ((!FShrinkToFit && (Tabs.Count > 1)))
            {
                int Right;
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        // Right is the far end of the usable strip along its own axis: the width
                        // for horizontal sides and the height for vertical ones.
                        Right = Width - EndMargin;
                        break;

                    default:
                        Right = Height - EndMargin;
                        break;

                }
                int li = RightMostPartialTab(this, StartMargin + FEdgeWidth, Right, Canvas, 0);
                if ((FTabIndex == Tabs.Count) || (li > FVisibleTabs) || (li == Tabs.Count))
                {
                    FirstIndex = Tabs.Count - li;
                }
                FDoFix = true;
            }
            Invalidate();
        }

        /// <summary>
        /// Without themes, the message is answered with 0 and no erase is done; Paint then draws
        /// the whole back buffer over the client area. With themes, the inherited handler runs.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (Themes.ThemeServices().ThemesEnabled)
            {
                base.WMEraseBkgnd(ref Message);
                return;
            }
            Message.Result = 0;
        }

        /// <summary>
        /// Edge images and the dither pattern are drawn with system colors such as button shadow,
        /// highlight and window frame, so both are rebuilt when those colors change.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_SYSCOLORCHANGE)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            base.CMSysColorChange(ref Message);
            CreateEdgeParts();
            CreateBrushPattern(BrushBitmap);
            MemBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
        }

        /// <summary>
        /// CreateEdgeParts derives the tab height from the font's text height, so a font change
        /// resizes the tabs and their edge images. The control canvas also takes the new font
        /// because ItemWidth measures captions on it.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            Canvas.Font = Font;
            CreateEdgeParts();
            Invalidate();
        }

        /// <summary>
        /// Stamps cached edge images onto the back buffer at (X, Y), swapping the two coordinates
        /// for vertical sides. Indices 0 to 3 follow the order in which CreateEdgeParts added the
        /// parts. Where two tabs meet, two images are stamped at the same spot, the second over the
        /// first: a gap between two unselected tabs gets 1 then 3, a gap before the selected tab
        /// gets 3 then 0, and a gap after it gets 1 then 2.
        /// </summary>
        internal void PaintEdge(int X, int Y, int H, TEdgeType Edge)
        {
            int i;
            if ((FTabPosition >= TTabPosition.tpLeft) && (FTabPosition <= TTabPosition.tpRight))
            {
                i = X;
                X = Y;
                Y = i;
            }
            switch (Edge)
            {
                case TEdgeType.etFirstIsSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 0, true);
                    break;

                case TEdgeType.etLastIsSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 2, true);
                    break;

                case TEdgeType.etFirstNotSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
                    break;

                case TEdgeType.etLastNotSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
                    break;

                case TEdgeType.etNotSelToSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 0, true);
                    break;

                case TEdgeType.etSelToNotSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 2, true);
                    break;

                case TEdgeType.etNotSelToNotSel:
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 1, true);
                    FEdgeImageList.Draw(MemBitmap.Canvas, X, Y, 3, true);
                    break;

            }
        }

        /// <summary>
        /// Builds the background brush for the default painter: an eight by eight bitmap filled
        /// with BackgroundColor. When dithering is on, every pixel whose X and Y have the same
        /// parity is set to white, giving a checkerboard of 32 white pixels such as (0,0), (1,1)
        /// and (0,2). It runs at construction and when the background color, the dithering or the
        /// system colors change.
        /// </summary>
        internal void CreateBrushPattern(TBitmap Bitmap)
        {
            int Y;
            int X;
            Bitmap.Width = 8;
            Bitmap.Height = 8;
            TCanvas Canvas = Bitmap.Canvas;
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Brush.Color = FBackgroundColor;
            Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, Width, Height));
            if (FDitherBackground)
            {
                Y = 0;
                do
                {
                    X = 0;
                    do
                    {
                        if ((Y % 2) == (X % 2))
                        {
                            Canvas[X, Y] = Graphics.clWhite;
                        }
                        X++;
                    } while (X != 8);
                    Y++;
                } while (Y != 8);
            }
        }

        /// <summary>
        /// Lays out tabs from index First between pixel positions AStart and AStop, fills
        /// TabPositions and returns how many tabs were placed. Each tab takes ItemWidth plus
        /// FEdgeWidth. With FullTabs true, a tab whose end passes AStop is left out; with FullTabs
        /// false, it is kept as a partial last tab. Example: AStart 14, AStop 150, widths 50 with
        /// edge 9. Tabs start at 14 and 73, and the third would end at 191, so 2 are placed, or 3
        /// with FullTabs false.
        /// </summary>
        internal int CalcTabPositions([In] int AStart, [In] int AStop, TCanvas Canvas, int First, bool FullTabs)
        {
            int result;
            TTabCoords rec;
            TTabCoords rec1;
            // Both lists are emptied first, so the result describes only this call.
            TabPositions.Count = 0;
            FSortedTabPositions.Clear();
            int Overflow;
            int AIStart = AStart;
            int j = First;
            while ((AIStart < AStop) && (j < Tabs.Count))
            {
                rec.StartPos = (ushort) AIStart;
                rec.Size = (ushort) ItemWidth(j);
                AIStart += rec.Size + FEdgeWidth;
                if ((AIStart <= AStop) || !FullTabs)
                {
                    TabPositions.Add(rec);
                    j++;
                }
                // Every measured tab also goes into the sorted list, including one that did not
                // fit and was not counted.
                FSortedTabPositions.Add(rec);
            }
            // Shrink to fit: when some tabs did not fit, the tabs after j are measured as well,
            // and Overflow becomes how far the full row runs past AStop.
            if (FShrinkToFit && (j < Tabs.Count))
            {
                j++;
                for (; j < Tabs.Count; j++)
                {
                    rec.StartPos = (ushort) AIStart;
                    rec.Size = (ushort) ItemWidth(j);
                    AIStart += rec.Size + FEdgeWidth;
                    FSortedTabPositions.Add(rec);
                }
                Overflow = AIStart - AStop;
                // The sorted list is then shrunk in rounds. Each round takes the run of equal
                // sizes at the head of the list. Its step is the size gap to the first entry that
                // differs, capped at Overflow, or all of Overflow when every size is equal. The
                // step is split across the run, at least one pixel per tab, until Overflow is used
                // up. Example: head sizes 80, 80, then 50, with Overflow 40. The step is 30, so
                // each 80 drops to 65 and Overflow becomes 10; the next round brings both to 60.
                FSortedTabPositions.Sort(new TListSortCompare(Elrevia.Vcl.Units.Tabs.TabPosCompare));
                while ((Overflow > 0) && (FSortedTabPositions.Count > 0))
                {
                    rec = (TTabCoords) FSortedTabPositions[0];
                    int Shrink = Overflow;
                    int Count = 1;
                    for (int i = 1; i < FSortedTabPositions.Count; i++)
                    {
                        rec1 = (TTabCoords) FSortedTabPositions[i];
                        if ((rec.Size != rec1.Size))
                        {
                            Shrink = System.Math.Min(rec.Size - rec1.Size, Overflow);
                            break;
                        }
                        Count++;
                    }
                    int ExtraPixels = System.Math.Max(1, Shrink / Count);
                    for (int i = 0; i < Count; i++)
                    {
                        rec = (TTabCoords) FSortedTabPositions[i];
                        rec.Size = (ushort) ((int) rec.Size - ExtraPixels);
                        FSortedTabPositions[i] = rec;
                        Overflow -= ExtraPixels;
                        if ((Overflow <= 0))
                        {
                            break;
                        }
                    }
                }
                // The head entry's size is now the width cap. Layout is redone from First with
                // each tab clipped to that cap, and only tabs that fit completely are kept.
                if ((FSortedTabPositions.Count > 0))
                {
                    rec1 = (TTabCoords) FSortedTabPositions[0];
                    int MaxItemWidth = rec1.Size;
                    TabPositions.Clear();
                    AIStart = AStart;
                    j = First;
                    while ((AIStart < AStop) && (j < Tabs.Count))
                    {
                        rec.StartPos = (ushort) AIStart;
                        int Item = System.Math.Min(ItemWidth(j), MaxItemWidth);
                        rec.Size = (ushort) Item;
                        AIStart += rec.Size + FEdgeWidth;
                        if ((AIStart <= AStop))
                        {
                            TabPositions.Add(rec);
                            j++;
                        }
                    }
                }
            }
            // The count of placed tabs becomes FVisibleTabs in SetupTabPositions.
            result = j - First;
            return result;
        }

        /// <summary>
        /// Creates the child scroller hidden and with an empty range. SetupTabPositions later
        /// positions it, sets its range and shows it when tabs overflow, and a click on it moves
        /// FirstIndex to its Position.
        /// </summary>
        internal void CreateScroller()
        {
            FScroller = new TScroller(this);
            TScroller Scroller = FScroller;
            Scroller.Parent = this;
            Scroller.Top = 3;
            Scroller.Min = 0;
            Scroller.Max = 0;
            Scroller.Position = 0;
            Scroller.Visible = false;
            Scroller.set_OnClick(new TNotifyEvent(ScrollClick));
        }

        internal void InitBitmaps()
        {
            MemBitmap = new TBitmap();
            BrushBitmap = new TBitmap();
        }

        /// <summary>
        /// Releases both bitmaps and the edge image list; Dispose is its only caller.
        /// </summary>
        internal void DoneBitmaps()
        {
            MemBitmap.Free();
            BrushBitmap.Free();
            FEdgeImageList.Free();
        }

        /// <summary>
        /// Derives FTabHeight and rebuilds the edge image list. The height is TabHeight for
        /// owner-draw tabs; otherwise it is the height of a "T" in the current font plus 4, raised
        /// to the image height plus 4 when the images are taller. Example: a text height of 13
        /// gives 17, and a 16-pixel image list raises that to 20. Each edge image is FEdgeWidth
        /// along the strip by FTabHeight across it, swapped for vertical sides.
        /// </summary>
        internal void CreateEdgeParts()
        {
            MemBitmap.Canvas.Font = Font;
            int AOldTabHeight = FTabHeight;
            TImageList ImageList;
            TColor MaskColor;
            TEdgePaintVariables PaintVars;
            int X;
            int Y;
            int H;
            try
            {
                if ((FStyle == TTabSetTabStyle.tsOwnerDraw))
                {
                    FTabHeight = FOwnerDrawHeight;
                }
                else
                {
                    FTabHeight = MemBitmap.Canvas.TextHeight("T") + 4;
                    if (((object)FImages != null) && (FTabHeight < FImages.Height + 4))
                    {
                        FTabHeight = FImages.Height + 4;
                    }
                }
                // H is the index of the tab's last row, one less than its height.
                H = FTabHeight - 1;
                if ((FTabPosition < TTabPosition.tpLeft))
                {
                    X = FEdgeWidth;
                    Y = FTabHeight;
                }
                else
                {
                    X = FTabHeight;
                    Y = FEdgeWidth;
                }
                ImageList = new TImageList(X, Y, TImageListType.iltColor8Bit);
            }
            catch
            {
                // If anything fails before the new image list exists, FTabHeight is put back, so
                // the height and the existing edge images still agree.
                FTabHeight = AOldTabHeight;
                throw;
            }
            // The old image list is released only after its replacement has been created.
            FEdgeImageList.Free();
            FEdgeImageList = ImageList;
            // Only the classic styles, those ordered before tsModernTabs, use edge images. For the
            // modern styles the new list is left empty.
            if ((FStyle < TTabSetTabStyle.tsModernTabs))
            {
                TBitmap tmpBitmap = new TBitmap();
                try
                {
                    tmpBitmap.Width = X;
                    tmpBitmap.Height = Y;
                    // Each part is painted on a bitmap first filled with olive, and AddMasked
                    // treats that color as transparent, so only the drawn edge pixels are kept.
                    MaskColor = Graphics.clOlive;
                    // Row settings for the edge painters. For bottom and right tabs the strip row
                    // is 0 and the tab extends toward higher rows up to H. For top and left tabs
                    // the strip row is H and the tab extends toward row 0.
                    if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
                    {
                        PaintVars.Y = 0;
                        PaintVars.YMod = 1;
                        PaintVars.YEnd = H;
                    }
                    else
                    {
                        PaintVars.Y = H;
                        PaintVars.YMod = -1;
                        PaintVars.YEnd = 0;
                    }
                    // The parts are painted and added in enum order from epSelectedLeft to
                    // epUnselectedRight, which fixes the image indices that PaintEdge uses.
                    TEdgePart part = TEdgePart.epSelectedLeft;
                    do
                    {
                        TCanvas tmpCanvas = tmpBitmap.Canvas;
                        tmpCanvas.Brush.Color = MaskColor;
                        tmpCanvas.Brush.Style = TBrushStyle.bsSolid;
                        tmpCanvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, X, Y));
                        switch (part)
                        {
                            case TEdgePart.epSelectedLeft:
                                PaintSelectedLeftEdge(ref PaintVars, this, tmpBitmap.Canvas);
                                break;

                            case TEdgePart.epUnselectedLeft:
                                PaintUnselectedLeftEdge(ref PaintVars, this, tmpBitmap.Canvas);
                                break;

                            case TEdgePart.epSelectedRight:
                                PaintSelectedRightEdge(ref PaintVars, this, tmpBitmap.Canvas);
                                break;

                            case TEdgePart.epUnselectedRight:
                                PaintUnselectedRightEdge(ref PaintVars, this, tmpBitmap.Canvas);
                                break;

                        }
                        FEdgeImageList.AddMasked(tmpBitmap, MaskColor);
                        part++;
                    } while (part <= TEdgePart.epUnselectedRight);
                }
                finally
                {
                    tmpBitmap.Free();
                }
            }
        }

        /// <summary>
        /// Moves FFirstIndex so the selected tab is in view, after a selection change or a resize.
        /// When the selected tab is at or past the last visible slot, LeftMostPartialTab walks back
        /// from it to find the lowest first index that still lets the selected tab end inside the
        /// usable strip. That index is raised by one if the selected tab would still fall past the
        /// last slot. When the selected tab lies before the first slot, it becomes the first.
        /// Nothing changes in shrink-to-fit mode or with no tabs.
        /// </summary>
        internal void FixTabPos()
        {
            if ((!FShrinkToFit && (Tabs.Count > 0)))
            {
                // Layout is refreshed first when tabs overflow, so FVisibleTabs matches the
                // current size.
                if ((FVisibleTabs < Tabs.Count))
                {
                    SetupTabPositions();
                }
                // Example: FFirstIndex 2 and 4 visible tabs put the last slot at tab 5, so
                // selecting tab 7 recomputes the first index.
                int LastVertTab = FFirstIndex + FVisibleTabs - 1;
                if ((LastVertTab > 0) && (FTabIndex >= LastVertTab))
                {
                    FFirstIndex = LeftMostPartialTab(this, FirstTabInView(this), StartMargin, Canvas, FTabIndex);
                    LastVertTab = FFirstIndex + FVisibleTabs - 1;
                    if ((FTabIndex > LastVertTab))
                    {
                        FFirstIndex++;
                    }
                }
                else if (((FTabIndex >= 0) && (FTabIndex < FFirstIndex)))
                {
                    FFirstIndex = FTabIndex;
                }
            }
        }

        /// <summary>
        /// Answers every dialog-code query with the same fixed value, without calling the inherited
        /// handler.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Messages.WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref TWMNoParams Message)
        {
            Message.Result = 4;
        }

        /// <summary>
        /// Handles accelerator keys. The first tab whose caption has the pressed character as its
        /// accelerator is selected and the message is marked handled, even when that tab was
        /// already selected. When no caption matches, the inherited handler gets the key.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Units.Controls.CM_DIALOGCHAR)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            for (int i = 0; i < FTabs.Count; i++)
            {
                if (Forms.IsAccel(Message.CharCode, FTabs[i]))
                {
                    Message.Result = 1;
                    if ((FTabIndex == i))
                    {
                        return;
                    }
                    SetTabIndex(i);
                    return;
                }
            }
            base.CMDialogChar(ref Message);
        }

        /// <summary>
        /// Keeps the first visible tab in step with the scroller; SetFirstIndex ignores positions
        /// past the last tab.
        /// </summary>
        internal void ScrollClick(object Sender)
        {
            FirstIndex = (Sender as TScroller).Position;
        }

        /// <summary>
        /// SoftTop changes which colors the edge painters use next to the strip, so the edge images
        /// are rebuilt.
        /// </summary>
        internal void SetSoftTop([In] bool Value)
        {
            if ((Value != SoftTop))
            {
                FSoftTop = Value;
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Moves the change link from the old image list to the new one, so only the current list
        /// triggers repaints. It also asks the new list for a free notification, so Notification
        /// can clear Images before that list is destroyed. The edge images are rebuilt because the
        /// image height can raise FTabHeight.
        /// </summary>
        internal void SetImages([In] TCustomImageList Value)
        {
            if (!object.ReferenceEquals(Images, Value))
            {
                if (((object)Images != null))
                {
                    Images.UnRegisterChanges(FImageChangeLink);
                }
                FImages = Value;
                if (((object)Images != null))
                {
                    Images.RegisterChanges(FImageChangeLink);
                    Images.FreeNotification(this);
                }
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Length the scroller takes along the strip, plus a 4-pixel gap. This amount is subtracted
        /// from the tab area whenever the scroller is shown.
        /// </summary>
        internal int ScrollerSize()
        {
            int result;
            switch (FTabPosition)
            {
                case TTabPosition.tpTop:
                case TTabPosition.tpBottom:
                    result = Scroller.Width + 4;
                    return result;

                default:
                    result = Scroller.Height + 4;
                    return result;

            }
        }

        internal void SetShrinkToFit([In] bool Value)
        {
            if ((FShrinkToFit != Value))
            {
                FShrinkToFit = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// A new side changes three things: the text rotation on both the screen canvas and the
        /// back buffer, the scroller's direction, and the shape of the edge images. All three are
        /// updated before the repaint.
        /// </summary>
        internal void SetTabPosition([In] TTabPosition Value)
        {
            if ((FTabPosition != Value))
            {
                FTabPosition = Value;
                SetFontOrientation(Canvas);
                SetFontOrientation(MemBitmap.Canvas);
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        FScroller.ScrollOrientation = TScrollOrientation.soLeftRight;
                        break;

                    default:
                        FScroller.ScrollOrientation = TScrollOrientation.soUpDown;
                        break;

                }
                CreateEdgeParts();
                Invalidate();
            }
        }

        /// <summary>
        /// Vertical tabs rotate caption text, with a different angle for each side; horizontal tabs
        /// use no rotation.
        /// </summary>
        internal void SetFontOrientation(TCanvas ACanvas)
        {
            if ((FTabPosition == TTabPosition.tpRight))
            {
                ACanvas.Font.Orientation = 2700;
                return;
            }
            if ((FTabPosition == TTabPosition.tpLeft))
            {
                ACanvas.Font.Orientation = 900;
                return;
            }
            ACanvas.Font.Orientation = 0;
        }

        /// <summary>
        /// Draws one straight line in strip coordinates and transposes both endpoints for vertical
        /// sides, as PaintLine does for point lists. The painters use it so one set of coordinates
        /// covers all four sides.
        /// </summary>
        internal void DrawLine(TCanvas Canvas, int FromX, int FromY, int ToX, int ToY)
        {
            int i;
            if ((FTabPosition >= TTabPosition.tpLeft) && (FTabPosition <= TTabPosition.tpRight))
            {
                i = FromX;
                FromX = FromY;
                FromY = i;
                i = ToX;
                ToX = ToY;
                ToY = i;
            }
            Canvas.MoveTo(FromX, FromY);
            Canvas.LineTo(ToX, ToY);
        }

        /// <summary>
        /// Any change inside the assigned image list only triggers a repaint; tab height is not
        /// recomputed here.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            Invalidate();
        }

        /// <summary>
        /// Paints the classic styles into the back buffer using strip coordinates. Y1 is the first
        /// row of the tab band, Y is the base row the tabs meet, YMod steps from Y toward the tabs,
        /// and BaseY is the row just past the tabs' far side. Example: bottom tabs with FTabHeight
        /// 17 give Y1 0, Y 0, YMod 1 and BaseY 17. Top tabs in a 21-pixel client give Y1 4, Y 20,
        /// YMod -1 and BaseY 3.
        /// </summary>
        internal void DoDefaultPainting()
        {
            bool Selected;
            int Y;
            int Y1;
            int BaseY;
            int YMod;
            int LineLength;
            TTabCoords coords;
            TEdgeType Right;
            TEdgeType LeftCorner;
            bool IsFirst;
            bool IsLast;
            bool PrevSelected;
            TRect Rect;
            string St;
            int TabImageIndex;
            TCanvas Canvas;
            int EllipsisWidth;
            TCanvas tmpCanvas;
            TCanvas tmpCanvas1;
            if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
            {
                Y1 = 0;
                Y = 0;
                BaseY = FTabHeight;
                YMod = 1;
            }
            else if ((FTabPosition == TTabPosition.tpTop))
            {
                Y1 = ClientHeight - FTabHeight;
                Y = ClientHeight - 1;
                YMod = -1;
                BaseY = Y1 - 1;
            }
            else
            {
                Y1 = ClientWidth - FTabHeight;
                Y = ClientWidth - 1;
                YMod = -1;
                BaseY = Y1 - 1;
            }
            // LineLength is the back buffer's extent along the strip.
            switch (FTabPosition)
            {
                case TTabPosition.tpTop:
                case TTabPosition.tpBottom:
                    LineLength = MemBitmap.Width;
                    break;

                default:
                    LineLength = MemBitmap.Height;
                    break;

            }
            Canvas = MemBitmap.Canvas;
            Canvas.Brush.Bitmap = BrushBitmap;
            // Normally the brush pattern makes FillRect paint the dithered background. With themes
            // on and ParentBackground set, the control instead sends itself a message carrying the
            // back buffer's canvas handle and leaves the fill to that message's handler.
            if ((Themes.ThemeServices().ThemesEnabled && ParentBackground))
            {
                Perform(20, (int) ((MemBitmap.Canvas.Handle)), 0);
            }
            else
            {
                Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, MemBitmap.Width, MemBitmap.Height));
            }
            // Two base lines run the full length: shadow on row Y and, unless SoftTop is set, the
            // frame color on the next row toward the tabs. The selected tab's face later paints
            // over both rows, while unselected tabs draw them again.
            Canvas.Pen.Width = 1;
            Canvas.Pen.Color = Graphics.clBtnShadow;
            DrawLine(MemBitmap.Canvas, 0, Y, LineLength + 1, Y);
            if (!FSoftTop)
            {
                Canvas.Pen.Color = Graphics.clWindowFrame;
                DrawLine(MemBitmap.Canvas, 0, Y + YMod, LineLength + 1, Y + YMod);
            }
            // Text is drawn only when the text area is at least as wide as "X..." or the whole
            // caption fits, so a tab too narrow even for an ellipsis shows no caption.
            EllipsisWidth = Canvas.TextWidth("X...");
            for (int i = 0; i < TabPositions.Count; i++)
            {
                coords = (TTabCoords) TabPositions[i];
                IsFirst = i == 0;
                // IsLast compares against VisibleTabs, so only the last laid-out tab gets a right
                // edge image. The gap after every other tab is painted as the next tab's left
                // corner, because that corner sits exactly FEdgeWidth before the next tab's start.
                IsLast = i == VisibleTabs - 1;
                Selected = i + FirstIndex == TabIndex;
                PrevSelected = i + FirstIndex - 1 == TabIndex;
                Right = TEdgeType.etNone;
                if (IsLast)
                {
                    if (Selected)
                    {
                        Right = TEdgeType.etLastIsSel;
                    }
                    else
                    {
                        Right = TEdgeType.etLastNotSel;
                    }
                }
                // The left corner covers the gap in front of this tab and depends on both
                // neighbours. The first tab uses a single edge, while later gaps combine the
                // previous tab's selection state with this tab's.
                if (IsFirst)
                {
                    if (Selected)
                    {
                        LeftCorner = TEdgeType.etFirstIsSel;
                    }
                    else
                    {
                        LeftCorner = TEdgeType.etFirstNotSel;
                    }
                }
                else if (PrevSelected)
                {
                    LeftCorner = TEdgeType.etSelToNotSel;
                }
                else if (Selected)
                {
                    LeftCorner = TEdgeType.etNotSelToSel;
                }
                else
                {
                    LeftCorner = TEdgeType.etNotSelToNotSel;
                }
                if ((LeftCorner != TEdgeType.etNone))
                {
                    PaintEdge(coords.StartPos - FEdgeWidth, Y1, FTabHeight - 1, LeftCorner);
                }
                // Rect is the tab's face, transposed for vertical sides.
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        Rect = Elrevia.Vcl.Units.Types.Rect((int) coords.StartPos, Y1, coords.StartPos + coords.Size, Y1 + FTabHeight);
                        break;

                    default:
                        Rect = Elrevia.Vcl.Units.Types.Rect(Y1, (int) coords.StartPos, Y1 + FTabHeight, coords.StartPos + coords.Size);
                        break;

                }
                if ((Selected))
                {
                    MemBitmap.Canvas.Brush.Color = SelectedColor;
                }
                else
                {
                    MemBitmap.Canvas.Brush.Color = UnselectedColor;
                }
                MemBitmap.Canvas.FillRect(Rect);
                // Owner-draw tabs pass the filled face to DrawTab and get no built-in image or
                // caption.
                if ((FStyle == TTabSetTabStyle.tsOwnerDraw))
                {
                    DrawTab(MemBitmap.Canvas, Rect, i + FirstIndex, Selected);
                }
                else
                {
                    // For built-in drawing the face is inset before images and text go in. On
                    // vertical sides the rectangle is rebuilt as the tab's size along the strip by
                    // FTabHeight across it, shifted by the text height on the right side and by
                    // the tab's size on the left side.
                    tmpCanvas1 = MemBitmap.Canvas;
                    switch (FTabPosition)
                    {
                        case TTabPosition.tpTop:
                        case TTabPosition.tpBottom:
                            Rect.Top = Rect.Top + 2;
                            Rect.Left = Rect.Left + 1;
                            Rect.Right = Rect.Right + 1;
                            break;

                        default:
                            if ((FTabPosition == TTabPosition.tpRight))
                            {
                                Rect.Left = Rect.Left + (1 + tmpCanvas1.TextHeight("X"));
                            }
                            else
                            {
                                Rect.Left = Rect.Left + 2;
                                Rect.Top = Rect.Top + coords.Size;
                            }
                            Rect.Right = Rect.Left + coords.Size;
                            Rect.Bottom = Rect.Top + FTabHeight;
                            break;

                    }
                    // An image is drawn only when GetImageIndex returns an index inside the image
                    // list, and the text area then moves past the image.
                    if (((object)FImages != null))
                    {
                        TabImageIndex = GetImageIndex(i + FirstIndex);
                        if ((TabImageIndex > -1) && (TabImageIndex < FImages.Count))
                        {
                            switch (FTabPosition)
                            {
                                case TTabPosition.tpTop:
                                case TTabPosition.tpBottom:
                                    FImages.Draw(MemBitmap.Canvas, Rect.Left, Rect.Top, TabImageIndex, true);
                                    Rect.Left = Rect.Left + (2 + FImages.Width);
                                    Rect.Top = Rect.Top + 2;
                                    break;

                                default:
                                    if ((FTabPosition == TTabPosition.tpRight))
                                    {
                                        FImages.Draw(MemBitmap.Canvas, Rect.Left - tmpCanvas1.TextHeight("X"), Rect.Top, TabImageIndex, true);
                                        Rect.Top = Rect.Top + (2 + FImages.Height);
                                        Rect.Right = Rect.Right - FImages.Height;
                                        Rect.Left = Rect.Left + 2;
                                    }
                                    else
                                    {
                                        FImages.Draw(MemBitmap.Canvas, Rect.Left, Rect.Top - FImages.Height, TabImageIndex, true);
                                        Rect.Top = Rect.Top - (2 + FImages.Height);
                                        Rect.Right = Rect.Right - FImages.Height;
                                        Rect.Left = Rect.Left + 2;
                                    }
                                    break;

                            }
                        }
                    }
                    // The caption comes from the absolute index FirstIndex + i, while coords came
                    // from slot i.
                    St = Tabs[i + FirstIndex];
                    if ((((Rect.Right - Rect.Left >= EllipsisWidth)) || (tmpCanvas1.TextWidth(St) <= Rect.Right - Rect.Left)))
                    {
                        tmpCanvas1.TextRect(ref Rect, ref St, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                    }
                }
                // Only the last visible tab reaches this, so its right edge is drawn right after
                // its face.
                if ((Right != TEdgeType.etNone))
                {
                    PaintEdge(coords.StartPos + coords.Size, Y1, FTabHeight - 1, Right);
                }
                tmpCanvas = MemBitmap.Canvas;
                if ((FStyle == TTabSetTabStyle.tsSoftTabs))
                {
                    tmpCanvas.Pen.Color = Graphics.clBtnShadow;
                }
                else
                {
                    tmpCanvas.Pen.Color = Graphics.clWindowFrame;
                }
                // Outlines the tab's row farthest from the strip, BaseY - YMod: row 16 for bottom
                // tabs 17 high.
                DrawLine(MemBitmap.Canvas, coords.StartPos, BaseY - YMod, coords.StartPos + coords.Size, BaseY - YMod);
                // For unselected tabs the two base rows are drawn again over the face, which keeps
                // the tab closed off from the strip. The selected tab skips this, so its face
                // stays joined to the strip. With SoftTop the inner row takes the background color
                // instead of the frame color.
                if (!Selected)
                {
                    if (SoftTop)
                    {
                        tmpCanvas.Pen.Color = BackgroundColor;
                    }
                    else
                    {
                        tmpCanvas.Pen.Color = Graphics.clWindowFrame;
                    }
                    DrawLine(MemBitmap.Canvas, coords.StartPos, Y + YMod, coords.StartPos + coords.Size, Y + YMod);
                    tmpCanvas.Pen.Color = Graphics.clBtnShadow;
                    DrawLine(MemBitmap.Canvas, coords.StartPos, Y, coords.StartPos + coords.Size + 1, Y);
                }
            }
        }

        /// <summary>
        /// Paints the tsModernTabs style into the back buffer without edge images. The buffer is
        /// filled with a lightened button face and bordered in BackgroundColor, and two lines mark
        /// the strip. The selected tab gets a framed face; an unselected tab gets a short shadow
        /// separator on its right. HalfEdge places borders near the middle of each gap: with
        /// FEdgeWidth 9 it is 4, so a tab starting at 14 has its left border at x 11.
        /// </summary>
        internal void DoModernPainting()
        {
            int HalfEdge;
            int LineY;
            TCanvas tmpCanvas;
            int Y;
            TTabCoords TabList;
            bool Selected;
            bool NextSelected;
            TRect Rect;
            string St;
            int TabImageIndex;
            bool HasImage;
            int EllipsisWidth;
            int LineLength;
            TCanvas tmpCanvas1;
            // Y is the tab band's first row and LineY the strip line. Bottom and right tabs start
            // two rows in from the control's edge; top and left tabs end two rows in from the far
            // edge.
            if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
            {
                Y = 2;
                LineY = 1;
            }
            else if ((FTabPosition == TTabPosition.tpTop))
            {
                Y = ClientHeight - FTabHeight - 2;
                LineY = ClientHeight - 2;
            }
            else
            {
                Y = ClientWidth - FTabHeight - 2;
                LineY = ClientWidth - 2;
            }
            switch (FTabPosition)
            {
                case TTabPosition.tpTop:
                case TTabPosition.tpBottom:
                    LineLength = MemBitmap.Width;
                    break;

                default:
                    LineLength = MemBitmap.Height;
                    break;

            }
            tmpCanvas1 = MemBitmap.Canvas;
            tmpCanvas1.Brush.Color = GraphUtil.GetHighLightColor(Graphics.clBtnFace, 33);
            tmpCanvas1.Pen.Width = 1;
            tmpCanvas1.Pen.Color = BackgroundColor;
            tmpCanvas1.Rectangle(Elrevia.Vcl.Units.Types.Rect(0, 0, MemBitmap.Width, MemBitmap.Height));
            // The first strip line uses the BackgroundColor pen set for the border. The second
            // line, in the frame color, is one row nearer the tabs.
            DrawLine(MemBitmap.Canvas, 0, LineY, LineLength, LineY);
            if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
            {
                LineY++;
            }
            else
            {
                LineY--;
            }
            tmpCanvas1.Pen.Color = Graphics.clWindowFrame;
            DrawLine(MemBitmap.Canvas, 0, LineY, LineLength, LineY);
            EllipsisWidth = tmpCanvas1.TextWidth("X...");
            HalfEdge = FEdgeWidth / 2;
            for (int i = 0; i < TabPositions.Count; i++)
            {
                TabList = (TTabCoords) TabPositions[i];
                Selected = i + FirstIndex == TabIndex;
                NextSelected = i + FirstIndex + 1 == TabIndex;
                if ((Selected))
                {
                    // The selected tab is framed on both sides and along its far row, with a
                    // highlight line just inside its left border, and its inside is then filled
                    // with SelectedColor after a one-pixel shift that depends on the side.
                    MemBitmap.Canvas.Pen.Color = Graphics.clWindowFrame;
                    DrawLine(MemBitmap.Canvas, (TabList.StartPos - HalfEdge) + 1, Y, (TabList.StartPos - HalfEdge) + 1, Y + FTabHeight);
                    MemBitmap.Canvas.Pen.Color = GraphUtil.GetHighLightColor(SelectedColor, 19);
                    DrawLine(MemBitmap.Canvas, (TabList.StartPos - HalfEdge) + 2, Y, (TabList.StartPos - HalfEdge) + 2, Y + FTabHeight);
                    MemBitmap.Canvas.Pen.Color = Graphics.clWindowFrame;
                    if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
                    {
                        DrawLine(MemBitmap.Canvas, (TabList.StartPos + 1) - HalfEdge, Y + FTabHeight - 1, (TabList.StartPos + TabList.Size + 1) + HalfEdge, Y + FTabHeight - 1);
                    }
                    else
                    {
                        DrawLine(MemBitmap.Canvas, (TabList.StartPos + 1) - HalfEdge + 1, Y, (TabList.StartPos + TabList.Size + 1) + HalfEdge, Y);
                    }
                    DrawLine(MemBitmap.Canvas, TabList.StartPos + TabList.Size + HalfEdge, Y, TabList.StartPos + TabList.Size + HalfEdge, Y + FTabHeight - 1);
                    MemBitmap.Canvas.Brush.Color = SelectedColor;
                    switch (FTabPosition)
                    {
                        case TTabPosition.tpTop:
                        case TTabPosition.tpBottom:
                            Rect = Elrevia.Vcl.Units.Types.Rect((TabList.StartPos + 2) - HalfEdge, Y, TabList.StartPos + TabList.Size + HalfEdge, Y + FTabHeight - 1);
                            break;

                        default:
                            Rect = Elrevia.Vcl.Units.Types.Rect(Y, (TabList.StartPos + 2) - HalfEdge, Y + FTabHeight - 1, TabList.StartPos + TabList.Size + HalfEdge);
                            break;

                    }
                    if ((FTabPosition == TTabPosition.tpTop))
                    {
                        Rect.Left = Rect.Left + 1;
                        Rect.Top = Rect.Top + 1;
                        Rect.Bottom = Rect.Bottom + 1;
                    }
                    else if ((FTabPosition == TTabPosition.tpLeft))
                    {
                        Rect.Left = Rect.Left + 1;
                        Rect.Top = Rect.Top + 1;
                        Rect.Right = Rect.Right + 1;
                    }
                    else if ((FTabPosition == TTabPosition.tpRight))
                    {
                        Rect.Top = Rect.Top + 1;
                    }
                    else
                    {
                        Rect.Left = Rect.Left + 1;
                    }
                    MemBitmap.Canvas.FillRect(Rect);
                }
                else if (!NextSelected)
                {
                    MemBitmap.Canvas.Pen.Color = Graphics.clBtnShadow;
                    DrawLine(MemBitmap.Canvas, TabList.StartPos + TabList.Size + HalfEdge, Y + 3, TabList.StartPos + TabList.Size + HalfEdge, Y + FTabHeight - 1 - 2);
                }
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        Rect = Elrevia.Vcl.Units.Types.Rect((int) TabList.StartPos, Y, TabList.StartPos + TabList.Size, Y + FTabHeight);
                        break;

                    default:
                        Rect = Elrevia.Vcl.Units.Types.Rect(Y, (int) TabList.StartPos, Y + FTabHeight, TabList.StartPos + TabList.Size);
                        break;

                }
                tmpCanvas = MemBitmap.Canvas;
                // Images and text are drawn with a clear brush, so the fills above show through
                // behind them.
                tmpCanvas.Brush.Style = TBrushStyle.bsClear;
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        Rect.Top = Rect.Top + 2;
                        Rect.Left = Rect.Left + 1;
                        Rect.Right = Rect.Right + 1;
                        break;

                    default:
                        if ((FTabPosition == TTabPosition.tpRight))
                        {
                            Rect.Left = Rect.Left + (1 + tmpCanvas.TextHeight("X"));
                        }
                        else
                        {
                            Rect.Left = Rect.Left + 2;
                            Rect.Top = Rect.Top + TabList.Size;
                        }
                        Rect.Right = Rect.Left + TabList.Size + 2;
                        Rect.Bottom = Rect.Top + FTabHeight;
                        break;

                }
                if (((object)FImages != null))
                {
                    TabImageIndex = GetImageIndex(i + FirstIndex);
                    HasImage = (TabImageIndex > -1) && (TabImageIndex < FImages.Count);
                    switch (FTabPosition)
                    {
                        case TTabPosition.tpTop:
                        case TTabPosition.tpBottom:
                            // In the horizontal layout the image is drawn only when it leaves room
                            // before the right edge, so narrow tabs show text alone.
                            if (HasImage && (Rect.Left + 2 + FImages.Width < Rect.Right))
                            {
                                FImages.Draw(MemBitmap.Canvas, Rect.Left, Rect.Top, TabImageIndex, true);
                                Rect.Left = Rect.Left + (2 + FImages.Width);
                            }
                            Rect.Top = Rect.Top + 2;
                            break;

                        default:
                            if ((FTabPosition == TTabPosition.tpRight))
                            {
                                if ((HasImage))
                                {
                                    FImages.Draw(MemBitmap.Canvas, (Rect.Left - tmpCanvas.TextHeight("X")) + 2, Rect.Top, TabImageIndex, true);
                                    Rect.Top = Rect.Top + (2 + FImages.Height);
                                    Rect.Right = Rect.Right - FImages.Height;
                                }
                                Rect.Left = Rect.Left + 2;
                            }
                            else
                            {
                                if ((HasImage))
                                {
                                    FImages.Draw(MemBitmap.Canvas, Rect.Left, Rect.Top - FImages.Height, TabImageIndex, true);
                                    Rect.Top = Rect.Top - (2 + FImages.Height);
                                    Rect.Right = Rect.Right - FImages.Height;
                                }
                                Rect.Left = Rect.Left + 2;
                            }
                            break;

                    }
                }
                St = Tabs[i + FirstIndex];
                if ((((Rect.Right - Rect.Left >= EllipsisWidth)) || (tmpCanvas.TextWidth(St) <= Rect.Right - Rect.Left)))
                {
                    tmpCanvas.TextRect(ref Rect, ref St, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                }
            }
        }

        /// <summary>
        /// Paints every style ordered after tsModernTabs. Each tab is an outlined rectangle
        /// reaching HalfEdge into the gaps on both sides. The selected tab is filled with the
        /// highlight color and grows by one pixel on a side chosen by TabPosition. Example:
        /// FEdgeWidth 9 and a tab at 14 with size 40 give a rectangle from 10 to 60 along the
        /// strip.
        /// </summary>
        internal void DoPopoutModernPainting()
        {
            TCanvas Canvas;
            int HalfEdge;
            bool Selected;
            int Y;
            TTabCoords TabList;
            TRect TabRect;
            string St;
            int TabImageIndex;
            bool HasImage;
            int EllipsisWidth;
            int ImageTop;
            if (((FTabPosition == TTabPosition.tpBottom) || (FTabPosition == TTabPosition.tpRight)))
            {
                Y = 0;
            }
            else if ((FTabPosition == TTabPosition.tpTop))
            {
                Y = ClientHeight - FTabHeight;
            }
            else
            {
                Y = ClientWidth - FTabHeight;
            }
            MemBitmap.Canvas.Brush.Color = GraphUtil.GetHighLightColor(Graphics.clBtnFace, 33);
            MemBitmap.Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, MemBitmap.Width, MemBitmap.Height));
            EllipsisWidth = MemBitmap.Canvas.TextWidth("X...");
            HalfEdge = FEdgeWidth / 2;
            MemBitmap.Canvas.Pen.Width = 1;
            for (int i = 0; i < TabPositions.Count; i++)
            {
                TabList = (TTabCoords) TabPositions[i];
                Selected = i + FirstIndex == TabIndex;
                if ((FTabPosition < TTabPosition.tpLeft))
                {
                    TabRect = Elrevia.Vcl.Units.Types.Rect(TabList.StartPos - HalfEdge, Y, TabList.StartPos + TabList.Size + 2 + HalfEdge, Y + FTabHeight);
                }
                else
                {
                    TabRect = Elrevia.Vcl.Units.Types.Rect(Y, TabList.StartPos - HalfEdge, Y + FTabHeight, TabList.StartPos + TabList.Size + 2 + HalfEdge);
                }
                if ((Selected))
                {
                    switch (TabPosition)
                    {
                        case TTabPosition.tpTop:
                            TabRect.Top = TabRect.Top - 1;
                            break;

                        case TTabPosition.tpLeft:
                            TabRect.Left = TabRect.Left - 1;
                            break;

                        case TTabPosition.tpBottom:
                            TabRect.Bottom = TabRect.Bottom + 1;
                            break;

                        case TTabPosition.tpRight:
                            TabRect.Right = TabRect.Right + 1;
                            break;

                    }
                }
                Canvas = MemBitmap.Canvas;
                Canvas.Pen.Color = Graphics.clBtnShadow;
                Canvas.Pen.Width = 1;
                if ((Selected))
                {
                    Canvas.Brush.Color = Graphics.clBtnHighlight;
                }
                else
                {
                    Canvas.Brush.Color = Graphics.clBtnFace;
                }
                Canvas.Rectangle(TabRect);
                Canvas.Brush.Style = TBrushStyle.bsClear;
                if ((Selected))
                {
                    if ((TabPosition == TTabPosition.tpRight))
                    {
                        TabRect.Left = TabRect.Left + 1;
                    }
                    else if ((TabPosition == TTabPosition.tpBottom))
                    {
                        TabRect.Top = TabRect.Top + 1;
                    }
                }
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        TabRect.Top = TabRect.Top + 1;
                        TabRect.Left = TabRect.Left + 3;
                        break;

                    default:
                        TabRect.Top = TabRect.Top + 2;
                        if ((FTabPosition == TTabPosition.tpRight))
                        {
                            TabRect.Left = TabRect.Left + (1 + Canvas.TextHeight("X"));
                        }
                        else
                        {
                            TabRect.Left = TabRect.Left + 2;
                            TabRect.Top = TabRect.Top + TabList.Size + HalfEdge;
                        }
                        TabRect.Right = TabRect.Left + TabList.Size + HalfEdge;
                        TabRect.Bottom = TabRect.Top + FTabHeight;
                        break;

                }
                if (((object)FImages != null))
                {
                    TabImageIndex = GetImageIndex(i + FirstIndex);
                    HasImage = (TabImageIndex > -1) && (TabImageIndex < FImages.Count);
                    switch (FTabPosition)
                    {
                        case TTabPosition.tpTop:
                        case TTabPosition.tpBottom:
                            if ((HasImage))
                            {
                                FImages.Draw(MemBitmap.Canvas, TabRect.Left, TabRect.Top + 1, TabImageIndex, true);
                                TabRect.Left = TabRect.Left + (2 + FImages.Width);
                            }
                            TabRect.Top = TabRect.Top + 2;
                            break;

                        default:
                            if ((FTabPosition == TTabPosition.tpRight))
                            {
                                if ((HasImage))
                                {
                                    FImages.Draw(MemBitmap.Canvas, (TabRect.Left - Canvas.TextHeight("X")) + 2, TabRect.Top, TabImageIndex, true);
                                    TabRect.Top = TabRect.Top + (2 + FImages.Height);
                                    TabRect.Right = TabRect.Right - FImages.Height;
                                }
                                TabRect.Left = TabRect.Left + 2;
                            }
                            else
                            {
                                // On the left side the image is placed before the text's start
                                // point and is drawn only if it stays within the tab's span along
                                // the strip.
                                ImageTop = TabRect.Top - FImages.Height;
                                if (HasImage && (ImageTop >= TabRect.Top - TabList.Size - HalfEdge))
                                {
                                    FImages.Draw(MemBitmap.Canvas, TabRect.Left, ImageTop, TabImageIndex, true);
                                    TabRect.Top = TabRect.Top - (2 + FImages.Height);
                                    TabRect.Right = TabRect.Right - FImages.Height;
                                }
                                TabRect.Left = TabRect.Left + 2;
                            }
                            break;

                    }
                }
                St = Tabs[i + FirstIndex];
                if ((((TabRect.Right - TabRect.Left >= EllipsisWidth)) || (Canvas.TextWidth(St) <= TabRect.Right - TabRect.Left)))
                {
                    Canvas.TextRect(ref TabRect, ref St, TTextFormat.tfEndEllipsis | TTextFormat.tfNoClip);
                }
            }
        }

        /// <summary>
        /// Recomputes layout before each paint and does nothing until the window handle exists. It
        /// sizes the back buffer to the client, never thinner across the strip than FTabHeight plus
        /// 5, places the scroller at the strip's far end and lays out tabs from FirstIndex. A first
        /// pass allows only full tabs. If the scroller is needed, the stop point is pulled back by
        /// its size and a second pass allows a partial last tab. Example: 10 tabs with 6 fitting
        /// fully give a scroller Max of 4.
        /// </summary>
        internal void SetupTabPositions()
        {
            int ScrollerX;
            int FullVisibleTabs;
            if (HandleAllocated())
            {
                switch (FTabPosition)
                {
                    case TTabPosition.tpTop:
                    case TTabPosition.tpBottom:
                        MemBitmap.Width = ClientWidth;
                        if ((ClientHeight < FTabHeight + 5))
                        {
                            MemBitmap.Height = FTabHeight + 5;
                        }
                        else
                        {
                            MemBitmap.Height = ClientHeight;
                        }
                        // ScrollerX is the control's length along the strip; tabs stop EndMargin
                        // before it.
                        ScrollerX = Width;
                        Scroller.Left = ScrollerX - Scroller.Width - 2;
                        Scroller.Top = 3;
                        break;

                    default:
                        MemBitmap.Height = ClientHeight;
                        if ((ClientWidth < FTabHeight + 5))
                        {
                            MemBitmap.Width = FTabHeight + 5;
                        }
                        else
                        {
                            MemBitmap.Width = ClientWidth;
                        }
                        ScrollerX = Height;
                        Scroller.Top = ScrollerX - Scroller.Height - 2;
                        if ((FTabPosition == TTabPosition.tpRight))
                        {
                            Scroller.Left = 3;
                        }
                        else
                        {
                            Scroller.Left = Width - Scroller.Width - 2;
                        }
                        break;

                }
                // The back buffer takes the same rotated font as the control canvas, so widths
                // measured by ItemWidth match what is drawn.
                SetFontOrientation(Canvas);
                MemBitmap.Canvas.Font = Canvas.Font;
                int TabStart = StartMargin + FEdgeWidth;
                int TabStop = ScrollerX - EndMargin;
                FVisibleTabs = CalcTabPositions(TabStart, TabStop, MemBitmap.Canvas, FirstIndex, true);
                if (ScrollerShown())
                {
                    TabStop -= ScrollerSize();
                    FullVisibleTabs = FVisibleTabs;
                    FVisibleTabs = CalcTabPositions(TabStart, TabStop, MemBitmap.Canvas, FirstIndex, false);
                    Scroller.Visible = true;
                    Elrevia.Vcl.Units.Windows.ShowWindow(Scroller.Handle, 5);
                    Scroller.Min = 0;
                    Scroller.Max = Tabs.Count - FullVisibleTabs;
                    Scroller.Position = FirstIndex;
                }
                else if ((FVisibleTabs >= Tabs.Count))
                {
                    Scroller.Visible = false;
                    Elrevia.Vcl.Units.Windows.ShowWindow(Scroller.Handle, 0);
                }
                // A pending fix from WMSize is used once. FixTabPos may change FFirstIndex, so
                // layout is redone, allowing a partial tab only while the scroller is visible.
                if ((FDoFix))
                {
                    FDoFix = false;
                    FixTabPos();
                    FVisibleTabs = CalcTabPositions(TabStart, TabStop, MemBitmap.Canvas, FirstIndex, !Scroller.Visible);
                }
            }
        }

        /// <summary>
        /// True only when AutoScroll is on and the last layout pass left some tabs out.
        /// </summary>
        internal bool ScrollerShown()
        {
            bool result;
            if (!AutoScroll || (FVisibleTabs >= Tabs.Count))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Starts from true and lets OnChange set it to false to veto the move to NewIndex; with no
        /// handler, every change is allowed.
        /// </summary>
        protected internal bool CanChange(int NewIndex)
        {
            bool result = true;
            if (FOnChange != null)
            {
                FOnChange(this, NewIndex, ref result);
            }
            return result;
        }

        /// <summary>
        /// Offers the full caption as a hint when a tab's text is cut off. Result starts at 1. It
        /// is set to 0, with the hint text and cursor rectangle filled in, only when five
        /// conditions hold: ShrinkToFit is on, the hint is for this control, the cursor is over a
        /// tab, and the caption measured with tfCalcRect is wider than the tab's text area, which
        /// starts after the image when there is one. Setting CursorRect to the tab ties the hint to
        /// that tab.
        /// </summary>
        [MessageMethod(45360)]
        public virtual void CMHintShow(ref TCMHintInfo Message)
        {
            Message.Result = 1;
            if ((FShrinkToFit))
            {
                int i;
                if ((Message.HintInfo.HintControl == this))
                {
                    THintInfo info = Message.HintInfo;
                    i = ItemAtPos(info.CursorPos, false);
                    if ((i != -1))
                    {
                        TRect CursorRect = ItemRect(i);
                        if (((object)FImages != null) && (GetImageIndex(i) != -1))
                        {
                            CursorRect.Left = CursorRect.Left + (FImages.Width + 2);
                        }
                        TRect ClipRect = CursorRect;
                        string s = FTabs[i];
                        Canvas.TextRect(ref ClipRect, ref s, TTextFormat.tfCalcRect);
                        if ((CursorRect.Right < ClipRect.Right))
                        {
                            Message.Result = 0;
                            info.CursorRect = CursorRect;
                            info.HintStr = FTabs[i];
                            Message.HintInfo = info;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the two lowest bits of the window class style in the inherited creation
        /// parameters.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.WindowClass.style = Params.WindowClass.style & ~(3u);
        }

        /// <summary>
        /// Factory for the caption list. An override must return a TTabList or a descendant,
        /// because the constructor casts the result to set its back link and the cast throws
        /// otherwise.
        /// </summary>
        protected internal virtual TStrings CreateTabs()
        {
            TStrings result = new TTabList();
            return result;
        }

        /// <summary>
        /// Owner-draw hook. DoDefaultPainting calls it with the tab's filled face rectangle on the
        /// back buffer and the tab's absolute index; without an OnDrawTab handler the face stays
        /// blank.
        /// </summary>
        protected internal virtual void DrawTab(TCanvas TabCanvas, TRect R, int Index, bool Selected)
        {
            if ((FOnDrawTab != null))
            {
                FOnDrawTab(this, TabCanvas, R, Index, Selected);
            }
        }

        /// <summary>
        /// By default tab i shows image i, and OnGetImageIndex can replace that. Every caller
        /// treats a result below 0, or at least the image count, as no image.
        /// </summary>
        protected internal virtual int GetImageIndex(int TabIndex)
        {
            int result = TabIndex;
            if ((FOnGetImageIndex != null))
            {
                FOnGetImageIndex(this, TabIndex, ref result);
            }
            return result;
        }

        /// <summary>
        /// Lets OnMeasureTab adjust a tab's width. ItemWidth calls it only for tsOwnerDraw, after
        /// the text and image widths are added.
        /// </summary>
        protected internal virtual void MeasureTab(int Index, ref int TabWidth)
        {
            if ((FOnMeasureTab != null))
            {
                FOnMeasureTab(this, Index, ref TabWidth);
            }
        }

        /// <summary>
        /// A left click selects the tab under the cursor through SetTabIndex, so OnChange can still
        /// veto it. Clicks between or outside tabs change nothing.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int NewTab;
            base.MouseDown(Button, Shift, X, Y);
            if ((Button == TMouseButton.mbLeft))
            {
                NewTab = ItemAtPos(Elrevia.Vcl.Units.Types.Point(X, Y), false);
                if ((NewTab != -1))
                {
                    SetTabIndex(NewTab);
                }
            }
        }

        /// <summary>
        /// When the assigned image list is removed, Images is cleared through its setter, which
        /// unregisters the change link and rebuilds the edge images.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if ((Operation == TOperation.opRemove) && object.ReferenceEquals(AComponent, Images))
            {
                Images = null;
            }
        }

        /// <summary>
        /// Layout runs on every paint, and FDoFix is cleared afterwards. One painter then fills the
        /// back buffer according to Style: styles before tsModernTabs use the edge-image painter,
        /// tsModernTabs uses the modern painter, and anything after it uses the popout painter. The
        /// finished buffer is copied to the canvas in one call.
        /// </summary>
        protected internal override void Paint()
        {
            SetupTabPositions();
            FDoFix = false;
            if ((FStyle < TTabSetTabStyle.tsModernTabs))
            {
                DoDefaultPainting();
            }
            else if ((FStyle == TTabSetTabStyle.tsModernTabs))
            {
                DoModernPainting();
            }
            else
            {
                DoPopoutModernPainting();
            }
            Canvas.Draw(0, 0, MemBitmap);
        }

        protected internal TScroller Scroller
        {
            get
            {
                TScroller result = FScroller;
                return result;
            }
        }

        /// <summary>
        /// Central path for every selection change. Values outside -1..Tabs.Count-1 throw, and
        /// otherwise OnChange may veto. Before the index changes, a visible control sends cancel
        /// mode through its parent form, or through itself when it has none. The new index is then
        /// scrolled into view if a handle exists, Click runs and a repaint is queued. Setting the
        /// current index again does nothing.
        /// </summary>
        protected internal virtual void SetTabIndex(int Value)
        {
            if ((Value != FTabIndex))
            {
                if ((Value < -1) || (Value >= Tabs.Count))
                {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidTabIndex"));
                }
                if (CanChange(Value))
                {
                    if (Visible)
                    {
                        TCustomForm Form = Forms.GetParentForm(this, true);
                        if (((object)Form != null))
                        {
                            Form.SendCancelMode(this);
                        }
                        else
                        {
                            SendCancelMode(this);
                        }
                    }
                    FTabIndex = Value;
                    if (HandleAllocated())
                    {
                        FixTabPos();
                    }
                    Click();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Empty override, so no child components are reported, including the internal scroller.
        /// </summary>
        public override void GetChildren(TGetChildProc Proc, Component Root)
        {
        }

        /// <summary>
        /// Hit-tests a client point and returns the absolute tab index, or -1. Points outside the
        /// client area miss, and for vertical sides the point is transposed into strip coordinates.
        /// Unless IgnoreTabHeight is set, the point must lie within the tab band. Along the strip
        /// each tab's span reaches into the gaps by a third of FEdgeWidth in the band's first half
        /// and by half of it in the second half. Example: FEdgeWidth 9 and a tab at 14 of size 40
        /// hit from 11 to 57, or from 10 to 58.
        /// </summary>
        public int ItemAtPos(TPoint Pos, bool IgnoreTabHeight = false)
        {
            int result = -1;
            int tmp;
            if ((Pos.X >= 0) && (Pos.X <= ClientWidth) && (Pos.Y >= 0) && (Pos.Y <= ClientHeight))
            {
                int TabTop;
                switch (FTabPosition)
                {
                    case TTabPosition.tpBottom:
                        TabTop = 0;
                        break;

                    case TTabPosition.tpTop:
                        TabTop = ClientHeight - FTabHeight;
                        break;

                    case TTabPosition.tpLeft:
                        tmp = Pos.X;
                        Pos.X = Pos.Y;
                        Pos.Y = tmp;
                        TabTop = ClientWidth - FTabHeight;
                        break;

                    case TTabPosition.tpRight:
                        tmp = Pos.X;
                        Pos.X = Pos.Y;
                        Pos.Y = tmp;
                        TabTop = 0;
                        break;

                    default:
                        TabTop = 0;
                        break;

                }
                if (IgnoreTabHeight || ((Pos.Y >= TabTop) && (Pos.Y <= TabTop + FTabHeight)))
                {
                    int Extra;
                    if ((Pos.Y < TabTop + FTabHeight / 2))
                    {
                        Extra = FEdgeWidth / 3;
                    }
                    else
                    {
                        Extra = FEdgeWidth / 2;
                    }
                    for (int i = 0; i < TabPositions.Count; i++)
                    {
                        TTabCoords TabPos = (TTabCoords) TabPositions[i];
                        int Left = TabPos.StartPos - Extra;
                        int Right = TabPos.StartPos + TabPos.Size + Extra;
                        if ((Pos.X >= Left) && (Pos.X <= Right))
                        {
                            result = FirstIndex + i;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the rectangle of absolute tab Item, or EmptyRect when that tab is not laid out;
        /// the index becomes a slot by subtracting FFirstIndex. Horizontal rectangles are widened
        /// by one pixel at each end along the strip and narrowed by two across it. Vertical ones
        /// are narrowed by one across and widened by one along. Example: bottom tabs with
        /// FTabHeight 17 and a tab at 14 of size 40 give (13, 2, 55, 15).
        /// </summary>
        public TRect ItemRect(int Item)
        {
            TRect result;
            int TabTop;
            if ((FFirstIndex > 0))
            {
                Item -= FFirstIndex;
            }
            if ((TabPositions.Count > 0) && (Item >= 0) && (Item < TabPositions.Count))
            {
                TTabCoords TabPos = (TTabCoords) TabPositions[Item];
                if ((TabPosition == TTabPosition.tpBottom) || (TabPosition == TTabPosition.tpRight))
                {
                    TabTop = 0;
                }
                else if ((FTabPosition == TTabPosition.tpTop))
                {
                    TabTop = ClientHeight - FTabHeight;
                }
                else
                {
                    TabTop = ClientWidth - FTabHeight;
                }
                if ((FTabPosition < TTabPosition.tpLeft))
                {
                    result = Elrevia.Vcl.Units.Types.Rect((int) TabPos.StartPos, TabTop, TabPos.StartPos + TabPos.Size, TabTop + FTabHeight);
                    Elrevia.Vcl.Units.Windows.InflateRect(ref result, 1, -2);
                }
                else
                {
                    result = Elrevia.Vcl.Units.Types.Rect(TabTop, (int) TabPos.StartPos, TabTop + FTabHeight, TabPos.StartPos + TabPos.Size);
                    Elrevia.Vcl.Units.Windows.InflateRect(ref result, -1, 1);
                }
            }
            else
            {
                result = Elrevia.Vcl.Units.Types.EmptyRect;
            }
            return result;
        }

        /// <summary>
        /// Width of tab Index along the strip. It is the caption width on the control canvas, after
        /// setting the rotation for the current side, plus the image width and 2 when the tab has a
        /// valid image. Owner-draw tabs then pass the total through MeasureTab. Example: a 40-pixel
        /// caption with a 16-pixel image gives 58. Layout, hit-testing and MinClientRect all build
        /// on this value.
        /// </summary>
        public int ItemWidth(int Index)
        {
            TCanvas ItemCanvas = Canvas;
            SetFontOrientation(Canvas);
            int result = ItemCanvas.TextWidth(Tabs[Index]);
            if (((object)FImages != null))
            {
                int ImageIndex = GetImageIndex(Index);
                if ((ImageIndex > -1) && (ImageIndex < FImages.Count))
                {
                    result = result + FImages.Width + 2;
                }
            }
            if ((FStyle == TTabSetTabStyle.tsOwnerDraw))
            {
                MeasureTab(Index, ref result);
            }
            return result;
        }

        /// <summary>
        /// These two overloads measure all tabs, without or with the scroller's footprint.
        /// </summary>
        public TRect MinClientRect()
        {
            TRect result = MinClientRect(Tabs.Count, false);
            return result;
        }

        public TRect MinClientRect(bool IncludeScroller)
        {
            TRect result = MinClientRect(Tabs.Count, IncludeScroller);
            return result;
        }

        /// <summary>
        /// Smallest client rectangle that shows TabCount tabs from index 0 in full. Along the strip
        /// it is StartMargin, plus each tab's width and FEdgeWidth, plus EndMargin and optionally
        /// ScrollerSize. Across the strip it is FTabHeight plus 5, the same minimum
        /// SetupTabPositions gives the back buffer. Example: three 40-pixel tabs with default
        /// margins, edge 9 and FTabHeight 17 give 5 + 147 + 5 = 157 by 22. Width and height are
        /// swapped for vertical sides.
        /// </summary>
        public TRect MinClientRect(int TabCount, bool IncludeScroller = false)
        {
            TRect result = Elrevia.Vcl.Units.Types.Rect(0, 0, StartMargin, FTabHeight + 5);
            for (int i = 0; i < TabCount; i++)
            {
                result.Right = result.Right + (ItemWidth(i) + FEdgeWidth);
            }
            result.Right = result.Right + EndMargin;
            if (IncludeScroller)
            {
                result.Right = result.Right + ScrollerSize();
            }
            if ((FTabPosition >= TTabPosition.tpLeft) && (FTabPosition <= TTabPosition.tpRight))
            {
                int tmp = result.Right;
                result.Right = result.Bottom;
                result.Bottom = tmp;
            }
            return result;
        }

        /// <summary>
        /// Moves the selection one tab forward when Direction is true and backward otherwise,
        /// wrapping at both ends. With no selection, forward picks 0 and backward picks the last
        /// tab. Nothing happens with fewer than two tabs, and every move still goes through
        /// SetTabIndex and its veto.
        /// </summary>
        public void SelectNext(bool Direction)
        {
            if ((Tabs.Count > 1))
            {
                int NewIndex = TabIndex;
                if (Direction)
                {
                    NewIndex++;
                }
                else
                {
                    NewIndex--;
                }
                if ((NewIndex == Tabs.Count))
                {
                    NewIndex = 0;
                }
                else if ((NewIndex < 0))
                {
                    NewIndex = Tabs.Count - 1;
                }
                SetTabIndex(NewIndex);
            }
        }

        /// <summary>
        /// Publishes the inherited canvas; ItemWidth and the hint handler measure text on it.
        /// </summary>
        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                TCanvas result = base.Canvas;
                return result;
            }
        }

        /// <summary>
        /// Written from code or by the scroller. The setter ignores out-of-range values, and a
        /// change takes effect on the next layout.
        /// </summary>
        [Browsable(false)]
        public int FirstIndex
        {
            get
            {
                int result = FFirstIndex;
                return result;
            }
            set
            {
                SetFirstIndex(value);
            }
        }
        /// <summary>
        /// Align and the other properties below that only read and write the matching base member
        /// republish inherited members with designer attributes and add no behaviour of their own.
        /// </summary>
        [DefaultValue((short)TAlign.alNone), Browsable(true)]
        public TAlign Align
        {
            get
            {
                TAlign result = base.Align;
                return result;
            }
            set
            {
                base.Align = value;
            }
        }
        /// <summary>
        /// Anchors is exposed as a get, set and stored method trio rather than as a property, each
        /// passing straight through to the base class. Enabled, Font, ShowHint and Visible follow
        /// the same pattern.
        /// </summary>
        [SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors result = base.Anchors;
            return result;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            bool result = base.stored_Anchors();
            return result;
        }

        /// <summary>
        /// Turning this off hides the scroller at once, and the tabs then use the whole strip.
        /// </summary>
        [DefaultValue((short)(-1)), Browsable(true)]
        public bool AutoScroll
        {
            get
            {
                bool result = FAutoScroll;
                return result;
            }
            set
            {
                SetAutoScroll(value);
            }
        }
        [DefaultValue(-16777201), Browsable(true)]
        public TColor BackgroundColor
        {
            get
            {
                TColor result = FBackgroundColor;
                return result;
            }
            set
            {
                SetBackgroundColor(value);
            }
        }
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = base.Constraints;
                return result;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }
        [DefaultValue((short)(-1)), Browsable(true)]
        public bool DitherBackground
        {
            get
            {
                bool result = FDitherBackground;
                return result;
            }
            set
            {
                SetDitherBackground(value);
            }
        }
        [DefaultValue((short)(-12)), Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                TCursor result = base.DragCursor;
                return result;
            }
            set
            {
                base.DragCursor = value;
            }
        }
        [DefaultValue((short)TDragKind.dkDrag), Browsable(true)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind result = base.DragKind;
                return result;
            }
            set
            {
                base.DragKind = value;
            }
        }
        [DefaultValue((short)TDragMode.dmManual), Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode result = base.DragMode;
                return result;
            }
            set
            {
                base.DragMode = value;
            }
        }
        [SpecialName]
        public bool get_Enabled()
        {
            bool result = base.Enabled;
            return result;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            bool result = base.stored_Enabled();
            return result;
        }

        [DefaultValue(5), Browsable(true)]
        public int EndMargin
        {
            get
            {
                int result = FEndMargin;
                return result;
            }
            set
            {
                SetEndMargin(value);
            }
        }
        [SpecialName]
        public TFont get_Font()
        {
            TFont result = base.Font;
            return result;
        }

        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            bool result = base.stored_Font();
            return result;
        }

        [Browsable(true)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList result = FImages;
                return result;
            }
            [param: In]
            set
            {
                SetImages(value);
            }
        }
        [DefaultValue((short)0), Browsable(true)]
        public bool ParentBackground
        {
            get
            {
                bool result = base.ParentBackground;
                return result;
            }
            set
            {
                base.ParentBackground = value;
            }
        }
        [DefaultValue((short)(-1)), Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                bool result = base.ParentShowHint;
                return result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = base.PopupMenu;
                return result;
            }
            set
            {
                base.PopupMenu = value;
            }
        }
        [SpecialName]
        public bool get_ShowHint()
        {
            bool result = base.ShowHint;
            return result;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            bool result = base.stored_ShowHint();
            return result;
        }

        /// <summary>
        /// When this is on, WMSize and FixTabPos leave FirstIndex alone, CalcTabPositions narrows
        /// the widest tabs instead of relying on scrolling, and the hint handler shows captions
        /// that were cut off.
        /// </summary>
        [DefaultValue((short)0), Browsable(true)]
        public bool ShrinkToFit
        {
            get
            {
                bool result = FShrinkToFit;
                return result;
            }
            [param: In]
            set
            {
                SetShrinkToFit(value);
            }
        }
        [DefaultValue(5), Browsable(true)]
        public int StartMargin
        {
            get
            {
                int result = FStartMargin;
                return result;
            }
            set
            {
                SetStartMargin(value);
            }
        }
        [DefaultValue(-16777201), Browsable(true)]
        public TColor SelectedColor
        {
            get
            {
                TColor result = FSelectedColor;
                return result;
            }
            set
            {
                SetSelectedColor(value);
            }
        }
        [DefaultValue((short)0), Browsable(true)]
        public bool SoftTop
        {
            get
            {
                bool result = FSoftTop;
                return result;
            }
            [param: In]
            set
            {
                SetSoftTop(value);
            }
        }
        [DefaultValue((short)TTabSetTabStyle.tsStandard), Browsable(true)]
        public TTabSetTabStyle Style
        {
            get
            {
                TTabSetTabStyle result = FStyle;
                return result;
            }
            set
            {
                SetTabStyle(value);
            }
        }
        /// <summary>
        /// Reads and writes the owner-draw height, not the effective FTabHeight, so for other
        /// styles the value read here is not the drawn height.
        /// </summary>
        [DefaultValue(20), Browsable(true)]
        public int TabHeight
        {
            get
            {
                int result = FOwnerDrawHeight;
                return result;
            }
            set
            {
                SetTabHeight(value);
            }
        }
        /// <summary>
        /// Assigning loads the given strings into the existing list and selects the first tab.
        /// Editing the list in place does not pass through this setter.
        /// </summary>
        [Browsable(true)]
        public TStrings Tabs
        {
            get
            {
                TStrings result = FTabs;
                return result;
            }
            set
            {
                SetTabList(value);
            }
        }
        /// <summary>
        /// -1 means no selection. Writes go through SetTabIndex, so they can throw or be vetoed.
        /// </summary>
        [DefaultValue(-1), Browsable(true)]
        public int TabIndex
        {
            get
            {
                int result = FTabIndex;
                return result;
            }
            set
            {
                SetTabIndex(value);
            }
        }
        [DefaultValue((short)TTabPosition.tpBottom), Browsable(true)]
        public TTabPosition TabPosition
        {
            get
            {
                TTabPosition result = FTabPosition;
                return result;
            }
            [param: In]
            set
            {
                SetTabPosition(value);
            }
        }
        [DefaultValue(-16777211), Browsable(true)]
        public TColor UnselectedColor
        {
            get
            {
                TColor result = FUnselectedColor;
                return result;
            }
            set
            {
                SetUnselectedColor(value);
            }
        }
        [SpecialName]
        public bool get_Visible()
        {
            bool result = base.Visible;
            return result;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            bool result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Read-only count from the last layout pass, updated on each paint. It may include a
        /// partial tab while the scroller is shown.
        /// </summary>
        [Browsable(true)]
        public int VisibleTabs
        {
            get
            {
                int result = FVisibleTabs;
                return result;
            }
        }
        /// <summary>
        /// Accessors marked Synchronized take a lock on this instance for the duration of each
        /// call. The inherited events below forward straight to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            TAlignInsertBeforeEvent result = base.get_OnAlignInsertBefore();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public event TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignInsertBefore += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignInsertBefore -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignPositionEvent get_OnAlignPosition()
        {
            TAlignPositionEvent result = base.get_OnAlignPosition();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        public event TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignPosition += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignPosition -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = base.get_OnClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            bool result = base.stored_OnClick();
            return result;
        }

        /// <summary>
        /// SetTabIndex calls Click after each accepted selection change.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }
        /// <summary>
        /// OnChange, OnDrawTab, OnGetImageIndex and OnMeasureTab each hold a single handler in a
        /// private field. Adding a handler replaces any earlier one, and removing clears the field
        /// only when the same delegate is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTabChangeEvent get_OnChange()
        {
            TTabChangeEvent result;
            result = FOnChange;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TTabChangeEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// The handler receives the new index and can veto the change by setting its ref flag to
        /// false; see CanChange.
        /// </summary>
        public event TTabChangeEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (((object)get_OnChange() == (object)value))
                {
                    set_OnChange(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.get_OnDragDrop();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.get_OnDragOver();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTabSetDrawTabEvent get_OnDrawTab()
        {
            TTabSetDrawTabEvent result;
            result = FOnDrawTab;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawTab(TTabSetDrawTabEvent Value)
        {
            FOnDrawTab = Value;
        }

        /// <summary>
        /// Used only while Style is tsOwnerDraw; see DrawTab.
        /// </summary>
        public event TTabSetDrawTabEvent OnDrawTab
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawTab(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (((object)get_OnDrawTab() == (object)value))
                {
                    set_OnDrawTab(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = base.get_OnEndDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.get_OnEndDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTabGetImageEvent get_OnGetImageIndex()
        {
            TTabGetImageEvent result;
            result = FOnGetImageIndex;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetImageIndex(TTabGetImageEvent Value)
        {
            FOnGetImageIndex = Value;
        }

        /// <summary>
        /// Receives a tab index and may replace the image index, which defaults to that tab index.
        /// </summary>
        public event TTabGetImageEvent OnGetImageIndex
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetImageIndex(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (((object)get_OnGetImageIndex() == (object)value))
                {
                    set_OnGetImageIndex(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public event TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseActivate += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseActivate -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMeasureTabEvent get_OnMeasureTab()
        {
            TMeasureTabEvent result;
            result = FOnMeasureTab;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMeasureTab(TMeasureTabEvent Value)
        {
            FOnMeasureTab = Value;
        }

        /// <summary>
        /// Adjusts widths only while Style is tsOwnerDraw; see MeasureTab.
        /// </summary>
        public event TMeasureTabEvent OnMeasureTab
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMeasureTab(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (((object)get_OnMeasureTab() == (object)value))
                {
                    set_OnMeasureTab(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = base.get_OnStartDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = base.get_OnStartDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }
        #endregion

        /// <summary>
        /// Factory that creates TTabSet instances within the component factory chain. Its parent is
        /// the custom-control factory, and its type handle identifies TTabSet.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class TTabSetFactory : TCustomControl.TCustomControlFactory
        {
            public static TTabSetFactory Instance_;

            #region Constructors

            public TTabSetFactory()
            {
                FInstanceTypeHandle = typeof(TTabSet).TypeHandle;
                FClassParent = TCustomControlFactory.Instance;
            }

            #endregion

            #region Static constructors

            /// <summary>
            /// The shared instance is created once. TTabSet's static constructor is then forced to
            /// run, so the Tabs unit is initialized before the factory makes any instance.
            /// </summary>
            static TTabSetFactory()
            {
                Instance_ = new TTabSetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TTabSet).TypeHandle);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Builds a tab set for the given owner through the normal constructor.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object result = new TTabSet(AOwner);
                return result;
            }

            #endregion
        }
    }
}
