namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Enumeration that yields element ids.
    /// </summary>
    public interface IdEnumeration : Enumeration
    {
        int next();
        /// <summary>Whether the enumeration holds this id, wherever its cursor stands.</summary>
        bool hasElement(int id);
    }
}
