/*
 * Implements the layout engine's drawing interface on top of System.Drawing, rendering onto a
 * supplied Image. Every draw and fill call first shifts its x and y by a fixed offset given at
 * construction. It then paints with a brush or pen built on the spot from the current color and
 * the dotted-line flag. Color, font and flag are plain state that callers change between draw
 * calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using com.tormera.modules.impl.nlayout.graph;

namespace Elrevia.Together.Diagram.Layout.stub
{
    public class GraphicsUtilImpl : GraphicsUtil.Graphics
    {
        public GraphicsUtilImpl(Image image, Point offset)
        {
            currentColor = new GraphicsUtil.Color(255, 0, 255);
            font = new GraphicsUtil.Font("Arial", 0, 12);
            g = Graphics.FromImage(image);

            // Restricts painting to the image rectangle that starts at (0, 0).
            g.Clip = new Region(new Rectangle(new Point(0, 0), image.Size));
            dot = false;
            this.offset = offset;
        }

        public virtual GraphicsUtil.Color getColor()
        {
            return currentColor;
        }

        public virtual void setColor(GraphicsUtil.Color c)
        {
            currentColor = c;
        }

        public virtual GraphicsUtil.Font getFont()
        {
            return font;
        }

        public virtual void setFont(GraphicsUtil.Font f)
        {
            font = f;
        }

        public virtual void drawLine(int x1, int y1, int x2, int y2)
        {
            // Only positions move, never sizes; for offset (10, 20), drawLine(0, 0, 5, 5) paints
            // from (10, 20) to (15, 25).
            x1 += offset.X;
            y1 += offset.Y;
            x2 += offset.X;
            y2 += offset.Y;

            g.DrawLine(getPen(), x1, y1, x2, y2);
        }

        public virtual void drawRect(int x, int y, int width, int height)
        {
            x += offset.X;
            y += offset.Y;
            g.DrawRectangle(getPen(), x, y, width, height);
        }

        public virtual void fillRect(int x, int y, int width, int height)
        {
            x += offset.X;
            y += offset.Y;
            g.FillRectangle(getBrush(), x, y, width, height);
        }

        public virtual void drawString(string str, int x, int y)
        {
            x += offset.X;
            y += offset.Y;

            FontStyle fontStyle = FontStyle.Regular;
            // Style 1 maps to bold and 2 to italic; any other value, including the default 0,
            // stays regular.
            switch (font.style)
            {
                case 2:
                    fontStyle = FontStyle.Italic;
                    break;
                case 1:
                    fontStyle = FontStyle.Bold;
                    break;
            }

            // The family is always Arial, whatever name the current font holds; only its size and
            // mapped style are used.
            Font f = new Font("Arial", (float)font.size, fontStyle);
            g.DrawString(str, f, getBrush(), (float)x, (float)y);
        }

        public virtual void fillOval(int x, int y, int width, int height)
        {
            x += offset.X;
            y += offset.Y;
            g.FillEllipse(getBrush(), x, y, width, height);
        }

        public virtual void setDotLines(bool dot)
        {
            this.dot = dot;
        }

        private Brush getBrush()
        {
            // In dotted mode, fills and lines use a 30 percent hatch of the current color over
            // transparency, so the dotted look comes from the pattern rather than a dash style.
            if (dot)
            {
                return new HatchBrush(HatchStyle.Percent30,
                                      Color.FromArgb(currentColor.r, currentColor.g, currentColor.b),
                                      Color.Transparent);
            }

            return new SolidBrush(Color.FromArgb(currentColor.r, currentColor.g,
                                                 currentColor.b));
        }

        private Pen getPen()
        {
            // Lines are one unit wide and take the hatch pattern when dotted mode is on.
            return new Pen(getBrush(), 1f);
        }

        private Graphics g;
        private Point offset;
        private bool dot;
        private GraphicsUtil.Color currentColor;
        private GraphicsUtil.Font font;
    }
}
