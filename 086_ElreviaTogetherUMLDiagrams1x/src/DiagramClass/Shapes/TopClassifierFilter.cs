using System;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class TopClassifierFilter : BaseFilter
    {
        public TopClassifierFilter(System.String category) : base(category) {
        }
      
        /// <summary>
        /// Top-level means the parent's metaclass is exactly "Package" or "Project". Any other
        /// parent, such as an enclosing classifier, keeps the element shown.
        /// </summary>
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			// The metaclass is read only when a parent exists, so an element with no parent is kept.
			String metaclass = (parent != null) ? parent.getUniqueName().getMetaclass() : null;

			return "Package".Equals(metaclass) || "Project".Equals(metaclass);
        }
		
    }
}
