/*
 * Draws a horizontal separator whose height is pinned to 6 pixels by every size setter and size
 * query shown here. The line runs through the middle and uses the style's colour, width and dash
 * settings.
 */
using System.Drawing;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class LineSeparatorShape : NodeShape
	{
		public LineSeparatorShape()
		{
			Style = new LSStyle();
			MaximumSize = new Size(ViewConstants.MAX_SIZE_W, 6);
		}

		public override Size Size
		{
			set 
			{
				// Keeps the requested width and forces the height to 6.
				base.Size = new Size(value.Width, 6);
			}
		}

		public override Size getMinimumSize(Size size)
		{
			return new Size(0, 6);
		}
		public override Size MinimumSize
		{
			set
			{
				// The width comes from the current Size, not from the given value, and the height
				// is forced to 6; the PreferredSize setter follows the same rule.
				base.MinimumSize = new Size(Size.Width, 6);
			}
		}

		protected override Size getOptimizedPreferredSize(Size size)
		{
			return new Size(size.Width, 6);
		}
		public override Size PreferredSize
		{
			set
			{
				base.PreferredSize = new Size(Size.Width, 6);
			}
		}

		public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer) 
		{
			// Registers only the separator paint, so no background is drawn.
			ls.put(new Paint(paintSeparator), getPaintLayer(parentLayer));
		}

		private void paintSeparator(IDrawingGraphics g) 
		{
			Pen p = new Pen(Style.ForegroundColor, Style.LineWidth);
			p.DashPattern = Style.LinePattern;
			p.DashStyle = Style.LineStyle;
			// Y + 3 is the middle of the 6-pixel height.
			g.DrawLine(p, Location.X, Location.Y + 3, Location.X + Size.Width - 2, Location.Y + 3);
		}

		private class LSStyle : DynamicShapeStyle
		{
            /// <summary>
            /// Shared by every separator style; it holds a single default, a Solid line style.
            /// </summary>
            private static System.Collections.Hashtable def;

			static LSStyle()
			{
				def = new System.Collections.Hashtable(2, 1.0f);
				def[ShapeStyleProperties.LineStyle] = System.Drawing.Drawing2D.DashStyle.Solid;
			}
			protected override System.Collections.Hashtable getInitialState()
			{
				return def;
			}
		}
	}
}
