// Stands in for the J# class library: the java.lang types that are not exceptions. Java's Object
// and String are .NET's own object and string, so they have no class here.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace java.lang
{
    /// <summary>
    /// Imitates java.lang on .NET. Class keeps one instance per System.Type and answers reflection
    /// calls through it. The boxed number classes parse through Long.parseLong and Character.digit
    /// and print through JavaText, which gives Java's text for booleans and floating values. System
    /// connects out, err and in to the console through the java.io stubs.
    /// </summary>
    public interface Runnable
    {
        void run();
    }

    public interface Comparable
    {
        int compareTo(object o);
    }

    public interface Cloneable
    {
    }

    /// <summary>A Java class object, one per .NET type, so it can be compared and used as a key.</summary>
    public sealed class Class
    {
        private static readonly Dictionary<global::System.Type, Class> classes = new Dictionary<global::System.Type, Class>();
        private readonly global::System.Type type;

        private Class(global::System.Type type) { this.type = type; }

        public static Class FromType(global::System.Type type)
        {
            if (type == null) return null;
            lock (classes)
            {
                Class c;
                if (!classes.TryGetValue(type, out c))
                    classes[type] = c = new Class(type);
                return c;
            }
        }

        public static global::System.Type ToType(Class c) { return c == null ? null : c.type; }

        /// <summary>Class.forName: a type of any loaded assembly, by its full name.</summary>
        public static Class forName(string name)
        {
            // Names are .NET full names, so a nested class needs '+' where Java's binary name uses
            // '$'. Unlike Java's forName, no static initializer is forced to run.
            global::System.Type t = global::System.Type.GetType(name);
            if (t == null)
                foreach (var assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = assembly.GetType(name)) != null) break;
            if (t == null) throw new ClassNotFoundException(name);
            return FromType(t);
        }

        public string getName() { return type.FullName; }

        /// <summary>The loader of the assembly that holds this class.</summary>
        public ClassLoader getClassLoader() { return new ClassLoader(type.Assembly); }

        public object newInstance()
        {
            // An exception thrown by the constructor arrives wrapped in TargetInvocationException,
            // where Java's newInstance throws it unchanged.
            try { return global::System.Activator.CreateInstance(type); }
            catch (global::System.MissingMethodException e) { throw new InstantiationException(e.Message); }
            catch (global::System.MemberAccessException e) { throw new IllegalAccessException(e.Message); }
        }

        public bool isInterface() { return type.IsInterface; }
        public Class getSuperclass() { return FromType(type.BaseType); }

        /// <summary>The interfaces this class itself adds, not those its superclass has already.</summary>
        public Class[] getInterfaces()
        {
            // .NET's GetInterfaces list is flattened, so interfaces reached through other
            // interfaces count as the class's own. An interface has no base type, so it lists all
            // its ancestors, where Java gives only those named in the declaration.
            var inherited = type.BaseType == null ? new global::System.Type[0] : type.BaseType.GetInterfaces();
            var own = new List<Class>();
            foreach (var i in type.GetInterfaces())
                if (global::System.Array.IndexOf(inherited, i) < 0) own.Add(FromType(i));
            return own.ToArray();
        }

        /// <summary>The public method with that name and those parameter types.</summary>
        public java.lang.reflect.Method getMethod(string name, Class[] parameterTypes)
        {
            var types = new global::System.Type[parameterTypes == null ? 0 : parameterTypes.Length];
            for (int i = 0; i < types.Length; i++) types[i] = parameterTypes[i].type;
            var method = type.GetMethod(name, types);
            if (method == null) throw new NoSuchMethodException(name);
            return new java.lang.reflect.Method(method);
        }

        public override string ToString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
    }

    /// <summary>Loads classes by name, first from its own assembly, then from any loaded one.</summary>
    public class ClassLoader
    {
        private readonly global::System.Reflection.Assembly assembly;

        internal ClassLoader(global::System.Reflection.Assembly assembly) { this.assembly = assembly; }

        public virtual Class loadClass(string name)
        {
            global::System.Type t = assembly.GetType(name);
            return t != null ? Class.FromType(t) : Class.forName(name);
        }
    }

    /// <summary>Java's text form of primitive values, where it differs from .NET's.</summary>
    internal static class JavaText
    {
        public static string of(object o)
        {
            if (o == null) return "null";
            if (o is bool) return (bool)o ? "true" : "false";
            if (o is double) return of((double)o);
            // The float is widened to double before printing, so 1.1f prints the extra digits of
            // its double value (1.10000002...) rather than Java's 1.1.
            if (o is float) return of((double)(float)o);
            return o.ToString();
        }

        /// <summary>Double.toString: whole numbers keep ".0"; very large or small use an exponent.</summary>
        public static string of(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            double a = global::System.Math.Abs(d);
            if (a != 0 && (a < 1e-3 || a >= 1e7))
                return d.ToString("0.0################E0", CultureInfo.InvariantCulture);
            string r = d.ToString("R", CultureInfo.InvariantCulture);
            return r.IndexOf('.') < 0 ? r + ".0" : r;
        }
    }

    public sealed class StringBuffer
    {
        private readonly StringBuilder sb;

        public StringBuffer() { sb = new StringBuilder(); }
        public StringBuffer(int capacity) { sb = new StringBuilder(capacity); }
        public StringBuffer(string s) { sb = new StringBuilder(s); }

        public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { sb.Append(JavaText.of(o)); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        public StringBuffer append(char[] chars) { sb.Append(chars); return this; }
        public StringBuffer append(char[] chars, int offset, int len) { sb.Append(chars, offset, len); return this; }
        public StringBuffer append(int i) { sb.Append(i); return this; }
        public StringBuffer append(long l) { sb.Append(l); return this; }
        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(double d) { sb.Append(JavaText.of(d)); return this; }
        public StringBuffer append(float f) { sb.Append(JavaText.of((double)f)); return this; }
        public StringBuffer append(StringBuffer other) { sb.Append(other == null ? "null" : other.ToString()); return this; }

        public StringBuffer insert(int offset, string s) { sb.Insert(offset, s ?? "null"); return this; }
        public StringBuffer insert(int offset, char c) { sb.Insert(offset, c); return this; }
        public StringBuffer insert(int offset, object o) { sb.Insert(offset, JavaText.of(o)); return this; }
        public StringBuffer insert(int offset, int i) { sb.Insert(offset, i); return this; }

        public int length() { return sb.Length; }
        public void setLength(int length) { sb.Length = length; }
        public char charAt(int index) { return sb[index]; }
        public void setCharAt(int index, char c) { sb[index] = c; }
        /// <summary>
        /// end is clamped as in Java, but a bad start, or a start past end, throws
        /// ArgumentOutOfRangeException instead of StringIndexOutOfBoundsException.
        /// </summary>
        public StringBuffer delete(int start, int end)
        {
            end = global::System.Math.Min(end, sb.Length);
            sb.Remove(start, end - start);
            return this;
        }
        public StringBuffer replace(int start, int end, string s)
        {
            delete(start, end);
            // A null s inserts nothing here, where Java's replace throws NullPointerException.
            sb.Insert(start, s);
            return this;
        }
        public StringBuffer reverse()
        {
            // Chars are reversed one by one, so a surrogate pair comes out swapped, unlike Java,
            // which keeps pairs in order.
            char[] chars = sb.ToString().ToCharArray();
            global::System.Array.Reverse(chars);
            sb.Clear().Append(chars);
            return this;
        }
        public int indexOf(string s) { return sb.ToString().IndexOf(s, global::System.StringComparison.Ordinal); }
        public int lastIndexOf(string s) { return sb.ToString().LastIndexOf(s, global::System.StringComparison.Ordinal); }
        public string substring(int start) { return sb.ToString(start, sb.Length - start); }
        public string substring(int start, int end) { return sb.ToString(start, end - start); }
        public string toString() { return sb.ToString(); }
        public override string ToString() { return sb.ToString(); }
    }

    public abstract class Number
    {
        public abstract int intValue();
        public abstract long longValue();
        public abstract float floatValue();
        public abstract double doubleValue();
        public virtual sbyte byteValue() { return (sbyte)intValue(); }
    }

    public sealed class Integer : Number, Comparable
    {
        public const int MAX_VALUE = int.MaxValue;
        public const int MIN_VALUE = int.MinValue;
        private readonly int value;

        public Integer(int value) { this.value = value; }
        public Integer(string s) { value = parseInt(s); }

        public static int parseInt(string s) { return parseInt(s, 10); }
        public static int parseInt(string s, int radix)
        {
            long l = Long.parseLong(s, radix);
            if (l < int.MinValue || l > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (int)l;
        }
        public static Integer valueOf(string s) { return new Integer(parseInt(s)); }
        public static Integer valueOf(int i) { return new Integer(i); }
        public static string toString(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        public static string toString(int i, int radix) { return Long.toString(i, radix); }

        public override int intValue() { return value; }
        public override long longValue() { return value; }
        public override float floatValue() { return value; }
        public override double doubleValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Integer)o).value); }
        public override bool Equals(object o) { return o is Integer && ((Integer)o).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return toString(value); }
    }

    public sealed class Long : Number, Comparable
    {
        public const long MAX_VALUE = long.MaxValue;
        public const long MIN_VALUE = long.MinValue;
        private readonly long value;

        public Long(long value) { this.value = value; }

        public static long parseLong(string s) { return parseLong(s, 10); }

        /// <summary>Long.parseLong: an optional '-' or '+' and digits of the radix, nothing else.</summary>
        public static long parseLong(string s, int radix)
        {
            if (s == null || s.Length == 0) throw new NumberFormatException("For input string: \"" + s + "\"");
            int i = s[0] == '-' || s[0] == '+' ? 1 : 0;
            if (i == s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
            long result = 0;
            try
            {
                for (; i < s.Length; i++)
                {
                    int digit = Character.digit(s[i], radix);
                    if (digit < 0) throw new NumberFormatException("For input string: \"" + s + "\"");
                    result = checked(result * radix - digit);
                }
                return s[0] == '-' ? result : checked(-result);
            }
            catch (global::System.OverflowException)
            {
                throw new NumberFormatException("For input string: \"" + s + "\"");
            }
        }
        public static Long valueOf(string s) { return new Long(parseLong(s)); }
        public static string toString(long l) { return l.ToString(CultureInfo.InvariantCulture); }
        public static string toString(long l, int radix)
        {
            if (radix == 10) return toString(l);
            if (l == 0) return "0";
            var sb = new StringBuilder();
            bool negative = l < 0;
            while (l != 0)
            {
                sb.Insert(0, Character.forDigit((int)global::System.Math.Abs(l % radix), radix));
                l /= radix;
            }
            return negative ? "-" + sb : sb.ToString();
        }

        public override int intValue() { return (int)value; }
        public override long longValue() { return value; }
        public override float floatValue() { return value; }
        public override double doubleValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Long)o).value); }
        public override bool Equals(object o) { return o is Long && ((Long)o).value == value; }
        public override int GetHashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
        public override string ToString() { return toString(value); }
    }

    public sealed class Short : Number, Comparable
    {
        private readonly short value;

        public Short(short value) { this.value = value; }

        public override int intValue() { return value; }
        public override long longValue() { return value; }
        public override float floatValue() { return value; }
        public override double doubleValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Short)o).value); }
        public override bool Equals(object o) { return o is Short && ((Short)o).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(CultureInfo.InvariantCulture); }
    }

    /// <summary>java.lang.Byte: a signed byte, as J# code holds it (sbyte).</summary>
    public sealed class Byte : Number, Comparable
    {
        /// <summary>
        /// For this Class, getName gives System.SByte and ToString gives class System.SByte, not
        /// Java's byte.
        /// </summary>
        public static readonly Class TYPE = Class.FromType(typeof(sbyte));
        private readonly sbyte value;

        public Byte(sbyte value) { this.value = value; }

        public override int intValue() { return value; }
        public override long longValue() { return value; }
        public override float floatValue() { return value; }
        public override double doubleValue() { return value; }
        public override sbyte byteValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Byte)o).value); }
        public override bool Equals(object o) { return o is Byte && ((Byte)o).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(CultureInfo.InvariantCulture); }
    }

    public sealed class Double : Number, Comparable
    {
        public const double MAX_VALUE = double.MaxValue;
        public const double MIN_VALUE = double.Epsilon;
        public const double POSITIVE_INFINITY = double.PositiveInfinity;
        public const double NEGATIVE_INFINITY = double.NegativeInfinity;
        public const double NaN = double.NaN;
        private readonly double value;

        public Double(double value) { this.value = value; }

        public static double parseDouble(string s)
        {
            double d;
            // Java's suffixed forms such as 1.5d or 2f, and hex floating strings, throw
            // NumberFormatException here, though Java accepts them.
            if (s == null || !double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return d;
        }
        public static Double valueOf(string s) { return new Double(parseDouble(s)); }
        public static string toString(double d) { return JavaText.of(d); }

        public override int intValue() { return com.ms.vjsharp.util.Utilities.doubleToInt(value); }
        public override long longValue() { return com.ms.vjsharp.util.Utilities.doubleToLong(value); }
        public override float floatValue() { return (float)value; }
        public override double doubleValue() { return value; }
        /// <summary>
        /// .NET ordering differs from Java's: NaN sorts below every number rather than above, and
        /// -0.0 compares equal to 0.0. The Equals below also treats -0.0 and 0.0 as equal, which
        /// Java does not; Float behaves the same way.
        /// </summary>
        public int compareTo(object o) { return value.CompareTo(((Double)o).value); }
        public override bool Equals(object o) { return o is Double && ((Double)o).value.Equals(value); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return JavaText.of(value); }
    }

    public sealed class Float : Number, Comparable
    {
        public const float MAX_VALUE = float.MaxValue;
        public const float MIN_VALUE = float.Epsilon;
        private readonly float value;

        public Float(float value) { this.value = value; }
        public Float(double value) { this.value = (float)value; }

        public static float parseFloat(string s) { return (float)Double.parseDouble(s); }
        public static Float valueOf(string s) { return new Float(parseFloat(s)); }
        public static string toString(float f) { return JavaText.of((object)f); }

        public override int intValue() { return com.ms.vjsharp.util.Utilities.floatToInt(value); }
        public override long longValue() { return com.ms.vjsharp.util.Utilities.doubleToLong(value); }
        public override float floatValue() { return value; }
        public override double doubleValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Float)o).value); }
        public override bool Equals(object o) { return o is Float && ((Float)o).value.Equals(value); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return JavaText.of((object)value); }
    }

    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);
        private readonly bool value;

        public Boolean(bool value) { this.value = value; }
        public Boolean(string s) { value = "true".Equals(s, global::System.StringComparison.OrdinalIgnoreCase); }

        public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
        public static Boolean valueOf(string s) { return valueOf("true".Equals(s, global::System.StringComparison.OrdinalIgnoreCase)); }
        public static string toString(bool b) { return b ? "true" : "false"; }

        public bool booleanValue() { return value; }
        public override bool Equals(object o) { return o is Boolean && ((Boolean)o).value == value; }
        public override int GetHashCode() { return value ? 1231 : 1237; }
        public override string ToString() { return toString(value); }
    }

    public sealed class Character : Comparable
    {
        private readonly char value;

        public Character(char value) { this.value = value; }

        public char charValue() { return value; }
        public int compareTo(object o) { return value.CompareTo(((Character)o).value); }
        public override bool Equals(object o) { return o is Character && ((Character)o).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }

        public static bool isLetter(char c) { return char.IsLetter(c); }
        public static char toLowerCase(char c) { return char.ToLowerInvariant(c); }

        /// <summary>Java whitespace: separators other than no-break spaces, and \t \n \v \f \r and 0x1C-0x1F.</summary>
        public static bool isWhitespace(char c)
        {
            if (c == '\u00A0' || c == '\u2007' || c == '\u202F') return false;
            // char.IsWhiteSpace also accepts U+0085, which Java's isWhitespace rejects.
            return char.IsWhiteSpace(c) || (c >= '\u001C' && c <= '\u001F');
        }

        /// <summary>Character.isSpace (old API): only ' ', \t, \n, \f and \r.</summary>
        public static bool isSpace(char c) { return c == ' ' || c == '\t' || c == '\n' || c == '\f' || c == '\r'; }

        /// <summary>A Unicode space separator, line separator or paragraph separator.</summary>
        public static bool isSpaceChar(char c)
        {
            var cat = char.GetUnicodeCategory(c);
            return cat == UnicodeCategory.SpaceSeparator || cat == UnicodeCategory.LineSeparator
                || cat == UnicodeCategory.ParagraphSeparator;
        }

        public static bool isJavaIdentifierStart(char c)
        {
            return char.IsLetter(c) || c == '_' || c == '$' || char.GetUnicodeCategory(c) == UnicodeCategory.LetterNumber
                || char.GetUnicodeCategory(c) == UnicodeCategory.CurrencySymbol || char.GetUnicodeCategory(c) == UnicodeCategory.ConnectorPunctuation;
        }

        public static bool isJavaIdentifierPart(char c)
        {
            var cat = char.GetUnicodeCategory(c);
            // Format characters (category Cf), which Java accepts through isIdentifierIgnorable,
            // are not accepted here.
            return isJavaIdentifierStart(c) || char.IsDigit(c) || cat == UnicodeCategory.NonSpacingMark
                || cat == UnicodeCategory.SpacingCombiningMark || (c <= '\u0008') || (c >= '\u000E' && c <= '\u001B') || (c >= '\u007F' && c <= '\u009F');
        }

        /// <summary>The value of a digit in the radix, or -1.</summary>
        public static int digit(char c, int radix)
        {
            // Only ASCII digits and Latin letters count, where Java also takes other Unicode
            // digits and fullwidth letters. The radix is not checked against 2 to 36.
            int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
            return d < radix ? d : -1;
        }

        public static char forDigit(int digit, int radix)
        {
            if (digit < 0 || digit >= radix) return '\0';
            return digit < 10 ? (char)('0' + digit) : (char)('a' + digit - 10);
        }
    }

    public static class Math
    {
        public const double PI = global::System.Math.PI;
        public const double E = global::System.Math.E;
        private static readonly global::System.Random random_ = new global::System.Random();

        public static int max(int a, int b) { return global::System.Math.Max(a, b); }
        public static long max(long a, long b) { return global::System.Math.Max(a, b); }
        public static float max(float a, float b) { return global::System.Math.Max(a, b); }
        public static double max(double a, double b) { return global::System.Math.Max(a, b); }
        public static int min(int a, int b) { return global::System.Math.Min(a, b); }
        public static long min(long a, long b) { return global::System.Math.Min(a, b); }
        public static float min(float a, float b) { return global::System.Math.Min(a, b); }
        public static double min(double a, double b) { return global::System.Math.Min(a, b); }
        public static int abs(int a) { return a < 0 ? -a : a; }
        public static long abs(long a) { return a < 0 ? -a : a; }
        public static float abs(float a) { return global::System.Math.Abs(a); }
        public static double abs(double a) { return global::System.Math.Abs(a); }

        /// <summary>Math.round: the closest integer, halves rounded up (floor(a + 0.5)).</summary>
        public static long round(double a) { return com.ms.vjsharp.util.Utilities.doubleToLong(global::System.Math.Floor(a + 0.5)); }
        public static int round(float a) { return com.ms.vjsharp.util.Utilities.doubleToInt(global::System.Math.Floor(a + 0.5f)); }

        public static double sqrt(double a) { return global::System.Math.Sqrt(a); }
        public static double log(double a) { return global::System.Math.Log(a); }
        public static double sin(double a) { return global::System.Math.Sin(a); }
        public static double cos(double a) { return global::System.Math.Cos(a); }
        public static double acos(double a) { return global::System.Math.Acos(a); }

        public static double random()
        {
            lock (random_) return random_.NextDouble();
        }
    }

    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput());
        public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError());
        public static readonly java.io.InputStream @in = new java.io.FileInputStream(global::System.Console.OpenStandardInput());

        public static long currentTimeMillis()
        {
            return (global::System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;
        }

        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            // Array.Copy widens primitives, for example int[] into long[], where Java throws
            // ArrayStoreException. Bad indices throw .NET argument exceptions rather than
            // IndexOutOfBoundsException.
            global::System.Array.Copy((global::System.Array)src, srcPos, (global::System.Array)dest, destPos, length);
        }

        public static int identityHashCode(object o)
        {
            return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }

        public static string getProperty(string key)
        {
            switch (key)
            {
                case "line.separator": return global::System.Environment.NewLine;
                case "file.separator": return global::System.IO.Path.DirectorySeparatorChar.ToString();
                case "path.separator": return global::System.IO.Path.PathSeparator.ToString();
                case "user.dir": return global::System.Environment.CurrentDirectory;
                case "user.home": return global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
                case "java.io.tmpdir": return global::System.IO.Path.GetTempPath();
                // Every other key, such as os.name or java.version, gives null here, though Java
                // defines them. A null key also lands here, where Java throws
                // NullPointerException.
                default: return null;
            }
        }

        public static string getProperty(string key, string def) { return getProperty(key) ?? def; }

        public static void exit(int status) { global::System.Environment.Exit(status); }
    }
}
