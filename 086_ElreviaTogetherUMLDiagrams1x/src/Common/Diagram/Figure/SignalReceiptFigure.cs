using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure
{
	/// <summary>
	/// A signal receipt's outline (in no file; written from its callers, 086's SignalReceiptShape):
	/// a rectangle with a notch cut into its left side.
	/// </summary>
	public class SignalReceiptFigure : AbstractFigure
	{
		protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
		{
			float notch = Math.Min(bounds.Height / 2f, bounds.Width / 3f);
			pathContainer.addPoints(new PointF[] {
				new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right, bounds.Top),
				new PointF(bounds.Right, bounds.Bottom), new PointF(bounds.Left, bounds.Bottom),
				new PointF(bounds.Left + notch, bounds.Top + bounds.Height / 2f), new PointF(bounds.Left, bounds.Top) });
		}

		protected override AbstractFigure cloneFigure()
		{
			return new SignalReceiptFigure();
		}
	}
}
