/*
 * Maps deployment Node elements to DeployNodeShape and decides how their children appear. Nested
 * elements get the "Top" view only inside a parent shown as "Top", and "Nothing" otherwise. Adding
 * and removing children is delegated to the parent shape, which must be a DeployNodeShape.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Shapes
{
	public class DeployNodeViewmap : MutableNodeViewmap
	{
		public DeployNodeViewmap()
		{
		}
		
		public override string getChildShapeView(IDiagramElement parent, Reference reference)
		{
			if (parent.ShapeView == "Top")
			{
				return "Top";
			}
			
			return "Nothing";
		}
		
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new DeployNodeShape(reference, parent);
		}
		
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return (parent as DeployNodeShape).addDiagramElement(child);
		}
		
		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return (parent as DeployNodeShape).removeDiagramElement(child);
		}
	}
}
