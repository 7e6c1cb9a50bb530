/*
 * Works out where a page's designer state is cached on disk. The path joins the IDE's application
 * data directory, a WebSiteCache folder, a folder named after the flattened project directory, and
 * a file name taken from the module's path relative to the project. The folder is created if it is
 * missing.
 */
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using System.IO;
using System.Web.UI.Design;

using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.ToolsAPI;

#endregion


namespace Elrevia.Studio.AspInterop
{
    internal class ComponentDesignerStateTableController : BaseComponentDesignerStateTableController
    {
        private IDesignerHost host;

        public ComponentDesignerStateTableController(IDesignerHost host)
            : base(host)
        {
            this.host = host;
        }

        /// <summary>
        /// Flattens a path into one name by turning colons and backslashes into underscores, so
        /// C:\Site\App becomes C__Site_App; forward slashes stay as they are.
        /// </summary>
        private string PathToFileName(string path)
        {
            path = path.Replace(':', '_');
            path = path.Replace('\\', '_');
            return path;
        }

        protected override string GetFileName()
        {
            IOTAService service = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
            string appCacheDir = service.ApplicationDataDirectory;

            IOTAProject project = (IOTAProject)host.GetService(typeof(IOTAProject));
            string projectDir = System.IO.Path.GetDirectoryName(project.FileName);

            IOTAModule module = (IOTAModule)host.GetService(typeof(IOTAModule));
            string fileName = module.FileName;

            // Strip the project directory, if it is there
            if (fileName.Length+1 > projectDir.Length &&
                String.Compare(projectDir, fileName.Substring(0, projectDir.Length)) == 0)
            {
                // The prefix and the separator after it are removed only when the module path
                // starts with the project directory, using a case-sensitive compare. For example,
                // C:\Site\Pages\a.aspx under C:\Site becomes Pages\a.aspx; other modules keep
                // their full path.
                fileName = fileName.Substring(projectDir.Length+1);
            }

            string path = System.IO.Path.Combine(appCacheDir, "WebSiteCache");
            path = System.IO.Path.Combine(path, PathToFileName(projectDir));
            // ChangeExtension with an empty string leaves the trailing dot, so Pages\a.aspx gives
            // Pages_a._state.tmp.
            string stateFileName = PathToFileName(System.IO.Path.ChangeExtension(fileName, "")) + "_state.tmp";
            path = System.IO.Path.Combine(path, stateFileName);

            // Ensure that the path exists...
            string directoryName = System.IO.Path.GetDirectoryName(path);
            if (!Directory.Exists(directoryName))
            {
                // A failure to create the folder is swallowed, and the path is still returned.
                try
                {
                    Directory.CreateDirectory(directoryName);
                }
                catch (Exception) { };
            };
            return path;
        }
    }
}
