/*
 * Static text helpers for the refactoring plugins that work on source text in several languages.
 * The language is passed as a string, with "delphi" and "vbnet" handled specially. containsName
 * finds whole-identifier matches and can first run stripComments. stripComments and
 * stripDirectives can blank out what they remove, so the offsets of the rest stay valid. Further
 * helpers compare two code objects by file and offsets and build text from element kinds and
 * parameter declarations.
 */
using System;
using System.Text;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util
{
    /// <summary>
    /// Text helpers over source text: names, comments and directives.
    /// </summary>
    public class TextUtils
    {
        public static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private TextUtils() {}

        private static bool isCaseSensitive(string language)
        {
            // Any other value, null included, is compared case-sensitively.
            return language != "delphi" && language != "vbnet";
        }

        private static bool isIdentifierChar(char c)
        {
            // A dot is not an identifier character, so a dotted name is matched as a whole at its
            // outer boundaries.
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>
        /// True when the text holds the name as a whole identifier (a qualified name as a whole,
        /// dots included); with stripComments, not inside a comment.
        /// </summary>
        public static bool containsName(string text, string name, bool stripComments, string language)
        {
            if (text == null || name == null || name.Length == 0)
                return false;
            if (stripComments)
                text = TextUtils.stripComments(text, true, language);
            StringComparison comparison = isCaseSensitive(language) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // Advances one character at a time, so every occurrence is tried. For example, name
            // Foo in "Foobar Foo" fails at 0 because of 'b', then matches at 7 where end equals
            // the length.
            for (int at = text.IndexOf(name, comparison); at >= 0; at = text.IndexOf(name, at + 1, comparison))
            {
                int end = at + name.Length;
                if ((at == 0 || !isIdentifierChar(text[at - 1])) && (end == text.Length || !isIdentifierChar(text[end])))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The text without its comments (// and /* */; Pascal's { }, (* *); Basic's '); with
        /// keepPositions each comment character becomes a blank, line ends stay.
        /// </summary>
        public static string stripComments(string text, bool keepPositions, string language)
        {
            if (text == null)
                return null;
            StringBuilder sb = new StringBuilder(text.Length);
            bool pascal = language == "delphi", basic = language == "vbnet";
            int i = 0;
            while (i < text.Length)
            {
                string close = null;
                int open = 0;
                char c = text[i];
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                // A literal is copied unchanged so that comment markers inside it are kept. In
                // vbnet a single quote starts a comment instead.
                if (c == '"' || (c == '\'' && !basic))
                {
                    int j = i + 1;
                    while (j < text.Length && text[j] != c && text[j] != '\n')
                        j += text[j] == '\\' && !pascal && j + 1 < text.Length ? 2 : 1;
                    // Takes in the closing quote; Math.Min keeps an unterminated literal at the
                    // end of the text within bounds.
                    j = Math.Min(j + 1, text.Length);
                    sb.Append(text, i, j - i);
                    i = j;
                    continue;
                }
                // Here && binds tighter than ||, so "//" is a line comment in every language, and
                // a quote is one only in vbnet. open is the opener's length.
                if (c == '/' && next == '/' || basic && c == '\'') { close = "\n"; open = basic && c == '\'' ? 1 : 2; }
                else if (c == '/' && next == '*' && !basic) { close = "*/"; open = 2; }
                else if (pascal && c == '{') { close = "}"; open = 1; }
                else if (pascal && c == '(' && next == '*') { close = "*)"; open = 2; }
                if (close == null)
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                int stop = text.IndexOf(close, i + open);
                // An unclosed comment runs to the end of the text. A line comment stops before its
                // '\n' so that the line end survives; other comments include their closing marker.
                int end = stop < 0 ? text.Length : (close == "\n" ? stop : stop + close.Length);
                if (keepPositions)
                    for (int k = i; k < end; k++)
                        sb.Append(text[k] == '\n' || text[k] == '\r' ? text[k] : ' ');
                i = end;
            }
            return sb.ToString();
        }

        /// <summary>The text without its preprocessor lines (#...); with keepPositions as blanks.</summary>
        public static string stripDirectives(string text, bool keepPositions)
        {
            if (text == null)
                return null;
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].TrimStart().StartsWith("#"))
                    lines[i] = keepPositions ? new string(' ', lines[i].TrimEnd('\r').Length) + (lines[i].EndsWith("\r") ? "\r" : "") : null;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == null)
                    continue;
                sb.Append(lines[i]);
                // A dropped line loses the '\n' that followed it, so "a\n#b\nc" becomes "a\nc".
                if (i < lines.Length - 1)
                    sb.Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>True when both objects stand at the same text of the same file.</summary>
        public static bool equalsByPositions(SciObject a, SciObject b)
        {
            // A missing position on either object gives false; the containing files are compared
            // with ==.
            SciTextPositions pa = a.getPositions(), pb = b.getPositions();
            return pa != null && pb != null && a.getContainingFile() == b.getContainingFile()
                && pa.getStartOffset() == pb.getStartOffset() && pa.getEndOffset() == pb.getEndOffset();
        }

        /// <summary>The resource key of an element kind's name.</summary>
        public static string getElementKindString(int kind)
        {
            // For example, kind 5 gives "ElementKind.5".
            return "ElementKind." + kind;
        }

        /// <summary>
        /// Array.IndexOf matches these words case-sensitively, so "byref" is not taken for "ByRef".
        /// </summary>
        private static readonly string[] PARAMETER_MODIFIERS = { "ref", "out", "params", "in", "var", "const", "ByRef", "ByVal", "ParamArray" };

        /// <summary>The modifiers a parameter's declaration begins with (ref, out, params ...), one blank between.</summary>
        public static string getParameterModifierCanonicalText(SciParameter parameter)
        {
            string text = parameter.getDeclarationText();
            if (text == null)
                return "";
            StringBuilder sb = new StringBuilder();
            // Takes the leading words while each is a modifier and stops at the first other word.
            // For example, "ref  int x" gives "ref".
            foreach (string word in text.Trim().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Array.IndexOf(PARAMETER_MODIFIERS, word) < 0)
                    break;
                if (sb.Length > 0)
                    sb.Append(' ');
                sb.Append(word);
            }
            return sb.ToString();
        }
    }
}
