using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// DiagramElement ExitShape20 used for representing the element type ExitPoint
    /// </summary>
    public class ExitShape20 : TopShape
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reference">the Reference to the Element that is represented by the new ExitShape20 instance</param>
        /// <param name="parent">the parent of the DiagramElement</param>
        public ExitShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The exit point marker is fixed at 15 by 15 just like the entry marker, so the two
            // line up the same way on a state's border.
            MaximumSize = new Size(15, 15);
            MinimumSize = new Size(15, 15);
            Size = new Size(15, 15);
            Resizable = false;
        }

        /// <summary>
        /// Creates the figure
        /// </summary>
        /// <returns>ExitFigure the figure</returns>
        protected override AbstractFigure createFigure()
        {
            // The exit figure is an ellipse with a cross painted over its background.
            return new ExitFigure();
        }

        /// <summary>
        /// Figure ExitFigure, shows a diagram element with an X 
        /// </summary>
        private class ExitFigure : EllipseFigure
        {
            /// <summary>
            /// Custom paint
            /// </summary>
            /// <param name="g">graphics surface to paint on</param>
            public override void paintBackground(IDrawingGraphics g)
            {
                // The ellipse is painted first so that the cross is drawn on top of it and is not
                // covered by the fill.
                base.paintBackground(g);

                // The pen width is multiplied by the line zoom so the cross stays two units thick
                // at any zoom level.
                Pen pen = new Pen(BorderPen.Color, 2 * g.LineZoom);

                // The cross is inset by a quarter of the bounds on each side. At 15 by 15 that is
                // 3.75, so each stroke runs from 3.75 to 11.25 across the box.
                float wOffset = Bounds.Width / 4f;
                float hOffset = Bounds.Height / 4f;
                g.DrawLine(pen, Bounds.Left + wOffset, Bounds.Top + hOffset, Bounds.Right - wOffset, Bounds.Bottom - hOffset);
                g.DrawLine(pen, Bounds.Left + wOffset, Bounds.Bottom - hOffset, Bounds.Right - wOffset, Bounds.Top + hOffset);
            }
        }
    }
}
