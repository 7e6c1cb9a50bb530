/*
 * Returns true only for non-public top-level classifiers, meaning the entity's parent has
 * metaclass "Package" or "Project"; an entity with no parent gives false.
 */
using System;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class NonPublicTopClassifierFilter : BaseFilter
    {
        public NonPublicTopClassifierFilter(System.String category) : base(category) {
        }
      
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			// The early return keeps the metaclass from being read off a null parent.
			if (parent == null) {
				return false;
			}
			String metaclass = parent.getUniqueName().getMetaclass();

			return ("Package".Equals(metaclass) || "Project".Equals(metaclass)) && NonPublicFilter.isNonPublic(diagramElement);
        }
		
    }
}
