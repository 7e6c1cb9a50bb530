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
    public class InnerClassifierFilter : BaseFilter
    {
        public InnerClassifierFilter(System.String category) : base(category) {
        }
      
        /// <summary>
        /// An element counts as nested when its parent is some entity other than a Package or
        /// Project, such as an enclosing classifier. An element with no parent is never hidden.
        /// </summary>
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			// The metaclass is read only when a parent exists. It stays null otherwise, and the
			// null-parent test below decides first.
			String metaclass = (parent != null) ? parent.getUniqueName().getMetaclass() : null;

		    return (parent != null)
				   && !"Package".Equals(metaclass)
				   && !"Project".Equals(metaclass);
        }
		
    }
}
