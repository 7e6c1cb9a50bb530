/*
 * Represents a throw statement whose thrown expression lives in its own node, separate from the
 * statement node. That expression is converted on first access and cached. Reference and
 * expression visiting and lookup by text offset delegate to it.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal class DelphiStatementThrow : DelphiStatementBase, SciThrowStatement, com.elrevia.tg.sci.SciThrowStatement
    {
        /// <summary>
        /// The child node converted into the thrown expression.
        /// </summary>
        private IDelphiNode throwExpressionNode;
        private SciExpression expression;

        public DelphiStatementThrow(IEnumerable labelsNodes, IDelphiNode node,
                                    IDelphiNode throwExpressionNode,
                                    StatementCreationContext context)
            : base(labelsNodes, node, context)
        {
            this.throwExpressionNode = throwExpressionNode;
        }

        /// <summary>
        /// The type test comes before the cast, so an expression that is not a DelphiExpressionBase
        /// makes the statement itself the result.
        /// </summary>
        internal override SciObject ObjectAtPosition(int offset)
        {
            SciExpression expr = AsSciThrowStatement.Expression;
            if (expr is DelphiExpressionBase && DelphiStatementBase.ContainsPosition((DelphiExpressionBase)expr, offset))
                return ((DelphiExpressionBase)expr).ObjectAtPosition(offset);

            return this;
        }

        #region SciStatement Members

        SciStatementKind SciStatement.Kind
        {
            get { return SciStatementKind.Throw; }
        }

        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            Visitors.VisitorWithCheck.VisitReferences(AsSciThrowStatement.Expression, visitor);
        }

        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
            Visitors.VisitorWithCheck.Accept(AsSciThrowStatement.Expression, visitor);
        }

        #endregion // SciStatement Members

        #region SciThrowStatement Members

        SciExpression SciThrowStatement.Expression
        {
            get
            {
                // Converts throwExpressionNode, not the statement node, with a context owned by
                // this statement. Later calls return the cached result.
                if (expression == null)
                    expression = (SciExpression)NodeHelper.ConvertExpressionNode(throwExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext(this));
                return expression;
            }
        }

        #endregion // SciThrowStatement Members

        #region SciThrowStatement AS

        /// <summary>
        /// Typed view of this, used to reach the explicitly implemented Expression property.
        /// </summary>
        private SciThrowStatement AsSciThrowStatement
        {
            get { return this; }
        }

        #endregion // SciThrowStatement AS

        #region JSciThrowStatement Members

        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciThrowStatement.getExpression()
        {
            return (com.elrevia.tg.sci.SciExpression)AsSciThrowStatement.Expression;
        }

        #endregion // JSciThrowStatement Members
    }
}
