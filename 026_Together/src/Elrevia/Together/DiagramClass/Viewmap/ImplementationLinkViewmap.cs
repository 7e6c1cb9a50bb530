/*
 * Controls implementation links: the ShowImplementationLinks option decides visibility, and only a
 * visible link gets its custom line styling.
 */
using System.Drawing;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.DiagramClass.Viewmap {
	public class ImplementationLinkViewmap : LinkViewmap {
		public ImplementationLinkViewmap() {
			// --- Init new child elements before creation ---
		}

		// --- Visibility control ---

		protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel, bool modelChanged) {
			shape.Visible = ViewmapUtil.getPropertyAsBool(
			        DiagramOptions.getOption("ViewManag.ShowImplementationLinks"));
			// Hidden links return before styling. Visible ones get a teal dashed line with a
			// triangle pointer at the end.
			if (!shape.Visible)
				return;

			// --- Add custom properties ---

			shape.setPropertyValue("linkprops_linecolor", Color.Teal.Name);
			shape.setPropertyValue("linkprops_linestyle", "linestyle_dashed");
			shape.setPropertyValue("linkprops_end_arrow", "pointer_triangle");
		}
	}
}
