namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields Entity objects.
    /// </summary>
    public interface EntityEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Entity next();
    }
}
