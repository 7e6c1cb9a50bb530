/*
 * Describes the Port20 node. It adds no children and lists four outgoing links: note links to
 * notes, provided and required interface links to interfaces, and delegation connectors to the
 * same five kinds as Component20Data.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class Port20Data : NodeMetaData
  {
    public Port20Data() : base("Port20", "Port20")
    {
      addOutgoing("Note Link", new string[] { "Note" });
      addOutgoing("ProvidedInterface20", new string[] { "rc:design:Interface20" });
      addOutgoing("RequiredInterface20", new string[] { "rc:design:Interface20" });
      addOutgoing("rc:delegationConnector20", new string[] { "Component20", "InstanceSpecification20",
        "rc:design:Interface20", "rc:design:Class20", "Port20" });
    }
  }
}
