// Stands in for the J# class library: java.util's abstract collections and its lists, kept in
// .NET's List<object>.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
    public class NoSuchElementException : java.lang.RuntimeException
    {
        public NoSuchElementException() { }
        public NoSuchElementException(string message) : base(message) { }
    }


    /// <summary>Java's natural order: Comparable.compareTo, strings by char code, other .NET IComparables.</summary>
    internal static class NaturalOrder
    {
        public static int compare(object a, object b)
        {
            if (a is java.lang.Comparable) return ((java.lang.Comparable)a).compareTo(b);
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (a is global::System.IComparable) return ((global::System.IComparable)a).CompareTo(b);
            // A null first argument gives ClassCastException here, where Java's natural ordering
            // throws NullPointerException.
            throw new java.lang.ClassCastException(a == null ? "null" : a.GetType().FullName);
        }

        public static IComparer<object> comparer(Comparator c)
        {
            return Comparer<object>.Create(c == null ? (global::System.Comparison<object>)compare : c.compare);
        }
    }

    public abstract class AbstractCollection : Collection
    {
        public abstract Iterator iterator();
        public abstract int size();

        public virtual bool isEmpty() { return size() == 0; }

        public virtual bool contains(object o)
        {
            for (Iterator it = iterator(); it.hasNext();)
                if (Equals(o, it.next())) return true;
            return false;
        }

        public virtual object[] toArray()
        {
            var result = new object[size()];
            int i = 0;
            for (Iterator it = iterator(); it.hasNext();)
                result[i++] = it.next();
            return result;
        }

        /// <summary>toArray(a): a itself when it is large enough, else a new array of its element type.</summary>
        public virtual object[] toArray(object[] a)
        {
            int n = size();
            if (a.Length < n)
                a = (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), n);
            int i = 0;
            for (Iterator it = iterator(); it.hasNext();)
                a[i++] = it.next();
            if (a.Length > n) a[n] = null;
            return a;
        }

        public virtual bool add(object o) { throw new java.lang.UnsupportedOperationException(); }

        public virtual bool remove(object o)
        {
            for (Iterator it = iterator(); it.hasNext();)
                if (Equals(o, it.next())) { it.remove(); return true; }
            return false;
        }

        public virtual bool containsAll(Collection c)
        {
            for (Iterator it = c.iterator(); it.hasNext();)
                if (!contains(it.next())) return false;
            return true;
        }

        public virtual bool addAll(Collection c)
        {
            bool changed = false;
            for (Iterator it = c.iterator(); it.hasNext();)
                changed |= add(it.next());
            return changed;
        }

        public virtual bool removeAll(Collection c)
        {
            bool changed = false;
            for (Iterator it = iterator(); it.hasNext();)
                if (c.contains(it.next())) { it.remove(); changed = true; }
            return changed;
        }

        public virtual bool retainAll(Collection c)
        {
            bool changed = false;
            for (Iterator it = iterator(); it.hasNext();)
                if (!c.contains(it.next())) { it.remove(); changed = true; }
            return changed;
        }

        public virtual void clear()
        {
            for (Iterator it = iterator(); it.hasNext();) { it.next(); it.remove(); }
        }

        /// <summary>"[a, b, c]", as Java prints a collection.</summary>
        public override string ToString()
        {
            var sb = new StringBuilder("[");
            for (Iterator it = iterator(); it.hasNext();)
            {
                object o = it.next();
                sb.Append(o == this ? "(this Collection)" : java.lang.JavaText.of(o));
                if (it.hasNext()) sb.Append(", ");
            }
            return sb.Append(']').ToString();
        }
    }

    public abstract class AbstractList : AbstractCollection, List
    {
        public abstract object get(int index);
        public virtual object set(int index, object element) { throw new java.lang.UnsupportedOperationException(); }
        public virtual void add(int index, object element) { throw new java.lang.UnsupportedOperationException(); }
        public virtual object remove(int index) { throw new java.lang.UnsupportedOperationException(); }

        public override bool add(object o) { add(size(), o); return true; }
        public override Iterator iterator() { return new ListItr(this, 0); }
        public virtual ListIterator listIterator() { return listIterator(0); }
        public virtual ListIterator listIterator(int index)
        {
            if (index < 0 || index > size()) throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            return new ListItr(this, index);
        }

        public virtual int indexOf(object o)
        {
            int n = size();
            for (int i = 0; i < n; i++)
                if (Equals(o, get(i))) return i;
            return -1;
        }

        public virtual int lastIndexOf(object o)
        {
            for (int i = size() - 1; i >= 0; i--)
                if (Equals(o, get(i))) return i;
            return -1;
        }

        public virtual bool addAll(int index, Collection c)
        {
            bool changed = false;
            for (Iterator it = c.iterator(); it.hasNext(); changed = true)
                add(index++, it.next());
            return changed;
        }

        public override void clear()
        {
            for (int i = size() - 1; i >= 0; i--) remove(i);
        }

        /// <summary>A view of the range: changes through it reach this list.</summary>
        public virtual List subList(int fromIndex, int toIndex)
        {
            if (fromIndex < 0 || toIndex > size() || fromIndex > toIndex)
                throw new java.lang.IndexOutOfBoundsException("fromIndex: " + fromIndex + ", toIndex: " + toIndex);
            return new SubList(this, fromIndex, toIndex);
        }

        /// <summary>Lists are equal when they hold equal elements in the same order.</summary>
        public override bool Equals(object o)
        {
            if (o == this) return true;
            List other = o as List;
            if (other == null || other.size() != size()) return false;
            Iterator a = iterator(), b = other.iterator();
            while (a.hasNext())
                if (!Equals(a.next(), b.next())) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int h = 1;
            for (Iterator it = iterator(); it.hasNext();)
            {
                object o = it.next();
                // Elements hash by .NET's GetHashCode, so for strings and boxed values the result
                // differs from Java's List.hashCode, although the 31 * h + element formula is
                // Java's.
                h = unchecked(31 * h + (o == null ? 0 : o.GetHashCode()));
            }
            return h;
        }

        /// <summary>An iterator over any list by index; remove, set and add go to the list.</summary>
        internal sealed class ListItr : ListIterator
        {
            /// <summary>
            /// Unlike Java's list iterators, this one keeps no modification count, so a change made
            /// to the list other than through it throws no ConcurrentModificationException; cursor
            /// and lastRet can then point at moved elements.
            /// </summary>
            private readonly AbstractList list;
            private int cursor;
            private int lastRet = -1;

            internal ListItr(AbstractList list, int index) { this.list = list; cursor = index; }

            public bool hasNext() { return cursor < list.size(); }
            public object next()
            {
                if (cursor >= list.size()) throw new NoSuchElementException();
                lastRet = cursor;
                return list.get(cursor++);
            }
            public bool hasPrevious() { return cursor > 0; }
            public object previous()
            {
                if (cursor <= 0) throw new NoSuchElementException();
                lastRet = --cursor;
                return list.get(cursor);
            }
            public int nextIndex() { return cursor; }
            public int previousIndex() { return cursor - 1; }
            public void remove()
            {
                if (lastRet < 0) throw new java.lang.IllegalStateException();
                list.remove(lastRet);
                if (lastRet < cursor) cursor--;
                lastRet = -1;
            }
            public void set(object o)
            {
                if (lastRet < 0) throw new java.lang.IllegalStateException();
                list.set(lastRet, o);
            }
            public void add(object o)
            {
                list.add(cursor++, o);
                lastRet = -1;
            }
        }

        private sealed class SubList : AbstractList
        {
            /// <summary>
            /// Java's subList view throws ConcurrentModificationException once the backing list is
            /// changed directly; this view does not check, and its offset and count then no longer
            /// match the range.
            /// </summary>
            private readonly AbstractList list;
            private readonly int offset;
            private int count;

            internal SubList(AbstractList list, int from, int to) { this.list = list; offset = from; count = to - from; }

            public override int size() { return count; }
            public override object get(int index) { check(index, count); return list.get(offset + index); }
            public override object set(int index, object element) { check(index, count); return list.set(offset + index, element); }
            public override void add(int index, object element) { check(index, count + 1); list.add(offset + index, element); count++; }
            public override object remove(int index) { check(index, count); count--; return list.remove(offset + index); }
        }

        internal static void check(int index, int limit)
        {
            if (index < 0 || index >= limit) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + limit);
        }
    }

    /// <summary>A list whose elements are reached through its list iterator.</summary>
    public abstract class AbstractSequentialList : AbstractList
    {
        public abstract override ListIterator listIterator(int index);

        public override object get(int index)
        {
            ListIterator it = listIterator(index);
            if (!it.hasNext()) throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            return it.next();
        }

        public override object set(int index, object element)
        {
            ListIterator it = listIterator(index);
            if (!it.hasNext()) throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            object old = it.next();
            it.set(element);
            return old;
        }

        public override void add(int index, object element) { listIterator(index).add(element); }

        public override object remove(int index)
        {
            ListIterator it = listIterator(index);
            if (!it.hasNext()) throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            object old = it.next();
            it.remove();
            return old;
        }

        public override Iterator iterator() { return listIterator(0); }
    }

    public class ArrayList : AbstractList
    {
        internal readonly List<object> items;

        public ArrayList() { items = new List<object>(); }
        /// <summary>
        /// A negative capacity throws .NET's ArgumentOutOfRangeException from List&lt;object&gt;,
        /// where Java's ArrayList throws IllegalArgumentException.
        /// </summary>
        public ArrayList(int initialCapacity) { items = new List<object>(initialCapacity); }
        public ArrayList(Collection c) { items = new List<object>(c.toArray()); }

        public override int size() { return items.Count; }
        public override object get(int index) { check(index, items.Count); return items[index]; }
        public override object set(int index, object element)
        {
            check(index, items.Count);
            object old = items[index];
            items[index] = element;
            return old;
        }
        public override bool add(object o) { items.Add(o); return true; }
        public override void add(int index, object element) { check(index, items.Count + 1); items.Insert(index, element); }
        public override object remove(int index)
        {
            check(index, items.Count);
            object old = items[index];
            items.RemoveAt(index);
            return old;
        }
        public override bool addAll(Collection c) { int n = items.Count; items.AddRange(c.toArray()); return items.Count != n; }
        public override void clear() { items.Clear(); }
        public override object[] toArray() { return items.ToArray(); }
        public virtual object clone() { return new ArrayList(this); }
    }

    /// <summary>
    /// Unlike Java's Vector, whose methods are synchronized, this class adds no locking over
    /// ArrayList.
    /// </summary>
    public class Vector : ArrayList
    {
        public Vector() { }
        public Vector(int initialCapacity) : base(initialCapacity) { }
        /// <summary>
        /// capacityIncrement is ignored and growth is left to List&lt;object&gt;, whereas Java's
        /// Vector grows by that amount when it is positive.
        /// </summary>
        public Vector(int initialCapacity, int capacityIncrement) : base(initialCapacity) { }
        public Vector(Collection c) : base(c) { }

        public virtual void addElement(object o) { add(o); }
        public virtual object elementAt(int index) { return get(index); }
        public virtual void setElementAt(object o, int index) { set(index, o); }
        public virtual bool removeElement(object o) { return remove(o); }
        public virtual void removeElementAt(int index) { remove(index); }
        public virtual void removeAllElements() { clear(); }
        public virtual void setSize(int newSize)
        {
            // A negative newSize makes RemoveRange throw ArgumentOutOfRangeException, where Java's
            // Vector.setSize throws ArrayIndexOutOfBoundsException.
            if (newSize < items.Count) items.RemoveRange(newSize, items.Count - newSize);
            while (items.Count < newSize) items.Add(null);
        }
        public virtual Enumeration elements() { return new IteratorEnumeration(iterator()); }
        /// <summary>
        /// Stack inherits this override, so cloning a Stack gives a Vector, while Java's clone
        /// keeps the runtime class Stack.
        /// </summary>
        public override object clone() { return new Vector(this); }
    }

    public class Stack : Vector
    {
        public virtual object push(object o) { add(o); return o; }
        public virtual object pop()
        {
            object o = peek();
            items.RemoveAt(items.Count - 1);
            return o;
        }
        public virtual object peek()
        {
            if (items.Count == 0) throw new EmptyStackException();
            return items[items.Count - 1];
        }

        /// <summary>The 1-based distance from the top of the stack, or -1.</summary>
        public virtual int search(object o)
        {
            int i = lastIndexOf(o);
            return i >= 0 ? items.Count - i : -1;
        }
    }

    public class EmptyStackException : java.lang.RuntimeException
    {
    }

    public class LinkedList : AbstractSequentialList
    {
        /// <summary>
        /// Elements live in a List&lt;object&gt;, so addFirst, removeFirst and inserts near the
        /// front shift every later element, where Java's doubly linked list does them in constant
        /// time.
        /// </summary>
        private readonly List<object> items;

        public LinkedList() { items = new List<object>(); }
        public LinkedList(Collection c) { items = new List<object>(c.toArray()); }

        public override int size() { return items.Count; }
        public override ListIterator listIterator(int index)
        {
            if (index < 0 || index > items.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index);
            return new ListItr(this, index);
        }
        public override object get(int index) { check(index, items.Count); return items[index]; }
        public override object set(int index, object element)
        {
            check(index, items.Count);
            object old = items[index];
            items[index] = element;
            return old;
        }
        public override bool add(object o) { items.Add(o); return true; }
        public override void add(int index, object element) { check(index, items.Count + 1); items.Insert(index, element); }
        public override object remove(int index)
        {
            check(index, items.Count);
            object old = items[index];
            items.RemoveAt(index);
            return old;
        }
        public override void clear() { items.Clear(); }

        public virtual void addFirst(object o) { items.Insert(0, o); }
        public virtual void addLast(object o) { items.Add(o); }
        public virtual object getFirst() { if (items.Count == 0) throw new NoSuchElementException(); return items[0]; }
        public virtual object getLast() { if (items.Count == 0) throw new NoSuchElementException(); return items[items.Count - 1]; }
        public virtual object removeFirst() { getFirst(); return remove(0); }
        public virtual object removeLast() { getLast(); return remove(items.Count - 1); }
        public virtual object clone() { return new LinkedList(this); }
    }

    /// <summary>An Enumeration over an Iterator.</summary>
    internal sealed class IteratorEnumeration : Enumeration
    {
        private readonly Iterator it;
        internal IteratorEnumeration(Iterator it) { this.it = it; }
        public bool hasMoreElements() { return it.hasNext(); }
        public object nextElement() { return it.next(); }
    }
}
