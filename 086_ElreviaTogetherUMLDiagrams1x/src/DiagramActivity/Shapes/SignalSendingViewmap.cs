/*
 * Draws signal-sending nodes using the common SignalSendFigure outline. The viewmap creates the
 * shape, and the shape stacks its stereotype above its name.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
    public class SignalSendingViewmap : MutableNodeViewmap
    {
        public SignalSendingViewmap()
        {
        }
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new SignalSendingShape(reference, parent);
        }              
    }   
        
    public class SignalSendingShape : NamedStereoTopShape
    {
        public SignalSendingShape(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // Same order as SignalReceiptShape, so both signal kinds show the stereotype above the
            // name.
            this.DefaultContainer.add(this.StereotypeShape);
            this.DefaultContainer.add(this.NameLabelShape);
        }

        protected override DrawingSurface.Shapes.Figure.AbstractFigure createFigure()
        {
            return new UMLDiagrams1x.Common.Diagram.Figure.SignalSendFigure();            
        } 
    }
}
