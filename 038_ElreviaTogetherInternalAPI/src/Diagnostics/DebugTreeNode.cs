using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.Diagnostics 
{
	/// <summary>
	/// Summary description for DebugTreeNode.
	/// </summary>
	public interface DebugTreeNode
	{
		/// <summary>
		/// Children of this node in the debug model tree.
		/// </summary>
		System.Collections.IList getChildren();
		Element getElement();
	};
}
