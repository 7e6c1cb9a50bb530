/*
 * Splits a reference into its chain of member-access left parts. It also narrows a reference's
 * text range and returns the result as MySciTextPositions, a type that carries only start and end
 * offsets. analyzeAndSplitReference repeatedly asks the project's language helper for the left
 * part of the current reference. getAlternateDisplacement reads the file text to trim the range.
 */
using System;
using System.Collections;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    public class ReferenceAnalyzer
    {
        /// <summary>
        /// The array begins with the given reference, followed by each successive left part until
        /// the helper returns null, so a reference with no left part yields one element. reference
        /// must not be null, because getProject is called before the loop.
        /// </summary>
        public static SciReference[] analyzeAndSplitReference(SciReference reference)
        {
            ArrayList referencesList = new ArrayList();
            SciLanguageHelper languageHelper = reference.getProject().getLanguageHelper();
            SciReference leftPartOfMemberAccessReference;
            while (reference != null)
            {
                referencesList.Add(reference);

                leftPartOfMemberAccessReference =
                    languageHelper.getReferenceLeftPartOfMemeberAccess(reference);

                reference = leftPartOfMemberAccessReference;
            }
            return (SciReference[])(referencesList.ToArray(typeof(SciReference)));
        }

        private static SciTextPositions getAlternateDisplacement(SciFile file, SciTextPositions pos)
        {
            String content = file.getText();

            int startOffset = pos.getStartOffset();
            int endOffset = pos.getEndOffset();
            // This uses static object.Equals, so a null language simply compares unequal and takes
            // the trimming branch.
            if (!Equals(file.getLanguage(), "delphi"))
            {
                // Trims non-alphanumeric characters from the end only. For example, a range
                // covering "Foo()" ends up covering "Foo", with the start unchanged.
                while (!Char.IsLetterOrDigit(content[endOffset - 1]))
                {
                    --endOffset;
                }
            }
            else
            {
                // The start is moved forward so the range keeps only the stripped text, measured
                // back from the unchanged end offset.
                String refText = LanguageHelperAccess.getLanguageHelper(file).stripTypeModifiers(content.Substring(startOffset, endOffset - startOffset));
                startOffset = endOffset - refText.Length;
            }
            return new MySciTextPositions(startOffset, endOffset);
        }
    }

    /// <summary>
    /// Carries offsets only. The line and column getters throw RuntimeException, so this type suits
    /// only code that reads offsets.
    /// </summary>
    public class MySciTextPositions : SciTextPositions
    {
        private int startOffset;
        private int endOffset;

        public MySciTextPositions(int start, int end)
        {
            startOffset = start;
            endOffset = end;
        }

        public virtual int getStartOffset()
        {
            return startOffset;
        }

        public virtual int getEndOffset()
        {
            return endOffset;
        }

        public virtual int getEndColumn()
        {
            throw new java.lang.RuntimeException("The method or operation is not implemented.");
        }

        public virtual int getEndLine()
        {
            throw new java.lang.RuntimeException("The method or operation is not implemented.");
        }

        public virtual int getStartColumn()
        {
            throw new java.lang.RuntimeException("The method or operation is not implemented.");
        }

        public virtual int getStartLine()
        {
            throw new java.lang.RuntimeException("The method or operation is not implemented.");
        }
    }
}
