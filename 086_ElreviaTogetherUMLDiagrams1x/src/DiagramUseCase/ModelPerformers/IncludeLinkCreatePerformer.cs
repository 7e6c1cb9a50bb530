/*
 * Guards creation of Includes Links: after the base checks pass, a link between two use cases is
 * refused when it would close a cycle, found by a depth-first walk from the destination along
 * existing Includes Links.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers{

using System;
using System.Collections.Generic;

using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

public class IncludeLinkCreatePerformer : DMCreateLinkPerformer {
  protected override bool CanCreate(Entity parent,
                                    String childMetaclass,
                                    Entity template,
                                    Entity source,
                                    Entity destination) {
    if (!base.CanCreate(parent, childMetaclass, template, source, destination)) {
        return false;
    }

    // Only use case to use case links are checked. Example: with A including B and B including C,
    // a new link from C to A is refused, since the walk from A reaches C.
    if (destination != null &&
        "Use Case".Equals(source.getUniqueName().getMetaclass()) &&
        "Use Case".Equals(destination.getUniqueName().getMetaclass())) {
        return !validateExistingIncludesLinksInUseCase(source, destination);
    }
    return true;
  }

  /// <summary>
  /// Returns true if the chain starting at dst reaches src. At each use case it follows every
  /// Includes Link child, visiting each use case once.
  /// </summary>
  private bool validateExistingIncludesLinksInUseCase(Entity src, Entity dst) {
    return validateExistingIncludesLinksInUseCase(src, dst, new HashSet<Entity>());
  }

  private bool validateExistingIncludesLinksInUseCase(Entity src, Entity dst, HashSet<Entity> visited) {
    // The visited set stops a use case being entered twice, so existing cycles or shared targets
    // cannot recurse forever.
    if (!visited.Add(dst)) {
      return false;
    }
    EntityEnumeration childEnum = dst.childEntities();
    while (childEnum.hasMoreElements()) {
      Entity elt = childEnum.next();
      if ("Includes Link".Equals(elt.getUniqueName().getMetaclass())) {
        Entity nextUC = ((Link)elt).Destination as Entity;
        if (src == nextUC) {
          return true;
        };
        if (validateExistingIncludesLinksInUseCase(src, nextUC, visited)) {
          return true;
        }
      }
    }
    return false;
  }
}
}
