using System;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.util
{
    /// <summary>
    /// Array and collection helpers the refactorings share.
    /// </summary>
    public class Util
    {
        private Util() {}

        /// <summary>Copies the first dst.Length items of src into dst (an array of another element type).</summary>
        public static void arrayCopy(object[] src, object[] dst)
        {
            Array.Copy(src, dst, dst.Length);
        }

        /// <summary>True when there are items and every one is an instance of the class.</summary>
        public static bool areAllOfClass(object[] objects, java.lang.Class cls)
        {
            if (objects == null || objects.Length == 0)
                return false;
            Type type = java.lang.Class.ToType(cls);
            foreach (object o in objects)
                if (!type.IsInstanceOfType(o))
                    return false;
            return true;
        }

        /// <summary>Sorts in the items' natural order (strings ordinal, as Java compares them).</summary>
        public static void sort(object[] items)
        {
            Array.Sort(items, delegate(object a, object b)
            {
                if (a is string && b is string)
                    return string.CompareOrdinal((string)a, (string)b);
                return ((IComparable)a).CompareTo(b);
            });
        }

        public static void fill(int[] array, int value)
        {
            for (int i = 0; i < array.Length; i++)
                array[i] = value;
        }

        public static void addAll(java.util.Collection to, object[] items)
        {
            if (items != null)
                foreach (object o in items)
                    to.add(o);
        }

        public static void addAll(java.util.Collection to, java.util.Collection items)
        {
            to.addAll(items);
        }

        public static void removeAll(java.util.Collection from, java.util.Collection items)
        {
            from.removeAll(items);
        }
    }
}
