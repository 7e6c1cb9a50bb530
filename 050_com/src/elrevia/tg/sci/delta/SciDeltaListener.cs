/*
 * Event listener with callbacks for a platform project being added, removed or changed; the change
 * callback also receives a SciPlatformProjectDelta.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciDeltaListener : java.util.EventListener {
        void projectAdded(SciPlatformProject project);
        void projectRemoved(SciPlatformProject project);
        void projectChanged(SciPlatformProject project, SciPlatformProjectDelta delta);
    }
}
