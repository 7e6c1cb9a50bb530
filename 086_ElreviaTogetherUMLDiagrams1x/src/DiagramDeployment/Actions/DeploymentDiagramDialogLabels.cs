/*
 * Internal 'label_create_' keys for node and deployment diagram.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramDialogLabels {
		public const string CREATE_NODE = "label_create_node";
		public const string CREATE_DEPLOYMENT_DIAGRAM = "label_create_deployment_diagram";
	}
}
