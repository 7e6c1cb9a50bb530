using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumerator whose current item is read as an element (ElementEnumerator).
    /// </summary>
    public interface IElementEnumerator : IEnumerator
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Element CurrentElement { get; }
    }
}
