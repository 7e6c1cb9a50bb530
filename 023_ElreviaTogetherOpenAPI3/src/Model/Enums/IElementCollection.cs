namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Collection of model elements (ElementCollection).
    /// </summary>
    public interface IElementCollection : IExtendedCollection
    {
        IElementEnumerator ElementEnumerator { get; }
    }
}
