/*
 * Tree model addressed by integer element ids. Nodes are fetched, added, removed and updated by
 * id, and root ids are kept as a separate list.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	public interface ITreeModel
	{
	    IModelTreeNode GetNode( int elementId );
	    
	    void AddNode( int elementId );
	    void RemoveNode( int elementId );
	    void UpdateNode( int elementId );
	    
	    void ClearRoots();
	    void AddRoot( int root );
	    void RemoveRoot( int root );
	        
        IIdCollection GetRootElementIds();
	}
}
