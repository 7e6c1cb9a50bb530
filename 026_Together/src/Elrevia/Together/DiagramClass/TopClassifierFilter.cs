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
