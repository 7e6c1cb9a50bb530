using System.Drawing;
namespace Elrevia.Together.DrawingSurface.Shapes.Node {
    /// <summary>
    /// A text shape whose font is scaled to fit the size of the shape.
    /// </summary>
    public class ScalableTextShape : TextShape {
        public ScalableTextShape() {
        }


        /// <summary>
        /// The requested size is returned as is, because the font adapts to the shape rather than
        /// the shape to the text.
        /// </summary>
        protected override Size getOptimizedPreferredSize(Size size) {
            return size;
        }

        public override Font TextFont {
            get {
                // The font starts at the shape height in pixels and shrinks one pixel at a time
                // until the text fits the width, never below one pixel; for example, a shape 20
                // high gives 20, 19, and so on.
                int ratio = Size.Height;
                Font oldFont = base.TextFont;
                Font newFont = new Font(oldFont.Name, ratio, oldFont.Style, GraphicsUnit.Pixel);
                int textWidth = cGraphics.MeasureString(Text, newFont).ToSize().Width;
                while (textWidth > Size.Width && ratio > 1) {
                    ratio--;
                    newFont.Dispose();
                    newFont = new Font(oldFont.Name, ratio, oldFont.Style, GraphicsUnit.Pixel);
                    textWidth = cGraphics.MeasureString(Text, newFont).ToSize().Width;
                }
                // Each read creates a new font, which the caller must dispose, as paintText does.
                return newFont;
            }
        }

        /// <summary>
        /// Paints the text with the scaled font, vertically centered in the shape.
        /// </summary>
        /// <param name="g">The IDrawingGraphics used for painting.</param>
        protected override void paintText(IDrawingGraphics g) {
            Font useFont = TextFont;
            float textW = cGraphics.MeasureString(Text, useFont).Width;
            float textH = cGraphics.MeasureString(Text, useFont).Height;
            float myVertPos = (Size.Height - textH) / 2.0f;
            float myHorzPos = 0.0f;
            if (Alignment == CENTER_ALIGNMENT) {
                myHorzPos = (Size.Width - textW) / 2.0f;
            } else if (Alignment == RIGHT_ALIGNMENT) {
                myHorzPos = Size.Width - textW;
            }
            // Text wider or taller than the shape is clamped to start at the shape's origin
            // instead of a negative offset.
            if (myHorzPos < 0.0f) myHorzPos = 0.0f;
            if (myVertPos < 0.0f) myVertPos = 0.0f;
            myHorzPos += 0.2f;//small compensation factor
            myVertPos -= 0.5f;//small compensation factor
            g.DrawString(Text, useFont, new SolidBrush(TextColor), Location.X + myHorzPos,
                         Location.Y + myVertPos);
            useFont.Dispose();
        }
    }
}
