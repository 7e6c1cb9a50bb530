/*
 * Element tree view backed by an ITreeModel. Besides the selection and rebuild from IModelTree, it
 * exposes the tree model and four read-write view settings: diagram content, links, sort order and
 * view type.
 */
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	public interface IModelElementTree : IModelTree
	{
	    /**  provides direct access to the tree model  */
        ITreeModel TreeModel  { get; }


        bool ShowDiagramContent
        {
            get;
            set;
        }

        
        bool ShowLinks
        {
            get;
            set;
        }

        ModelViewSortType SortType
        {
            get;
            set;
        }

        ModelViewType ViewType
        {
            get;
            set;
        }
	}
}
