using Elrevia.SCI;

/// <summary>
/// Hands a part of a statement or expression (an expression, a statement, a code block; null is
/// skipped) to a reference or expression visitor: an expression is itself given to an expression
/// visitor before its operands. Written from its callers.
/// </summary>
internal static class ExpressionAcceptor
{
    internal static void Visit(object part, SciReferenceVisitor visitor)
    {
        if (part is SciExpression)
            ((SciExpression)part).VisitReferences(visitor);
        else if (part is SciStatement)
            ((SciStatement)part).VisitReferences(visitor);
        else if (part is SciScope)
            ((SciScope)part).VisitReferences(visitor);
    }

    internal static void Visit(object part, SciExpressionVisitor visitor)
    {
        if (part is SciExpression)
        {
            visitor((SciExpression)part);
            ((SciExpression)part).Accept(visitor);
        }
        else if (part is SciStatement)
            ((SciStatement)part).VisitExpressions(visitor);
        else if (part is SciScope)
            ((SciScope)part).VisitExpressions(visitor);
    }

    internal static void Accept(object part, SciReferenceVisitor visitor)
    {
        Visit(part, visitor);
    }

    internal static void Accept(object part, SciExpressionVisitor visitor)
    {
        Visit(part, visitor);
    }

    internal static void Visit(object part, SciStatementVisitor visitor)
    {
        Accept(part, visitor);
    }

    internal static void Accept(object part, SciStatementVisitor visitor)
    {
        if (part is SciStatement)
            visitor((SciStatement)part);
    }

    internal static void VisitReferences(object part, SciReferenceVisitor visitor)
    {
        Visit(part, visitor);
    }

    internal static void VisitExpressions(object part, SciExpressionVisitor visitor)
    {
        Visit(part, visitor);
    }
}
