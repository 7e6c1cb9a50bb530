namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields strings.
    /// </summary>
    public interface StringEnumeration : Enumeration
    {
        string next();
    }
}
