/*
 * Tests whether a label matches search text in plain, wildcard or regular-expression mode, always
 * through Regex.IsMatch with IgnoreCase unless case must match. Plain and wildcard text is first
 * escaped into a pattern, with ? and * becoming . and .* in wildcard mode; whole-word search wraps
 * that pattern in \b anchors.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Find {
    using System.Text.RegularExpressions;

    internal class TextFinder {
        public static bool findPlain(string text, string patternToFind, bool matchCase, bool wholeWords) {
            string pattern = computeFindPattern( patternToFind, false );

            if( wholeWords ) {
                pattern = @"\b" + pattern + @"\b";
            }

            return Regex.IsMatch( text, pattern, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase );
        }

        public static bool findWildCards(string text, string patternToFind, bool matchCase, bool wholeWords) {
            string pattern = computeFindPattern( patternToFind, true );

            if( wholeWords ) {
                pattern = @"\b" + pattern + @"\b";
            }

            return Regex.IsMatch( text, pattern, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase );
        }

        public static bool findRegExpr(string text, string patternToFind, bool matchCase, bool wholeWords) {
            // The caller's pattern is used as is, so wholeWords has no effect and an invalid
            // pattern makes Regex throw an ArgumentException.
            return Regex.IsMatch( text, patternToFind, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase ); 
        }

        private static string computeFindPattern(string source, bool wildcards) {
            string result = "";

            for (int i = 0; i < source.Length; i++) {
                char ch = source[i];

                if (ch == '?' && wildcards != false) {
                    result += '.';
                } else {
                    if (ch == '*' && wildcards != false) {
                        result += ".*";
                    } else {
                        // In plain mode ? and * reach this branch and are escaped, e.g. "a*b"
                        // becomes "a\*b", whereas wildcard mode turns it into "a.*b".
                        if ("[\\^$.|?*+(){".IndexOf(ch) != -1) {
                            result += '\\';
                        }
                        result += source[i];
                    }
                }
            }

            return result;
        }
    }
}
