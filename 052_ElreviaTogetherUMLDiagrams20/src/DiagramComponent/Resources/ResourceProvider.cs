/*
 * Registers icons and display-name strings from this assembly for the diagram, component,
 * delegation connector and realization kinds. Each kind gets a green and a transparent small image
 * and a MetaclassName string key; only the diagram also gets a large image. The keys are the same
 * registration class names used by the model and property providers, so renaming a kind needs a
 * matching change here.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Reflection;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Resources
{
  internal class ResourceProvider : ResourceExtensionProvider
  {
    public ResourceProvider(string group) :
      base(group, Assembly.GetExecutingAssembly())
    {
      // components
      addImageResource("TransparentLarge", "ComponentDiagram20", "component_diagram20_32");
      addImageResource("GreenSmall", "ComponentDiagram20", "component_diagram20_16");
      addImageResource("TransparentSmall", "ComponentDiagram20", "tran_component_diagram20_16");
      addStringResource("MetaclassName", "ComponentDiagram20", "RegistrationClass.DIAGRAM_COMPONENT_20");

      addImageResource("GreenSmall", "Component20", "tb_component_20");
      addImageResource("TransparentSmall", "Component20", "tran_component_20");
      addStringResource("MetaclassName", "Component20", "RegistrationClass.COMPONENT_20");

      // delegation connector
      addImageResource("GreenSmall", "rc:delegationConnector20", "tb_link_connector_20");
      addImageResource("TransparentSmall", "rc:delegationConnector20", "tran_link_connector_20");
      addStringResource("MetaclassName", "rc:delegationConnector20", "RegistrationClass.LINK_DELEGATION_CONNECTOR_20");

      // realization
      addImageResource("GreenSmall", "Realization20", "tb_link_realization_20");
      addImageResource("TransparentSmall", "Realization20", "tran_link_realization_20");
      addStringResource("MetaclassName", "Realization20", "RegistrationClass.LINK_REALIZATION_20");
    }
  }
}
