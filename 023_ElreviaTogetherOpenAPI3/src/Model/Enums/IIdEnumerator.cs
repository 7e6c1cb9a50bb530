using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumerator whose current item is read as an element id (IdEnumerator).
    /// </summary>
    public interface IIdEnumerator : IEnumerator
    {
        int CurrentId { get; }
    }
}
