using System.Drawing;
using System.Drawing.Drawing2D;
namespace Elrevia.Together.DrawingSurface.Shapes.Node {
    /// <summary>
    /// This is a TextShape with multi line functionality and without scaling font
    /// functionality.
    /// </summary>
    public class MultiTextShape : TextShape {
        /// <summary>
        /// Holds the width the text should not exceed in order to wrap it in a new line.
        /// </summary>
        private int maximumWidth;

        /// <summary>
        /// Indicates whether the text size computation ignores the maximum width of the text. If
        /// true, the maximumWidth becomes useless.
        /// </summary>
        private bool useWholeWidth;

        /// <summary>
        /// Indicates whether the text should wrap if it exceeds the <code>maximumWidth</code> or not
        /// </summary>
        private bool wordWrap = true;

        public MultiTextShape() {
        }

        /// <summary>
        /// Paints the text using multiple lines of text.
        /// </summary>
        /// <param name="g">The IDrawingGraphics used for painting.</param>
        protected override void paintText(IDrawingGraphics g) {
            StringFormat strFormat = new StringFormat();
            if (!wordWrap)
                strFormat.FormatFlags |= StringFormatFlags.NoWrap;

            if (Alignment == CENTER_ALIGNMENT) {
                strFormat.Alignment = StringAlignment.Center;
            } else if (Alignment == RIGHT_ALIGNMENT) {
                strFormat.Alignment = StringAlignment.Far;
            }

            int rectWidth = IsHorizontal ? Size.Width : Size.Height;
            // Without wrapping, the text is shortened to the available width; a vertical shape
            // measures against its height because the text is drawn rotated.
            string str = wordWrap ? Text : correctLongText(Text, cGraphics, rectWidth, Style.Font);
            if (IsHorizontal) {
                g.DrawString(str, Style.Font, new SolidBrush(TextColor),
                             new RectangleF(new PointF(Location.X, Location.Y),
                                            new SizeF(Size.Width, Size.Height)), strFormat);
            } else {
                // Rotating by -90 degrees about the location and then shifting down by the height
                // places the rotated text inside the shape's bounds.
                rotate(g, Location.X, Location.Y, -90);
                g.TranslateTransform(0, Size.Height, MatrixOrder.Append);
                g.DrawString(str, Style.Font, new SolidBrush(TextColor),
                             new RectangleF(new PointF(Location.X, Location.Y),
                                            new SizeF(Size.Height, Size.Width)), strFormat);
                // The transform is reset so later painting on the same graphics is not rotated.
                g.ResetTransform();
            }
        }

        private void rotate(IDrawingGraphics g, int centerX, int centerY, float angle) {
            g.TranslateTransform(-centerX, -centerY, MatrixOrder.Append);
            g.RotateTransform(angle, MatrixOrder.Append);
            g.TranslateTransform(centerX, centerY, MatrixOrder.Append);
        }

        protected override bool cacheSize(int width) {
            bool changed = false;
            Size tmpSize = Size.Empty;
            if ((Text == null) || (Text.Length == 0)) {
                changed = TextSize != Size.Empty;
            } else {
                // A width of zero means no limit was given; the wrap width or a global maximum is
                // used instead, unless the whole width is requested, in which case zero is passed
                // on to the measurement.
                if (width == 0 && !useWholeWidth)
                    width = (maximumWidth > 0) ? maximumWidth : ViewConstants.MAX_SIZE_W;
                StringFormat strFormat = new StringFormat();
                if (!wordWrap)
                    strFormat.FormatFlags |= StringFormatFlags.NoWrap;



                if (Alignment == CENTER_ALIGNMENT) {
                    strFormat.Alignment = StringAlignment.Center;
                } else if (Alignment == RIGHT_ALIGNMENT) {
                    strFormat.Alignment = StringAlignment.Far;
                }

                tmpSize = cGraphics.MeasureString(Text, Style.Font, width, strFormat).ToSize();
                // One pixel is added in each direction so that rounding down the measured size
                // does not clip the last glyph or line.
                tmpSize.Width += 1;
                tmpSize.Height += 1;
                // The return value reports whether the cached text size changed, so callers can
                // relayout only when needed.
                changed = !tmpSize.Equals(TextSize);
            }
            TextSize = tmpSize;
            return changed;
        }

        /// <summary>
        /// Indicates the width the text should not exceed in order to wrap it if the WordWrap property
        /// is true.
        /// </summary>
        public int WordWrapWidth {
            get {
                return maximumWidth;
            }
            set {
                maximumWidth = value;
            }
        }

        /// <summary>
        /// Indicates whether the text should wrap if it exceeds the MaximumWidth or not.
        /// Setting it to false would paint a single line text independently of the MaximumWidth
        /// property value.
        /// </summary>
        public bool WordWrap {
            get {
                return wordWrap;
            }
            set {
                wordWrap = value;
            }
        }

        /// <summary>
        /// Specifies whether the width of the text is taken into account when retrieving a proper size of the text. If
        /// true, the MaximumWidth completly ignored.
        /// </summary>
        public bool UseWholeWidth {
            get {
                return useWholeWidth;
            }
            set {
                useWholeWidth = value;
            }
        }
    }
}
