namespace com.tormera.modules.impl.nlayout.alg.legacy {
    using java.util;
    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
    
    /// <summary>
    /// Ignores a pair of elements only when an equal Conflict is in the set. The match depends on
    /// how Conflict defines equality and hashing.
    /// </summary>
    public sealed class HashSetIgnorer : ConflictIgnorer {
        
        /// <remarks>The set of conflicts.</remarks>
        private Set conflicts;
        
        /// <remarks>The conflict to search in conflicts.</remarks>
        private Conflict thecur;
        
        /// <remarks>Returns true iff the conflict e1 - e2 is ignored.</remarks>
        public bool ignoreConflict(Element e1, Element e2)
        {
            // One probe object is reused for each lookup, so this is not meant for concurrent
            // calls.
            thecur.set(e1, e2);
            return conflicts.contains(thecur);
        }
        
        /// <remarks>Clears the set of ignored conflicts.</remarks>
        public void  clear()
        {
            conflicts.clear();
        }
        
        /// <remarks>Adds conflict that is to be ignored.</remarks>
        public void  addConflict(Conflict conflict)
        {
            // The given instance is stored as is. Changing it afterwards can break lookups in the
            // hash set.
            conflicts.add(conflict);
        }
        
        public HashSetIgnorer()
        {
            conflicts = new HashSet();
            thecur = new Conflict();
        }
    }
}
