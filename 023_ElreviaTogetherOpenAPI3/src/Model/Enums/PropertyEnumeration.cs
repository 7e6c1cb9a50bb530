namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields Property objects.
    /// </summary>
    public interface PropertyEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Property next();
    }
}
