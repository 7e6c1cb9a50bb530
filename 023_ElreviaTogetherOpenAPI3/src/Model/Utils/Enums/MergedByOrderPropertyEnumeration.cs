using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    internal class MergedByOrderPropertyEnumeration : Elrevia.Together.OpenAPI3.Model.Utils.Enums.StubPropertyEnumerationAdapter {
        
        private global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pre;
        private global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration main;
        private global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration post;

        /// <summary>
        /// Names already returned, used to drop duplicates from main and post. A duplicate name
        /// inside pre makes Hashtable.Add throw ArgumentException, and a null name throws
        /// ArgumentNullException.
        /// </summary>
        private System.Collections.Hashtable nameCache = new System.Collections.Hashtable();

        private global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration actual;
        private Elrevia.Together.OpenAPI3.Model.Elements.Property target;
        /// <summary>
        /// 1 means pre, 2 means main, 3 means post. The state goes no higher than 3.
        /// </summary>
        private int state;
        internal MergedByOrderPropertyEnumeration(global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pre,global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration main,global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration post) {
            this.pre = pre;
            this.main = main;
            this.post = post;
            actual = this.pre;
            state = 1;
            // Reads the first element ahead of time so that hasMoreElements is correct straight
            // after construction.
            nextBase();
        }
   
   
        public override bool hasMoreElements() {
            return !(target == null);
        }
   
   
        public override global::System.Object nextElement() {
            try {
                return target;
            }
            finally {
                nextBase();
            }
        }

        public override Elrevia.Together.OpenAPI3.Model.Elements.Property next() {
            return (Elrevia.Together.OpenAPI3.Model.Elements.Property) nextElement();
        }

        /// <summary>
        /// The three source enumerations are reset along with the name cache, so a second pass
        /// yields the same duplicate filtering as the first.
        /// </summary>
        public override void Reset() {
            pre.Reset();
            main.Reset();
            post.Reset();
            state = 1;
            target = null;
            actual = pre;
            nameCache.Clear();
            nextBase();
        }
    
        /// <summary>
        /// Retrieves the status of the current enum, checks unicity, if appropirate,
        /// or switches to the next enum context, until this is exhausted.
        /// </summary>
        private void nextBase() {
            // If pre is null, the enumeration is empty for good, even when main or post hold
            // elements.
            if (actual == null) { target = null; return; } // we were invalid or empty from construction
            // Once post is used up, the enumeration ends without going back to an earlier state.
            if (state == 3 && !actual.hasMoreElements()) {
                // why not Reset() ??  Reset() means that the enumerationn cannot change after construction,
                // which is wrong.
                // a newly constructed enumerator may yield a good enumeration ! Since the calles cannot know,
                // it has to create a new enumeration to ensure complete refreshness.
                target = null;
                return;
            }
            if (actual.hasMoreElements()) {
                target = actual.next();
                // getName is called on every element, so a null property from a source enumeration
                // throws here.
                System.String name = target.getName();
                // once state==1 if the name is already there it is a duplicate
                if (state == 1) {
                    // Names from pre are always kept; example: pre holding "a" and "b", and main
                    // holding "b" and "c", yields a, b, c. Names from main and post are checked
                    // against the cache but never added to it, so a name repeated within main, or
                    // shared by main and post, is returned more than once.
                    nameCache.Add(name, name); // just to not have huge elements
                    return;  // this is what we wanted, the very first element
                }
                // start with no duplicates assumption
                if (nameCache[name] != null) {
                    // The duplicate is skipped by reading ahead again. Each skipped duplicate in a
                    // row adds one level to the recursion.
                    nextBase(); // kind of recursive behavior
                    return;
                }
            }
            else {
                // When main or post is null, nextState puts a null in actual, and the next call
                // ends the enumeration at the check at the top.
                nextState();
                nextBase(); // recursive again, shift to next state enum
            }
        }

        private void nextState() {
            // The state stops at 3, so the default case is never reached and actual never moves
            // past post.
            if (state<3) state++;
            switch(state) {
                case (1) : actual = pre; break;
                case (2) : actual = main; break;
                case (3) : actual = post; break;
                default  : actual = null; break;
            }
        }
    }
}
