/*
 * Link end marker drawn and bounded from two points, with settable color and fill.
 */
using System;
using System.Drawing;

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface ILinkDecoration
	{
		void paint(IDiagramGraphics g, Point p1, Point p2,  Color foreground);

		Rectangle getBounds(Point p1, Point p2);

		void setColor(Color color);

		void setFilled(Boolean filled);
	}
}
