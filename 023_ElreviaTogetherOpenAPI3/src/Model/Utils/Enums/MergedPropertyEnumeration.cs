using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    internal class MergedPropertyEnumeration : Elrevia.Together.OpenAPI3.Model.Utils.Enums.StubPropertyEnumerationAdapter {
        
        /// <summary>
        /// Null entries are skipped, and an empty array gives an enumeration with no elements.
        /// </summary>
        private global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration[] array;
        /// <summary>
        /// The element read in advance; a null value marks the end, so a null property returned by
        /// a source enumeration ends the merge early.
        /// </summary>
        private Elrevia.Together.OpenAPI3.Model.Elements.Property target;
        private int id;

        public MergedPropertyEnumeration(Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration[] enums) : base() {
            array = enums;
            Reset();
        }
   
   
        public override bool hasMoreElements() {
            return !(target == null);
        }
   
        public override global::System.Object nextElement() {
            try {
                // The current target is returned, and the finally block reads the next element
                // ahead.
                return target;
            }
            finally {
                nextBase();
            }
        }

        /// <summary>
        /// The position is reset but the source enumerations are not, so any already used up stay
        /// empty.
        /// </summary>
        public override void Reset() {
            id = 0;
            target = null;
            nextBase();
        }

        public override Elrevia.Together.OpenAPI3.Model.Elements.Property next() {
            return (Elrevia.Together.OpenAPI3.Model.Elements.Property) nextElement();
        }
   
        /// <summary>
        /// Iterates the next element in the current sequence, and, when it is exhausted,
        /// in the next enum that is does have more elements.
        /// </summary>
        private void nextBase() {
            // Once the merge is marked finished with -1, it stays finished until Reset.
            if (id == -1) return; // we were invalid
            if (array.Length <= id) return; // empty component list
            if (array[id] != null && array[id].hasMoreElements()) {
                target = array[id].next();
                return;
            }
            // we have to switch context, or invalidate this enum.
            if (id + 1 >= array.Length) {
                target = null;
                id = -1; // no more
                return;
            }
            id++;
            // The recursion goes one level deeper for each empty enumeration in a row.
            nextBase(); // just to shift
        }
    }
}
