namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields ElementDeltaDetail objects.
    /// </summary>
    public interface ElementDeltaDetailEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.ElementDeltaDetail next();
    }
}
