/*
 * Flags nested classifiers: returns true only when the element's entity has a parent whose
 * metaclass is neither "Package" nor "Project".
 */
using System;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class InnerClassifierFilter : BaseFilter
    {
        public InnerClassifierFilter(System.String category) : base(category) {
        }
      
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			String metaclass = (parent != null) ? parent.getUniqueName().getMetaclass() : null;

		    // A null parent short-circuits to false, so an entity without a parent never counts as
		    // nested.
		    return (parent != null)
				   && !"Package".Equals(metaclass)
				   && !"Project".Equals(metaclass);
        }
		
    }
}
