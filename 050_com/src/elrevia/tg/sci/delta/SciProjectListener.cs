/*
 * Event listener with callbacks for element additions, removals and changes carrying the old name,
 * plus total-update and managed-files-changed signals.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
    public interface SciProjectListener : java.util.EventListener {
        void totalUpdateNeeded();
        void elementAdded(SciElement element);
        void elementRemoved(SciElement element);
        void elementChanged(SciElement element, string oldname);
        void managedFilesChanged();
    }
}
