using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Together.InternalAPI.ModelView;
using Elrevia.Studio.Together.Document;

namespace Elrevia.Studio.Together.Interop
{
    /// <description>
    /// Version 2.0 of the ITogetherHost interface which contains additional
    /// functions to expand the Win32/IDE interaction.
    /// </description>
    [Guid("F81F1582-757B-4fd1-B6E7-6C9BFC0EE211")]
    [ComVisible(true)]
    public interface ITogetherHost2
    {
        /// <description>
        /// Show the diagram in the diagram window if open in the session.
        /// </description>
        void OpenDiagram(string fileName, bool show);

        /// <description>
        /// Requests the QUAVABEX IDE activate its window
        /// </description>
        void Activate();

        /// <description>
        /// Tells QUAVABEX IDE to show Browser.
        /// </description>
        void ForceShowModelView();

        /// <description>
        /// Notifies that the diagram document has been modified.
        /// </description>
        void DiagramDocumentModified(string fileName);

        /// <description>
        /// Shows the dockable in the dockable window.
        /// </description>
        void ShowDockable(Elrevia.Studio.Interop.IInteropWindow control, string caption, string id);

        /// <description>
        /// Activates the dockable.
        /// </description>
        void ActivateDockable(string id);

        /// <description>
        /// Closes given dockable.
        /// </description>
        void CloseDockable(string id);

        /// <description>
        /// Shows the URL in the dockable window.
        /// </description>
        void ShowURL(string url);

        /// <description>
        /// Returns whether the model view is active.
        /// </description>
        bool IsModelViewActive();
    }

    /// <description>
    /// Version 2 of the ITogetherInterop interface, add functionality for getting
    /// file from diagram document.
    /// </description>
    [Guid("B067F995-183C-40b2-A896-8C10C0E1D8C6")]
    [ComVisible(true)]
    public interface ITogetherInterop2
    {

        #region Interoperability Functions

        /// <description>Sets the ITogetherInterop response to the .NET side.</description>
        void SetHost(ITogetherHost2 host);

        /// <description>Returns the model view, the model property
        /// editor and the model diagram as an interop window.
        /// Interop window can be used in quavabex ide(dialog box).</description>
        IInteropWindow GetModelView();

        /// <description>Returns ModelViewService object of Together ModelView.</description>
		IModelViewService ModelViewService { get; }

        /// <description>Returns the QUAVABEX document. IDocument.GetInteropWindow()
        /// method is used for getting interop window and it can be used in quavabex ide.</description>
        IBDSDiagramDocument GetDiagramDocument(string fileName);

        /// <description>Notifies that ModelView is activated.</description>
        void NotifyModelViewActivated();

        /// <description>Notifies that ModelView is deactivated.</description>
        void NotifyModelViewDeactivated();

        /// <description>Notifies that diagram is activated.</description>
        void NotifyDiagramActivated(string fileName);

        /// <description>Notifies that diagram is deactivated.</description>
        void NotifyDiagramDeactivated(string fileName);

        /// <description>Checks if file is a diagram file.</description>
        bool IsDiagramFile(string fileName);

        /// <description>Returns the PaletteStateName.</description>
        string GetPaletteStateName();

        /// <description>Called after Delphi part has been loaded.</description>
        void DelphiPartLoaded();

        /// <description>Updates the tvs user interface for an active document</description>
        void Update();

        /// <description>Runs the MDL import.</description>
        string RunMDLImport();

        /// <description>
        /// Runs the MDX import.
        /// </description>
        string RunMDXImport();

        /// <description>
        /// Synchronizes the model view with the active project.
        /// </description>
        void SynchronizeModelView();

        /// <description>Returns whether SynchronizeModeView action is visible.</description>
        bool IsSynchronizeModelViewVisible();

        /// <description>
        /// Returns default extension for given index.
        /// </description>
        string GetDefaultExtension(int index);

        /// <description>
        /// Returns count of default extension.
        /// </description>
        int GetDefaultExtensionsCount();


        /// <description>
        /// Test if menu item can be visible.
        /// </description>
        bool IsActionMenuItemVisible(string id);


        /// <description>
        /// Test if menu item can be enabled.
        /// </description>
        bool IsActionMenuItemEnabled(string id);


        /// <description>
        /// Executes actions.
        /// </description>
        void ExecuteAction(string id);

        #endregion
    }
}
