using Elrevia.SCI;

/// <summary>
/// Makes the reference visitor that hands on only the references to one element, as the
/// automation model's elements visit the references to a given element.
/// </summary>
internal class ReferenceVisitorFactory
{
    internal static SciReferenceVisitor Create(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        return delegate(SciReference reference) {
            if (object.Equals(reference.ReferencedElement, referencedElement))
                visitor(reference);
        };
    }
}
