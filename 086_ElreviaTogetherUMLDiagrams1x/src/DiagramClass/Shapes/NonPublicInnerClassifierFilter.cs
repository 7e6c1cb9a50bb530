/*
 * Returns true only for non-public nested classifiers: the entity has a parent, that parent's
 * metaclass is neither "Package" nor "Project", and Visibility is not "public".
 */
using System;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class NonPublicInnerClassifierFilter : BaseFilter
    {
        public NonPublicInnerClassifierFilter(System.String category) : base(category) {
        }
      
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			String metaclass = (parent != null) ? parent.getUniqueName().getMetaclass() : null;

		    // && stops at the first false term, so visibility is read only for nested elements.
		    return (parent != null)
				   && !"Package".Equals(metaclass)
				   && !"Project".Equals(metaclass)
				   && NonPublicFilter.isNonPublic(diagramElement);
        }
      
    }
}
