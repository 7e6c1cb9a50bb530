using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents the add references dialog.
    /// </summary>
    public interface IOTAAddReferenceDialog
    {
        /// <summary>
        /// Shows the add references dialog for the selected project. The dialog will be modeless but owned
        /// by the IDE's main window.
        /// </summary>
        /// <param name="project">The project to add references for.</param>
        void ShowDialog(IOTAProject project);
    }

    /// <summary>
    /// Handles the event raised before a project is compiled.
    /// </summary>
    [ComVisible(true)]
    [Guid("70E45C5E-0DFF-4ae2-8B54-8098D2D8D15C")]
    public delegate void BeforeCompileHandler(object sender, BeforeCompileArgs args);
    /// <summary>
    /// Handles the event raised after a project is compiled.
    /// </summary>
    [ComVisible(true)]
    [Guid("3FA6CD0C-BE8A-45aa-A603-B304545AF604")]
    public delegate void AfterCompileHandler(object sender, AfterCompileArgs args);
    /// <summary>
    /// Represents the arguments of the event raised before a project is compiled.
    /// </summary>
    [ComVisible(true)]
    [Guid("E4DD4461-03AB-4e1c-B2F7-84495C360920")]
    public interface IBeforeCompileEventArgs {
        /// <summary>
        /// Returns the IOTAProject that is starting.
        /// </summary>
        IOTAProject Project  { get; }
        /// <summary>
        /// True if CodeInsight started this operation.
        /// </summary>
        bool IsCodeInsight { get; }
        /// <summary>
        /// Set to True to cancel the compile.
        /// </summary>
        bool Cancel { get; set;  }
    }

    /// <summary>
    /// Represents the arguments of the event raised after a project is compiled.
    /// </summary>
    [ComVisible(true)]
    [Guid("015F0FB1-6E8A-41ee-B419-5078C6F5F0D0")]
    public interface IAfterCompileEventArgs {
        /// <summary>
        /// True if CodeInsight started this operation.
        /// </summary>
        bool IsCodeInsight { get; }
        /// <summary>
        /// Returns True if the compile succeeded.
        /// </summary>
        bool Succeeded { get; }
    }

}
