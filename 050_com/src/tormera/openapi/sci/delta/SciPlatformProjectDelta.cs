/*
 * A change summary for a platform project. Besides the total-update and has-changes flags, it
 * enumerates changed packages and projects by change kind, gives a SciProjectDelta per project and
 * maps a package to its old name.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterface()]
    public interface SciPlatformProjectDelta {
        bool isTotalUpdateNeeded();

        bool hasChanges();

        com.tormera.openapi.sci.@enum.SciPackageEnumeration changedPackages(SciChangeKind change);

        com.tormera.openapi.sci.@enum.SciProjectEnumeration changedProjects(SciChangeKind change);

        SciProjectDelta getProjectDelta(SciProject project);

        String getOldPackageName(SciPackage pack);
    }
}
