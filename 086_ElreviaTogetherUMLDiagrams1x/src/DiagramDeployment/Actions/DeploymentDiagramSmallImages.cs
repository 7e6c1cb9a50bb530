/*
 * Internal small image names ending in '16' for node and diagram.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramSmallImages {
		public const string CREATE_NODE = "tb_node16";
		public const string CREATE_DEPLOYMENT_DIAGRAM = "deployment_diagram16";
	}
}
