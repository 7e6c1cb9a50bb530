using System.Collections;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// Handles the events of the refactoring engine.
    /// </summary>
    public delegate void RefactoringEvent(object sender, RefactoringEventArgs args);

    /// <summary>
    /// This interface defines the set of event methods sent from the browser refactoring engine
    /// to user interface clients.
    /// </summary>
    public interface IRefactoringEngine {
        /// <summary>
        /// The event handler for this event, BeforeRefactoringSetup, is activated when just before refactoring setup.
        /// </summary>
        event RefactoringEvent BeforeRefactoringSetup;
        /// <summary>
        /// The event handler for this event, AfterRefactoringSetup, is activated when just after refactoring setup.
        /// </summary>
        event RefactoringEvent AfterRefactoringSetup;
        /// <summary>
        /// The event handler for this event, BeforeRefactoring, is activated when just before refactoring.
        /// </summary>
        event RefactoringEvent BeforeRefactoring;
        /// <summary>
        /// The event handler for this event, AfterRefactoring, is activated when just after refactoring.
        /// </summary>
        event RefactoringEvent AfterRefactoring;
        /// <summary>
        /// The event handler for this event, RefactoringUndone, is activated when just after refactoring has been undone.
        /// </summary>
        event RefactoringEvent RefactoringUndone;
        /// <summary>
        /// The event handler for this event, RefactoringClosed, is activated when just after a refactoring has been closed.
        /// </summary>
        event RefactoringEvent RefactoringClosed;
        /// <summary>
        /// The event handler for this event, RefactoringCancelled, is activated when just after a refactoring has been cancelled.
        /// </summary>
        event RefactoringEvent RefactoringCancelled;

        /// <summary>
        /// This event specifies the refactoring that will begin just before the refactoring setup.
        /// </summary>
        /// <param name="refactoring">The refactoring that will start.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        void OnBeforeRefactoringSetup(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode);
        /// <summary>
        /// This event specifies the refactoring that has finished just after the refactoring setup.
        /// </summary>
        /// <param name="refactoring">The refactoring that finished.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        /// <param name="bufferPositions">The buffer positions.</param>
        void OnAfterRefactoringSetup(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode, IEnumerable bufferPositions);
        /// <summary>
        /// This event specifies the refactoring that will start just before the refactoring.
        /// </summary>
        /// <param name="refactoring">The refactoring that will execute.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        void OnBeforeRefactoring(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode);
        /// <summary>
        /// This event specifies the refactoring that has finished just after the refactoring.
        /// </summary>
        /// <param name="refactoring">The refactoring that executed.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        /// <param name="bufferPositions">The buffer positions.</param>
        void OnAfterRefactoring(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode, IEnumerable bufferPositions);
        /// <summary>
        /// This event specifies the refactoring that was just undone.
        /// </summary>
        /// <param name="refactoring">The refactoring that was undone.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        void OnRefactoringUndone(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode);
        /// <summary>
        /// This event specifies the refactoring that has just been closed.
        /// </summary>
        /// <param name="refactoring">The refactoring that was closed.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        void OnRefactoringClosed(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode);
        /// <summary>
        /// This event specifies the refactoring that was cancelled.
        /// </summary>
        /// <param name="refactoring">The refactoring that was cancelled.</param>
        /// <param name="refactoringNode">The corresponding refactoring node.</param>
        /// <param name="refactoringUI">The refactoring UI</param>
        /// <param name="rootNode">The root refactoring node</param>
        void OnRefactoringCancelled(IRefactoring refactoring, System.Xml.XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode);
    }

    /// <summary>
    /// Defines the refactoring item to import a namespace scope.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IImportScopeRefactoringItem : IRefactoringItem {
        /// <summary>
        /// Imports a scopes namespace into the code buffer.
        /// </summary>
        /// <param name="AScope">The name of the namespace.</param>
        void ImportScope(string AScope);
    }

    /// <summary>
    /// Defines the refactoring item to declare a variable.
    /// </summary>
    /// <completionExclude/>
    [ComVisible(true)]
    public interface IDeclareVariableRefactoringItem : IRefactoringItem {
        /// <summary>
        /// Declare an undeclared variable.
        /// </summary>
        /// <param name="AOffset">The global element offset</param>
        /// <param name="AIdent">The local identifier.</param>
        /// <param name="AType">The symbols data type</param>
        void DeclareVariable(int AOffset, string AIdent, string AType);
    }

}
