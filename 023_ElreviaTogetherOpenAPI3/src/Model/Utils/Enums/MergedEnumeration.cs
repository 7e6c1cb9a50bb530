namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    
    /// <summary>
    /// The primitive building block implementation of
    /// <see cref="MergedReferenceEnumeration"/> and
    /// <see cref="MergedPropertyEnumeration"/> for the <see cref="ReferenceEnumerationMerger"/>
    /// and <see cref="PropertyEnumerationMerger"/> classes.
    /// </summary>
    /// <seealso cref="MergedReferenceEnumeration"/>
    /// <seealso cref="MergedPropertyEnumeration"/>
    internal class MergedEnumeration<T,TE>: StubEnumerationAdapter<T> where TE :global::Elrevia.Together.OpenAPI3.Model.Enums.Enumeration {
        
        /// <summary>
        /// The list of enumerations being chained; it is the caller's list, not a copy.
        /// </summary>
        private global::System.Collections.Generic.List<TE> list;
        /// <summary>
        /// Index of the active enumeration in list, or -1 once every enumeration is used up.
        /// </summary>
        private int id;
        /// <summary>
        /// The element read in advance, which the next call to nextElement returns. A null value
        /// means the merge is exhausted, so a null element inside a source enumeration ends the
        /// whole merge early.
        /// </summary>
        private T target;

        public MergedEnumeration(System.Collections.Generic.List<TE> enums) {
            list = enums;
            // Reset reads the first element ahead of time, so hasMoreElements is correct straight
            // after construction.
            Reset();
        }
   
   
        /// <summary>
        /// This tests the element read in advance, not the source enumerations, which have already
        /// been moved one element forward.
        /// </summary>
        public override bool hasMoreElements() {
            return target != null;
        }
   
   
        public override global::System.Object nextElement() {
            try {
                // The finally block advances to the next element only after target has been
                // captured as the return value. This returns the current element and reads the
                // following one ahead in a single call.
                return target;
            }
            finally {
                nextBase();
            }
        }

        /// <summary>
        /// Initializes this enumeration to the same status of creation. For example,
        /// if its creation context was invalid, it will remain invalid.
        /// </summary>
        public override void Reset() {
            // Only the position is reset; the source enumerations are not reset here. Once they
            // are used up, a Reset starts from list[0] but finds them empty unless they are reset
            // separately.
            id = 0;
            target = default(T);
            nextBase();
        }
   
   
        /// <summary>
        /// Iterates the next element in the current sequence, and, when it is exhausted,
        /// in the next enum that is does have more elements.
        /// </summary>
        private void nextBase() {
            // A value of -1 means the merge is finished; leave target as null.
            if (id==-1) return; // we were invalid
            // An empty list, or an index past the end, leaves target at its default value of null,
            // which gives an enumeration with no elements.
            if (list.Count <= id) return; // object finalized
            TE ien=list[id];
            if (ien!=null && ien.hasMoreElements()) {
                // A direct cast: an element that is not of type T throws InvalidCastException
                // here, during the advance, not when the caller asks for that element.
                target = (T) ien.nextElement();
                return;
            }
            // we have to switch context, or invalidate this enum.
            if (id+1 >= list.Count) {
                target = default(T);
                id=-1; // no more
                return;
            }
            id++;
            // The recursion goes one level deeper for each empty or null enumeration in a row, so
            // its depth grows with the number of such entries.
            nextBase(); // just to shift
        }

        public override T next() {
            return (T) nextElement();
        }
    }
}
