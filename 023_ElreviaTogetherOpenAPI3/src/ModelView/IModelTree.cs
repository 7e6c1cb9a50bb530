using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	/// <summary>
	/// Basic tree contract: current selection, rebuilding, and selection and double-click events.
	/// </summary>
	public interface IModelTree
	{
	    /**  the current selection of the tree  */
        IModelTreeSelection Selection  { get; }

        /**  rebuilds the internal model tree structure using the structure provided by the tree model  */
        void Rebuild();

        /// <summary>
        /// Raised with the ids whose selection state changed, not with the whole selection.
        /// </summary>
        event SelectionEventHandler SelectionChanged;
        
        /// <summary>
        /// Raised with the element id of the double-clicked node.
        /// </summary>
        event ElementDoubleClickHandler ElementDoubleClicked;
	}
}
