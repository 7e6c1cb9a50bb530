/*
 * Internal menu image name, the same string as DeploymentDiagramSmallImages.CREATE_NODE.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions {
	internal struct DeploymentDiagramMenuItemImages {
		public const string CREATE_NODE = "tb_node16";
	}
}
