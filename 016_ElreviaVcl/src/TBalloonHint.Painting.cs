/*
 * Lays out and paints a TBalloonHint window along one of three routes. When the window does not
 * use new-style painting, both the sizing and the painting fall back to the inherited code. An
 * unthemed window is drawn by hand with GDI regions, a gradient and canvas text, and a themed
 * window is drawn through the tooltip theme. SetHintSize and PaintHint have to agree on the
 * layout: the balloon style adds a 10-pixel strip for the stem, an image takes a column on the
 * left when an image list and an index other than -1 are set, and the title and description share
 * the body, each only when its string is non-empty.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls {
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("Elrevia.Vcl.Controls")]
    public partial class TBalloonHint : TCustomHint {
        /// <summary>
        /// Every GDI region this method creates is deleted again before it returns, on both the
        /// themed and the unthemed route.
        /// </summary>
        public override void PaintHint(TCustomHintWindow HintWindow) {
            bool wasBold;
            TColor oldColor;
            IntPtr theme;
            TRect bodyRect, titleRect, descriptionRect, stemRect, imageRect = default(TRect);
            IntPtr region, roundRegion, stemRegion, oldRegion;
            TPoint[] stemPoints = new TPoint[3];
            _TRIVERTEX[] vertices = new _TRIVERTEX[2];
            _GRADIENT_RECT[] gradientRects = new _GRADIENT_RECT[1];
            TThemedElementDetails details;
            TRect textRect = default(TRect);
            theme = Themes.ThemeServices()[TThemedElement.teToolTip];
            stemRegion = IntPtr.Zero;
            if (!HintWindow.NewStylePainting()) {
                base.PaintHint(HintWindow);
            }
            else {
                // In balloon style the body is the client area less a 10-pixel stem strip, placed
                // at the top when FPopAbove is set and at the bottom otherwise. For example, a
                // 60-pixel-high window gives a 50-pixel body at rows 0–50 when FPopAbove is set,
                // and rows 10–60 otherwise.
                if (HintWindow.HintParent.Style == TBalloonHintStyle.bhsBalloon) {
                    if (HintWindow.FPopAbove)
                        bodyRect = Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srTop, HintWindow.Height - 10);
                    else
                        bodyRect = Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srBottom, HintWindow.Height - 10);
                }
                else
                    bodyRect = Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srBottom, HintWindow.Height);
                // The whole client area is first filled with lime, so every pixel that the shapes
                // below do not cover keeps that colour.
                HintWindow.Canvas.Brush.Color = TColor.clLime;
                HintWindow.Canvas.FillRect(HintWindow.ClientRect);
                if (!HintWindow.IsThemed()) {
                    // A rounded rectangle with 4-pixel corners covers the body. Outside balloon
                    // style it is the only shape.
                    roundRegion = Windows.CreateRoundRectRgn(bodyRect.Left, bodyRect.Top, bodyRect.Right, bodyRect.Bottom, 4, 4);
                    if (HintWindow.HintParent.Style == TBalloonHintStyle.bhsBalloon) {
                        if (HintWindow.FPopAbove) {
                            // The stem is a 10x10 square centred in the bottom 11 pixels. Its
                            // three points are the square's top-left, top-right and bottom-left
                            // corners.
                            stemRect = Types.CenteredRect(Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srBottom, 11), Types.Rect(0, 0, 10, 10));
                            stemPoints[0] = stemRect.TopLeft;
                            stemPoints[1] = Types.Point(stemRect.Right, stemRect.Top);
                            stemPoints[2] = Types.Point(stemRect.Left, stemRect.Bottom);
                            stemRegion = Windows.CreatePolygonRgn(stemPoints, 3, 2);
                        }
                        else {
                            // When FPopAbove is not set, the square is centred in the top 10
                            // pixels and the points are its top-left, bottom-right and bottom-left
                            // corners.
                            stemRect = Types.CenteredRect(Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srTop, 10), Types.Rect(0, 0, 10, 10));
                            stemPoints[0] = stemRect.TopLeft;
                            stemPoints[1] = stemRect.BottomRight;
                            stemPoints[2] = Types.Point(stemRect.Left, stemRect.Bottom);
                            stemRegion = Windows.CreatePolygonRgn(stemPoints, 3, 2);
                        }
                        // This 1x1 region only provides a destination handle, and CombineRgn
                        // overwrites it with the combination of the body and stem regions.
                        region = Windows.CreateRectRgn(0, 0, 1, 1);
                        Windows.CombineRgn(region, roundRegion, stemRegion, 2);
                        // With the region selected into the canvas, the gradient, the frame and
                        // the text drawn below stay inside the balloon shape. The value
                        // SelectObject returns is kept and selected again once drawing is done.
                        oldRegion = Windows.SelectObject(HintWindow.Canvas.Handle, region);
                    }
                    else {
                        oldRegion = Windows.SelectObject(HintWindow.Canvas.Handle, roundRegion);
                        region = roundRegion;
                    }
                    // The two vertices span the whole client rectangle, from the origin to its
                    // bottom-right corner. The single gradient rectangle joins vertex 0 to vertex
                    // 1.
                    vertices[0].x = 0;
                    vertices[0].y = 0;
                    vertices[0].Red = 65535;
                    vertices[0].Green = 65535;
                    vertices[0].Blue = 65535;
                    vertices[0].Alpha = 65535;
                    vertices[1].x = HintWindow.ClientRect.Right;
                    vertices[1].y = HintWindow.ClientRect.Bottom;
                    vertices[1].Red = 58140;
                    vertices[1].Green = 58395;
                    vertices[1].Blue = 61200;
                    vertices[1].Alpha = 65535;
                    gradientRects[0].UpperLeft = 0u;
                    gradientRects[0].LowerRight = 1u;
                    Windows.GradientFill(HintWindow.Canvas.Handle, vertices, 2u, gradientRects, 1u, 1u);
                    HintWindow.Canvas.Brush.Color = (TColor)0x767676;
                    // Draws a one-pixel outline around the balloon shape, stem included, using the
                    // brush colour set just above.
                    Windows.FrameRgn(HintWindow.Canvas.Handle, region, HintWindow.Canvas.Brush.Handle, 1, 1);
                    if (HintWindow.HintParent.Images != null && HintWindow.FImageIndex != -1) {
                        // An image takes a left column of image width plus 8 and is centred in it.
                        // The text body keeps the right part, narrowed by image width plus 4. For
                        // a 200-pixel body and a 16-pixel image, the column is 24 wide and the
                        // text body is the rightmost 180.
                        imageRect = Types.SplitRect(bodyRect, TSplitRectType.srLeft, HintWindow.HintParent.Images.Width + 8);
                        imageRect = Types.CenteredRect(imageRect, Types.Rect(0, 0, HintWindow.HintParent.Images.Width, HintWindow.HintParent.Images.Height));
                        bodyRect = Types.SplitRect(bodyRect, TSplitRectType.srRight, Types.RectWidth(bodyRect) - (HintWindow.HintParent.Images.Width + 4));
                    }
                    if (HintWindow.HintParent.Images != null && HintWindow.FImageIndex != -1)
                        HintWindow.HintParent.Images.Draw(HintWindow.Canvas, imageRect.Left, imageRect.Top, HintWindow.HintParent.ImageIndex, true);
                    // With both strings present, the title takes the top half of the body and the
                    // description the bottom half. If one string is empty, the other gets the
                    // whole body.
                    if (!string.IsNullOrEmpty(HintWindow.FDescription))
                        titleRect = Types.SplitRect(bodyRect, TSplitRectType.srTop, 0.5);
                    else
                        titleRect = bodyRect;
                    if (!string.IsNullOrEmpty(HintWindow.FTitle))
                        descriptionRect = Types.SplitRect(bodyRect, TSplitRectType.srBottom, 0.5);
                    else
                        descriptionRect = bodyRect;
                    HintWindow.Canvas.Brush.Style = TBrushStyle.bsClear;
                    // The bold flag and the font colour are saved here and restored after both
                    // strings are drawn, so the canvas font ends up as it was found.
                    wasBold = (HintWindow.Canvas.Font.Style & TFontStyles.fsBold) != 0;
                    oldColor = HintWindow.Canvas.Font.Color;
                    HintWindow.Canvas.Font.Color = (TColor)0x575757;
                    HintWindow.Canvas.Font.Style = HintWindow.Canvas.Font.Style | TFontStyles.fsBold;
                    // tfCalcRect fills textRect with the title's size. A rectangle of that size is
                    // centred in the title area, and the title is drawn there in bold, aligned
                    // left and top.
                    HintWindow.Canvas.TextRect(ref textRect, ref HintWindow.FTitle, TTextFormat.tfCalcRect);
                    titleRect = Types.CenteredRect(titleRect, textRect);
                    HintWindow.Canvas.TextRect(ref titleRect, ref HintWindow.FTitle, TTextFormat.tfLeft | TTextFormat.tfTop);
                    HintWindow.Canvas.Font.Style = HintWindow.Canvas.Font.Style & ~TFontStyles.fsBold;
                    // The description is measured and drawn without bold and wraps at word breaks
                    // inside its centred rectangle.
                    HintWindow.Canvas.TextRect(ref textRect, ref HintWindow.FDescription, TTextFormat.tfCalcRect);
                    descriptionRect = Types.CenteredRect(descriptionRect, textRect);
                    HintWindow.Canvas.TextRect(ref descriptionRect, ref HintWindow.FDescription, TTextFormat.tfLeft | TTextFormat.tfWordBreak);
                    if (wasBold)
                        HintWindow.Canvas.Font.Style = HintWindow.Canvas.Font.Style | TFontStyles.fsBold;
                    HintWindow.Canvas.Font.Color = oldColor;
                    // The selection is put back before DeleteObject, so no region is deleted while
                    // it is still selected. Outside balloon style, region and roundRegion are the
                    // same handle, so only roundRegion is deleted, and only once.
                    Windows.SelectObject(HintWindow.Canvas.Handle, oldRegion);
                    if (HintWindow.HintParent.Style == TBalloonHintStyle.bhsBalloon) {
                        Windows.DeleteObject(stemRegion);
                        Windows.DeleteObject(region);
                    }
                    Windows.DeleteObject(roundRegion);
                }
                else {
                    // The theme's background region for the body is filled white and freed
                    // straight away, then the standard tooltip element is drawn over the body.
                    UxTheme.GetThemeBackgroundRegion(theme, HintWindow.Canvas.Handle, 1, 1, bodyRect, out region);
                    HintWindow.Canvas.Brush.Color = TColor.clWhite;
                    Windows.FillRgn(HintWindow.Canvas.Handle, region, HintWindow.Canvas.Brush.Handle);
                    Windows.DeleteObject(region);
                    details = Themes.ThemeServices().GetElementDetails(TThemedToolTip.tttStandardNormal);
                    Themes.ThemeServices().DrawElement(HintWindow.Canvas.Handle, details, bodyRect);
                    if (HintWindow.HintParent.Style == TBalloonHintStyle.bhsBalloon) {
                        if (HintWindow.FPopAbove) {
                            // The themed stem is drawn into the bottom 11 pixels when FPopAbove is
                            // set and into the top 11 pixels otherwise.
                            stemRect = Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srBottom, 11);
                            UxTheme.DrawThemeBackground(theme, HintWindow.Canvas.Handle, 6, 6, Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srBottom, 21), stemRect);
                        }
                        else {
                            stemRect = Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srTop, 11);
                            UxTheme.DrawThemeBackground(theme, HintWindow.Canvas.Handle, 6, 1, Types.SplitRect(HintWindow.ClientRect, TSplitRectType.srTop, 11), stemRect);
                        }
                    }
                    if (HintWindow.HintParent.Images != null && HintWindow.FImageIndex != -1) {
                        // The themed layout reserves only image width plus 4 on the left, 4 pixels
                        // less than the unthemed route.
                        imageRect = Types.SplitRect(bodyRect, TSplitRectType.srLeft, HintWindow.HintParent.Images.Width + 4);
                        imageRect = Types.CenteredRect(imageRect, Types.Rect(0, 0, HintWindow.HintParent.Images.Width, HintWindow.HintParent.Images.Height));
                        bodyRect = Types.SplitRect(bodyRect, TSplitRectType.srRight, Types.RectWidth(bodyRect) - (HintWindow.HintParent.Images.Width + 4));
                    }
                    if (!string.IsNullOrEmpty(HintWindow.FDescription))
                        titleRect = Types.SplitRect(bodyRect, TSplitRectType.srTop, 0.5);
                    else
                        titleRect = bodyRect;
                    if (!string.IsNullOrEmpty(HintWindow.FTitle))
                        descriptionRect = Types.SplitRect(bodyRect, TSplitRectType.srBottom, 0.5);
                    else
                        descriptionRect = bodyRect;
                    // The theme's text extents set each rectangle's height for vertical centring.
                    // Each rectangle is then widened back to the body width less 4 pixels on
                    // either side.
                    UxTheme.GetThemeTextExtent(theme, HintWindow.Canvas.Handle, 2, 1, HintWindow.FTitle, -1, 0u, Types.Rect(0, 0, 0, 0), out textRect);
                    titleRect = Types.CenteredRect(titleRect, textRect);
                    titleRect.Left = bodyRect.Left + 4;
                    titleRect.Right = bodyRect.Right - 4;
                    UxTheme.GetThemeTextExtent(theme, HintWindow.Canvas.Handle, 1, 1, HintWindow.FDescription, -1, 0u, Types.Rect(0, 0, 0, 0), out textRect);
                    descriptionRect = Types.CenteredRect(descriptionRect, textRect);
                    descriptionRect.Left = bodyRect.Left + 4;
                    descriptionRect.Right = bodyRect.Right - 4;
                    details = Themes.ThemeServices().GetElementDetails(TThemedToolTip.tttStandardTitleNormal);
                    Themes.ThemeServices().DrawText(HintWindow.Canvas.Handle, details, HintWindow.FTitle, titleRect, 0u, 0u);
                    details = Themes.ThemeServices().GetElementDetails(TThemedToolTip.tttStandardNormal);
                    Themes.ThemeServices().DrawText(HintWindow.Canvas.Handle, details, HintWindow.FDescription, descriptionRect, 0u, 0u);
                    if (HintWindow.HintParent.Images != null && HintWindow.FImageIndex != -1)
                        HintWindow.HintParent.Images.Draw(HintWindow.Canvas, imageRect.Left, imageRect.Top, HintWindow.FImageIndex, true);
                }
            }
        }
        /// <summary>
        /// Width is the image column (image width plus 4) plus the widest text line plus 8. Height
        /// is 10 for a balloon stem plus the larger of image height plus 4 and the stacked text
        /// heights, each plus 4. Unthemed windows add 4 more to both text totals. Example for an
        /// unthemed balloon with a 16x16 image, an 80x14 title and a 120x13 description: textWidth
        /// is max(88,128)+4 = 132, textHeight is 18+17+4 = 39, height is 10+max(20,39) = 49, and
        /// width is 20+132 = 152.
        /// </summary>
        public override void SetHintSize(TCustomHintWindow HintWindow) {
            int textHeight, textWidth, width, height, imageHeight;
            TRect textRect = default(TRect);
            if (!HintWindow.NewStylePainting()) {
                base.SetHintSize(HintWindow);
            }
            else {
                width = 0;
                textWidth = 0;
                textHeight = 0;
                imageHeight = 0;
                if (HintWindow.HintParent.Style == TBalloonHintStyle.bhsBalloon)
                    height = 10;
                else
                    height = 0;
                IntPtr theme = Themes.ThemeServices()[TThemedElement.teToolTip];
                bool wasBold;
                TCustomHint hint = HintWindow.HintParent;
                if (hint.Images != null && hint.ImageIndex != -1) {
                    width = width + hint.Images.Width + 4;
                    imageHeight = hint.Images.Height + 4;
                }
                if (!string.IsNullOrEmpty(hint.Title)) {
                    if (HintWindow.IsThemed()) {
                        UxTheme.GetThemeTextExtent(theme, HintWindow.Canvas.Handle, 2, 1, hint.Title, -1, 0u, Types.Rect(0, 0, 0, 0), out textRect);
                    }
                    else {
                        // The title is measured in bold, the way it is painted. Bold is removed
                        // afterwards only if the font did not already have it.
                        wasBold = (HintWindow.Canvas.Font.Style & TFontStyles.fsBold) != 0;
                        HintWindow.Canvas.Font.Style = HintWindow.Canvas.Font.Style | TFontStyles.fsBold;
                        HintWindow.Canvas.TextRect(ref textRect, ref hint.FTitle, TTextFormat.tfCalcRect | TTextFormat.tfLeft);
                        if (!wasBold)
                            HintWindow.Canvas.Font.Style = HintWindow.Canvas.Font.Style & ~TFontStyles.fsBold;
                    }
                    // textRect holds the extent measured by whichever route ran. 8 pixels of
                    // horizontal padding and 4 of vertical padding are added to it.
                    textWidth = Types.RectWidth(textRect) + 8;
                    textHeight = textHeight + Types.RectHeight(textRect) + 4;
                }
                if (!string.IsNullOrEmpty(hint.Description)) {
                    if (HintWindow.IsThemed())
                        UxTheme.GetThemeTextExtent(theme, HintWindow.Canvas.Handle, 1, 1, hint.Description, hint.Description.Length, 0u, Types.Rect(0, 0, 0, 0), out textRect);
                    else
                        HintWindow.Canvas.TextRect(ref textRect, ref hint.FDescription, TTextFormat.tfCalcRect | TTextFormat.tfLeft);
                    // The width is the wider of the two strings, while the heights add up, because
                    // the description is placed under the title.
                    textWidth = System.Math.Max(textWidth, Types.RectWidth(textRect) + 8);
                    textHeight = textHeight + Types.RectHeight(textRect) + 4;
                }
                if (!HintWindow.IsThemed()) {
                    textWidth += 4;
                    textHeight += 4;
                }
                height += System.Math.Max(imageHeight, textHeight);
                width += textWidth;
                HintWindow.Height = height;
                HintWindow.Width = width;
            }
        }
        /// <summary>
        /// Runs the Controls unit's class constructor before TBalloonHint is first used.
        /// </summary>
        static TBalloonHint() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
        public TBalloonHint(Component AOwner)
            : base(AOwner) {
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : TCustomHint.ph {
            public MetaClass() {
                FInstanceTypeHandle = typeof(TBalloonHint).TypeHandle;
                FClassParent = TCustomHint.ph.awi;
            }
            static MetaClass() {
                // Stores the single metaclass instance in bgu, then forces TBalloonHint's class
                // constructor to run.
                bgu = new TBalloonHint.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TBalloonHint).TypeHandle);
            }
            /// <summary>
            /// Returns a new TBalloonHint owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                object result = new TBalloonHint(AOwner);
                return result;
            }
        }
    }
}
