/*
 * Internal image names ending in '32' for node and diagram.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramLargeImages {
		public const string CREATE_NODE = "node32";
		public const string CREATE_DEPLOYMENT_DIAGRAM = "deployment_diagram32";
	}
}
