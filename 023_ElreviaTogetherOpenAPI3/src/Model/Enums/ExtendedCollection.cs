using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents an ExtendedCollection that has no duplicated elements.
    /// </summary>
    public class ExtendedCollection : IExtendedCollection
    {
        /// <summary>
        /// Keeps insertion order for enumeration, CopyTo and Count; l_hWrap is the lookup that
        /// rejects duplicates, so both must change together.
        /// </summary>
        private readonly ArrayList l_lElements = new ArrayList();
        /// <summary>
        /// Keys are the elements themselves, so uniqueness follows their Equals and GetHashCode;
        /// the stored value is only the wrap object passed to Add.
        /// </summary>
        private readonly Hashtable l_hWrap = new Hashtable();

        /// <summary>
        /// Creates new empty ExtendedCollection.
        /// </summary>
        public ExtendedCollection()
        {
        }


        /// <summary>
        /// Creates new <see cref="ExtendedCollection"/> wrapping given collection.
        /// Null and duplicated elements are skipped.
        /// </summary>
        /// <param name="collection">a collection that will be wrapped in this ExtendedCollection.</param>
        /// <exception cref="NullReferenceException">is thrown if collection is null.</exception>
        public ExtendedCollection(ICollection collection)
        {

            // Null elements are skipped here, which is why Count can be smaller than the source
            // collection's count.
            IEnumerator it = collection.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current != null)
                    Add(it.Current, null);
            }
        }


        /// <summary>
        /// Creates new <see cref="ExtendedCollection"/> that consist of given object.
        /// </summary>
        /// <param name="obj">the only one element of this ExtendedCollection. </param>
        /// <exception cref="ArgumentNullException">is thrown if given element is null.</exception>
        public ExtendedCollection(Object obj)
        {
            // A null obj reaches Hashtable.Contains, which throws ArgumentNullException, so the
            // collection is never created holding null.
            Add(obj, null);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="ICollection"/>. 	
        /// </summary>
        /// <returns>The number of elements contained in the ICollection.</returns>
        public int Count
        {
            get { return l_lElements.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="ICollection"/> is synchronized (thread-safe). 	
        /// </summary>
        public bool IsSynchronized
        {
            // Reports the hashtable's synchronization only; l_lElements is not covered by it.
            get { return l_hWrap.IsSynchronized; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="ICollection"/>. This property is read-only.
        /// </summary>
        public object SyncRoot
        {
            get { return l_hWrap.SyncRoot; }
        }


        /// <summary>
        /// Copies the elements of the <see cref="ICollection"/> to an 
        /// <see cref="System.Array"/>, starting at a particular <see cref="System.Array"/> index. 
        /// </summary>
        /// <param name="array">The <see cref="System.Array"/> that is the destination of the elements copied from ICollection. The System.Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Array array, int index)
        {
            l_lElements.CopyTo(array, index);
        }


        /// <summary>
        /// Returns an enumerator that can iterate through this collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> for this collection.</returns>
        public IEnumerator GetEnumerator()
        {
            return l_lElements.GetEnumerator();
        }


        /// <summary>
        /// Determines whether this collection contains given object.
        /// </summary>
        /// <param name="obj">object to locate in this collection.</param>
        /// <returns>true if this collection contains specified object and false in other way.</returns>
        public bool Contains(Object obj)
        {
            return l_hWrap.Contains(obj);
        }

        private void Add(Object obj,Object wrap)
        {
            // Elements are added to the list and the hashtable together, so a duplicate changes
            // neither and the order of first occurrence is kept.
            if (!l_hWrap.Contains(obj)) {
                l_lElements.Add(obj);
                l_hWrap.Add(obj, wrap);
            }
        }


        /// <summary>
        /// Adds the specified object to this collection unless it is already contained.
        /// </summary>
        /// <param name="key">Identifier to add to this collection.</param>
        public void Add(Object key)
        {
            // A null key throws ArgumentNullException from the hashtable, unlike AddRange, which
            // skips nulls.
            Add(key, key);
        }


        /// <summary>
        /// Adds elements from specified collection to this collection.
        /// Null and already contained elements are skipped.
        /// </summary>
        /// <param name="range">values to add to this collection.</param>    
        public void AddRange(ICollection range)
        {
            IEnumerator it = range.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current != null)
                    Add(it.Current, it.Current);
            }
        }

        /// <summary>
        /// Exposes the ordered list to subclasses so their typed enumerators walk elements in
        /// insertion order.
        /// </summary>
        protected ICollection Collection { get { return l_lElements; } }
    }
}
