using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	/// <summary>
	/// Model element tree that can also open a node for in-place editing.
	/// </summary>
	public interface IModelViewTree : IModelElementTree, IModelTree
    {
        ///////////////////////////////////////////////////////////////
        //                        editing actions                    //
        ///////////////////////////////////////////////////////////////

        /**  opens the tree node with the provided element id in edit mode  */
        void EditNode( int id );

        /**  convenience method - opens the tree node with the provided element id in edit mode using the
         *   provided EditNode handler  */
        void EditNode( int id, EditNodeHandler editNodeHandler );
	}
}
