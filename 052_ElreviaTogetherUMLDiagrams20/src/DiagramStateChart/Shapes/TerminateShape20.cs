using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using DR=Elrevia.Together.DrawingSurface;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// DiagramElement TerminateShape20 used for representing the element type Terminate
    /// </summary>
    public class TerminateShape20 : TopShape
    {
        public TerminateShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
		{
			// Fixed at 50 by 30 and not resizable, so the cross always has the same proportions.
			MaximumSize = new Size(50, 30);
			MinimumSize = new Size(50, 30);
			Size = new Size(50, 30);
            Resizable = false;
		}

        /// <summary>
        /// Creates the figure
        /// </summary>
        /// <returns>TerminateFigure figure newly created</returns>
		protected override AbstractFigure createFigure()
		{
			return new TerminateFigure();
		}

        /// <summary>
        /// A custom figure that shows a resizable X
        /// </summary>
        private class TerminateFigure : AbstractFigure
        {
            protected override AbstractFigure cloneFigure()
            {
                return new TerminateFigure();
            }

            /// <summary>
            /// Removes the border
            /// </summary>
            /// <param name="g">graphics surface to paint on</param>
            public override void paintBorder(IDrawingGraphics g)
            {
            }

            /// <summary>
            /// Paints the background
            /// </summary>
            /// <param name="g">graphics surface to paint on</param>
            public override void paintBackground(IDrawingGraphics g)
            {
                // The cross is filled with the style's foreground color, and no border is painted
                // around it.
                paintBackground(g, new System.Drawing.SolidBrush(Style.ForegroundColor));
            }

            /// <summary>
            /// Tells the API where to paint the path segments to fill the shape.
            /// </summary>
            protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
            {
                // The cross outline fills the bounds, with 4 as the value passed to pointsOfCross.
                pathContainer.addPoints(DR.Util.Geom.pointsOfCross(bounds, 4));
            }
        }
    }
}
