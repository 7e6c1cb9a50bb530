/*
 * Internal toolbar priorities 10, 15, 20, 35 and 40, one per ComponentDiagramToolboxAction entry.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ComponentDiagramToolbarPriorities {
		public const int CREATE_SUBSYSTEM = 10;
		public const int CREATE_COMPONENT = 15;
		public const int CREATE_COMPONENT_INTERFACE = 20;
		public const int CREATE_SUPPORTS_LINK = 35;
		public const int CREATE_DEPENDENCY_LINK = 40;
	}
}
