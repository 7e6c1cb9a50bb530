/*
 * Event listener for elements added, removed or changed in a project, where a change also carries
 * the old name. It also signals a needed total update and changed managed files.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.tormera.openapi.sci.delta {
    [JavaInterfaces(new string[] { "1;java/util/EventListener;" })]
    [JavaInterface()]
    public interface SciProjectListener : EventListener {
        void totalUpdateNeeded();

        void elementAdded(SciElement element);

        void elementRemoved(SciElement element);

        void elementChanged(SciElement element, string oldname);

        void managedFilesChanged();
    }
}
