using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumerator whose current item is read as a unique-name descriptor (UniqueNameDescriptorEnumerator).
    /// </summary>
    public interface IUniqueNameDescriptorEnumerator : IEnumerator
    {
        Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor CurrentDescriptor { get; }
    }
}
