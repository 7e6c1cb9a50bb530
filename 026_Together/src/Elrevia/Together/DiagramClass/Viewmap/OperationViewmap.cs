/*
 * Maps an operation element to one editable member shape and refreshes it from the ViewManag
 * options. Visibility needs ShowOperations and ShowMembers, and a Visibility other than null or
 * "0" also needs ShowNonPublicMembers. A visible shape always gets its display name. Italic and
 * underline styles are reapplied only when the model changed or the shape was hidden before this
 * update.
 */
using System.Drawing;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.DiagramClass.Viewmap {
	public class OperationViewmap : MutableNodeViewmap {
		public OperationViewmap() {
			// --- Init new child elements before creation ---
		}
		// --- Shape creation ---

		protected override IElementShape createShape(IDiagramElement diagel) {
			var shape = createInnerShape(diagel, false) as Elrevia.Together.DiagramBasics.Shapes.Node.InnerMemberShape;
			IShapeInplace inplace = new OperationInplace(shape);
			shape.addShapeInplace(inplace);
			return shape;
		}
		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel, bool modelChanged) {
			// Captured before Visible is recomputed, so the style step can tell whether the shape
			// has just become visible.
			bool visible = shape.Visible;
			bool showOperation = ViewmapUtil.getPropertyAsBool(
			                         DiagramOptions.getOption("ViewManag.ShowOperations"));
			bool showMembers = ViewmapUtil.getPropertyAsBool(
			                       DiagramOptions.getOption("ViewManag.ShowMembers"));
			bool showNonPublicMembers = ViewmapUtil.getPropertyAsBool(
			                                DiagramOptions.getOption("ViewManag.ShowNonPublicMembers"));

			string visibility = (string)diagel.getProperty("Visibility");
			shape.Visible = showOperation && showMembers
			                && (visibility == null || visibility.Equals("0")
			                    || showNonPublicMembers);

			if (shape.Visible) {
				shape.setPropertyValue("$name", OperationTranslator.getDisplayString(diagel.ElementEntity, DiagramOptions));

				// if the model changed or the shape was hidden, update shape
				if (modelChanged || !visible) {
					// abstract
					bool isAbstract = ViewmapUtil.convertFromString(diagel.getProperty("$abstract"));
					// Methods(except Constructors) are abstract if in interface
					if ("Interface".Equals(diagel.ContainerHolder.Metaclass))
						isAbstract = true;
					// Any operation whose container metaclass is "Interface" is italic, whatever
					// its $abstract value.
					shape.Style.updateStyle(FontStyle.Italic, isAbstract);
					// static
					bool isStatic = ViewmapUtil.convertFromString(diagel.getProperty("Static"));
					// Underline marks operations whose Static property converts to true.
					shape.Style.updateStyle(FontStyle.Underline, isStatic);
				}
			}
		}
	}
}
