/*
 * Reuses the activity-diagram decision viewmap for the association-class link aspect, but builds
 * an element only for the "Top" view. Any other view name returns null, and so does a null view.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	public class AssociationClassLinkAspectViewmap : DecisionViewmap
	{
		public AssociationClassLinkAspectViewmap() : base( )
		{
		}

		public override IDiagramElement createDiagramElement( Reference reference, IDiagramElement parent, string view )
		{
			// Ordinal, case-sensitive string equality, so "top" does not match.
			if( "Top" == view )
			{
				return base.createDiagramElement( reference, parent, view );
			}

			return null;
		}
	}
}
