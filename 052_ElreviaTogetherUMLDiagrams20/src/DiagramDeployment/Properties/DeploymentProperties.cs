/*
 * Names public deployment property ids: two locations, a file name, and five extends ids. The
 * extends ids and the editors in DeploymentEditors use the same short element words, artifact,
 * deplspec, node, device and execenv. Because these are public consts, their values are compiled
 * into referencing assemblies.
 */
using System.Windows.Forms;

using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;

namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
	public struct DeploymentProperties {
    public const string DEPLOYMENY_LOCATION = "$property.deployment20.deploymentLocation";

    public const string EXECUTION_LOCATION = "$property.deployment20.executionLocation";

    public const string FILENAME = "$property.deployment20.filename";

    public const string ARTIFACT_EXTENDS = "$property.deployment20.artifact_extends";

    public const string DEPLSPEC_EXTENDS = "$property.deployment20.deplspec_extends";

		public const string NODE_EXTENDS = "$property.deployment20.node_extends";

		public const string DEVICE_EXTENDS = "$property.deployment20.device_extends";

		public const string EXECENV_EXTENDS = "$property.deployment20.execenv_extends";

  }

}
