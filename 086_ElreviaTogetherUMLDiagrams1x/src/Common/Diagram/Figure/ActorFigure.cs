using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure
{
	/// <summary>
	/// The actor's stick figure (in no file; written from its caller, the use case diagram's
	/// ActorShape): a head in the top third of the box on a body with arms and legs.
	/// </summary>
	public class ActorFigure : AbstractFigure
	{
		protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
		{
			float head = bounds.Height / 3f;
			float cx = bounds.Left + bounds.Width / 2f;
			pathContainer.addArc(new RectangleF(cx - head / 2, bounds.Top, head, head), 90, 360);
			float neck = bounds.Top + head, arms = neck + head / 3, hips = bounds.Top + 2 * head;
			pathContainer.addPoints(new PointF[] {
				new PointF(cx, neck), new PointF(cx, arms), new PointF(bounds.Left, arms), new PointF(cx, arms),
				new PointF(bounds.Right, arms), new PointF(cx, arms), new PointF(cx, hips),
				new PointF(bounds.Left, bounds.Bottom), new PointF(cx, hips), new PointF(bounds.Right, bounds.Bottom),
				new PointF(cx, hips), new PointF(cx, neck) });
		}

		protected override AbstractFigure cloneFigure()
		{
			return new ActorFigure();
		}
	}
}
