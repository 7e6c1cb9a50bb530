// Stands in for the J# class library: java.util's maps and sets, kept in .NET's Dictionary and
// SortedDictionary. Key sets, values and entry sets are views: removing through them changes the
// map; their iterators walk a copy taken when they start.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace java.util
{
    public abstract class AbstractMap : Map
    {
        /// <summary>Stands for the null key, which .NET dictionaries do not take.</summary>
        private static readonly object NullKey = new object();

        internal static object wrap(object key) { return key ?? NullKey; }
        internal static object unwrap(object key) { return key == NullKey ? null : key; }

        /// <summary>The map's storage, keys wrapped.</summary>
        internal abstract IDictionary<object, object> store { get; }

        public virtual int size() { return store.Count; }
        public virtual bool isEmpty() { return store.Count == 0; }
        public virtual bool containsKey(object key) { return store.ContainsKey(wrap(key)); }
        public virtual bool containsValue(object value) { return store.Values.Any(v => Equals(v, value)); }

        public virtual object get(object key)
        {
            object value;
            return store.TryGetValue(wrap(key), out value) ? value : null;
        }

        public virtual object put(object key, object value)
        {
            object old = get(key);
            store[wrap(key)] = value;
            return old;
        }

        public virtual object remove(object key)
        {
            object old = get(key);
            store.Remove(wrap(key));
            return old;
        }

        public virtual void putAll(Map t)
        {
            for (Iterator it = t.entrySet().iterator(); it.hasNext();)
            {
                var e = (Map.Entry)it.next();
                put(e.getKey(), e.getValue());
            }
        }

        public virtual void clear() { store.Clear(); }
        public virtual Set keySet() { return new View(this, 0); }
        public virtual Collection values() { return new View(this, 1); }
        public virtual Set entrySet() { return new View(this, 2); }

        public override bool Equals(object o)
        {
            if (o == this) return true;
            Map other = o as Map;
            if (other == null || other.size() != size()) return false;
            foreach (var pair in store)
            {
                object key = unwrap(pair.Key);
                if (!other.containsKey(key) || !Equals(pair.Value, other.get(key))) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int h = 0;
            foreach (var pair in store)
                h += (unwrap(pair.Key) == null ? 0 : pair.Key.GetHashCode()) ^ (pair.Value == null ? 0 : pair.Value.GetHashCode());
            return h;
        }

        /// <summary>"{k1=v1, k2=v2}", as Java prints a map.</summary>
        public override string ToString()
        {
            var sb = new StringBuilder("{");
            foreach (var pair in store)
            {
                if (sb.Length > 1) sb.Append(", ");
                sb.Append(java.lang.JavaText.of(unwrap(pair.Key))).Append('=').Append(java.lang.JavaText.of(pair.Value));
            }
            return sb.Append('}').ToString();
        }

        internal sealed class SimpleEntry : Map.Entry
        {
            private readonly AbstractMap map;
            private readonly object key;
            private object value;

            internal SimpleEntry(AbstractMap map, object key, object value) { this.map = map; this.key = key; this.value = value; }

            public object getKey() { return key; }
            public object getValue() { return value; }
            public object setValue(object value)
            {
                object old = this.value;
                this.value = value;
                map.store[wrap(key)] = value;
                return old;
            }
            public override bool Equals(object o)
            {
                var e = o as Map.Entry;
                return e != null && Equals(key, e.getKey()) && Equals(value, e.getValue());
            }
            public override int GetHashCode() { return (key == null ? 0 : key.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode()); }
            public override string ToString() { return java.lang.JavaText.of(key) + "=" + java.lang.JavaText.of(value); }
        }

        /// <summary>The key set (0), the values (1) or the entry set (2) of a map.</summary>
        private sealed class View : AbstractCollection, Set
        {
            private readonly AbstractMap map;
            private readonly int kind;

            internal View(AbstractMap map, int kind) { this.map = map; this.kind = kind; }

            public override int size() { return map.size(); }
            public override void clear() { map.clear(); }
            public override Iterator iterator() { return new Itr(map, kind); }

            public override bool contains(object o)
            {
                if (kind == 0) return map.containsKey(o);
                if (kind == 1) return map.containsValue(o);
                var e = o as Map.Entry;
                return e != null && map.containsKey(e.getKey()) && Equals(map.get(e.getKey()), e.getValue());
            }

            public override bool remove(object o)
            {
                if (kind == 0)
                {
                    if (!map.containsKey(o)) return false;
                    map.remove(o);
                    return true;
                }
                return base.remove(o);
            }

            public override bool Equals(object o)
            {
                Set other = o as Set;
                return o == this || (other != null && other.size() == size() && containsAll(other));
            }

            public override int GetHashCode()
            {
                int h = 0;
                for (Iterator it = iterator(); it.hasNext();)
                {
                    object e = it.next();
                    h += e == null ? 0 : e.GetHashCode();
                }
                return h;
            }
        }

        private sealed class Itr : Iterator
        {
            private readonly AbstractMap map;
            private readonly int kind;
            private readonly List<KeyValuePair<object, object>> pairs;
            private int cursor;

            internal Itr(AbstractMap map, int kind)
            {
                this.map = map;
                this.kind = kind;
                pairs = map.store.ToList();
            }

            public bool hasNext() { return cursor < pairs.Count; }

            public object next()
            {
                if (cursor >= pairs.Count) throw new NoSuchElementException();
                var pair = pairs[cursor++];
                object key = unwrap(pair.Key);
                if (kind == 0) return key;
                if (kind == 1) return pair.Value;
                return new SimpleEntry(map, key, pair.Value);
            }

            public void remove()
            {
                if (cursor == 0) throw new java.lang.IllegalStateException();
                map.store.Remove(pairs[cursor - 1].Key);
            }
        }
    }

    /// <summary>A hash map; it iterates in the order its keys were first put, as .NET's Dictionary does.</summary>
    public class HashMap : AbstractMap
    {
        private readonly Dictionary<object, object> items;
        internal override IDictionary<object, object> store { get { return items; } }

        public HashMap() { items = new Dictionary<object, object>(); }
        public HashMap(int initialCapacity) { items = new Dictionary<object, object>(initialCapacity); }
        public HashMap(int initialCapacity, float loadFactor) : this(initialCapacity) { }
        public HashMap(Map m) : this() { putAll(m); }

        public virtual object clone() { return new HashMap(this); }
    }

    public class LinkedHashMap : HashMap
    {
        public LinkedHashMap() { }
        public LinkedHashMap(int initialCapacity) : base(initialCapacity) { }
        public LinkedHashMap(Map m) : base(m) { }
    }

    public class Hashtable : HashMap
    {
        public Hashtable() { }
        public Hashtable(int initialCapacity) : base(initialCapacity) { }
        public Hashtable(Map m) : base(m) { }

        public virtual Enumeration keys() { return new IteratorEnumeration(keySet().iterator()); }
        public virtual Enumeration elements() { return new IteratorEnumeration(values().iterator()); }
        public virtual bool contains(object value) { return containsValue(value); }
        public override object clone() { return new Hashtable(this); }
    }

    /// <summary>A map sorted by its keys' natural order or by a comparator.</summary>
    public class TreeMap : AbstractMap, SortedMap
    {
        private readonly Comparator order;
        private readonly SortedDictionary<object, object> items;
        internal override IDictionary<object, object> store { get { return items; } }

        public TreeMap() : this((Comparator)null) { }
        public TreeMap(Comparator c)
        {
            order = c;
            items = new SortedDictionary<object, object>(NaturalOrder.comparer(c));
        }
        public TreeMap(Map m) : this((Comparator)null) { putAll(m); }

        public virtual Comparator comparator() { return order; }

        public virtual object firstKey()
        {
            if (items.Count == 0) throw new NoSuchElementException();
            return items.Keys.First();
        }

        public virtual object lastKey()
        {
            if (items.Count == 0) throw new NoSuchElementException();
            return items.Keys.Last();
        }

        /// <summary>The entries with keys below toKey, as a new map.</summary>
        public virtual SortedMap headMap(object toKey) { return range(null, false, toKey, true); }
        public virtual SortedMap tailMap(object fromKey) { return range(fromKey, true, null, false); }
        public virtual SortedMap subMap(object fromKey, object toKey) { return range(fromKey, true, toKey, true); }

        private TreeMap range(object from, bool hasFrom, object to, bool hasTo)
        {
            var result = new TreeMap(order);
            var cmp = items.Comparer;
            foreach (var pair in items)
                if ((!hasFrom || cmp.Compare(pair.Key, from) >= 0) && (!hasTo || cmp.Compare(pair.Key, to) < 0))
                    result.items[pair.Key] = pair.Value;
            return result;
        }

        public virtual object clone() { return new TreeMap(this); }
    }

    public abstract class AbstractSet : AbstractCollection, Set
    {
        public override bool Equals(object o)
        {
            Set other = o as Set;
            return o == this || (other != null && other.size() == size() && containsAll(other));
        }

        public override int GetHashCode()
        {
            int h = 0;
            for (Iterator it = iterator(); it.hasNext();)
            {
                object e = it.next();
                h += e == null ? 0 : e.GetHashCode();
            }
            return h;
        }
    }

    /// <summary>A set kept as the keys of a map.</summary>
    public class HashSet : AbstractSet
    {
        internal readonly AbstractMap map;

        public HashSet() { map = new HashMap(); }
        public HashSet(int initialCapacity) { map = new HashMap(initialCapacity); }
        public HashSet(int initialCapacity, float loadFactor) : this(initialCapacity) { }
        public HashSet(Collection c) : this() { addAll(c); }
        internal HashSet(AbstractMap map) { this.map = map; }

        public override int size() { return map.size(); }
        public override Iterator iterator() { return map.keySet().iterator(); }
        public override bool contains(object o) { return map.containsKey(o); }
        public override bool add(object o)
        {
            if (map.containsKey(o)) return false;
            map.put(o, this);
            return true;
        }
        public override bool remove(object o)
        {
            if (!map.containsKey(o)) return false;
            map.remove(o);
            return true;
        }
        public override void clear() { map.clear(); }
        public virtual object clone() { return new HashSet(this); }
    }

    public class LinkedHashSet : HashSet
    {
        public LinkedHashSet() { }
        public LinkedHashSet(Collection c) : base(c) { }
    }

    public class TreeSet : HashSet, SortedSet
    {
        public TreeSet() : base(new TreeMap()) { }
        public TreeSet(Comparator c) : base(new TreeMap(c)) { }
        public TreeSet(Collection c) : this() { addAll(c); }

        private TreeMap tree { get { return (TreeMap)map; } }

        public virtual Comparator comparator() { return tree.comparator(); }
        public virtual object first() { return tree.firstKey(); }
        public virtual object last() { return tree.lastKey(); }
        public virtual SortedSet headSet(object toElement) { return new TreeSet(tree.headMap(toElement).keySet(), tree.comparator()); }
        public virtual SortedSet tailSet(object fromElement) { return new TreeSet(tree.tailMap(fromElement).keySet(), tree.comparator()); }
        public virtual SortedSet subSet(object fromElement, object toElement) { return new TreeSet(tree.subMap(fromElement, toElement).keySet(), tree.comparator()); }

        private TreeSet(Collection c, Comparator order) : this(order) { addAll(c); }
    }
}
