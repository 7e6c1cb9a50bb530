/*
 * Exposes the IDE project as a web application to the web form designer. Configuration is opened
 * through WebConfigHost for the project, and the root maps to a folder item with an empty relative
 * path. App-relative URLs resolve to a folder item when they name an existing directory, or to a
 * document item when they name a project module that opens.
 */
using System;
using System.Configuration;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspDesigner;
using System.Diagnostics.CodeAnalysis;
using System.Configuration.Internal;
using System.IO;
using System.Web.UI.Design;

namespace Elrevia.Studio.AspInterop
{
    internal class WebApplication : WebApplicationService
    {
        IOTAProject project;

        public WebApplication(IOTAProject project) { this.project = project; }

        protected override Configuration CreateConfiguration(bool readOnly) {
            // The object array carries the project and the read-only flag for the WebConfigHost
            // that the factory creates.
            return WebApplicationService.ConfigurationFactory.Create(typeof(WebConfigHost),
                new object[] { project, readOnly });
        }

        protected override string GetWebApplicationDictionary() {
            return string.Empty;
        }

        /// <summary>
        /// Module file names are compared case-insensitively with the resolved file name. The loop
        /// stops at the first matching module that fails to open, keeping any module already
        /// opened. A file that matches no module, or whose matching module fails to open before any
        /// opens, gives null.
        /// </summary>
        protected override IProjectItem GetWebApplicationProjectItemFromUrl(string appRelativeUrl) {
            string fileName = ProjectFileUtils.AppRelativeUrlToFileName(project, appRelativeUrl);
            if (System.IO.Directory.Exists(fileName)) {
                return new DelegateFolderProjectItem(new InternalFolderProjectItem(project, ProjectFileUtils.FileNameToAppRelativePath(project, fileName)));
            } else {
                IOTAModule module = null;
                for (int i = 0; i < project.ModuleCount; i++) {
                    string moduleFileName = project.GetModuleInfo(i).FileName;
                    if (string.Compare(fileName, moduleFileName, true) == 0) {
                        try {
                            module = project.GetModuleInfo(i).OpenModule();
                        } catch (Exception) {
							break;
                        }
                    }
                }
                return module == null ? null : new DelegateDocumentProjectItem(
                    new InternalDocumentProjectItem(project,
                        ProjectFileUtils.FileNameToAppRelativePath(project, fileName)));
            }
        }

        protected override IProjectItem GetWebApplicationRootProjectItem() {
            return new DelegateFolderProjectItem(new InternalFolderProjectItem(project, String.Empty));
        }
    }
}
