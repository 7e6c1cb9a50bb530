using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class EnumValueViewmap : InnerNodeViewmap
	{
		public EnumValueViewmap()
		{
		}

		/// <summary>
		/// Builds the shape for one enum value inside its owner; the value adds no styling of its
		/// own beyond the base member shape.
		/// </summary>
		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new EnumValueShape(reference, parent);
		}
	}

	/// <summary>
	/// Enum value member shape; label editing and text come entirely from the base class.
	/// </summary>
	public class EnumValueShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape
	{
		public EnumValueShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}
	}
}
