namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields strings.
    /// </summary>
    public interface StringEnumeration : Enumeration
    {
        string next();
        /// <summary>Whether the enumeration holds this string, wherever its cursor stands.</summary>
        bool hasElement(string element);
    }
}
