using System.Collections;

namespace Elrevia.SCI.Impl.Common
{
    /// <summary>
    /// Small list algorithms over untyped sequences (count, filter, map, fold, find), used by the
    /// model to walk children, parameters and references. Filter and Map build their result at once.
    /// </summary>
    public class AlgUtil
    {
        public delegate object To(object o);
        public delegate B To<A, B>(A a);
        /// <summary>
        /// A fold step: takes the value gathered so far and the next item, returns the new value.
        /// </summary>
        public delegate object TwoParam(object o1, object o2);
        public delegate T TwoParam<T>(T o1, object o2);

        public static int Count(IEnumerable list)
        {
            int count = 0;
            if (list != null)
                foreach (object o in list)
                    count++;
            return count;
        }

        public static IEnumerable Filter<T>(IEnumerable list, To<T, bool> filter)
        {
            ArrayList result = new ArrayList();
            if (list != null)
                foreach (object o in list)
                    if (o is T && filter((T)o))
                        result.Add(o);
            return result;
        }

        public static IEnumerable Map(IEnumerable list, To map)
        {
            ArrayList result = new ArrayList();
            if (list != null)
                foreach (object o in list)
                    result.Add(map(o));
            return result;
        }

        public static object Fold(IEnumerable list, object start, TwoParam step)
        {
            object result = start;
            if (list != null)
                foreach (object o in list)
                    result = step(result, o);
            return result;
        }

        public static T Fold<T>(IEnumerable list, T start, TwoParam<T> step)
        {
            T result = start;
            if (list != null)
                foreach (object o in list)
                    result = step(result, o);
            return result;
        }

        /// <summary>
        /// The first item that passes the filter, or null.
        /// </summary>
        public static object Find(IEnumerable list, To<object, bool> filter)
        {
            if (list != null)
                foreach (object o in list)
                    if (filter(o))
                        return o;
            return null;
        }

        public static T Find<T>(IEnumerable list, To<T, bool> filter)
        {
            if (list != null)
                foreach (object o in list)
                    if (o is T && filter((T)o))
                        return (T)o;
            return default(T);
        }

        /// <summary>
        /// The item at index n, or null when the sequence is shorter.
        /// </summary>
        public static object Nth(IEnumerable list, int n)
        {
            if (list != null && n >= 0)
                foreach (object o in list)
                    if (n-- == 0)
                        return o;
            return null;
        }

        public static object Last(IEnumerable list)
        {
            object last = null;
            if (list != null)
                foreach (object o in list)
                    last = o;
            return last;
        }

        /// <summary>
        /// Gives the items just before and just after item in the sequence (default where there is
        /// none, or where item is not in it).
        /// </summary>
        public static void FindSibling<T>(IEnumerable list, T item, out T prev, out T next)
        {
            prev = default(T);
            next = default(T);
            if (list == null)
                return;
            bool found = false;
            object before = null;
            foreach (object o in list)
            {
                if (found)
                {
                    next = (T)o;
                    break;
                }
                if (Equals(o, item))
                {
                    found = true;
                    if (before != null)
                        prev = (T)before;
                }
                before = o;
            }
        }
    }
}
