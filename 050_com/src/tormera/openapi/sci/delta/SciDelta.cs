/*
 * A change summary that can request a total update and report whether anything changed. It
 * enumerates changed packages, or elements filtered by change kind and element kind, and gives an
 * element's old name.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterface()]
    public interface SciDelta {
        bool isTotalUpdateNeeded();

        bool hasChanges();

        com.tormera.openapi.sci.@enum.SciPackageEnumeration changedPackages(SciChangeKind change);

        com.tormera.openapi.sci.@enum.SciElementEnumeration changedElements(SciChangeKind change, SciDeltaElementKind @object);

        String getOldElementName(SciElement element);

        bool isElementChanged(SciElement element);
    }
}
