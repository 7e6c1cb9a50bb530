using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class PropertyViewmap : InnerNodeViewmap
	{
		public PropertyViewmap()
		{
		}

		/// <summary>
		/// Builds the property member shape; its styling comes from PropertyShape, not from this
		/// viewmap.
		/// </summary>
		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new PropertyShape(reference, parent);
		}
	}
}
