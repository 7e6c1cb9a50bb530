// Stands in for the J# class library: java.util's Collections helpers and StringTokenizer.
using System.Linq;

namespace java.util
{
    public static class Collections
    {
        public static readonly List EMPTY_LIST = new EmptyList();

        /// <summary>Sorts in natural order; equal elements keep their order (a stable sort, as Java's).</summary>
        public static void sort(List list) { sort(list, null); }

        public static void sort(List list, Comparator c)
        {
            object[] sorted = list.toArray().OrderBy(o => o, NaturalOrder.comparer(c)).ToArray();
            ListIterator it = list.listIterator();
            foreach (object o in sorted)
            {
                it.next();
                it.set(o);
            }
        }

        public static void reverse(List list)
        {
            object[] items = list.toArray();
            for (int i = 0; i < items.Length; i++)
                list.set(i, items[items.Length - 1 - i]);
        }

        private sealed class EmptyList : AbstractList
        {
            public override int size() { return 0; }
            public override object get(int index) { throw new java.lang.IndexOutOfBoundsException("Index: " + index); }
        }
    }

    /// <summary>Splits a string into tokens at any of the delimiter chars.</summary>
    public class StringTokenizer : Enumeration
    {
        private readonly string str;
        private string delimiters;
        private readonly bool returnDelims;
        private int position;

        public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
        public StringTokenizer(string str, string delim) : this(str, delim, false) { }
        public StringTokenizer(string str, string delim, bool returnDelims)
        {
            this.str = str;
            delimiters = delim;
            this.returnDelims = returnDelims;
        }

        private bool isDelimiter(int i) { return delimiters.IndexOf(str[i]) >= 0; }

        private int skipDelimiters(int i)
        {
            if (!returnDelims)
                while (i < str.Length && isDelimiter(i)) i++;
            return i;
        }

        private int scanToken(int i)
        {
            int start = i;
            while (i < str.Length && !isDelimiter(i)) i++;
            if (returnDelims && i == start && i < str.Length) i++;
            return i;
        }

        public virtual bool hasMoreTokens() { return skipDelimiters(position) < str.Length; }

        public virtual string nextToken()
        {
            int start = skipDelimiters(position);
            if (start >= str.Length) throw new NoSuchElementException();
            position = scanToken(start);
            return str.Substring(start, position - start);
        }

        public virtual string nextToken(string delim)
        {
            delimiters = delim;
            return nextToken();
        }

        public virtual int countTokens()
        {
            int count = 0;
            for (int i = skipDelimiters(position); i < str.Length; i = skipDelimiters(scanToken(i)))
                count++;
            return count;
        }

        public virtual bool hasMoreElements() { return hasMoreTokens(); }
        public virtual object nextElement() { return nextToken(); }
    }
}

namespace java.util
{
    /// <summary>A language and country, on .NET's CultureInfo.</summary>
    public sealed class Locale
    {
        private readonly global::System.Globalization.CultureInfo culture;

        private Locale(global::System.Globalization.CultureInfo culture) { this.culture = culture; }

        public static Locale getDefault() { return new Locale(global::System.Globalization.CultureInfo.CurrentCulture); }

        /// <summary>"en_US" form: the language, then '_' and the country when there is one.</summary>
        public override string ToString() { return culture.Name.Replace('-', '_'); }
        public override bool Equals(object o) { return o is Locale && ((Locale)o).culture.Equals(culture); }
        public override int GetHashCode() { return culture.GetHashCode(); }
    }
}
