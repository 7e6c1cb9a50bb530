// The design storage's services, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>, both made at the start: one DSModelImpl,
// whose constructor publishes itself as DesignModelAccess.Model, and the UndoProvider, which hands
// the file registry the change set of the files that the storage writes.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherService(typeof(Elrevia.Together.DesignModel.DSModel.IDSModel),
    typeof(Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl), true, true)]
[assembly: TogetherService(typeof(Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider),
    typeof(Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider), true, true)]
