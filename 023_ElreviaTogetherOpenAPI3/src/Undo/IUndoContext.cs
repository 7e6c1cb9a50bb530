namespace Elrevia.Together.OpenAPI3.Undo
{
    /// <summary>
    /// Names the undo stack a change belongs to (model view, one diagram ...); two contexts with
    /// the same ContextId are the same stack.
    /// </summary>
    public interface IUndoContext
    {
        string ContextId { get; }
    }
}
