/*
 * Defines shared constants and a small tokenizer that splits a string on one separator character
 * while keeping quoted runs together. The tokenizer trims its input once. Each nextToken call then
 * skips leading separators and reads up to the next separator that is outside quotes. tokenize
 * drives this loop and drops empty tokens.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.util;

namespace com.elrevia.cbuilder.build.explorer
{
    public interface ExplorerUIIntf
    {
        public const string SPACE = " ";
        public static readonly string[] EMPTY_STRING_ARRAY = new string[0];

        [JavaFlags(41)]
        public class LocalStrTokenizer {
            private string str;
            private char sep;
            private int p;
            private int l;

            [JavaFlags(0)]
            public LocalStrTokenizer(string instr, string separator)
            {
                str = StringImpl.trim(instr);
                // Only the first character of the separator string is used, and an empty separator
                // falls back to a space.
                if (StringImpl.length(separator) > 0)
                    sep = StringImpl.charAt(separator, 0);
                else
                    sep = ' ';
                l = StringImpl.length(str);
                p = 0;
            }

            [JavaFlags(0)]
            public virtual bool hasMoreTokens()
            {
                // True only means that unread characters remain; if all of them are separators,
                // nextToken then returns an empty string.
                return p < l;
            }

            [JavaFlags(0)]
            public virtual string nextToken()
            {
                bool flag = false;
                bool flag2 = false;
                while (p < l) {
                    if (sep == StringImpl.charAt(str, p))
                         p++;
                    else
                        break;
                }
                int num = p;
                // Inside '...' or "..." a separator does not end the token and the other quote
                // character is ignored. The quotes stay in the token, and an unclosed quote runs
                // to the end of the string.
                while (p < l) {
                    if (flag2) {
                        if (StringImpl.charAt(str, p) == '\'')
                            flag2 = false;
                    }
                    else if (flag) {
                        if (StringImpl.charAt(str, p) == '"')
                            flag = false;
                    }
                    else if (StringImpl.charAt(str, p) == '"')
                        flag = true;
                    else if (StringImpl.charAt(str, p) == '\'')
                        flag2 = true;
                    else if (sep == StringImpl.charAt(str, p))
                        break;
                    p++;
                }
                return StringImpl.substring(str, num, p);
            }

            /// <summary>
            /// For example, tokenize("a 'b c' d", " ") gives a, 'b c' and d: the second token
            /// starts at the quote, and the inner space is passed over until the closing quote.
            /// </summary>
            public static string[] tokenize(string str, string separator)
            {
                List arrayList = new ArrayList();
                LocalStrTokenizer tokenizer = new LocalStrTokenizer(str, separator);
                while (tokenizer.hasMoreTokens()) {
                    string temp = tokenizer.nextToken();
                    // Drops the empty token that trailing separators produce; for "a," with
                    // separator ",", the loop would otherwise yield a and then an empty string.
                    if ((temp != null) && !temp.Equals(""))
                        arrayList.add(temp);
                }
                return (string[])arrayList.toArray(new string[arrayList.size()]);
            }

            [JavaFlags(4227076)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
