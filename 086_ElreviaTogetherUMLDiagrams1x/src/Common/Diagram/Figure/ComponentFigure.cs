using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure
{
	/// <summary>
	/// A component's outline (in no file; written from its callers, 086's ComponentShape and 052's
	/// ComponentShape20): a rectangle with two small tabs on its left side.
	/// </summary>
	public class ComponentFigure : AbstractFigure
	{
		protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
		{
			float w = Math.Min(8, bounds.Width / 8f), h = Math.Min(8, bounds.Height / 6f), x = bounds.Left + w;
			float t1 = bounds.Top + bounds.Height / 4f - h / 2, t2 = bounds.Top + bounds.Height * 3 / 4f - h / 2;
			pathContainer.addPoints(new PointF[] {
				new PointF(x, bounds.Top), new PointF(bounds.Right, bounds.Top), new PointF(bounds.Right, bounds.Bottom),
				new PointF(x, bounds.Bottom), new PointF(x, t2 + h), new PointF(bounds.Left, t2 + h), new PointF(bounds.Left, t2),
				new PointF(x, t2), new PointF(x, t1 + h), new PointF(bounds.Left, t1 + h), new PointF(bounds.Left, t1),
				new PointF(x, t1), new PointF(x, bounds.Top) });
		}

		protected override AbstractFigure cloneFigure()
		{
			return new ComponentFigure();
		}
	}
}
