using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
    /// <summary>
    /// Structs reuse the class viewmap but build struct-specific top and inner shapes.
    /// </summary>
    public class StructViewmap : SCClassViewmap
	{
    public  StructViewmap() {;}

    protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent) 
		{
			return new InnerStructShape(reference, parent);
		}

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) 
		{
			// The resource key selects the struct mark text shown on the class shape instead of
			// the class mark.
			return new ClassShape(reference, parent, "ClassShape.StructMark");
		}
	}

    /// <summary>
    /// Nested struct member shape, drawn like a nested class.
    /// </summary>
    public class InnerStructShape : InnerClassShape
    {
        public InnerStructShape(Reference reference, IDiagramElement parent)
			: base(reference, parent)
        {
        }

    }
}
