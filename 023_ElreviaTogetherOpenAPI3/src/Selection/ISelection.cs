using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Selection
{
    /// <summary>
    /// The ids of the elements selected in one view.
    /// </summary>
    public interface ISelection
    {
        IIdCollection SelectedElementIds { get; }
    }

    /// <summary>
    /// Raised by a selection context when its selection changes; delta holds the changed ids.
    /// </summary>
    public delegate void SelectionChangeHandler(ISelectionContext context, IIdCollection delta);

    /// <summary>
    /// Raised when a selection context becomes active or inactive.
    /// </summary>
    public delegate void ContextActivateHandler(ISelectionContext context);
}
