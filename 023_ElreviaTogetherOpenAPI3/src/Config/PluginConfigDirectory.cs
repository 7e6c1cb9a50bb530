namespace Elrevia.Together.OpenAPI3.Config
{
    /// <summary>
    /// Base directories for plugin related configuration files and directories.
    /// </summary>
    public enum PluginConfigDirectory
    {
        /// <summary>
        /// OpenAPI plugin installation directory.
        /// </summary>
        Install = 0,

        /// <summary>
        /// Current Solution root directory.
        /// </summary>
        Solution = 1,

        /// <summary>
        /// Visual Modeler's model log files storage directory.
        /// </summary>
        Model = 2,

        /// <summary>
        /// Visual Modeler's configuration directory.
        /// </summary>
        Config = 3,

        /// <summary>
        /// OpenAPI plugins pattern files directory.
        /// </summary>
        Patterns = 4,

        /// <summary>
        /// Visual Modeler's documentation generator templates directory.
        /// </summary>
        GenDoc = 5,

        /// <summary>
        /// OpenAPI modules grammar source code directory.
        /// </summary>
        Modules = 6,

        /// <summary>
        /// OpenAPI QA plugin library source code directory.
        /// </summary>
        QA = 7,

        /// <summary>
        /// Directory where the user's DesignCentral profiles are stored.
        /// </summary>
        ApplicationUser = 8
    }
}
