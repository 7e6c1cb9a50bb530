/*
 * Gathers this diagram's node, link, diagram, project and package metadata into one provider for
 * the given group. A new metadata class needs an addMetaData call here to become part of this
 * provider.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class MDModelProvider : ModelExtensionProvider
  {
    public MDModelProvider(string group) : base(group)
    {
      addMetaData(new Component20Data());
      addMetaData(new Port20Data());
      addMetaData(new Interface20Data());
      addMetaData(new DelegationConnectorLink20Data());
      addMetaData(new RealizationLink20Data());
      addMetaData(new DiagramComponent20Data());
      addMetaData(new ProjectData());
      addMetaData(new DesignPackageData());
    }
  }
}
