namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Collection of element ids (IdCollection).
    /// </summary>
    public interface IIdCollection : IExtendedCollection
    {
        IIdEnumerator IdEnumerator { get; }
    }
}
