/*
 * Declares fetching a diagram document by file name, optionally creating it, an open-permission
 * check, and closing by folder.
 */
namespace Elrevia.Together.InternalAPI.Diagram
{
	/// <summary>
	/// Summary description for IDiagramDocumentManager.
	/// </summary>
	public interface IDiagramDocumentManager
	{
		IDiagramDocument getDocument(string fileName, bool create);
        bool IsDiagramAllowedToOpen( string fileName);
        void closeDocuments( string folder );
	}
}
