/*
 * Sets up the property inspector for component diagram elements. It first adds the property
 * factories and the connector kind editor, then adds an ordered list of property ids for each
 * registration class. The factories define the component-specific ids for indirect instantiation,
 * connector kind and extends. Each id is bound to a stored property, an editor and resource keys
 * for its display name and description, and the later lists refer to these ids.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties
{
  internal class PropertyProvider : PropertyExtensionProvider
  {
    public PropertyProvider(string group) : base(group)
    {
      // Factories and the editor are added before the lists that name their ids.
      SetPropertyFactories();
      SetEditors();
      SetComponent20Properties();
      SetConnectorProperties();
      SetInterfaceProperties();
      SetRequiredInterfaceProperties();
      SetDiagramComponent20Properties();
      SetRealizationLinkProperties();
    }

    private void SetEditors()
    {
      AddPropertyEditor(new ConnectorKindEditor());
    }

    private void SetPropertyFactories()
    {
      // All three factories take their display names and descriptions from this assembly's
      // resources.
      IResProvider csResourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();

      // The id and the stored property name are spelled differently, and the Component20 list
      // refers to the id form.
      AddPropertyFactory(new PropertyFactory("$property.component20.isIndirectedInstantiated", "@isIndirectlyInstantiated",
		                                     "$editor.boolean", "$property.category.general",
		                                     "Property.IsIndirectlyInstantiated.DisplayName", "Property.IsIndirectlyInstantiated.Description",
                                         csResourceProvider));
      // Read-only in the inspector, and shown through ConnectorKindEditor's id. The value is the
      // "@kind" that CreateConnectorPerformer writes and ConnectorRegPropertyPerformer reads.
      AddPropertyFactory(new PropertyFactory("$property.component20.connectorKind", "@kind",
                                             "$property.connector20.kind_editor", PropertyAttributes.ReadOnly, "$property.category.general",
                                             "Property.ConnectorKind.DisplayName", "Property.ConnectorKind.Description",
                                             csResourceProvider));
      // Rather than naming an editor id, this factory shows $ExtendsText and opens
      // ComponentAncestorEditor as a custom editor.
      AddPropertyFactory(new CustomEditorPropertyFactory("$property.component20.extends", "$ExtendsText",
                                                         "Property.Extends.DisplayName", "Property.Extends.Description",
                                                         csResourceProvider, typeof(ComponentAncestorEditor)));
    }

    private void SetComponent20Properties()
    {
      // Sixteen ids, mixing common ones with two of the factory ids defined above: indirect
      // instantiation and extends.
      string[] names = new string[]{"$property.common.name",
                                    "$property.common.backgroundcolor",
                                    "$property.common.foregroundcolor",
                                    "$property.common.qname",
                                    "$property.common.description",
                                    "$property.common.visibility",
                                    "$property.common.explanation",
                                    "$property.common20.abstract",
                                    "$property.common20.final",
                                    "$property.common.custom_property",
                                    "$property.component20.isIndirectedInstantiated",
                                    "$property.component20.extends",
                                    "$property.common20.classifier_behavior",
                                    "$property.common20.required_interface",
                                    "$property.common20.provided_interface",
                                    "$property.component.stereotype"};
      AddPropertyInfo(names, "Component20");
    }

    private void SetConnectorProperties()
    {
      // Only the delegation connector class gets a list here, and it is the only list with the
      // connectorKind id.
      string[] names = new string[]{"$property.common.name",
                                    "$property.common.client",
                                    "$property.common.qname",
                                    "$property.common.description",
                                    "$property.common.custom_property",
                                    "$property.common.stereotype",
                                    "$property.common.supplier",
                                    "$property.common.label",
                                    "$property.component20.connectorKind"};
      AddPropertyInfo(names, "rc:delegationConnector20");
    }

    private void SetRealizationLinkProperties()
    {
      // Includes client and supplier roles, matching the @clientRole and @supplierRole reference
      // properties that ModelProvider registers for Realization20.
      string[] names = new string[]{"$property.common.name",
                                    "$property.common.client",                                    
                                    "$property.common.supplier",                                    
                                    "$property.common.client_role",                                    
                                    "$property.common.supplier_role",
                                    "$property.common.label",
                                    "$property.common.stereotype",
                                    "$property.common.custom_property",
                                    "$property.common.description" };
      AddPropertyInfo(names, "Realization20");
    }

    private void SetInterfaceProperties()
    {
      // Holds the same eight ids as the required-interface list below, in a different order.
      string[] names = new string[]{"$property.common.name",
                                    "$property.common.client",
                                    "$property.common.supplier",
                                    "$property.common.stereotype",                                    
                                    "$property.common.description",
                                    "$property.common.custom_property",
                                    "$property.common.qname", 
                                    "$property.common.label"};
      AddPropertyInfo(names, "ProvidedInterface20");
    }

    private void SetRequiredInterfaceProperties()
    {
      string[] names = new string[]{"$property.common.name",
                                    "$property.common.client",
                                    "$property.common.supplier",
                                    "$property.common.qname",
                                    "$property.common.description",
                                    "$property.common.custom_property",
                                    "$property.common.stereotype",
                                    "$property.common.label"};
      AddPropertyInfo(names, "RequiredInterface20");
    }

    private void SetDiagramComponent20Properties()
    {
      // A diagram-level list with alias, package and diagram stereotype, registered under
      // ComponentDiagram20, the kind named in DiagramComponent20Data.
      string[] names = new string[]{"$property.common.alias",
                                    "$property.common.name",
                                    "$property.common.package",
                                    "$property.common.description",
                                    "$property.common.custom_property",
                                    "$property.common.diagram_stereotype",
                                    "$property.common.foregroundcolor",
                                    "$property.common.backgroundcolor"};
      AddPropertyInfo(names, "ComponentDiagram20");
    }
  }
}
