using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	/// <summary>
	/// Selection held by the tree. The ids refer to the tree's current nodes, so they can become
	/// stale after Rebuild.
	/// </summary>
	public interface IModelTreeSelection
	{
	    /**
	     *  the internal elementIds as seen from the tree
	     *  it may differ from the ids stored in the tree model, because the node are
	     *  replaced when a tree rebilds itself
         */
        IIdCollection SelectedElementIds  { get; }
        /// <summary>
        /// Number of selected nodes.
        /// </summary>
        int SelectedCount  { get; }
        
        /**  true, if a node with the provided elementId is currently selected  */
        bool IsSelected( int elementId );
        
        /**  clears the selection  */
        void ClearSelection();
        
        /**  adds the provided the node  */
        void AddSelection( int elementId );
        
        /**
        clears the selection and selects the provided node
        it also makes sure that this node is visible
        */
        void SetSelection( int elementId );
        
        /// <summary>
        /// Adds every id in the collection to the selection.
        /// </summary>
        void AddSelection( IIdCollection toSelectList );
        /// <summary>
        /// Deselects the node and leaves the rest of the selection untouched.
        /// </summary>
        void RemoveSelection( int elementId );
	}
}
