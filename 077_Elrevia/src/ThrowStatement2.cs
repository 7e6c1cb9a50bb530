/*
 * Models a throw statement, exposing the thrown expression and delegating position lookup and both
 * visitors to it. The expression is rebuilt from the syntax node's Exception on every access, so
 * each method below works on a new expression object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Elrevia.SCI;

#pragma warning disable 1591

internal class ThrowStatement2 :StatementBase,
                          SciThrowStatement, com.tormera.openapi.sci.SciThrowStatement
{
    public ThrowStatement2(SciFile sciFile, SyntaxNode node, SciObject owner, CodeBlock bodyBlock)
        :base(sciFile, node, owner, bodyBlock)
    {
    }

    internal override SciObject ObjectAtPosition(int offset)
    {
        // Unlike a declaration statement, a null result from the expression's own lookup is
        // returned as is rather than falling back to the statement.
        ExpressionBase initalizerContainer = AsThrowStatement().Expression as ExpressionBase;
        if (initalizerContainer != null
            && StatementBase.ContainsOffset(initalizerContainer, offset))
        {
            return initalizerContainer.ObjectAtPosition(offset);
        }
        return this;
    }

    SciStatementKind SciStatement.Kind{ get { return SciStatementKind.SciThrowStatementKind; }}

    public override void VisitReferences(SciReferenceVisitor visitor)
    {
        ExpressionAcceptor.Accept(AsThrowStatement().Expression, visitor);
    }

    public override void VisitExpressions(SciExpressionVisitor visitor)
    {
        ExpressionAcceptor.Accept(AsThrowStatement().Expression, visitor);
    }
    
    SciExpression SciThrowStatement.Expression
    {
        get
        {
            // Scoped to this statement's containing scope and body block, with no caching between
            // reads.
            return ExpressionFactory.CreateExpression(SciFile, ((SciObject)this).ContainingScope, (node as ThrowStatement).Exception, this, null, BodyBlock());
        }
    }

    SciThrowStatement AsThrowStatement()
    {
        return this;
    }

    #region Java API wrapper
    com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciThrowStatement.getExpression()
    {
        // Cast to the Java-style expression type, so the created expression must implement that
        // interface too.
        return (com.tormera.openapi.sci.SciExpression)AsThrowStatement().Expression;
    }
    #endregion
}
