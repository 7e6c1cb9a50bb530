/*
 * Configuration host that reads and writes web.config through the project file utilities. The
 * project arrives through InitProject and must be set before the root folder or config file name
 * is requested, since both come from the directory of the project file. The name argument of
 * GetWebApplicationConfigFileName is not used.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.ToolsAPI;
using System.Web.UI.Design;

namespace Elrevia.Studio.AspInterop {
	internal class WebConfigHost : BaseWebConfigHost {
        private IOTAProject project;
        protected override void InitProject(object project) {
            this.project = (IOTAProject)project;
        }

        protected override string GetConfigContent(string streamName, bool editable) {
            string configBuffer;
            // The contents come back through the out parameter; the editable flag plays no part in
            // the read.
            ProjectFileUtils.GetFileContents(streamName, out configBuffer);
            return configBuffer;
        }

        protected override IProjectItem GetRootProjectItemFolder() {
            return new DelegateFolderProjectItem(
                new InternalFolderProjectItem(project, System.IO.Path.GetDirectoryName(project.FileName)));
        }

        protected override string GetWebApplicationConfigFileName(string name) {
            string projectDir = System.IO.Path.GetDirectoryName(project.FileName);
            return System.IO.Path.Combine(projectDir, "web.config");
        }

        protected override void OnAfterConfigFileWrite(string streamName, string configBuffer) {
            ProjectFileUtils.SetFileContents(streamName, configBuffer);
        }
    }
}
