/*
 * Listener for projects being added or removed, and for project changes that arrive with a
 * SciPlatformProjectDelta. It extends the method-less java.util.EventListener marker.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.tormera.openapi.sci.delta {
    [JavaInterfaces(new string[] { "1;java/util/EventListener;" })]
    [JavaInterface()]
    public interface SciDeltaListener : EventListener {
        void projectAdded(SciPlatformProject project);

        void projectRemoved(SciPlatformProject project);

        void projectChanged(SciPlatformProject project, SciPlatformProjectDelta delta);
    }
}
