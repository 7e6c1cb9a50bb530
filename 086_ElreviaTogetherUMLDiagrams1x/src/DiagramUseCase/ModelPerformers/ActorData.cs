/*
 * Declares the Actor node: it may link by association to use cases, by generalization to other
 * actors, and by note link to notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

public class ActorData : NodeMetaData {
  public ActorData() : base("Actor", "Actor") {

    // valid outgoing links with other elements
    addOutgoing("rc:design:AssociationLink", new String[] { "Use Case" });
    addOutgoing("rc:design:GeneralizationLink", new String[] { "Actor" });
    addOutgoing("Note Link", new String[] { "Note" });
  }
}
}
