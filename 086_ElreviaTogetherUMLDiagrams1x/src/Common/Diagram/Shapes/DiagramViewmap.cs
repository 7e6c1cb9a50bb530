using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	/// <summary>
	/// A diagram shown on a diagram (in no file; written from the diagram modules that register it
	/// under their diagram's metaclass): drawn as the diagram frame, DiagramShape.
	/// </summary>
	public class DiagramViewmap : MutableNodeViewmap
	{
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new DiagramShape(reference, parent);
		}
	}
}
