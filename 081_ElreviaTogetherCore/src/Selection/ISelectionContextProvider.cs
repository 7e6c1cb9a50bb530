namespace Elrevia.Together.Core.Selection
{
	/// <summary>
	/// Summary description for ISelectionContextProvider.
	/// </summary>
	public interface ISelectionContextProvider
    {
        /// <summary>
        /// Lets a window hand out its current selection to shared property code.
        /// </summary>
        ISelectionContext getSelectionContext();
    }
}
