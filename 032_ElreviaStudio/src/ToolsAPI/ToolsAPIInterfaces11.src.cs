using System.Reflection;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Implemented by the IDE client to intercept Assembly load/unload events.
    /// </summary>
    public delegate void AssemblyUnloadedEventHandler(object sender, AssemblyUnloadedEventArgs args);

    /// <summary>
    /// This interface allows consumers to receive notification when Assemblies are loaded
    /// and unloaded when doing code execution.
    /// </summary>
    public interface IOTAAssemblyUnloadedService
    {
        /// <summary>
        /// Register to be notified when an Assemlby is unloaded.
        /// </summary>
        event AssemblyUnloadedEventHandler AssemblyUnloaded;
        /// <summary>
        /// This event is called by the IDE to notify the client when an Assembly is unloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        void OnAssemblyUnloaded(object sender, AssemblyUnloadedEventArgs args);
    }

    /// <summary>
    /// Represents the Assembly service interface to be used to find Assemblies
    /// paths and names of search directories for the run-time library and
    /// referenced third party raw assemblies when building projects under a project group.
    /// </summary>
    public interface IOTAAssemblySearchPathService : IOTASearchPaths {
        /// <summary>
        /// Loads the Assembly search paths
        /// </summary>
        void Load();
        /// <summary>
        /// Saves the Assembly search paths
        /// </summary>
        void Save();
        /// <summary>
        /// Returns true if the directory is ignored.
        /// </summary>
        /// <param name="directory">The directory to check.</param>
        /// <returns>True if the directory is ignored.</returns>
        bool IsIgnoredDirectory(string directory);
        /// <summary>
        /// Adds the directory to the list of ignored directories.
        /// </summary>
        /// <param name="directory">The directory to ignore.</param>
        void AddIgnoredDirectory(string directory);
    }
}
