using System.Collections;

namespace Elrevia.Together.DrawingSurface.Util {
    /// <summary>
    /// A Hashtable that respects the order in which the keys have been inserted into it. Helpful in situations where the ordering is required without the other Hashtable benefits.
    /// </summary>
    public class LinkedHashtable : Hashtable {
        /// <summary>
        /// Holds the key order and must mirror the base keys; Keys, Values, GetEnumerator and CopyTo
        /// follow it.
        /// </summary>
        ArrayList keyList = new ArrayList();

        public LinkedHashtable() {
        }

        public void Add(object key) {
            this.Add(key, null);
        }

        public override void Add(object key, object value) {
            // A duplicate key is ignored, unlike Hashtable.Add, which throws.
            if (!this.Contains(key)) {
                keyList.Add(key);
                base.Add(key, value);
            }
        }
        public void AddAll(LinkedHashtable table) {
            foreach (object item in table.Keys) {
                this.Add(item, table[item]);
            }
        }
        public override object this[object key] {
            get {
                return base[key];
            }
            set {
                // A new key is appended, and an existing key keeps its position.
                if (!this.Contains(key)) {
                    keyList.Add(key);
                }
                base[key] = value;
            }
        }

        public override void Clear() {
            keyList.Clear();
            base.Clear();
        }

        public override void Remove(object o) {
            base.Remove(o);
            // Removes the key from both stores.
            int index = keyList.IndexOf(o);
            if (index != -1) {
                keyList.RemoveAt(index);
            }
        }
        public void RemoveAll(ICollection objects) {
            foreach (object o in objects) {
                this.Remove(o);
            }
        }
        public void ReplaceValue(object key, object value) {
            // Never adds a key.
            if (this.Contains(key)) {
                this[key] = value;
            }
        }
        /// <summary>
        /// Moves key at given index, also changing the Hashtable properly. The insertion of a null value is achieved by <see cref="Insert"/>.
        /// </summary>
        public void MoveKey(object key, int index) {
            // An existing key keeps its value and only moves. A new key is added with a null
            // value.
            this.Insert(key, null, index);
        }
        /// <summary>
        /// Inserts a key and value pair at a given index. If key is already contained in this, it is moved to the new index.
        /// </summary>
        public void Insert(object key, object value, int index) {
            // For an existing key, the value argument is ignored.
            if (this.Contains(key)) {
                keyList.Remove(key);
            } else {
                base.Add(key, value);
            }
            // An index past the end appends. A negative index throws from ArrayList.Insert.
            if (index > keyList.Count) {
                index = keyList.Count;
            }
            keyList.Insert(index, key);
        }
        public override ICollection Keys {
            get {
                // Returns the internal list itself, so edits to it bypass the hashtable.
                return keyList;
            }
        }
        public override ICollection Values {
            get {
                ArrayList newValues = new ArrayList();
                // Builds a new list in key order on every call.
                foreach (object o in keyList) {
                    newValues.Add(this[o]);
                }
                return newValues;
            }
        }
        public override IDictionaryEnumerator GetEnumerator() {
            System.Collections.Specialized.OrderedDictionary ordered = new System.Collections.Specialized.OrderedDictionary();
            foreach (object o in keyList) {
                ordered.Add(o, this[o]);
            }
            return ordered.GetEnumerator();
        }
        public override void CopyTo(System.Array array, int arrayIndex) {
            foreach (object o in keyList) {
                array.SetValue(new DictionaryEntry(o, this[o]), arrayIndex++);
            }
        }
        public int IndexOf(object obj) {
            return keyList.IndexOf(obj);
        }
        public object ObjectAt(int index) {
            if (index < 0 || index >= keyList.Count) {
                return null;
            }
            return keyList[index];
        }
        public void Sort(IComparer comparer) {
            // Only the order changes; the entries stay the same.
            SortUtil.StableSort(keyList, comparer);
        }
    }
}
