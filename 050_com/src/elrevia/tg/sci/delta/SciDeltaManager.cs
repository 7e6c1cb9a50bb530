/*
 * start returns an object id and stop accepts an object id and returns a SciPlatformProjectDelta,
 * while delta listeners are added and removed separately.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciDeltaManager {
        object start(SciPlatformProject project);
        SciPlatformProjectDelta stop(object id);
        void addDeltaListener(SciDeltaListener listener);
        void removeDeltaListener(SciDeltaListener listener);
    }
}
