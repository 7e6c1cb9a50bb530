using Elrevia.Tests.P081;
using Elrevia.Together.Core.ModelMessenger;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Xunit;

namespace Elrevia.Tests.P085
{
    /// <summary>The model's services, started from Config/Plugins.config with the core's (P081's start).</summary>
    [Collection("TogetherCore")]
    public class ModelServicesTests
    {
        public ModelServicesTests(StartedCore core) { }

        [Fact]
        public void TheModelMessengerIsStartedWithTheServicesWhereItsListenersFindIt()
        {
            object messenger = ServiceProvider.Instance.GetService(typeof(IModelMessenger));
            Assert.Equal("ModelMessengerImpl", messenger.GetType().Name);
            Assert.Same(messenger, ModelMessengerAccess.Instance);
        }
    }
}
