namespace Elrevia.Together.OpenAPI3.Selection
{
    /// <summary>
    /// A view that owns a selection (model view, diagram) and tells the selection manager when it
    /// is activated; AbstractSelectionContext is the base implementation.
    /// </summary>
    public interface ISelectionContext
    {
        ISelection Selection { get; }
        void EnableSelection();
        void DisableSelection();
        event SelectionChangeHandler SelectionChanged;
        event ContextActivateHandler ContextActivated;
        event ContextActivateHandler ContextDeactivated;
    }
}
