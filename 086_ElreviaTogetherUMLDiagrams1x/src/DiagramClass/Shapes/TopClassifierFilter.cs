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
			// The parent's metaclass is read directly here, with no null check before it.
			String metaclass = parent.getUniqueName().getMetaclass();

			return "Package".Equals(metaclass) || "Project".Equals(metaclass);
        }
		
    }
}
