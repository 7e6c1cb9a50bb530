using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Together.Impl.Config;
using Elrevia.Together.OpenAPI3.Config;
using Xunit;

namespace Elrevia.Tests.P041
{
    // 041's plug-in config, which the start adds as IDERegister does: the core finds
    // Config/Plugins.config under its installation directory, the IDE's bin folder.
    public class PluginConfigTests
    {
        [Fact]
        public void DirectoriesLieUnderTheIdesFoldersAndUnknownKindsHaveNone()
        {
            IdeHost.IdeCore.Start();
            IPluginConfig config = new QUAVABEXPluginConfig();

            string bin = ElreviaIDE.OTAService.BinDirectory;
            Assert.Equal(bin, config.GetInstallationDirectory());
            Assert.Equal(bin + @"\Config", config.getDirectory(PluginConfigDirectory.Config));
            Assert.Equal(ElreviaIDE.OTAService.ApplicationDataDirectory + @"\TgModel", config.getDirectory(PluginConfigDirectory.Model));
            Assert.Equal(ElreviaIDE.OTAService.TemplateDirectory + @"\QA", config.getDirectory(PluginConfigDirectory.QA));
            Assert.Null(config.getDirectory(PluginConfigDirectory.Solution));
        }
    }
}
