/*
 * Represents goto, break, continue and any other flow-change kind passed in, and resolves the
 * statement each one targets. Goto searches the body block for a statement carrying the target
 * label, using a visitor callback that talks to the search through the labelToFind and
 * statementFound fields. Break resolves to the EndPoint of the nearest enclosing loop, continue to
 * that loop itself, and any other kind to null. These statements have no references or expressions
 * to visit.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal class DelphiStatementFlowChange : DelphiStatementBase, SciFlowChangeStatement, com.elrevia.tg.sci.SciFlowChangeStatement
    {
        /// <summary>
        /// Supplied by the creator; TargetStatement switches on it.
        /// </summary>
        private SciStatementKind kind;

        string gotoTargetLabelText;

        /// <summary>
        /// Result slot written by OnFindLabeledStatement during a goto search.
        /// </summary>
        private SciStatement statementFound;

        /// <summary>
        /// Set only while getGotoTarget runs; while it is null the callback does nothing.
        /// </summary>
        private string labelToFind;

        public DelphiStatementFlowChange(SciStatementKind kind, IEnumerable labelsNodes, IDelphiNode node, string gotoTargetLabel, StatementCreationContext context)
            : base(labelsNodes, node, context)
        {
            gotoTargetLabelText = gotoTargetLabel;
            this.kind = kind;
        }

        #region SciStatement Members

        SciStatementKind SciStatement.Kind
        {
            get { return this.kind; }
        }

        /// <summary>
        /// Every visited statement must be a DelphiStatementBase for the cast. Names are compared
        /// with ordinal string Equals, and a later match overwrites an earlier one, so the last
        /// labeled statement visited wins.
        /// </summary>
        void OnFindLabeledStatement(SciStatement s)
        {
            if (s == null)
                return;

            if (labelToFind == null)
                return;

            IEnumerable labelsEnum = ((DelphiStatementBase)s).getLabelsList();
            if (labelsEnum == null)
                return;

            foreach (SciLabel label in labelsEnum)
            {
                if (label.getName().Equals(labelToFind))
                    statementFound = s;
            }
        }

        /// <summary>
        /// Returns null without a body block. The fields are set before the visit, and labelToFind
        /// is cleared afterwards so that stray callbacks are ignored.
        /// </summary>
        private SciStatement getGotoTarget()
        {
            if (BodyBlock == null)
                return null;

            labelToFind = AsSciFlowChangeStatement.GetLabelText();
            statementFound = null;
            
            ((SciScope)BodyBlock).VisitStatements(OnFindLabeledStatement);

            labelToFind = null;
            return statementFound;
        }

        /// <summary>
        /// A statement owner is returned as is. For a code-block owner, the block's owner is
        /// returned if it is a statement. Anything else, or no owner, gives null.
        /// </summary>
        SciStatement GetOwnerStatement (SciStatement s)
        {
            if (s.Owner == null || s.Owner is SciStatement)
                return s.Owner as SciStatement;

            if (s.Owner is SciCodeBlock)
            {
                SciObject objOwner = (s.Owner as SciCodeBlock).Owner;
                if (!(objOwner is SciStatement))
                    return null;

                return objOwner as SciStatement;
            }

            return null;
        }

        /// <summary>
        /// Climbs statement owners until a loop is found; returns null if none encloses this
        /// statement.
        /// </summary>
        SciStatement getNearestEnclosingLoopContext()
        {
            SciStatement stmt = GetOwnerStatement(this);
            while (stmt != null && !DelphiStatementBase.IsLoopStatement(stmt))
                stmt = GetOwnerStatement(stmt);

            return stmt;
        }

        /// <summary>
        /// A break inside a loop targets the statement after that loop, as EndPoint computes it,
        /// which may be null.
        /// </summary>
        private SciStatement getBreakTarget()
        {
            SciStatement enclosingLoop = getNearestEnclosingLoopContext();
            if (enclosingLoop == null)
                return null;

            DelphiStatementBase asDelphiLoop = enclosingLoop as DelphiStatementBase;
            if (asDelphiLoop == null)
                return null;

            return asDelphiLoop.EndPoint;
        }

        private SciStatement getContinueTarget()
        {
            return getNearestEnclosingLoopContext();
        }

        SciStatement SciFlowChangeStatement.TargetStatement
        {
            get
            {
                switch (AsSciStatement.Kind)
                {
                    case SciStatementKind.Goto :
                        return getGotoTarget();

                    case SciStatementKind.Break :
                        return getBreakTarget();

                    case SciStatementKind.Continue :
                        return getContinueTarget();

                    default :
                        return null;
                }
            }
        }

        string SciFlowChangeStatement.GetLabelText()
        {
            return gotoTargetLabelText;
        }

        /// <summary>
        /// Flow-change statements expose no references, so nothing is visited.
        /// </summary>
        public override void VisitReferences(SciReferenceVisitor visitor)
        {
        }

        public override void VisitExpressions(SciExpressionVisitor visitor)
        {  
        }

        #endregion // SciStatement Members

        #region SciFlowChangeStatement Members

        SciFlowChangeStatement AsSciFlowChangeStatement
        {
            get { return this; }
        }

        #endregion // SciFlowChangeStatement Members

        #region JSciFlowChangeStatement Members

        com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciFlowChangeStatement.getTargetStatement()
        {
            return (com.elrevia.tg.sci.SciStatement)AsSciFlowChangeStatement.TargetStatement;
        }

        string com.elrevia.tg.sci.SciFlowChangeStatement.getLabelText()
        {
            return AsSciFlowChangeStatement.GetLabelText();
        }

        #endregion // JSciFlowChangeStatement Members
    }
}
