using System.Drawing;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// DiagramElement EntryShape20, used for representing the element type EntryPoint.
    /// </summary>
    public class EntryShape20 : TopShape
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reference">the Reference to the Element that is represented by the new EntryShape20 instance</param>
        /// <param name="parent">the parent of the DiagramElement</param>
        public EntryShape20(Reference reference, IDiagramElement parent)
            :base(reference, parent)
		{
			// Maximum, minimum and current size are all pinned to 15 by 15 and resizing is turned
			// off, so the entry point marker always keeps one fixed size whatever the layout asks
			// for.
			MaximumSize = new Size(15, 15);
			MinimumSize = new Size(15, 15);
			Size = new Size(15, 15);
            Resizable = false;
		}

        /// <summary>
        /// Creates the Figure
        /// </summary>
        /// <returns>EllipseFigure the figure</returns>
		protected override AbstractFigure createFigure()
		{
			// The entry point is drawn as a plain ellipse, which at the fixed size is a 15 pixel
			// circle.
			return new EllipseFigure();
		}
    }
}
