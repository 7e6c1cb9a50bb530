/*
 * Declares the Use Case node: it may contain extension points, link by association to actors, by
 * generalization, extends and includes links to other use cases, and by note link to notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

public class UseCaseData : NodeMetaData { 
  public UseCaseData() : base("Use Case", "Use Case") {
    // valid descendants
    addChild("Extension Point");
    
    // valid outgoing links with other elements
    addOutgoing("rc:design:AssociationLink", new String[] { "Actor" });
    addOutgoing("rc:design:GeneralizationLink", new String[] { "Use Case" });
    addOutgoing("Extends Link", new String[] { "Use Case" });
    addOutgoing("Includes Link", new String[] { "Use Case" });
    addOutgoing("Note Link", new String[] { "Note" });
  }
}
}
