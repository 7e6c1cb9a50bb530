using Elrevia.SCI;

/// <summary>
/// Passes on to an expression visitor only the expressions of one kind. Written from its caller
/// (StatementBase).
/// </summary>
internal class ExpressionVisitorAdapter
{
    private SciExpressionVisitor visitor;
    private int expressionKind;

    internal ExpressionVisitorAdapter(SciExpressionVisitor visitor, int expressionKind)
    {
        this.visitor = visitor;
        this.expressionKind = expressionKind;
    }

    internal void Visit(SciExpression expression)
    {
        if (expression != null && (int)expression.Kind == expressionKind)
            visitor(expression);
    }
}
