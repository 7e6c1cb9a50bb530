using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// Represents a refactoring node.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IRefactoringNode
    {
        /// <summary>
        /// Returns the RefactoringIcon for the node.
        /// </summary>
        RefactoringIcon Icon { get; }
        /// <summary>
        /// Returns the node text.
        /// </summary>
        string Text { get; }
        /// <summary>
        /// Returns the node hint.
        /// </summary>
        string Hint { get; }
        /// <summary>
        /// Gets or sets an arbitrary data pointer.
        /// </summary>
        IntPtr Data { get; set; }
    }

    /// <summary>
    /// Represents a refactoring file node.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IRefactoringFileNode : IRefactoringNode
    {
        /// <summary>
        /// Returns the filename associated with this file node.
        /// </summary>
        string Filename { get; }
        /// <summary>
        /// Returns the line number associated with this refactoring node.
        /// </summary>
        /// <returns>Returns -1 if no line number set.</returns>
        /// <seealso cref="ColumnNumber"/>
        int LineNumber { get; }
        /// <summary>
        /// Returns the column number associated with this refactoring node.
        /// </summary>
        /// <returns>Returns -1 if no column number set.</returns>
        /// <seealso cref="LineNumber"/>
        int ColumnNumber { get; }
    }

    /// <summary>
    /// Represents a found identifier that should be emboldened in a source
    /// file that is to be changed.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IBoldNode
    {
        /// <summary>
        /// Start position in source of text that should be emboldened.
        /// </summary>
        int BoldStart { get; }
        /// <summary>
        /// End position in source of text that should be emboldened.
        /// </summary>
        int BoldEnd { get; }
    }


    /// <summary>
    /// Represents a refactoring plugin item.
    /// </summary>
    [ComVisible(true)]
    public interface IRefactoringItem
    {
        /// <summary>
        /// Return the kind of refactoring this plugin represents.
        /// </summary>
        string Kind { get; }
        /// <summary>
        /// Return the main caption for this refactoring plugin.
        /// </summary>
        string Caption { get; }
        /// <summary>
        /// Return the help context id.
        /// </summary>
        int HelpContextId { get; }
        /// <summary>
        /// Return a shortcut for this plugin.
        /// </summary>
        string Shortcut { get; }
        /// <summary>
        /// Return whether the plugin is enabled.
        /// </summary>
        bool Enabled { get; }
        /// <summary>
        /// Invokes the refactoring plugin.
        /// </summary>
        void Invoke();
        /// <summary>
        /// Updates the refactoring plugins internal implementation.
        /// </summary>
        void Update();
    }

    /// <summary>
    /// Handles changes of the refactoring list.
    /// </summary>
    public delegate void RefactoringRegistrarEventHandler();

    /// <summary>
    /// Refactoring registration object that acts as a repository for all refactorings for the IDE.
    /// </summary>
    /// <seealso cref="IRefactoringItem"/>
    [ComVisible(true)]
    public interface IRefactoringRegistrar {
        /// <summary>
        /// Registret a refactoring item.
        /// </summary>
        /// <param name="item">The IRefactoringItem to register.</param>
        /// <param name="personality">The IDE personality id or one of its names.</param>
        /// <seealso cref="Elrevia.Studio.ToolsAPI.OTAIDEPersonalities"/>
        void RegisterRefactoring(IRefactoringItem item, string personality);
        /// <summary>
        /// Unregisters a refactoring item.
        /// </summary>
        /// <param name="item">The IRefactoringItem to unregister.</param>
        /// <param name="personality">The IDE personality id or one of its names.</param>
        /// <seealso cref="Elrevia.Studio.ToolsAPI.OTAIDEPersonalities"/>
        void UnregisterRefactoring(IRefactoringItem item, string personality);
        /// <summary>
        /// Returns an enumerator for refactoring items for a specific personality.
        /// </summary>
        /// <param name="personality">The IDE personality id or one of its names.</param>
        /// <returns>Enumerator</returns>
        /// <seealso cref="Elrevia.Studio.ToolsAPI.OTAIDEPersonalities"/>
        IEnumerator GetRefactoringsEnumerator(string personality);
        /// <summary>
        /// Triggered when some refactoring list has changed.
        /// </summary>
        event RefactoringRegistrarEventHandler RefactoringListChanged; 
        /// <summary>
        /// Called from implementation when the refactoring list has changed.
        /// </summary>
        void OnRefactoringListChanged();
    }

    /// <summary>
    /// Represents a base refactoring user interface.
    /// </summary>
    /// <remarks>Implemented by the RefactoringEngine and passed to plugins to modify the UI when a refactoring is active.</remarks>
    /// <seealso cref="IRefactoringUserInterface"/>
    [ComVisible(true)]
    public interface IBaseRefactoringUserInterface {
        /// <summary>
        /// Used to indicate that nodes are to be added as child node to a parent node.
        /// </summary>
        /// <param name="parent">Parent node</param>
        /// <param name="child">The child node</param>
        /// <seealso cref="NodeInsertType.AddChildLast"/>
        void AddChild(IRefactoringNode parent, IRefactoringNode child);
        /// <summary>
        /// Inserts a child node at a specific place in the collection of child nodes of a parent node.
        /// </summary>
        /// <param name="parent">Parent node</param>
        /// <param name="child">The child node</param>
        /// <param name="attachMode">The insert position</param>
        void InsertChild(IRefactoringNode parent, IRefactoringNode child, NodeInsertType attachMode);
        /// <summary>
        /// Removes a child node node from its parent node.
        /// </summary>
        /// <param name="child">The child node to remove.</param>
        void RemoveChild(IRefactoringNode child);
        /// <summary>
        /// Removes all child nodes for a parent node.
        /// </summary>
        /// <param name="parent">The parent node to clear.</param>
        void ClearChildren(IRefactoringNode parent);
        /// <summary>
        /// Begins a series of update operation. Batch all updates together by calling BeginUpdate before
        /// a series of updates are made and then EndUpdate when all updates are finished.
        /// </summary>
        void BeginUpdate();
        /// <summary>
        /// Ends a series of updated operations after a BeginUpdate call.
        /// </summary>
        void EndUpdate();
        /// <summary>
        /// Expands a node in the UI and its child nodes.
        /// </summary>
        /// <param name="node">The parent node to expand.</param>
        void ExpandNode(IRefactoringNode node);
        /// <summary>
        /// Shows a status message in the UI.
        /// </summary>
        /// <param name="message">The message to display</param>
        void StatusMessage(string message);
    }

    /// <summary>
    /// Represents the refactoring user interface passed to a refactoring plugin.
    /// </summary>
    /// <remarks>This interface is implemented by the Engine and should not be implemented
    /// by any refactoring plugin.</remarks>
    [ComVisible(true)]
    public interface IRefactoringUserInterface : IBaseRefactoringUserInterface {
        /// <summary>
        /// Adds a refactoring specific root node.
        /// </summary>
        /// <param name="node">The root node being added.</param>
        /// <param name="refactoring">IRefactoring</param>
        void AddRootRefactoringNode(IRefactoringNode node, IRefactoring refactoring);
    }

    /// <summary>
    /// Represents an IFindReferenceUserInterface.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IFindReferenceUserInterface : IBaseRefactoringUserInterface {
        /// <summary>
        /// Adds a root reference node.
        /// </summary>
        /// <param name="node">The root node.</param>
        void AddRootReferenceNode(IRefactoringNode node);
    }

    /// <summary>
    /// Represents an object that provides refactorings.
    /// </summary>
    [ComVisible(true)]
    public interface IRefactorable {
        /// <summary>
        /// Returns a refactoring item by its kind.
        /// </summary>
        /// <param name="refactoringKind">The kind of refactoring.</param>
        IRefactoringItem GetRefactoring(string refactoringKind);
        /// <summary>
        /// Returns a refactoring item.
        /// </summary>
        /// <param name="index">The index of the refactoring item.</param>
        /// <returns>The refactoring item.</returns>
        IRefactoringItem GetRefactoringByIndex(int index);
        /// <summary>
        /// Returns the number of refactorings registered for a specific text insight position.
        /// </summary>
        /// <returns>Number of refactorings</returns>
        int GetRefactoringCount();
    }

    /// <summary>
    /// Represents a refactoring.
    /// </summary>
    [ComVisible(true)]
    public interface IRefactoring {
        /// <summary>
        /// Performs the refactoring.
        /// </summary>
        void DoRefactoring();
        /// <summary>
        /// Returns whether the refactoring can be performed.
        /// </summary>
        bool CanRefactor { get; }
        /// <summary>
        /// Undoes the refactoring.
        /// </summary>
        void Undo();
        /// <summary>
        /// Returns whether the refactoring can be undone.
        /// </summary>
        bool CanUndo { get; }
        /// <summary>
        /// Called when the refactoring is closed.
        /// </summary>
        void Closed();
    }

    /// <summary>
    /// Lets the refactored class know about undoable refactorings.
    /// </summary>
    [ComVisible(false)]
    public interface IUndoableRefactoring {
        /// <summary>
        /// Adds a file to the undo list.
        /// </summary>
        /// <param name="filename">The file to add.</param>
        void AddFileToUndoList(string filename);
    }
}
