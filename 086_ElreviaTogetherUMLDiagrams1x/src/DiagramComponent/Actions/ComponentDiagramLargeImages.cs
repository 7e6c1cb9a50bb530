/*
 * Internal image names ending in '32', one per entry of ComponentDiagramDialogLabels.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ComponentDiagramLargeImages {
		public const string CREATE_COMPONENT = "component32";
		public const string CREATE_SUBSYSTEM = "subsystem32";
		public const string CREATE_COMPONENT_INTERFACE = "interface32";
		public const string CREATE_COMPONENT_DIAGRAM = "component_diagram32";
	}
}
