/*
 * Internal toolbar priorities, multiples of 5 from 10 to 55 with no repeats. Component, interface
 * and supports-link values equal those in ComponentDiagramToolbarPriorities, but the dependency
 * link differs (55 versus 40).
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramToolbarPriorities {
		public const int CREATE_NODE = 10;
		public const int CREATE_COMPONENT = 15;
		public const int CREATE_COMPONENT_INTERFACE = 20;
		public const int CREATE_SUPPORTS_LINK = 35;
		public const int CREATE_ASSOCIATION_LINK = 40;
		public const int CREATE_AGGREGATES_LINK = 45;
		public const int CREATE_OBJECT = 50;
		public const int CREATE_DEPENDENCY_LINK = 55;
	}
}
