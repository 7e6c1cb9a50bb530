/*
 * Base for text decorators that read a character buffer, queue replacements against it, then
 * splice them into the string in one pass. Subclasses fill source and length, call Replace with
 * ranges measured in the original text, and finish with ApplyModifications, which sorts the queued
 * edits by start offset, copies the untouched text between them and empties the queue. Separately,
 * SetModified records dirty ranges in changed_areas, and Init empties that list before each
 * project. Helper predicates classify the character at a buffer position as whitespace or a line
 * terminator.
 */
using System;
using System.Collections;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;
using System.Text;
using System.Globalization;

namespace Elrevia.SCI.Impl.Common {

	public abstract class CodeDecoratorImpl : CodeDecorator {

        /// <summary>
        /// Pending edits from Replace, kept in call order until ApplyModifications sorts them, so
        /// subclasses may queue edits in any order; only ApplyModifications clears it.
        /// </summary>
        private ArrayList modifications = new ArrayList();
        
        protected char[] source;
        /// <summary>
        /// isTerminator treats any position outside 0..length-1 as not a terminator, so length
        /// bounds the part of source that is scanned.
        /// </summary>
        protected int length;
        protected ArrayList changed_areas = new ArrayList();

        protected CodeDecoratorImpl() {
        }

        /// <summary>
        /// One queued edit: the original text from start up to but not including end is replaced by
        /// text; with start equal to end it is a pure insertion. Sorting compares start offsets
        /// only.
        /// </summary>
        protected class Modification : IComparable {
            internal readonly int start;
            internal readonly int end;
            internal readonly string text;
            internal Modification(int start, int end, string text) {
                this.start = start;
                this.end = end;
                this.text = text;
            }
            int IComparable.CompareTo(Object obj) {
                Modification b = (Modification) obj;
                return start - b.start;
            }
        }

        public abstract String Decorate(String text, bool deepformat);

        /// <summary>
        /// Tab, vertical tab, form feed and every Unicode SpaceSeparator character count, which
        /// covers the ordinary space; CR and LF do not. Callers must keep pos inside source.
        /// </summary>
        protected bool isSpace(int pos) {
            return source[pos] == '\t' || source[pos] == (char)0x0B /*VT*/ || source[pos] == (char)0xc/*FF*/ 
                || Char.GetUnicodeCategory(source[pos])== UnicodeCategory.SpaceSeparator;
        }

        /// <summary>
        /// Recognizes CR, LF, NEL, LINE SEPARATOR and PARAGRAPH SEPARATOR; a CR followed by LF is
        /// reported at the CR and again at the LF.
        /// </summary>
        protected bool isTerminator(int pos) {
            if (pos < 0 || pos >= length) {
                return false;
            }
            char c = source[pos];
            if (c == '\r' && pos < length - 1 && source[pos + 1] == '\n') {
                return true;
            }
            return    c == '\r' // CR
                        || c == '\n' // LF
                        || c == (char) 0x85 // NEL
                        || c == (char) 0x2028 // LINE SEPARATOR
                        || c == (char) 0x2029; // PARAGRAPH SEPARATOR

        }

        /// <summary>
        /// Produces count CRLF pairs, e.g. count 2 gives "\r\n\r\n" of length 4; zero or negative
        /// gives an empty string.
        /// </summary>
        protected String GenerateNewLines(int count) {
            if (count <= 0) {
                return String.Empty;
            }
            char[] text = new char[count * 2];
            for (int i = 0; i < count; i++) {
                text[i * 2] = '\r';
                text[i * 2 + 1] = '\n';
            }
            return new string(text);
        }

        protected void Replace(int start, int end, String text) {
            modifications.Add(new Modification(start, end, text));
        }

        /// <summary>
        /// Example: text "abcdef" with Replace(1,3,"X") and Replace(4,4,"Y") copies "a", adds "X",
        /// skips to 3, copies "d", adds "Y", then appends "ef", giving "aXdYef".
        /// </summary>
        protected String ApplyModifications(String text) {
            int n = modifications.Count;
            if (n == 0) {
                return text;
            }

            modifications.Sort();
            StringBuilder buffer = new StringBuilder();
            int last = 0;

            for (int i = 0; i < n; i++) {
                Modification m = (Modification)modifications[i];
                // When an edit starts at or before the end of the previous one, no original text
                // is copied between them.
                if (m.start > last) {
                    buffer.Append(text.Substring(last, m.start - last));
                }
                last = m.end;
                buffer.Append(m.text);
            }

            buffer.Append(text.Substring(last));
            // Emptied here so the next Decorate run starts without leftover edits.
            modifications.Clear();

            return buffer.ToString();
        }

        public void SetModified(int start, int end) {
            changed_areas.Add(new Dirty(start, end));
        }

        public virtual void Init(SourceProject proj) {
            changed_areas.Clear();
        }

        protected class Dirty {
            public int start;
            public int end;

            public Dirty(int start, int end) {
                this.start = start;
                this.end = end;
            }
        }
	}
}
