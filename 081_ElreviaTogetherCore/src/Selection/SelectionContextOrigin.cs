namespace Elrevia.Together.Core.Selection
{
	/// <summary>
	/// Summary description for SelectionContextOrigin.
	/// </summary>
	public enum SelectionContextOrigin{ModelView, DiagramEditor}
}
