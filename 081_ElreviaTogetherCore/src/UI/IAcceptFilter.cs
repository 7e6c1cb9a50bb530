using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.UI
{
    /// <summary>
    /// Interface for filtering elements.
    /// </summary>
    public interface IAcceptFilter
    {
        /// <summary>
        /// Returns true when the element should be kept, for example in a chooser list.
        /// </summary>
        bool    CanAccept( Element element );
    }
}
