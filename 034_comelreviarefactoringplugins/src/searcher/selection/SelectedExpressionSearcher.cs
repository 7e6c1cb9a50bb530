/*
 * Resolves a text selection in a file to the expression whose bounds, with trailing whitespace
 * trimmed, equal the selection with its whitespace trimmed. search trims both ends of the
 * selection and asks the file for the object at the start. Unless the selection is empty, it then
 * climbs that expression's parents while their start still equals the selection start, until one
 * also ends at the selection end. Each failure, including a result that
 * SciTools.canBeReplacedByVar rejects, is thrown as BadSelectionException with a localized
 * message.
 */
using System;
using java.lang;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.selection
{
    public class SelectedExpressionSearcher
    {
        public virtual SciExpression search(SciFile file, int selStart, int selEnd, bool allowEmpty)
        {
            SelectedExpressionSearcher thiz = this;

            if (file == null)
            {
                throw new BadSelectionException(I18n.getInstance().loadString("SelectedExpressionSearcher.NonProjectFile"));
            }

            // grab the file content
            System.String fileContent = file.getText();

            // trim whitespace
            while (selStart < selEnd && Character.isWhitespace(com.ms.vjsharp.lang.StringImpl.charAt(fileContent, selStart))) selStart++;
            while (selEnd > selStart && Character.isWhitespace(com.ms.vjsharp.lang.StringImpl.charAt(fileContent, selEnd - 1))) selEnd--;

            // Trimming comes first, so an all-whitespace selection such as 5..8 over three spaces
            // collapses to 8..8 and counts as empty.
            if ((selStart == selEnd) && !allowEmpty)
            {
                throw new BadSelectionException(I18n.getInstance().loadString("SelectedExpressionSearcher.EmptySelection"));
            }

            // first, get the top level sci node at the selection position
            SciObject containerNode = file.getObjectAtPosition(selStart);
            if (containerNode is SciExpression)
                // now we look for an expression that is *exactly* the selected one
                // i.e. the expression's start and end match the selection's
            {
                SciExpression selExp;
                // An empty selection reaches here only when allowEmpty is set; the node at the
                // caret is taken as it is, with no bound matching.
                if (selStart == selEnd)
                {
                    selExp = (SciExpression)containerNode;
                }
                else
                {
                    selExp = thiz._searchForExpression((SciExpression)containerNode, selStart, selEnd, fileContent);
                }
                // Even an exact match is rejected when SciTools says it cannot be replaced by a
                // variable.
                if (!SciTools.canBeReplacedByVar(selExp))
                {
                    throw new BadSelectionException(I18n.getInstance().loadString("SelectedExpressionSearcher.IncompilableResult"));
                }
                return selExp;
            }
            else
                throw new XBadSelectionException();
        }

        /*
         * look for a sci expr that wraps exactly (start and end) with the sel bounds,
         * climbing the parents as long as the start still matches
         */
        private SciExpression _searchForExpression(SciExpression node, int selStart, int selEnd, System.String fileContent)
        {
            SelectedExpressionSearcher thiz = this;

            SciExpression sciExp = node;
            // Example: selection 20..27 over "a.b + c". Node "a" at 20..21 fails on its end,
            // parent "a.b" at 20..23 fails, and parent 20..27 matches. The loop stops at a parent
            // that starts before 20 or when no parent is left.
            while (sciExp != null && thiz.getActualStart(sciExp, fileContent) == selStart)
            {
                // limits match, get it out of the loop
                if (thiz.getActualEnd(sciExp, fileContent) == selEnd)
                    return sciExp;
                sciExp = sciExp.getParent();
            }
            // Reached when no ancestor that shares the selection start ends exactly at selEnd.
            throw new XBadSelectionException();
        }

        private int getActualStart(SciExpression exp,System.String fileContent)
        {
            SelectedExpressionSearcher gThis = this;

            SciTextPositions pos = gThis.checkAndGetPositions(exp);
            int realStart = pos.getStartOffset();
            // A negative offset is logged as severe and reported as a bad selection instead of
            // being used as an index.
            if (realStart < 0)
            {
                com.elrevia.refactoring.api.Logger.getLogger().severe("SciTextPositions.getStartOffset() is negative for expression " + exp.getText());
                throw new XBadSelectionException();
            }
            return realStart;
        }

        private int getActualEnd(SciExpression exp, System.String fileContent)
        {
            SelectedExpressionSearcher gThis = this;

            SciTextPositions pos = gThis.checkAndGetPositions(exp);
            // The start is taken only as the lower limit for trimming, so trailing whitespace
            // inside the expression's range never moves the end below its start.
            int realStart = pos.getStartOffset();
            int realEnd = pos.getEndOffset();
            if (realEnd < 0)
            {
                com.elrevia.refactoring.api.Logger.getLogger().severe("SciTextPositions.getEndOffset() is negative for expression " + exp.getText());
                throw new XBadSelectionException();
            }
            // Trim whitespace from end
            while (realEnd > realStart && Character.isWhitespace(com.ms.vjsharp.lang.StringImpl.charAt(fileContent, realEnd - 1))) realEnd--;
            return realEnd;
        }

        private SciTextPositions checkAndGetPositions(SciExpression exp)
        {
            // Missing positions are logged and turned into the generic invalid-selection error.
            SciTextPositions pos = exp.getPositions();
            if (pos == null)
            {
                com.elrevia.refactoring.api.Logger.getLogger().severe("SciTextPositions are null for expression " + exp.getText());
                throw new XBadSelectionException();
            }
            return pos;
        }

        /*
         * Nested class: (Inner class for Searcher)
         */
        private class XBadSelectionException : BadSelectionException
        {
            /// <summary>
            /// Carries the generic invalid-selection message, used for failures that have no
            /// specific text.
            /// </summary>
            public XBadSelectionException()
                : base(I18n.getInstance().loadString("SelectedExpressionSearcher.invalidSelection"))
            {
            }
        }
    }
}
