/*
 * Declares a system boundary node that may draw note links to notes and may contain use cases and
 * notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

public class SystemBoundaryData : NodeMetaData { 
  public SystemBoundaryData() : base("System Boundary", "System Boundary") {
    // valid outgoing links with other elements
    addOutgoing("Note Link", new String[] {"Note"});

    // valid descendants
    addChild("Use Case");
    addChild("Note");
  }
}
}
