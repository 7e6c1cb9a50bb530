/*
 * Internal 'text_create_' key, for the node menu item only.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramMenuItemText {
		public const string CREATE_NODE = "text_create_node";
	}
}
