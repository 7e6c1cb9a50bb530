// The model's services, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>.
using Elrevia.Together.Core.ModelMessenger;
using Elrevia.Together.OpenAPI3.ServiceProvider;

// Started with the services: its constructor makes it ModelMessengerAccess.Instance, which the
// model's listeners (057's diagram storage) subscribe to.
[assembly: TogetherService(typeof(IModelMessenger), typeof(Elrevia.Together.Model3.Elements.Transaction.ModelMessengerImpl), true, true)]

// The model: ModelAccessor is the IModelAccessor behind ModelAccess.getInstance(). Started with the
// services, it follows the extension-provider, plug-in and support events from the start and makes
// the model when the extension providers have loaded.
[assembly: TogetherService(typeof(Elrevia.Together.OpenAPI3.Model.Elements.IModelAccessor), typeof(Elrevia.Together.Model3.Elements.ModelAccessor), true, true)]
