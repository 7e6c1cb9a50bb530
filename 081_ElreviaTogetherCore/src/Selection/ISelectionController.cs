///*********************************-*
/// file: ISelectionController.cs
/// ***************************************-*/


namespace Elrevia.Together.Core.Selection
{
	/// <summary>
	/// Summary description for ISelectionController.
	/// </summary>
    public interface ISelectionController
    {
        /// <summary>
        /// Context of the active window; getContext reaches any window by its id.
        /// </summary>
        ISelectionContext   getCurrentContext();

        ISelectionContext   getContext(string sWindowID);
    }
}
