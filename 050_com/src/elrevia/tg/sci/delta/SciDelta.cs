/*
 * Describes a set of changes: whether a total update is needed and whether anything changed. It
 * also gives changed packages or elements filtered by change kind, old element names and a
 * per-element changed test.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciDelta {
        bool isTotalUpdateNeeded();
        bool hasChanges();
        com.elrevia.tg.sci.enums.SciPackageEnumeration changedPackages(SciChangeKind change);
        com.elrevia.tg.sci.enums.SciElementEnumeration changedElements(SciChangeKind change, SciDeltaElementKind @object);
        string getOldElementName(SciElement element);
        bool isElementChanged(SciElement element);
    }
}
