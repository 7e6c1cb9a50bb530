/*
 * Renders End State nodes as a fixed 20x20 mark. The viewmap creates EndShape, which pins its size
 * and disables resizing. EndShapeFigure paints a 2-pixel ring in the foreground color with a
 * filled dot inside.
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
    public class EndViewmap : MutableNodeViewmap {
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
            return new EndShape(reference, parent);            
        }
    }
    public class EndShape : TopShape {                
        public EndShape(Reference reference, IDiagramElement parent) : base(reference, parent) {
          // Maximum, minimum and current size are all 20x20, so layout cannot change the size even
          // aside from Resizable.
          MaximumSize = new Size(20, 20);
          MinimumSize = new System.Drawing.Size(20, 20);
          Size = new System.Drawing.Size(20, 20);
          Resizable = false;
        }
        
        protected override AbstractFigure createFigure() {
            return new EndShapeFigure();
        }

        class EndShapeFigure : EllipseFigure {
            public override void paintBackground(IDrawingGraphics g) {
                Color c = Style.ForegroundColor;
                Rectangle r = Bounds;                                    
                // The dot is inset by 3 on each side. For 20x20 bounds at (x,y), it is a 14x14
                // ellipse at (x+3,y+3), leaving a gap inside the outer ring.
                Rectangle r1 = new Rectangle(r.X + 3, r.Y + 3, r.Width - 6, r.Height - 6);
                g.FillEllipse(new SolidBrush(c), r1);                
                g.DrawEllipse(new Pen(c, 2), r);
            }
            
            /// <summary>
            /// Left empty so that the ring drawn in paintBackground is the only outline.
            /// </summary>
            public override void paintBorder(IDrawingGraphics g) {}
        }
    }
}
