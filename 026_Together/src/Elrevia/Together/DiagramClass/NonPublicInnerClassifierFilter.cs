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
    public class NonPublicInnerClassifierFilter : BaseFilter
    {
        public NonPublicInnerClassifierFilter(System.String category) : base(category) {
        }
      
        /// <summary>
        /// Hides only elements that are both nested and non-public. The nesting test is the same as
        /// in InnerClassifierFilter.
        /// </summary>
        public override bool isToHide(IDiagramElement diagramElement) {
			Entity parent = diagramElement.ElementEntity.getParent();
			String metaclass = (parent != null) ? parent.getUniqueName().getMetaclass() : null;

		    // The visibility check comes last, so it runs only for nested elements. A top-level or
		    // parentless element is kept whatever its visibility.
		    return (parent != null)
				   && !"Package".Equals(metaclass)
				   && !"Project".Equals(metaclass)
				   && NonPublicFilter.isNonPublic(diagramElement);
        }
      
    }
}
