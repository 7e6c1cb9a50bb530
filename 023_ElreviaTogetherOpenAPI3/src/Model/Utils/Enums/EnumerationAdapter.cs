using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// Enumeration over an ArrayList, with idx as the cursor; elements are returned in insertion
    /// order.
    /// </summary>
    public class EnumerationAdapter : Enumeration {
        private ArrayList list;    // a container of objects
        private int idx;

        /// <summary>
        /// Creates a new enumeration source.
        /// </summary>
        public EnumerationAdapter() {
            list = new ArrayList();
        }
        /// <summary>
        /// Creates an adapter for an existing collection.
        /// Attention: this is an enumeration of the collection elements, not collection of enumerations !
        /// You must not modify the collection while navigating !
        /// </summary>
        /// <param name="arrSource">the collection to be enumerated</param>
        public EnumerationAdapter(ICollection arrSource) {
            // Copies the source into a new ArrayList, so later changes to arrSource do not affect
            // the enumeration.
            list = new ArrayList(arrSource);
        }

        /// <summary>
        /// Adds one element to the enumeration container.
        /// </summary>
        /// <param name="objElement">the element to be added.</param>
        public void Add(Object objElement) {
            list.Add(objElement);
            // Each Add moves the cursor back to the first element, so adding while walking the
            // enumeration starts it over.
            idx=0;
        }
        
        /// <summary>
        /// Returns the internal list itself, not a copy; changes made through it alter what the
        /// enumeration yields.
        /// </summary>
        public ICollection Collection { 
            get { return list;}

        }

        /// <summary>
        /// Answers kernel navigation for whether this has more objects.
        /// </summary>
        /// <returns> true if this enumeration has more objects, false if it is exhausted.</returns>
        public bool hasMoreElements() {
            return idx < list.Count;
        }

   
        /// <summary>
        /// Answer the next in the sequence.
        /// </summary>
        /// <returns> the next in the sequence as an Object.
        /// </returns>
        public object nextElement() {
            // There is no bounds check. Calling this after hasMoreElements returns false throws
            // ArgumentOutOfRangeException from the ArrayList.
            Object result=list[idx];
            idx++;
            return result;
        }

        /// <summary>
        /// Reinitializes the enumerator to its state at creation.
        /// It never fails ! Enumerator is always resettable.
        /// </summary>
        public void Reset() {
            idx = 0;
        }

        /// <summary>
        /// Returns the number of items in the enumeration container.
        /// Note: designed for read-only containers. If you change the container,
        /// invoke Reset() afterwards !
        /// </summary>
        /// <returns></returns>
        public int getCount() {
            return list.Count;
        }
    }
}
