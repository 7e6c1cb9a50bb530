using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Together.Document
{
    /// <description>
    /// An interface representing the diagram document in the IDE.
    /// </description>
    /// <summary>
    /// Represents the native diagram document in QUAVABEX.
    /// </summary>
    [Guid("B71C8094-50ED-44fe-9A5B-81E9DDA22C1F")]
    [ComVisible(true)]
    public interface IBDSDiagramDocument
    {
        #region Conditional Operations

        /// <description>
        /// Returns a boolean that indicates whether the document can currently be copied.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently be copied.
        /// </summary>
        bool CanCopy();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently be cut.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently be cut.
        /// </summary>
        bool CanCut();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently be pasted.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently be pasted.
        /// </summary>
        bool CanPaste();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently select all elements in it.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently select all elements in it.
        /// </summary>
        bool CanSelectAll();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently delete.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently delete.
        /// </summary>
        bool CanDelete();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently undo.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently undo.
        /// </summary>
        bool CanUndo();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently redo.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently redo.
        /// </summary>
        bool CanRedo();

        /// <description>
        /// Returns a boolean that indicates whether the document can currently print.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether the document can currently print.
        /// </summary>
        bool CanPrint();

        #endregion

        #region Operations

        /// <description>
        /// Copies the selected element into the clipboard if possible.
        /// </description>
        /// <summary>
        /// Copies the selected element into the clipboard if possible.
        /// </summary>
        void Copy();

        /// <description>
        /// Cuts the selected element into the clipboard if possible.
        /// </description>
        /// <summary>
        /// Cuts the selected element into the clipboard if possible.
        /// </summary>
        void Cut();

        /// <description>
        /// Pastes the clipboard into the diagram if possible.
        /// </description>
        /// <summary>
        /// Pastes the clipboard into the diagram if possible.
        /// </summary>
        void Paste();

        /// <description>
        /// Deletes the selected elements if possible.
        /// </description>
        /// <summary>
        /// Deletes the selected elements if possible.
        /// </summary>
        void Delete();

        /// <description>
        /// Selects all in the document.
        /// </description>
        /// <summary>
        /// Selects all in the document.
        /// </summary>
        void SelectAll();

        /// <description>
        /// Undos the last operation if possible.
        /// </description>
        /// <summary>
        /// Undos the last operation if possible.
        /// </summary>
        void Undo();

        /// <description>
        /// Redos the last undone operation if possible.
        /// </description>
        /// <summary>
        /// Redos the last undone operation if possible.
        /// </summary>
        void Redo();

        /// <description>
        /// Prints the diagram document if able.
        /// </description>
        /// <summary>
        /// Prints the diagram document if able.
        /// </summary>
        void Print();

        /// <summary>
        /// Gets the InteropWindow which is the diagram window (window with active diagram).
        /// </summary>
        /// <returns>The interop window of diagram.</returns>
        IInteropWindow GetInteropWindow();

        /// <description>
        /// Saves the diagram if it is modified.
        /// </description>
        /// <summary>
        /// Saves the diagram if it is modified.
        /// </summary>
        void Save();

        /// <description>
        /// Returns a boolean that indicates whether the diagram has been modified since the last save operation.
        /// </description>
        /// <summary>
        /// Returns a boolean indicating whether diagram has been modified since the last save operation.
        /// </summary>
        /// <returns>True if the diagram has been modified since the last save operation.</returns>
        bool IsModified();

        /// <description>
        /// Returns the name which is just element caption (basename of file name)
        /// </description>
        /// <summary>
        /// Returns the name which is just element caption (basename of file name).
        /// </summary>
        string GetName();

        /// <description>
        /// Returns the file with complete path.
        /// </description>
        /// <summary>
        /// Returns the file with complete path.
        /// </summary>
        string GetFileName();

        #endregion
    }
}
