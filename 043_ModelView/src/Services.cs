// The model view's service, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>; its plug-in (ModelViewModule) loads
// the model view's actions when the assembly is listed as a <Plugin>.
using Elrevia.Together.OpenAPI3.ServiceProvider;

// ModelViewAccess.GetInstance() (IModelView) and the IDE's tool window (IModelViewService,
// whose GetControl it shows): one model view, made when first asked for.
[assembly: TogetherService(typeof(Elrevia.Together.ModelView.ModelViewService), true, false,
	typeof(Elrevia.Together.OpenAPI3.ModelView.IModelView), typeof(Elrevia.Together.InternalAPI.ModelView.IModelViewService))]
[assembly: TogetherPlugin(typeof(Elrevia.Together.ModelView.ModelViewModule))]
