/*
 * Names five internal ancestor editor ids under "$property.deployment.", without the 20 that
 * appears in the deployment20 prefix used by DeploymentProperties.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  internal struct DeploymentEditors {

		public const string DEPLOYMENT_SPECIFICATION_ANCESTOR_EDITOR = "$property.deployment.deplspec_editor";

    public const string ARTIFACT_ANCESTOR_EDITOR = "$property.deployment.artifact_editor";
    
    public const string DEVICE_ANCESTOR_EDITOR = "$property.deployment.device_editor";

		public const string NODE_ANCESTOR_EDITOR = "$property.deployment.node_editor";

		public const string EXECUTION_ENVIRONMENT_ANCESTOR_EDITOR = "$property.deployment.execenv_editor";
  }

}
