/*
 * Collects the elements added, deleted and changed in one model update, plus the first known
 * qualified name of each renamed element, and hands them back through the SciDelta interface
 * filtered by element kind. The four collections start null and are created on first use by their
 * Get helpers, so a delta that records nothing allocates nothing until it is queried. The internal
 * recording methods fill the lists, and the explicit interface methods read them through Filter.
 */
using System;
using System.Collections;

namespace Elrevia.SCI.VS {
    public class ClsDelta : SciDelta {
        // Mapping of modified element to its old qualified name
        private System.Collections.Hashtable oldNames = null;

        // List of added (created) elements
        private ArrayList added = null;

        // List of removed (deleted) elements
        private ArrayList deleted = null;

        // List of changed elements
        private ArrayList changed = null;

        internal ClsDelta() {
        }

        /// <summary>
        /// Creates the map on the first call and returns that same instance afterwards; the three
        /// list helpers below follow the same pattern.
        /// </summary>
        private System.Collections.Hashtable GetOldNames() {
            if (!HasOldNames()) {
                return oldNames = new System.Collections.Hashtable();
            } else {
                return oldNames;
            }
        }

        private ArrayList GetAdded() {
            if (!HasAdded()) {
                return added = new ArrayList();
            } else {
                return added;
            }
        }

        private ArrayList GetDeleted() {
            if (!HasDeleted()) {
                return deleted = new ArrayList();
            } else {
                return deleted;
            }
        }

        private ArrayList GetChanged() {
            if (!HasChanged()) {
                return changed = new ArrayList();
            } else {
                return changed;
            }
        }

        private bool HasOldNames() {
            return oldNames != null;
        }

        private bool HasAdded() {
            return added != null;
        }

        private bool HasDeleted() {
            return deleted != null;
        }

        private bool HasChanged() {
            return changed != null;
        }

        /// <summary>
        /// For a specific kind, copies matching elements into a new list using an is-test, so the
        /// stored list is not handed out. ALL returns the stored list itself, and a kind not
        /// handled here yields the shared StubEmptyEnumerable instance. A null array gives a new
        /// empty list.
        /// </summary>
        private IEnumerable Filter(ArrayList array, SciDeltaObjectKind kind) {
            ArrayList elements = new ArrayList();
            if (array == null) {
                return elements;
            }

            switch (kind) {
                case SciDeltaObjectKind.CLASSES: {
                    // Extract classes from the list
                    foreach (SciElement elem in array) {
                        if (elem is SciClass) {
                            elements.Add(elem);
                        }
                    }
                    break;
                }
                case SciDeltaObjectKind.INHERITANCES: {
                    // Extract inheritances from the list
                    foreach (SciElement elem in array) {
                        if (elem is SciInheritance) {
                            elements.Add(elem);
                        }
                    }
                    break;
                }
                case SciDeltaObjectKind.MEMBERS: {
                    // Extract members from the list
                    foreach (SciElement elem in array) {
                        if (elem is SciMember) {
                            elements.Add(elem);
                        }
                    }
                    break;
                }
                case SciDeltaObjectKind.NAMESPACES: {
                    // Extract namespaces from the list
                    foreach (SciElement elem in array) {
                        if (elem is SciNamespace) {
                            elements.Add(elem);
                        }
                    }
                    break;
                }
                case SciDeltaObjectKind.ALL: {
                    return array;
                }
				default: {
					return StubEmptyEnumerable.GetInstance;
				}
            }

            // Return "filtered" list
            return elements;
        }

        /// <summary>
        /// Only the first old name is kept. Renaming A to B records "A", and a later rename from B
        /// to C skips the map, so GetOldQualifiedName still returns "A". The element is appended to
        /// the changed list on every call, so repeated renames leave duplicates there.
        /// </summary>
        internal void RecordRename(SciElement element, String oldName) {
            // Put or change qualified name
            if (!HasOldNames() || !GetOldNames().Contains(element)) {
                GetOldNames().Add(element, oldName);
            }

            // Add to the list of changed elements
            GetChanged().Add(element);
        }

        /// <summary>
        /// The element is appended even if it is already recorded here or in another list.
        /// </summary>
        internal void AddElement(SciElement element) {
            GetAdded().Add(element);
        }

        internal void DeleteElement(SciElement element) {
            GetDeleted().Add(element);
        }

        internal void ChangeElement(SciElement element) {
            GetChanged().Add(element);
        }

        #region SciDelta interface implementation

        /// <summary>
        /// GetAdded creates an empty list when nothing was recorded, so Filter never receives null
        /// from these three methods.
        /// </summary>
        IEnumerable SciDelta.Added(SciDeltaObjectKind kind) {
            // Return "filtered" list
            return Filter(GetAdded(), kind);
        }

        IEnumerable SciDelta.Deleted(SciDeltaObjectKind kind) {
            // Return "filtered" list
            return Filter(GetDeleted(), kind);
        }

        IEnumerable SciDelta.Changed(SciDeltaObjectKind kind) {
            // Return "filtered" list
            return Filter(GetChanged(), kind);
        }

        /// <summary>
        /// Returns the name captured by the first RecordRename for this element; otherwise it falls
        /// back to the element's current QualifiedName.
        /// </summary>
        string SciDelta.GetOldQualifiedName(SciElement element) {
            if (HasOldNames() && GetOldNames().Contains(element)) {
                return (string)GetOldNames()[element];
            }
            return (null != element) ? element.QualifiedName : null;
        }

        #endregion

    }
}
