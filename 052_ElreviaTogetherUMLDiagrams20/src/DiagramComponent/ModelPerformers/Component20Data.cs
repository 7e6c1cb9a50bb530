/*
 * Describes the Component20 node kind to the base node metadata: the eight kinds passed to
 * addChild, and, for each link name passed to addOutgoing, the kinds listed as its targets. Most
 * target lists are literal arrays. The association, classifier behavior, generalization and
 * realization entries reuse shared lists from Types20.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class Component20Data : NodeMetaData
  {
    public Component20Data() :
      base("Component20", "Component20")
    {
      addChild("Component20");
      addChild("Port20");
      addChild("rc:design:Interface20");
      addChild("rc:design:Class20");
      addChild("Part20");
      addChild("CollaborationOccurrence20");
      addChild("InstanceSpecification20");
      addChild("Note");

      addOutgoing("Note Link", new string[] { "Note" });
      addOutgoing("Dependency20", new string[] { "Component20", "rc:design:Interface20" });
      addOutgoing("KernelAssociation20", Types20.ASSOCIATION20);
      addOutgoing("classifierBehavior", Types20.ClassifierBehavior);
      addOutgoing("ProvidedInterface20", new string[] { "rc:design:Interface20" });
      addOutgoing("RequiredInterface20", new string[] { "rc:design:Interface20" });
      // Port20Data and Interface20Data pass the same five-kind target list for this link name.
      addOutgoing("rc:delegationConnector20", new string[] { "Component20", "InstanceSpecification20",
        "rc:design:Interface20", "rc:design:Class20", "Port20" });
      addOutgoing("Implementation20", new string[] { "rc:design:Interface20" });
      addOutgoing("Generalization20", Types20.GENERALIZATION20);
      // Realization20 reuses the generalization target list rather than having a list of its own.
      addOutgoing("Realization20", Types20.GENERALIZATION20);

      // KernelAssociation20 is the only link name passed to addSelfLink here.
      addSelfLink("KernelAssociation20");
    }
  }
}
