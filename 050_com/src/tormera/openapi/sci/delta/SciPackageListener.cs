/*
 * Event listener for packages added to, removed from or renamed in a host platform project. The
 * rename callback also receives the old name as a string.
 */
using com.ms.vjsharp.cor;
using java.util;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterfaces(new string[] { "1;java/util/EventListener;" })]
    [JavaInterface()]
    public interface SciPackageListener : EventListener {
        void packageAdded(SciPlatformProject host, SciPackage pack);

        void packageRemoved(SciPlatformProject host, SciPackage pack);

        void packageRenamed(SciPlatformProject host, SciPackage pack, String oldname);
    }
}
