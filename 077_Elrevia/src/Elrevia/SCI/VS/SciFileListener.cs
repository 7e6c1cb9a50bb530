namespace Elrevia.SCI.VS
{
    /// <summary>
    /// How a file of the automation model changed: through the model, or outside it (the
    /// project's items, seen by ProjectSyncHandler).
    /// </summary>
    public enum SciFileChangeKind
    {
        FILE_ADDED,
        FILE_REMOVED,
        FILE_CHANGED,
        FILE_ADDED_EXTERNALY,
        FILE_REMOVED_EXTERNALY,
        FILE_CHANGED_EXTERNALY
    }

    /// <summary>
    /// Told by ClsModel.NotifyFileChanged of each file that changed.
    /// </summary>
    public delegate void SciFileListener(SciFile file, SciFileChangeKind kind);

    /// <summary>
    /// Which of a namespace's children ClsNamespace collects.
    /// </summary>
    internal enum ElementPredicate
    {
        Any,
        Namespace
    }
}
