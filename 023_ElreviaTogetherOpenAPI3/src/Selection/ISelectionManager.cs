namespace Elrevia.Together.OpenAPI3.Selection
{
    /// <summary>
    /// Tracks the registered selection contexts and which one is active (SelectionManagerAccess).
    /// </summary>
    public interface ISelectionManager
    {
        ISelection Selection { get; }
        ISelection ActionContext { get; }
        void registerContext(ISelectionContext context);
        void unregisterContext(ISelectionContext context);
    }
}
