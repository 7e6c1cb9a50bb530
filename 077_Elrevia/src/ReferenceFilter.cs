using Elrevia.SCI;

/// <summary>
/// Passes on to a reference visitor only the references to one element. Written from its callers
/// (StatementBase, ExpressionBase).
/// </summary>
internal class ReferenceFilter
{
    private SciReferenceVisitor visitor;
    private SciElement referencedElement;

    internal ReferenceFilter(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        this.visitor = visitor;
        this.referencedElement = referencedElement;
    }

    internal void Visit(SciReference reference)
    {
        if (reference != null && reference.ReferencedElement == referencedElement)
            visitor(reference);
    }
}
