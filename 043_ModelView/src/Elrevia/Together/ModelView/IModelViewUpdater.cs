/*
 * Contract for keeping a model tree in step with the model: refresh of a single node with optional
 * expansion, a full rebuild, and updates driven by a delta.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelView
{
	// ################################################
	/// <summary>
	/// Summary description for IModelViewUpdater.
	/// </summary>
	internal interface IModelViewUpdater {
		ModelTree ModelTree { get;}
		void UpdateNode (ElementTreeNode node, bool needExpand);
		void TotalUpdate ();
		void UpdateTree (ModelDelta delta);
	}
}
