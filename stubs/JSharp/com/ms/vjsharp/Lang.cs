// Stands in for the J# class library: com.ms.vjsharp.lang, the helpers that J#-compiled code calls
// for java.lang.Object and java.lang.String methods on .NET objects and strings.
using System;
using System.Reflection;

namespace com.ms.vjsharp.lang
{
    /// <summary>java.lang.Object's methods, for any .NET object.</summary>
    public static class ObjectImpl
    {
        /// <summary>The check Object.clone() makes: only a cloneable object may be copied.</summary>
        public static object clone(object obj)
        {
            if (!(obj is ICloneable) && !(obj is java.lang.Cloneable))
                throw new java.lang.CloneNotSupportedException(obj.GetType().FullName);
            return MemberwiseCloneMethod.Invoke(obj, null);
        }

        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Object.toString(): the class name, '@' and the hash code in hex.</summary>
        public static string jloToString(object obj)
        {
            return obj.GetType().FullName + "@" + Convert.ToString(obj.GetHashCode(), 16);
        }

        public static string toString(object obj)
        {
            return obj.ToString();
        }

        public static java.lang.Class getClass(object obj)
        {
            return java.lang.Class.FromType(obj.GetType());
        }

        public static bool equals(object obj, object other)
        {
            return obj.Equals(other);
        }

        public static int hashCode(object obj)
        {
            return obj.GetHashCode();
        }
    }

    /// <summary>java.lang.String's methods, for .NET strings (Java strings are .NET strings).</summary>
    public static class StringImpl
    {
        public static bool equals(string s, object other) { return other is string && string.Equals(s, (string)other); }
        public static bool equalsIgnoreCase(string s, string other)
        {
            return other != null && string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The Java string hash: s[0]*31^(n-1) + ... + s[n-1].</summary>
        public static int hashCode(string s)
        {
            int h = 0;
            foreach (char c in s)
                h = unchecked(31 * h + c);
            return h;
        }

        public static int length(string s) { return s.Length; }
        public static char charAt(string s, int index) { return s[index]; }
        public static string substring(string s, int begin) { return s.Substring(begin); }
        public static string substring(string s, int begin, int end) { return s.Substring(begin, end - begin); }
        public static int indexOf(string s, string str) { return s.IndexOf(str, StringComparison.Ordinal); }
        public static int indexOf(string s, string str, int from)
        {
            return from >= s.Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(str, Math.Max(from, 0), StringComparison.Ordinal);
        }
        public static int indexOf(string s, int ch) { return s.IndexOf((char)ch); }
        public static int indexOf(string s, int ch, int from) { return from >= s.Length ? -1 : s.IndexOf((char)ch, Math.Max(from, 0)); }
        public static int lastIndexOf(string s, string str) { return s.LastIndexOf(str, StringComparison.Ordinal); }
        public static int lastIndexOf(string s, int ch) { return s.LastIndexOf((char)ch); }
        public static bool startsWith(string s, string prefix) { return s.StartsWith(prefix, StringComparison.Ordinal); }
        public static bool startsWith(string s, string prefix, int offset) { return offset >= 0 && offset <= s.Length && string.CompareOrdinal(s, offset, prefix, 0, prefix.Length) == 0 && s.Length - offset >= prefix.Length; }
        public static bool endsWith(string s, string suffix) { return s.EndsWith(suffix, StringComparison.Ordinal); }
        public static string replace(string s, char oldChar, char newChar) { return s.Replace(oldChar, newChar); }
        public static string toLowerCase(string s) { return s.ToLowerInvariant(); }

        /// <summary>String.trim(): drops every leading and trailing char up to ' '.</summary>
        public static string trim(string s)
        {
            int start = 0, end = s.Length;
            while (start < end && s[start] <= ' ') start++;
            while (end > start && s[end - 1] <= ' ') end--;
            return s.Substring(start, end - start);
        }

        public static string valueOf(object obj) { return java.lang.JavaText.of(obj); }
        public static string valueOf(char c) { return c.ToString(); }
        public static string valueOf(int i) { return i.ToString(); }

        public static string createString(char[] chars) { return new string(chars); }
        public static string createString(char[] chars, int offset, int count) { return new string(chars, offset, count); }
        /// <summary>new String(byte[]): the bytes in the platform's default encoding.</summary>
        public static string createString(sbyte[] bytes) { return System.Text.Encoding.Default.GetString((byte[])(Array)bytes); }
        public static string createString(byte[] bytes) { return System.Text.Encoding.Default.GetString(bytes); }
    }

    /// <summary>Makes a Java Throwable of any .NET exception that a Java-style catch receives.</summary>
    public static class ThrowableWrapper
    {
        public static java.lang.Throwable wrapThrowable(System.Exception e)
        {
            return e as java.lang.Throwable ?? new java.lang.Throwable(e.Message, e);
        }
    }
}

namespace com.ms.vjsharp.util
{
    /// <summary>Conversions and hooks that the J# compiler emits calls to.</summary>
    public static class Utilities
    {
        /// <summary>Java's (int) cast of a double: NaN gives 0, out-of-range values saturate.</summary>
        public static int doubleToInt(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= int.MaxValue) return int.MaxValue;
            if (d <= int.MinValue) return int.MinValue;
            return (int)d;
        }

        public static int floatToInt(float f) { return doubleToInt(f); }

        public static long doubleToLong(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= long.MaxValue) return long.MaxValue;
            if (d <= long.MinValue) return long.MinValue;
            return (long)d;
        }

        public static int callCompareTo(java.lang.Comparable c, object other)
        {
            return c.compareTo(other);
        }

        /// <summary>Called where a J# main returned; nothing is left to clean up here.</summary>
        public static void cleanupAfterMainReturns()
        {
        }
    }
}
