namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields Element objects.
    /// </summary>
    public interface ElementEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Element next();
    }
}
