namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using System;
using System.Collections.Generic;

using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

/// <summary>
/// Refuses an extends link between two use cases when following existing extends links from the
/// target leads back to the source.
/// </summary>
public class ExtendsLinkCreatePerformer : DMCreateLinkPerformer {
  protected override bool CanCreate(Entity parent,
                                    String childMetaclass,
                                    Entity template,
                                    Entity source,
                                    Entity destination) {
    if (!base.CanCreate(parent, childMetaclass, template, source, destination)) {
        return false;
    }

    // The loop check applies only when both ends are use cases. It assumes source is not null
    // whenever destination is set.
    if (destination != null &&
        "Use Case".Equals(source.getUniqueName().getMetaclass()) &&
        "Use Case".Equals(destination.getUniqueName().getMetaclass())) {
        return !validateExistingExtendsLinksInUseCase(source, destination);
    }
    return true;
  }

  /// <summary>
  /// Returns true if the chain starting at dst reaches src. At each use case it follows every
  /// Extends Link child, visiting each use case once. For example, with B extending C and C
  /// extending A, a new link from A to B is refused.
  /// </summary>
  private bool validateExistingExtendsLinksInUseCase(Entity src, Entity dst) {
    return validateExistingExtendsLinksInUseCase(src, dst, new HashSet<Entity>());
  }

  private bool validateExistingExtendsLinksInUseCase(Entity src, Entity dst, HashSet<Entity> visited) {
    if (!visited.Add(dst)) {
      return false;
    }
    EntityEnumeration childEnum = dst.childEntities();
    while (childEnum.hasMoreElements()) {
      Entity elt = childEnum.next();
      if ("Extends Link".Equals(elt.getUniqueName().getMetaclass())) {
        Entity nextUC = ((Link)elt).Destination as Entity;
        if (src == nextUC) {
          return true;
        };
        // If a link has no entity destination, nextUC is null, and the recursive call would
        // dereference it.
        if (validateExistingExtendsLinksInUseCase(src, nextUC, visited)) {
          return true;
        }
      }
    }
    return false;
  }
}
}
