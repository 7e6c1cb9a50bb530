/*
 * Builds a project over a temp folder holding a web.config, and looks up the WebConfigHost type by
 * name. It passes both to the configuration factory of the web application service. The test then
 * checks that an appSetting is read, that the system.web group exists, and that a saved change
 * reaches the file.
 */
using System;
using System.Configuration;
using System.IO;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P011
{
    public class WebConfigTests
    {
        /// <summary>
        /// The web application service has the configuration system make its configuration over
        /// the web.config host, by type, with the project and whether it is read-only.
        /// </summary>
        [Fact]
        public void AWebConfigIsReadOverTheMachinesAndASavedSettingIsWrittenBack()
        {
            // IdeCore.Start must run before ElreviaIDE can hand out the module service.
            IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string webConfig = Path.Combine(folder, "web.config");
            File.WriteAllText(webConfig, "<?xml version=\"1.0\"?>\n<configuration><appSettings><add key=\"Title\" value=\"Web\" /></appSettings></configuration>");
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new DotNetProject(folder));
            // The host type is found by name in the assembly that holds AspPageFile;
            // Assembly.GetType returns null if no type has that name.
            Type host = typeof(AspPageFile).Assembly.GetType("Elrevia.Studio.AspInterop.WebConfigHost");

            Configuration configuration = WebApplicationService.ConfigurationFactory.Create(host, project, false);

            Assert.Equal("Web", configuration.AppSettings.Settings["Title"].Value);
            // The written web.config has no system.web section, so a non-null group shows
            // machine-level configuration beneath the file's own.
            Assert.NotNull(configuration.GetSectionGroup("system.web"));
            configuration.AppSettings.Settings["Title"].Value = "Changed";
            configuration.Save();
            // Save writes into the folder's web.config, and its text now holds the new value.
            Assert.Contains("value=\"Changed\"", File.ReadAllText(webConfig));
            Directory.Delete(folder, true);
        }
    }
}
