using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Forward-only enumeration of model objects; the typed enumerations add a typed next().
    /// EnumerationAdapter is the list-backed implementation.
    /// </summary>
    public interface Enumeration
    {
        bool hasMoreElements();
        object nextElement();
        void Reset();
        int getCount();
        ICollection Collection { get; }
    }
}
