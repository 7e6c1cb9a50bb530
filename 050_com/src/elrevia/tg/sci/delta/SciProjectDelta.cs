/*
 * Per-project change summary: total-update and change flags, and changed elements filtered by
 * change kind and element kind. It also gives old element names and a per-element changed test.
 */
namespace com.elrevia.tg.sci.delta {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciProjectDelta {
        bool isTotalUpdateNeeded();
        bool hasChanges();
        com.elrevia.tg.sci.enums.SciElementEnumeration changedElements(SciChangeKind change, SciDeltaElementKind @object);
        string getOldElementName(SciElement element);
        bool isElementChanged(SciElement element);
    }
}
