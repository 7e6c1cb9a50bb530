using System;
using System.Drawing.Drawing2D;

using Elrevia.Together.DiagramBasics;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Paint;
using Elrevia.Together.OpenAPI3.Diagram.View;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Elements.Behaviour;
using Elrevia.Together.OpenAPI3.Model.Elements.Structure;
using Elrevia.Together.OpenAPI3.Model.Relations;
using Elrevia.Together.OpenAPI3.Settings;

namespace Elrevia.Together.DiagramClass
{
    public class NonPublicTopClassifierFilter : BaseFilter
    {
        public NonPublicTopClassifierFilter(System.String category) : base(category) {
        }
      
        /// <summary>
        /// Hides only elements that are both top-level and non-public. Nested ones are always kept,
        /// whatever their visibility.
        /// </summary>
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			String metaclass = parent.getUniqueName().getMetaclass();

			// The visibility check is evaluated only when the parent is a Package or Project.
			return ("Package".Equals(metaclass) || "Project".Equals(metaclass)) && NonPublicFilter.isNonPublic(diagramElement);
        }
		
    }
}
