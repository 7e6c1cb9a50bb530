using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure
{
	/// <summary>
	/// A note's sheet (in no file; written from its callers, 086's NoteShape and 047's constraint
	/// shape): a rectangle whose top right corner is folded down.
	/// </summary>
	public class NoteFigure : AbstractFigure
	{
		protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
		{
			float fold = Math.Min(10, Math.Min(bounds.Width, bounds.Height) / 2f);
			pathContainer.addPoints(new PointF[] {
				new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right - fold, bounds.Top),
				new PointF(bounds.Right, bounds.Top + fold), new PointF(bounds.Right, bounds.Bottom),
				new PointF(bounds.Left, bounds.Bottom), new PointF(bounds.Left, bounds.Top),
				new PointF(bounds.Right - fold, bounds.Top), new PointF(bounds.Right - fold, bounds.Top + fold),
				new PointF(bounds.Right, bounds.Top + fold) });
		}

		protected override AbstractFigure cloneFigure()
		{
			return new NoteFigure();
		}
	}
}
