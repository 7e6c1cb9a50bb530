using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.UI
{
    /// <summary>
    /// Interface for providing user friendly names of Element's.
    /// </summary>
	public interface INameProvider    {
        /// <summary>
        /// Builds the fully qualified display name shown to users.
        /// </summary>
        string GetElementFQName(Element element);
    }
}
