/*
 * start takes a project and returns an opaque id, and stop takes that id back and returns a
 * SciPlatformProjectDelta. Delta listeners are added and removed separately.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.delta {
    [JavaInterface()]
    public interface SciDeltaManager {
        Object start(SciPlatformProject project);

        SciPlatformProjectDelta stop(Object id);

        void addDeltaListener(SciDeltaListener listener);

        void removeDeltaListener(SciDeltaListener listener);
    }
}
