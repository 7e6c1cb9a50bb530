/*
 * Draws signal-receipt nodes using the common SignalReceiptFigure outline. The viewmap creates the
 * shape, and the shape stacks its stereotype above its name in its default container.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
    public class SignalReceiptViewmap : MutableNodeViewmap
    {
        public SignalReceiptViewmap()
        {
        }
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new SignalReceiptShape(reference, parent);
        }              
    }   
    
    public class SignalReceiptShape : NamedStereoTopShape
    {
        public SignalReceiptShape(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The stereotype is added before the name, so it sits above the name in the default
            // container.
            this.DefaultContainer.add(this.StereotypeShape);
            this.DefaultContainer.add(this.NameLabelShape);
        }

        protected override DrawingSurface.Shapes.Figure.AbstractFigure createFigure()
        {
            return new UMLDiagrams1x.Common.Diagram.Figure.SignalReceiptFigure();            
        }
    }             
}
