/*
 * Internal toolbox identifiers. The three node entries use '$diagram.component.tbx.' while the two
 * links use '$diagram.tbx.component.', so each string must be copied exactly.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ComponentDiagramToolboxAction {
		public const string CREATE_COMPONENT = "$diagram.component.tbx.create_component";
		public const string CREATE_SUBSYSTEM = "$diagram.component.tbx.create_subsystem";
		public const string CREATE_COMPONENT_INTERFACE = "$diagram.component.tbx.create_component_interface";
		public const string CREATE_SUPPORTS_LINK = "$diagram.tbx.component.create_supports_link";
		public const string CREATE_DEPENDENCY_LINK = "$diagram.tbx.component.create_dependency_link";
	}
}
