/*
 * Represents a statement that consists of a single expression. The expression is converted lazily
 * from the statement's own node and cached, unless SetExpressionExplicitly stored one first.
 * Visiting references and expressions and lookup by text offset all go through that expression.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
    internal class DelphiStatementExpression : DelphiStatementBase, SciExpressionStatement, com.elrevia.tg.sci.SciExpressionStatement
    {
        /// <summary>
        /// Cached expression; null until it is first read or set explicitly.
        /// </summary>
        private SciExpression expression;

        public DelphiStatementExpression(IEnumerable labelsNodes, IDelphiNode node, StatementCreationContext context)
            : base(labelsNodes, node, context)
        {
        }

        /// <summary>
        /// A value set before the first read stops the conversion from the node. Setting null lets
        /// the getter convert the node again on the next read.
        /// </summary>
        internal void SetExpressionExplicitly(SciExpression expr)
        {
            expression = expr;
        }	

        /// <summary>
        /// When the expression is not a DelphiExpressionBase, deepExpr is null, ContainsPosition
        /// returns false and the statement itself is returned.
        /// </summary>
        internal override SciObject ObjectAtPosition(int offset)
        {	
            SciExpression expr = AsSciExpressionStatement.Expression;
            DelphiExpressionBase deepExpr = expr as DelphiExpressionBase;
            if (DelphiStatementBase.ContainsPosition(deepExpr, offset))
                return deepExpr.ObjectAtPosition(offset);
        
            return this;
        }

        #region SciStatement Members

        SciStatementKind SciStatement.Kind
        {
            get { return SciStatementKind.Expression; }
        }

        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            Visitors.VisitorWithCheck.VisitReferences(AsSciExpressionStatement.Expression, visitor);
        }

        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
            Visitors.VisitorWithCheck.Accept(AsSciExpressionStatement.Expression, visitor);
        }

        #endregion // SciStatement Members        
        
        #region SciExpressionStatement Members

        SciExpression SciExpressionStatement.Expression
        {
            get
            {
                // Converts the whole statement node, not a child node, with an expression context
                // owned by this statement.
                if (expression == null)
                    expression = (SciExpression)NodeHelper.ConvertExpressionNode(Node, DelphiExpressionFactory.Instance, new ExpressionCreationContext(this));
                return expression;
            }
        }

        #endregion // SciExpressionStatement Members

        #region SciExpressionStatement AS

        private SciExpressionStatement AsSciExpressionStatement
        {
            get { return this; }
        }

        #endregion // SciExpressionStatement AS

        #region JSciExpressionStatement Members

        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciExpressionStatement.getExpression()
        {
            return (com.elrevia.tg.sci.SciExpression)AsSciExpressionStatement.Expression;
        }

        #endregion //JSciExpressionStatement Members
    }
}
