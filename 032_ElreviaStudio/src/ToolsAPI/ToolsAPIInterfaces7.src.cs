using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents the IOTAAddInService interface.
    /// This can be used to load an addin dynamically, so that another Core Component can
    /// react to the OnAddInLoaded event.
    /// </summary>
    [Guid("B7D01D1D-5414-48E8-A691-090A0B191D6D")]
    public interface IOTAAddInService
    {
        /// <summary>
        /// Call to tell the ProjectManager to load the given file as an add-in.
        /// The file to load must implement the IOTAAddIn interface. 
        /// If the file loads successfully, then the OnAddInLoaded event 
        /// will be fired.
        /// </summary>
        /// <param name="filename">The path to the PM AddIn to load.</param>
        /// <returns>bool</returns>
        bool LoadAddIn(string filename);
    }

    /// <summary>
    /// Represents the INTAComponent interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("3E9354E0-66E8-46A3-B24F-9CBBBE7FA7EA")]
    public interface INTAComponent
    {
        /// <summary>
        /// Returns the MarshalByRefObject.
        /// </summary>
        /// <completionExclude/>
        /// <returns>MarshalByRefObject</returns>
        MarshalByRefObject GetPersistent();
        /// <summary>
        /// Returns the Component.
        /// </summary>
        /// <completionExclude/>
        /// <returns>Component</returns>
        System.ComponentModel.Component GetComponent();
    }
}
