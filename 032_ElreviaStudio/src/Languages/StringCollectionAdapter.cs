/*
 * Adapts a StringCollection to the IStringList interface, treating it like a set: Add and Remove
 * first look the value up, so duplicates are never added and a missing value is ignored. Every
 * call that really changes the collection then raises the optional onModified callback, with this
 * adapter as sender and null event data.
 */
using System;
using System.Collections.Specialized;

namespace Elrevia.Studio.Languages
{
    /// <summary>
    /// This allows using a StringCollection as an IStringList.
    /// </summary>
    public class StringCollectionAdapter : IStringList
    {
        private StringCollection collection;
        /// <summary>
        /// May be null; each change checks for null before raising it, so the one-argument
        /// constructor gives an adapter that never notifies.
        /// </summary>
        private EventHandler onModified;

        public StringCollectionAdapter(StringCollection collection, EventHandler onModified)
        {
            this.collection = collection;
            this.onModified = onModified;
        }

        public StringCollectionAdapter(StringCollection collection) : this(collection, null)
        {}

        int IStringList.Count {get{return collection.Count;}}
        /// <summary>
        /// Returns the existing index when the value is already present, e.g. adding "a" to
        /// ["a","b"] returns 0 and raises no callback; only a real insertion notifies.
        /// </summary>
        int IStringList.Add(string value) {
            int rc = collection.IndexOf(value);
            if (rc < 0) {
                rc = collection.Add(value);
                if (onModified != null)
                    onModified(this, null);
            }
            return rc;
        }
        void IStringList.Remove(string value) {
            // IndexOf finds the first match, and since Add never inserts a duplicate, removing it
            // removes the only copy added through this adapter.
            int i = collection.IndexOf(value);
            if (i >= 0) {
                collection.RemoveAt(i);
                if (onModified != null)
                    onModified(this, null);
            }
        }
        void IStringList.Clear() {
            // The count check keeps an already empty collection from raising a callback.
            if (collection.Count > 0) {
                collection.Clear();
                if (onModified != null)
                    onModified(this, null);
            }
        }
        int IStringList.IndexOf(string value) { return collection.IndexOf(value); }
        string IStringList.this[int index] {get {return collection[index];}}

        /// <summary>
        /// Gives the wrapped collection itself; changes made through it bypass the onModified
        /// callback.
        /// </summary>
        public StringCollection Collection {
            get {return collection;}
        }
    }
}
