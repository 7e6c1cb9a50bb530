/*
 * Callbacks for package additions, removals and renames, project additions and removals, and
 * totalUpdateNeeded. Unlike SciPackageListener, it does not extend EventListener.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterface()]
    public interface SciPlatformProjectListener {
        void totalUpdateNeeded();

        void packageAdded(SciPackage pack);

        void packageRemoved(SciPackage pack);

        void packageRenamed(SciPackage pack, String oldname);

        void projectAdded(SciProject project);

        void projectRemoved(SciProject project);
    }
}
