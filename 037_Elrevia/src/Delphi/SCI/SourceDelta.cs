/*
 * Answers SciDelta queries over one list of SourceElementChange records. Added, Deleted and
 * Changed each return a lazily filtered view. When enumerated, that view walks the list, keeps the
 * entries whose change kind matches and whose element fits the requested object kind, and yields
 * the element itself rather than the change record. GetOldQualifiedName builds an
 * element-to-old-name table on its first call and reuses it afterwards, so entries added to the
 * list after that call are not seen.
 */
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI{
    internal class SourceDelta :
            SciDelta
    {
        /// <summary>
        /// Every entry must be a SourceElementChange, because the casts in the enumerator and in
        /// GetOldQualifiedName throw for any other type.
        /// </summary>
        private IList _delta;
        private Hashtable _oldQualifiedNames;

        internal SourceDelta(IList delta){
            _delta = delta;
        }

        IEnumerable SciDelta.Added(SciDeltaObjectKind kind){
            return new ChangeFilterEnumerable(_delta, 
                SciChangeKind.ChangeAdded, kind);
        }

        IEnumerable SciDelta.Deleted(SciDeltaObjectKind kind){
            return new ChangeFilterEnumerable(_delta,
                SciChangeKind.ChangeDeleted, kind);
        }
        
        IEnumerable SciDelta.Changed(SciDeltaObjectKind kind){
            return new ChangeFilterEnumerable(_delta,
                SciChangeKind.ChangeChanged, kind);
        }
        
        string SciDelta.GetOldQualifiedName(SciElement element){
            if(_oldQualifiedNames == null){
                _oldQualifiedNames = new Hashtable();
                
                // When one element appears several times, the last record's old name wins. An
                // element absent from the list gives null, since the Hashtable indexer returns
                // null for a missing key.
                foreach(SourceElementChange change in _delta){
                    _oldQualifiedNames[change.element] = change.oldName;
                }
            }
            return _oldQualifiedNames[element] as string;
        }

        
        
        protected class ChangeFilterEnumerable : IEnumerable{
            protected IEnumerable enumerable;
            
            protected SciChangeKind changeKind;
            protected SciDeltaObjectKind objectKind;
            
            internal ChangeFilterEnumerable(IEnumerable enumerable, SciChangeKind changeKind,
                    SciDeltaObjectKind objectKind){
                this.enumerable = enumerable;
                this.changeKind = changeKind;
                this.objectKind = objectKind;
            }
            
            /// <summary>
            /// Entries of another change kind are rejected first. AffectedProject accepts every
            /// element, the other object kinds test the element's runtime type, and an unlisted
            /// object kind accepts nothing.
            /// </summary>
            protected virtual bool Include(SourceElementChange change){
                if(change.kind == this.changeKind)
                    switch(objectKind){
                        case SciDeltaObjectKind.AffectedProject:
                            return true;
                        case SciDeltaObjectKind.AffectedClass:
                            return change.element is SourceClass;
                        case SciDeltaObjectKind.AffectedNamespace:
                            return change.element is SourceNamespace;
                        case SciDeltaObjectKind.AffectedMember:
                            return change.element is SciMember;
                        case SciDeltaObjectKind.AffectedInheritanceList:
                            return change.element is SciInheritanceList;
                        default:
                            break;
                    }
                
                return false;
            }

            IEnumerator IEnumerable.GetEnumerator(){
                return new FilteredEnumerator(this);
            }
            
            private class FilteredEnumerator : IEnumerator{
                private ChangeFilterEnumerable cfEnum;
                private IEnumerator enumerator;
                
                internal FilteredEnumerator(ChangeFilterEnumerable parent){
                    cfEnum = parent;
                    enumerator = parent.enumerable.GetEnumerator();
                }
                
                object IEnumerator.Current{
                    get{
                        // Yields the element rather than the SourceElementChange, so callers of
                        // Added, Deleted and Changed see model objects.
                        return ((SourceElementChange)(enumerator.Current)).element;
                    }
                }

                bool IEnumerator.MoveNext(){
                    // Skips entries until one passes Include, and returns false once the
                    // underlying list is exhausted.
                    while(enumerator.MoveNext()){
                        if(cfEnum.Include(((SourceElementChange)
                                (enumerator.Current))))
                            return true;
                    }
                    return false;
                }

                void IEnumerator.Reset(){
                    enumerator.Reset();
                }
    
            }
        }
    }
}
