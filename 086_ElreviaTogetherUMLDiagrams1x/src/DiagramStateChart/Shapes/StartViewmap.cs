/*
 * Renders Start State nodes as fixed 20x20 ellipses. StartViewmap creates StartShape, which sets
 * the maximum, minimum and current size to 20x20, disables resizing and draws with a plain
 * EllipseFigure.
 */
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes {
    public class StartViewmap : MutableNodeViewmap {
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
            return new StartShape(reference, parent);            
        }
    }
    public class StartShape : TopShape {
        public StartShape(Reference reference, IDiagramElement parent) : base(reference, parent) {
          MaximumSize = new Size(20, 20);
          MinimumSize = new System.Drawing.Size(20, 20);
          Size = new System.Drawing.Size(20, 20);
          Resizable = false;
        }

        protected override AbstractFigure createFigure() {
            // Unlike EndShape, this uses the default ellipse painting with no inner dot or custom
            // ring.
            return new EllipseFigure();
        }
    }
}
