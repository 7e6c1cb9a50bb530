/*
 * Internal 'action_description_create_' keys for component diagram commands.
 * CREATE_COMPONENT_INTERFACE maps to plain 'interface', so its key omits the word 'component'.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ActionDescriptions {
		public const string CREATE_COMPONENT = "action_description_create_component";
		public const string CREATE_SUBSYSTEM = "action_description_create_subsystem";
		public const string CREATE_COMPONENT_INTERFACE = "action_description_create_interface";
		public const string CREATE_SUPPORTS_LINK = "action_description_create_supports_links";
		public const string CREATE_COMPONENT_DIAGRAM = "action_description_create_component_diagram";
	}
}
