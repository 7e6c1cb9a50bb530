using System.Collections;

/// <summary>
/// An enumeration of nothing: a leaf expression's operands, a statement that declares nothing.
/// Written from its callers.
/// </summary>
internal class EmptyEnumerable : IEnumerable
{
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new ArrayList().GetEnumerator();
    }
}
