namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields Reference objects.
    /// </summary>
    public interface ReferenceEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Reference next();
    }
}
