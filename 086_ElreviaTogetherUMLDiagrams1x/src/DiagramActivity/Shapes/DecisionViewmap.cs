/*
 * Draws decision nodes as a diamond. The viewmap creates a DecisionShape, and the shape supplies a
 * DecisionFigure while returning no default container, so no stereotype or name label is laid out
 * inside it. The figure computes the four edge midpoints of the bounds and adds them to the
 * drawing path.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Drawing;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
    public class DecisionViewmap : MutableNodeViewmap
    {
        public DecisionViewmap()
        {
        }
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new DecisionShape(reference, parent);
        }              
    }      

    public class DecisionShape : NamedStereoTopShape
    {
        public DecisionShape(Reference reference, IDiagramElement parent)
                  : base(reference, parent)        
        {
        }
        
        protected override DrawingSurface.Shapes.Figure.AbstractFigure createFigure()
        {
            return new DecisionFigure();
        }
        
        protected override DrawingSurface.ILayoutableShapeContainer createDefaultContainer()
        {
            // No default container is created, so unlike the signal shapes this constructor adds
            // no stereotype or name child.
            return (DrawingSurface.ILayoutableShapeContainer)null;
        }
    }
    
    public class DecisionFigure : DrawingSurface.Shapes.Figure.AbstractFigure
    {        
        /// <summary>
        /// Uses top, right, bottom and left midpoints; bounds Left 10, Top 20, Width 40, Height 30
        /// give (30,20), (50,35), (30,50), (10,35), and dividing by 2f keeps half-pixel centres for
        /// odd sizes.
        /// </summary>
        private static PointF[] calculatePoints(Rectangle b)
        {            
            PointF[] points = new PointF[4];
                
            points[0] = new PointF(b.Left + b.Width / 2f, b.Top);
            points[1] = new PointF(b.Right, b.Top + b.Height / 2f);
            points[2] = new PointF(b.Left + b.Width / 2f, b.Bottom);
            points[3] = new PointF(b.Left, b.Top + b.Height / 2f);

            return points;
        }            

        protected override void fillPath(Rectangle bounds, DrawingSurface.PathContainer pathContainer,  DrawingSurface.IDrawingGraphics g)
        {
            pathContainer.addPoints(calculatePoints(bounds));            
        }
        
        protected override DrawingSurface.Shapes.Figure.AbstractFigure cloneFigure()
        {
            // The figure keeps no state, so cloning simply creates a fresh instance.
            return new DecisionFigure();
        }
    }    
 }
