/*
 * Summarizes changes across a platform project: total-update and change flags, and changed
 * packages and projects by change kind. It also offers a per-project SciProjectDelta lookup and
 * old package names.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciPlatformProjectDelta {
        bool isTotalUpdateNeeded();
        bool hasChanges();
        com.elrevia.tg.sci.enums.SciPackageEnumeration changedPackages(SciChangeKind change);
        com.elrevia.tg.sci.enums.SciProjectEnumeration changedProjects(SciChangeKind change);
        SciProjectDelta getProjectDelta(SciProject project);
        string getOldPackageName(SciPackage pack);
    }
}
