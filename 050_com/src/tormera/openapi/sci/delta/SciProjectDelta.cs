/*
 * A per-project change summary with the same flags, element enumeration, old-name lookup and
 * isElementChanged as SciDelta, but with no package enumeration.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterface()]
    public interface SciProjectDelta {
        bool isTotalUpdateNeeded();

        bool hasChanges();

        com.tormera.openapi.sci.@enum.SciElementEnumeration changedElements(SciChangeKind change, SciDeltaElementKind @object);

        String getOldElementName(SciElement element);

        bool isElementChanged(SciElement element);
    }
}
