using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.Core.Plugin;

// The core's services, registered by ServiceProviderBase.Startup when Config/Plugins.config
// lists this assembly as a <Service>.
[assembly: TogetherService(typeof(INotificationDispatcher), typeof(NotificationDispatcherImpl), true, false)]
[assembly: TogetherService(typeof(IExtensionProviderManager), typeof(ExtensionProviderManager), true, false)]
[assembly: TogetherService(typeof(IModuleManager), typeof(ModuleManager), true, true)]
