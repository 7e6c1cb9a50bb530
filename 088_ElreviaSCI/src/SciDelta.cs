/*
 * Lists added, deleted and changed objects per SciDeltaObjectKind, and gives an element's former
 * qualified name.
 */
using System.Collections;

namespace Elrevia.SCI {
  public interface SciDelta {
    IEnumerable Added(SciDeltaObjectKind kind);
    IEnumerable Deleted(SciDeltaObjectKind kind);
    IEnumerable Changed(SciDeltaObjectKind kind);
    string      GetOldQualifiedName(SciElement element);
  }

}
