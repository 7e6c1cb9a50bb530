using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents an IOTAActionService interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("97ECFDFB-0435-43d2-8270-A48D3C09290E")]
    public interface IOTAActionService
    {
        /// <summary>
        /// Closes a file.
        /// </summary>
        /// <param name="fileName">file name empty string ("") closes the current file.</param>
        /// <returns>bool</returns>
        bool CloseFile(string fileName);
        /// <summary>
        /// Opens a file.
        /// </summary>
        /// <param name="fileName">file name empty string ("") opens a new ( "untitled" [number ].pas file.)</param>
        /// <returns>bool</returns>
        bool OpenFile(string fileName);
        /// <summary>
        /// Opens a project.
        /// </summary>
        /// <param name="projName">project name or empty string ("") for filebrowser</param>
        /// <param name="newProjGroup">true if new project group should be initialized</param>
        /// <returns>bool</returns>
        bool OpenProject(string projName, bool newProjGroup);
        /// <summary>
        /// Reloads a file
        /// </summary>
        /// <param name="FileName">file name.</param>
        /// <returns>bool</returns>
        bool ReloadFile(string FileName);
        /// <summary>
        /// Saves a file.
        /// </summary>
        /// <param name="FileName">file name</param>
        /// <returns>bool</returns>
        bool SaveFile(string FileName);
    }
}
