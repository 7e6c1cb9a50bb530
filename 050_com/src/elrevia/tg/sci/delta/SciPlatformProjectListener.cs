/*
 * Holds callbacks for a total-update signal, for packages and projects being added or removed, and
 * for package renames with the old name.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciPlatformProjectListener {
        void totalUpdateNeeded();
        void packageAdded(SciPackage pack);
        void packageRemoved(SciPackage pack);
        void packageRenamed(SciPackage pack, string oldname);
        void projectAdded(SciProject project);
        void projectRemoved(SciProject project);
    }
}
