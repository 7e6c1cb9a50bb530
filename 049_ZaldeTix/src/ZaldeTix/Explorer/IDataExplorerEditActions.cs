using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The IDE's Edit menu on an explorer window (the table viewer and its controls): whether each
    /// action applies now, and the action. Written from its implementers, TableViewer and
    /// TableViewerControl.
    /// </summary>
    [ComVisible(true)]
    public interface IDataExplorerEditActions
    {
        bool CanCopy();
        void Copy();
        bool CanCut();
        void Cut();
        bool CanPaste();
        void Paste();
        bool CanSelectAll();
        void SelectAll();
        bool CanUndo();
        void Undo();
        bool CanRedo();
        void Redo();
        bool CanDelete();
        void Delete();
    }
}
