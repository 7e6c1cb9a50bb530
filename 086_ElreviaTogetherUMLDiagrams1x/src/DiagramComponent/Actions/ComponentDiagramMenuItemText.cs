/*
 * Internal 'text_create_' keys for the same three entries as ComponentDiagramMenuItemImages.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ComponentDiagramMenuItemText {
		public const string CREATE_COMPONENT = "text_create_component";
		public const string CREATE_SUBSYSTEM = "text_create_subsystem";
		public const string CREATE_COMPONENT_INTERFACE = "text_create_interface";
	}
}
