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
    public class NonPublicFilter : BaseFilter
	{
        public NonPublicFilter(System.String category) : base(category) {
        }

        public override bool isToHide(IDiagramElement diagramElement) {
      		return isNonPublic(diagramElement);
        }
      
		/// <summary>
		/// Static so the nested and top-level filters can combine it with their own tests. It
		/// counts anything other than the exact, case-sensitive string "public" as non-public.
		/// </summary>
		public static bool isNonPublic(IDiagramElement diagramElement) {
		  // A missing or null Visibility value is not equal to "public", so such elements are
		  // hidden.
		  return !"public".Equals(diagramElement.ElementEntity.getPropertyValue("Visibility"));
		}
      
    }
}
