using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure
{
	/// <summary>
	/// A signal sending's outline (in no file; written from its callers, 086's SignalSendingShape
	/// and 052's SendSignalActionShape20): a rectangle whose right side points out.
	/// </summary>
	public class SignalSendFigure : AbstractFigure
	{
		protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
		{
			float point = Math.Min(bounds.Height / 2f, bounds.Width / 3f);
			pathContainer.addPoints(new PointF[] {
				new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right - point, bounds.Top),
				new PointF(bounds.Right, bounds.Top + bounds.Height / 2f), new PointF(bounds.Right - point, bounds.Bottom),
				new PointF(bounds.Left, bounds.Bottom), new PointF(bounds.Left, bounds.Top) });
		}

		protected override AbstractFigure cloneFigure()
		{
			return new SignalSendFigure();
		}
	}
}
