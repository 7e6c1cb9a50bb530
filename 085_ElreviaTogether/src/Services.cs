// The model's services, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>.
using Elrevia.Together.Core.ModelMessenger;
using Elrevia.Together.OpenAPI3.ServiceProvider;

// Started with the services: its constructor makes it ModelMessengerAccess.Instance, which the
// model's listeners (057's diagram storage) subscribe to.
[assembly: TogetherService(typeof(IModelMessenger), typeof(Elrevia.Together.Model3.Elements.Transaction.ModelMessengerImpl), true, true)]
