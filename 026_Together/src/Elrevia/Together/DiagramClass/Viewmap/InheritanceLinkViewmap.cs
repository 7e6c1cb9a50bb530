/*
 * Controls inheritance links: ShowGeneralisationLinks decides visibility, and a visible link gets
 * a triangle pointer at its end.
 */
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.DiagramClass.Viewmap {
	public class InheritanceLinkViewmap : LinkViewmap {
		public InheritanceLinkViewmap() {
			// --- Init new child elements before creation ---
		}

		// --- Visibility control ---

		protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowGeneralisationLinks"));
			// Hidden links return early and receive no arrow setting.
			if (!shape.Visible)
				return;

			// --- Add custom properties ---

			shape.setPropertyValue("linkprops_end_arrow", "pointer_triangle");
		}
	}
}
