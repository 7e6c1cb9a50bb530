/*
 * Registers the deployment diagram's properties with the PropertyExtensionProvider base in two
 * stages. The first stage registers property factories: three plain ones for file and location
 * attributes, and five CustomEditorPropertyFactory entries that each tie an "extends" key to one
 * ancestor editor class. The second stage passes each element type (the Node20, Device20,
 * ExecutionEnvironment20, Artifact20 and DeploymentSpecification20 shapes, the three link types
 * and the diagram itself) to AddPropertyInfo together with the list of property keys it offers.
 * Several of those lists name deployment20 keys that exist only because the first stage registered
 * factories for them, which is why the constructor calls AddPropertiesFactories before any
 * AddPropertyInfo call.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties {
  class PropertyProvider : PropertyExtensionProvider {
    public PropertyProvider(string group) : base(group) {
      // Must stay first: the deployment20 keys in the lists below are defined by the factories
      // registered here.
      AddPropertiesFactories();
      addProvidedProperties();
      addNodeProperties();
      addExecutionEnvironmentProperties();
      addDeviceProperties();
      addArtifactProperties();
      addDeploymentSpecificationProperties();
      addDeploymentProperties();
      addManifestationProperties();
      addCommunicationPathProperties();
      addDeploymentDiagramProperties();
    }

    void addProvidedProperties() {}

    /// <summary>
    /// Fetches the resource provider once and shares it across all eight factories, which look up
    /// their display-name and description strings through it.
    /// </summary>
    void AddPropertiesFactories() {
      IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
      // The key maps to the @deploymentLocation attribute and uses the folder_chooser editor under
      // the general category. The last two strings are resource keys, not display text.
      AddPropertyFactory(new PropertyFactory("$property.deployment20.deploymentLocation", "@deploymentLocation", "$property.common.folder_chooser", "$property.category.general", "Property.DeploymentLocation.DisplayName", "Property.DeploymentLocation.Description", resourceProvider));
      AddPropertyFactory(new PropertyFactory("$property.deployment20.executionLocation", "@executionLocation", "$property.common.folder_chooser", "$property.category.general", "Property.ExecutionLocation.DisplayName", "Property.ExecutionLocation.Description", resourceProvider));
      // Uses the namespace_file_chooser editor instead of the folder chooser. The key appears in
      // both the Artifact20 and the DeploymentSpecification20 lists.
      AddPropertyFactory(new PropertyFactory("$property.deployment20.filename", "@filename", "$property.common.namespace_file_chooser", "$property.category.general", "Property.DocumentFilename.DisplayName", "Property.DocumentFilename.Description", resourceProvider));
      // Each extends property shows $ExtendsText and opens the editor type given last. Each
      // factory's key appears in exactly one element list below: artifact_extends in Artifact20,
      // deplspec_extends in DeploymentSpecification20, and so on.
      AddPropertyFactory(new CustomEditorPropertyFactory("$property.deployment20.artifact_extends", "$ExtendsText", "Property.Artifact.Extends.DisplayName", "Property.Artifact.Extends.Description", resourceProvider, typeof (ArtifactAncestorEditor)));

      AddPropertyFactory(new CustomEditorPropertyFactory("$property.deployment20.deplspec_extends", "$ExtendsText", "Property.DeploymentSpecification.Extends.DisplayName", "Property.DeploymentSpecification.Extends.Description", resourceProvider, typeof (DeploymentSpecificationAncestorEditor)));

      AddPropertyFactory(new CustomEditorPropertyFactory("$property.deployment20.node_extends", "$ExtendsText", "Property.Node.Extends.DisplayName", "Property.Node.Extends.Description", resourceProvider, typeof (NodeAncestorEditor)));

      AddPropertyFactory(new CustomEditorPropertyFactory("$property.deployment20.device_extends", "$ExtendsText", "Property.Device.Extends.DisplayName", "Property.Device.Extends.Description", resourceProvider, typeof (DeviceAncestorEditor)));

      AddPropertyFactory(new CustomEditorPropertyFactory("$property.deployment20.execenv_extends", "$ExtendsText", "Property.ExecutionEnvironment.Extends.DisplayName", "Property.ExecutionEnvironment.Extends.Description", resourceProvider, typeof (ExecutionEnvironmentAncestorEditor)));
    }

    void addCommunicationPathProperties() {
      // Holds ten client_* keys, each with a supplier_* counterpart of the same suffix in the same
      // relative order. A new end property normally needs both.
      string[] inPropertyKeys = new string[] {"$property.common.name", "$property.common.client", "$property.common.supplier", "$property.common.label", "$property.common.client_role", "$property.common.supplier_role", "$property.common.link_type", "$property.common.directed", "$property.common.associated_class", "$property.common.link_stereotype", "$property.common.client_multiplicity", "$property.common.client_visibility", "$property.common.client_ordered", "$property.common.client_unique", "$property.common.client_qualifier", "$property.common.client_navigable", "$property.common.client_derived", "$property.common.client_union", "$property.common.client_redefines", "$property.common.client_subsets", "$property.common.supplier_multiplicity", "$property.common.supplier_visibility", "$property.common.supplier_ordered", "$property.common.supplier_unique", "$property.common.supplier_qualifier", "$property.common.supplier_navigable", "$property.common.supplier_derived", "$property.common.supplier_union", "$property.common.supplier_redefines", "$property.common.supplier_subsets", "$property.common.description", "$property.common.custom_property"};
      AddPropertyInfo(inPropertyKeys, "CommunicationPath20");
    }

    void addDeploymentDiagramProperties() {
      // Registers the diagram itself, not a shape on it. Only this list has alias, package and
      // diagram_stereotype.
      AddPropertyInfo(new string[] {"$property.common.alias", "$property.common.name", "$property.common.package", "$property.common.description", "$property.common.custom_property", "$property.common.diagram_stereotype"}, "DeploymentDiagram20");
    }

    void addDeploymentProperties() {
      // Same nine keys as the Manifestation20 list. The two lists are separate arrays, so an edit
      // to one does not reach the other.
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.client", "$property.common.supplier", "$property.common.client_role", "$property.common.supplier_role", "$property.common.stereotype", "$property.common.description", "$property.common.custom_property", "$property.common.label"}, "Deployment20");
    }

    void addManifestationProperties() {
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.client", "$property.common.supplier", "$property.common.client_role", "$property.common.supplier_role", "$property.common.stereotype", "$property.common.description", "$property.common.custom_property", "$property.common.label"}, "Manifestation20");
    }

    void addExecutionEnvironmentProperties() {
      // Identical to the Node20 and Device20 lists except for the ninth key, which is this type's
      // own extends key. Keep the three in step.
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.qname", "$property.common.description", "$property.common.custom_property", "$property.common.visibility", "$property.common20.abstract", "$property.deployment20.execenv_extends", "$property.common20.classifier_behavior", "$property.common20.required_interface", "$property.common20.provided_interface", "$property.common20.implements", "$property.common20.final", "$property.common.stereotype"}, "ExecutionEnvironment20");
    }

    void addNodeProperties() {
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.qname", "$property.common.description", "$property.common.custom_property", "$property.common.visibility", "$property.common20.abstract", "$property.deployment20.node_extends", "$property.common20.classifier_behavior", "$property.common20.required_interface", "$property.common20.provided_interface", "$property.common20.implements", "$property.common20.final", "$property.common.stereotype"}, "Node20");
    }

    void addDeviceProperties() {
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.qname", "$property.common.description", "$property.common.custom_property", "$property.common.visibility", "$property.common20.abstract", "$property.deployment20.device_extends", "$property.common20.classifier_behavior", "$property.common20.required_interface", "$property.common20.provided_interface", "$property.common20.implements", "$property.common20.final", "$property.common.stereotype"}, "Device20");
    }

    void addArtifactProperties() {
      // Lacks classifier_behavior, the interface keys and implements, which the node-like lists
      // carry, and puts stereotype before abstract and final.
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.qname", "$property.common.description", "$property.common.custom_property", "$property.common.visibility", "$property.deployment20.filename", "$property.deployment20.artifact_extends", "$property.common.stereotype", "$property.common20.abstract", "$property.common20.final"}, "Artifact20");
    }

    void addDeploymentSpecificationProperties() {
      // The only list with deploymentLocation and executionLocation, whose factories target the
      // @deploymentLocation and @executionLocation attributes.
      AddPropertyInfo(new string[] {"$property.common.name", "$property.common.backgroundcolor", "$property.common.foregroundcolor", "$property.common.stereotype", "$property.common.qname", "$property.common.description", "$property.common.custom_property", "$property.common.visibility", "$property.deployment20.filename", "$property.deployment20.deplspec_extends", "$property.deployment20.deploymentLocation", "$property.deployment20.executionLocation", "$property.common20.abstract", "$property.common20.final"}, "DeploymentSpecification20");
    }
  }
}
