/*
 * Checks the model services that start together with the shared core from the TogetherCore
 * collection. The messenger must be one instance, reachable through both the service provider and
 * its static access. A ModelAccessor driven by hand through load, startup and persistence disposal
 * must build a new model when persistence is initialized again.
 */
using Elrevia.Tests.P081;
using Elrevia.Together.Core.ModelMessenger;
using Elrevia.Together.Model3.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Xunit;

namespace Elrevia.Tests.P085
{
    /// <summary>The model's services, started from Config/Plugins.config with the core's (P081's start).</summary>
    [Collection("TogetherCore")]
    public class ModelServicesTests
    {
        /// <summary>
        /// The fixture parameter is unused; asking for it makes xUnit start the shared core before
        /// any test here runs.
        /// </summary>
        public ModelServicesTests(StartedCore core) { }

        [Fact]
        public void TheModelMessengerIsStartedWithTheServicesWhereItsListenersFindIt()
        {
            object messenger = ServiceProvider.Instance.GetService(typeof(IModelMessenger));
            Assert.Equal("ModelMessengerImpl", messenger.GetType().Name);
            Assert.Same(messenger, ModelMessengerAccess.Instance);
        }

        [Fact]
        public void AfterModelSupportIsRemovedTheNextProjectsSupportStillGetsANewModel()
        {
            ModelAccessor accessor = new ModelAccessor();
            try
            {
                // The notifications go straight to the accessor in the order the IDE raises them:
                // providers loaded, startup complete, then persistence disposed.
                accessor.Notify(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_ExtensionProvider, EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded, null));
                accessor.Notify(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.STARTUP_COMPLETE, null));
                accessor.Notify(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.DisposePersistence, null));
                // This is the instance held after disposal; it is compared against whatever exists
                // once persistence starts again.
                object unloaded = accessor.Instance;
                // This event goes through the dispatcher rather than straight to the accessor, so
                // the accessor only sees it through a subscription it made while handling the
                // earlier events.
                NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.InitializePersistence, null));
                Assert.NotSame(unloaded, accessor.Instance);
            }
            finally
            {
                // The accessor is removed from every category it may have joined, so it does not
                // react to events in later tests that share the core.
                foreach (EVENT_CATEGORY category in new[] { EVENT_CATEGORY.EVTCTG_Support, EVENT_CATEGORY.EVTCTG_ExtensionProvider, EVENT_CATEGORY.EVTCTG_Plugin, EVENT_CATEGORY.EVTCTG_Model })
                    NotificationDispatcher.Instance.UnsubscribeToCategory(category, accessor);
            }
        }
    }
}
