namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields ReferenceCollection objects.
    /// </summary>
    public interface ReferenceCollectionEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection next();
    }
}
