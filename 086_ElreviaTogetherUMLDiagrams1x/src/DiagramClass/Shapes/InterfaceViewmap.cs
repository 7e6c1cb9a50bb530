/*
 * Connects interface references to shapes: a top-level reference becomes an InterfaceShape and a
 * nested one becomes an InnerInterfaceShape. Adding and removing children is delegated to the
 * parent shape.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using R=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using D=Elrevia.Together.DrawingSurface;
using DS=Elrevia.Together.DrawingSurface.Shapes;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using DSF=Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;


namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{
	public class InterfaceViewmap : MutableNodeViewmap {
		
		public InterfaceViewmap() : base(){
		}
		
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child){
			// The parent must be an InterfaceShape, or the cast throws; that shape styles each
			// child as an interface member before adding it.
			return ((InterfaceShape)parent).addDiagramElement(child);
		}
		
		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child){
			return ((InterfaceShape)parent).removeDiagramElement(child);
		}
		
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent){
			// Used for an interface placed directly on the diagram.
			return new InterfaceShape(reference, parent);
		}
		
		protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent){
			// Used for an interface drawn inside another node.
			return new InnerInterfaceShape(reference, parent);
		}
		
		
	}
}
