/*
 * Event listener for packages added to, removed from or renamed within a host SciPlatformProject;
 * the rename callback also passes the old name.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciPackageListener : java.util.EventListener {
        void packageAdded(SciPlatformProject host, SciPackage pack);
        void packageRemoved(SciPlatformProject host, SciPackage pack);
        void packageRenamed(SciPlatformProject host, SciPackage pack, string oldname);
    }
}
