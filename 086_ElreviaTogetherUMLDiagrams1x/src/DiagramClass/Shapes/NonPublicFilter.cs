using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Hides the elements whose Visibility is other than "public" (written from the diagram
	/// provider, which gives it the ShowNonPublicMembers option for attributes and operations).
	/// </summary>
	public class NonPublicFilter : BaseFilter
	{
		public NonPublicFilter(string category) : base(category)
		{
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			return isNonPublic(diagramElement);
		}

		public static bool isNonPublic(IDiagramElement diagramElement)
		{
			return !"public".Equals(diagramElement.ElementEntity.getPropertyValue("Visibility"));
		}
	}
}
