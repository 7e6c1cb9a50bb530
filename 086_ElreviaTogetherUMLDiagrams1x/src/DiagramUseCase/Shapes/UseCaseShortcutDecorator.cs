/*
 * Places a shortcut icon on the outline of a use case ellipse. Both paint and getBounds recompute
 * the icon's absolute location from the shape's current display box before using the icon, so the
 * icon follows the shape through moves and resizes. The decorator stores no state apart from the
 * icon.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes.Icons;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap.Decorator;

using System;
using System.Drawing;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class UseCaseShortcutDecorator: ShortcutDecorator
	{
		public UseCaseShortcutDecorator()
		{
			DecorationIcon = new ShortcutIcon(4, -8, 9);
		}

        public override void paint(IShape shape, IDrawingGraphics g)
        {
            DecorationIcon.AbsLocation = calculateDecorationIconAbsLocation(shape);
            DecorationIcon.paint(g, shape.DisplayBox);
        }

		public override Rectangle getBounds(IShape shape)
		{
            DecorationIcon.AbsLocation = calculateDecorationIconAbsLocation(shape);
            return Rectangle.Round(DecorationIcon.getBounds(shape.DisplayBox));
		}

        /// <summary>
        /// Finds a point on the ellipse inscribed in the display box. With half width a and half
        /// height b, it takes x as 10 units right of the left end, solves x²/a² + y²/b² = 1 for y,
        /// moves the point into absolute coordinates, and subtracts half the icon height. Example:
        /// a 100 by 60 box at (0,0) gives a = 50, b = 30, x = -40, y = sqrt(1 - 1600/2500)·30 = 18,
        /// so the result is (10, 48 - half the icon height). For widths below 10 the square root
        /// argument is negative and Math.Sqrt returns NaN.
        /// </summary>
        private PointF calculateDecorationIconAbsLocation(IShape shape)
        {
			Rectangle displayBox =  shape.DisplayBox;
            float centerOffsetX = displayBox.Width / 2.0f;
            float centerOffsetY = displayBox.Height / 2.0f;
            float x = 10 - centerOffsetX;
            float y = (float) Math.Sqrt( 1 - x * x / (centerOffsetX * centerOffsetX)) * centerOffsetY;
            x = x + displayBox.X + centerOffsetX;
            y = y + displayBox.Y + centerOffsetY - DecorationIcon.Size.Height / 2.0f;
            return new PointF(x, y);
        }
	}
}
