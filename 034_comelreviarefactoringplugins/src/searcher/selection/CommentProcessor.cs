/*
 * Finds comments in the gaps between consecutive objects of a selected range and returns a new
 * list with those comments placed between the objects. The static addComments stores the selection
 * bounds and the file text in a private instance. That instance checks the gap before the first
 * object, the gap between each adjacent pair and the gap after the last, and each check yields at
 * most one comment. Each comment is a SciCommentImpl, which takes its language, file, scope and
 * project from a neighbouring object through SciObjectBase and rejects every edit.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.lang;
using java.util;
using com.elrevia.refactoring.plugins.util.sci.collections;

namespace com.elrevia.refactoring.plugins.searcher.selection
{
    /// <summary>
    /// Instances are created only by the static addComments, because the constructor is private.
    /// </summary>
    public class CommentProcessor
    {
        /// <summary>
        /// selStart and selEnd bound every gap check, so no comment text is taken from before
        /// selStart or after selEnd.
        /// </summary>
        private int selStart;
        private int selEnd;
        /// <summary>
        /// Full file text, indexed directly by the objects' start and end offsets.
        /// </summary>
        private System.String fileText;

        /// Constructs processor with information about selection.
        private CommentProcessor(int selStart, int selEnd, System.String fileText)
        {
            this.selStart = selStart;
            this.selEnd = selEnd;
            this.fileText = fileText;
        }

        /// Adds comments from the specified selection to src list.
        /// 
        /// <p><b>Contract:</b> This method expects a sequence of SciObjects (linear list) sorted by
        /// start text offset. It returns a new list with the found comments inserted between the objects.
        /// 
        /// <p><i>Note:</i> This method DOES NOT modify source list.
        /// @param src source list
        /// @param file source file
        /// @param start selection start
        /// @param end selection end
        /// @return list extended with comments
        public static SciObjectList addComments(SciObjectList src, SciFile file, int start, int end)
        {
            // The file text is read once, so every gap check indexes the same snapshot.
            CommentProcessor processor = new CommentProcessor(start, end, file.getText());
            return processor.addComments(src);
        }

        /// Adds comments to list.
        private SciObjectList addComments(SciObjectList list)
        {
            CommentProcessor cp = this;

            SciObjectList newList = new SciObjectList();

            // Empty input gives an empty result with no checks. Otherwise the neighbouring object
            // handed to each check is never null: the first check gets list[0] as second and the
            // last gets the final object as first.
            if (list.size() > 0)
            {
                // Leading gap, from selStart up to the first object's start.
                SciComment comment = cp.matchAnonymousComment(null, list.get(0));
                if (comment != null)
                    newList.add(comment);
                newList.add(list.get(0));
                for (int i = 1; i < list.size(); i++)
                {
                    SciObject first = list.get(i - 1);
                    SciObject second = list.get(i);
                    // Gap from the end of object i-1 to the start of object i; a comment found
                    // here is added before object i, so the output stays in offset order.
                    comment = cp.matchAnonymousComment(first, second);
                    if (comment != null)
                        newList.add(comment);
                    newList.add(second);
                }
                // Trailing gap, from the last object's end up to selEnd.
                comment = cp.matchAnonymousComment(list.get(list.size() - 1), null);
                if (comment != null)
                    newList.add(comment);
            }

            return newList;
        }

        /// Matches comment inside of semicolon-based anonymous scope.
        private SciComment matchAnonymousComment(SciObject first, SciObject second)
        {
            // The gap starts at selStart by default; max keeps an object that ends before the
            // selection from pulling the start earlier.
            int start = this.selStart;

            if (first != null)
            {
                SciTextPositions firstPositions = first.getPositions();
                if (firstPositions != null)
                {
                    start = java.lang.Math.max(firstPositions.getEndOffset(), this.selStart);
                }
            }

            int end = this.selEnd;

            if (second != null)
            {
                SciTextPositions secondPositions = second.getPositions();
                if (secondPositions != null)
                {
                    int secondStart = secondPositions.getStartOffset();
                    // The gap end is cut to second's start only if that start lies after the gap
                    // start and no later than selEnd; otherwise it stays at selEnd. Example:
                    // selection 10..40, first ends at 15, second starts at 30 gives gap 15..30; if
                    // second started at 45, the gap would be 15..40.
                    if (secondStart > start && secondStart <= this.selEnd)
                    {
                        end = secondStart;
                    }
                }
            }

            // move beyond semicolon
            if (com.ms.vjsharp.lang.StringImpl.charAt(this.fileText, start) == ';')
            {
                // Only one semicolon directly at the gap start is stepped over; a semicolon that
                // follows whitespace blocks the match.
                start++;
            }

            // skip whitespace
            while (start < end && Character.isSpace(com.ms.vjsharp.lang.StringImpl.charAt(this.fileText, start)))
            {
                start++;
            }

            // At least two characters must remain before the gap end to test for a comment opener;
            // anything else here, including a lone '/', returns no comment.
            if (start + 1 < end && (com.ms.vjsharp.lang.StringImpl.charAt(this.fileText, start) == '/'))
            {
                char ch = com.ms.vjsharp.lang.StringImpl.charAt(this.fileText, start + 1);
                // Once an opener is found, the comment runs from it to the gap end with trailing
                // whitespace removed. Continuing the example: ';' at 15, spaces at 16 and 17, "//"
                // at 18, newline at 29 gives text 18..29.
                if (ch == '/' || ch == '*')
                {
                    // found comment start, find end
                    while (end - 1 > start && Character.isSpace(com.ms.vjsharp.lang.StringImpl.charAt(this.fileText, end - 1)))
                    {
                        end--;
                    }

                    // create a new comment
                    return new SciCommentImpl((first != null) ? first : second, com.ms.vjsharp.lang.StringImpl.substring(this.fileText, start, end), start, end);
                }
            }

            // No opener after the optional semicolon and the whitespace, so this gap adds nothing.
            return null;
        }
        /// SciCommentImpl is an implementation of SciComment as well as SciTextPositions
        private class SciCommentImpl : SciObjectBase, SciComment, SciTextPositions
        {
            private System.String sciText;
            private int startOffset;
            private int endOffset;
            private int kind;

            /// Constructs impl.
            public SciCommentImpl(SciObject pattern, System.String text, int start, int end)
                : base(pattern)
            {
                this.sciText = text;
                this.startOffset = start;
                this.endOffset = end;
                this.kind = com.ms.vjsharp.lang.StringImpl.startsWith(text, "//") ? 1 : 0;
            }

            public override SciTextPositions getPositions()
            {
                // The comment serves as its own positions, so getPositions reports the offsets
                // found in the gap.
                return this;
            }

            public virtual int getStartOffset()
            {
                return this.startOffset;
            }

            public virtual int getEndOffset()
            {
                return this.endOffset;
            }

            public override System.String getText()
            {
                return this.sciText;
            }

            public virtual System.String getContent()
            {
                // Returns null rather than the text; callers need getText to read the comment's
                // characters.
                return null;
            }

            public virtual void setContent(System.String content)
            {
            }

            public virtual bool canSetContent(System.String content)
            {
                return false;
            }

            public virtual int getKind()
            {
                return this.kind;
            }

            public virtual int getEndColumn()
            {
                // Only offsets are kept; every line and column query throws RuntimeException.
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Read-only base that passes language, file, scope and project to the neighbouring object.
        /// isReadOnly is always true, and every edit method does nothing or returns null or false.
        /// </summary>
        private abstract class SciObjectBase : SciObject
        {
            public abstract SciTextPositions getPositions();
            public abstract System.String getText();


            public SciObjectBase(SciObject pattern)
            {
                // pattern must not be null, since the delegating getters dereference it;
                // addComments always passes a list element.
                this.pattern = pattern;
            }

            private SciObject pattern;


            /// Read-only implementation for all methods.
            public virtual System.String getLanguage()
            {
                return pattern.getLanguage();
            }

            public virtual SciFile getContainingFile()
            {
                return pattern.getContainingFile();
            }

            public virtual SciScope getContainingScope()
            {
                return pattern.getContainingScope();
            }

            public virtual bool isReadOnly()
            {
                return true;
            }

            public virtual SciObject copy()
            {
                return null;
            }

            public virtual SciObject cut()
            {
                return null;
            }

            public virtual bool canCut()
            {
                return false;
            }

            public virtual void delete()
            {
            }

            public virtual bool canDelete()
            {
                return false;
            }

            public virtual SciObject replace(SciObject newObject)
            {
                return null;
            }

            public virtual bool canReplace(SciObject newObject)
            {
                return false;
            }

            public virtual void setUserProperty(System.Object key, System.Object value)
            {
            }

            public virtual System.Object getUserProperty(System.Object key)
            {
                return null;
            }

            public virtual SciProject getProject()
            {
                return pattern.getProject();
            }
        }
    }
}
