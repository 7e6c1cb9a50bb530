/*
 * Describes the design interface node by its four base names and adds only outgoing links. These
 * are note links to notes, and delegation connectors to the same five target kinds used by
 * Component20Data and Port20Data.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class Interface20Data : NodeMetaData
  {
    public Interface20Data() :
      base("mf:design:Classifier", "mt:design:Interface", "Interface20", "rc:design:Interface20")
    {
      addOutgoing("Note Link", new string[] { "Note" });
      addOutgoing("rc:delegationConnector20", new string[] { "Component20", "InstanceSpecification20",
        "rc:design:Interface20", "rc:design:Class20", "Port20" });
    }
  }
}
