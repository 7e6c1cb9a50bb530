using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.Diagnostics 
{
	/// <summary>
	/// Summary description for DebugModelTree.
	/// </summary>
	public interface DebugModelTree
	{
		/// <summary>
		/// Top-level nodes of the debug model tree.
		/// </summary>
		System.Collections.IList getChildren();
	};
}
