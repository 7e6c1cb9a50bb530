/*
 * Shape filters wrapped as ApplicableShape delegates pass a shape when it is not a drawn link,
 * when its entity is not a link, when it lacks referenced_property, or when it is a selectable
 * diagram element.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram {
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.DrawingSurface;

	public class SkipLink {
		private static bool SkipLinkChecker(IShape shape) {
			// Tests the type of the drawn shape, whereas SkipLinkAsModelElement tests whether the
			// model entity behind it is a link.
			return !(shape is IDiagramLink);
		}

		public static ApplicableShape Checker = new ApplicableShape(SkipLinkChecker);
	}

	public class SkipLinkAsModelElement {
		private static bool SkipLinkChecker(IShape shape) {
			IDiagramElement element = shape as IDiagramElement;
			return !LinkHelper.IsLink(element.ElementEntity);
		}

		public static ApplicableShape Checker = new ApplicableShape(SkipLinkChecker);
	}

	public class SkipReferencedPropertyElement {
		private static bool SkipReferencedPropertyElementChecker(IShape shape) {
			IDiagramElement element = shape as IDiagramElement;
			return !element.ElementReference.hasProperty("referenced_property");
		}

		public static ApplicableShape Checker = new ApplicableShape(SkipReferencedPropertyElementChecker);
	}

	public class SelectableElement {
		private static bool SkipOrderingMarkerChecker(IShape shape) {
			IDiagramElement element = shape as IDiagramElement;
			// A shape that is not a diagram element fails this check.
			return (element != null) && element.Selectable;
		}

		public static ApplicableShape Checker = new ApplicableShape(SkipOrderingMarkerChecker);
	}
}
