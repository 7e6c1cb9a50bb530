/*
 * Flags elements whose entity is not public, and exposes that check as a static helper that the
 * inner and top-level non-public filters reuse.
 */
using System;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
    public class NonPublicFilter : BaseFilter
	{
        public NonPublicFilter(System.String category) : base(category) {
        }

        public override bool isToHide(IDiagramElement diagramElement) {
      		return isNonPublic(diagramElement);
        }
      
		public static bool isNonPublic(IDiagramElement diagramElement) {
		  // Any Visibility value other than exactly "public", null included, counts as non-public.
		  return !"public".Equals(diagramElement.ElementEntity.getPropertyValue("Visibility"));
		}
      
    }
}
