using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P031
{
    public class StartTests
    {
        [Fact]
        public void TheHostBuildsTheServiceContainerAndRaisesServicesCreated()
        {
            bool servicesCreated = false;
            ElreviaIDE.ServicesCreated += delegate { servicesCreated = true; };

            IdeHost.IdeCore.Start();

            Assert.Equal("Elrevia.Studio.Interop.IDEServiceContainer", ElreviaIDE.Services.GetType().FullName);
            Assert.Same(IdeHost.IdeCore.Host, ElreviaIDE.GetService(typeof(IOTAIdleNotifier)));
            Assert.IsType<IdeHost.OTAService>(ElreviaIDE.OTAService);
            Assert.True(servicesCreated);
        }
    }
}
