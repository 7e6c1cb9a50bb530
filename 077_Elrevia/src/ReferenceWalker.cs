using Elrevia.SCI;

/// <summary>
/// Walks the references of an operand of an expression or statement: the operand itself where it
/// is a reference (only those to the element, where one is given), then the references within it.
/// Written from its callers (ExpressionBase, SwitchStatement2).
/// </summary>
internal static class ReferenceWalker
{
    internal static void Walk(SciExpression expression, SciReferenceVisitor visitor, SciElement referencedElement)
    {
        if (expression == null)
            return;
        if (expression is SciReference && (referencedElement == null || ((SciReference)expression).ReferencedElement == referencedElement))
            visitor((SciReference)expression);
        if (referencedElement == null)
            expression.VisitReferences(visitor);
        else
            expression.VisitReferences(visitor, referencedElement);
    }
}
