using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.Model3.PerformerMine;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Model3.Elements
{
	/// <summary>
	/// Holds the current model and the metaclass registry, and rebuilds the model in response to
	/// lifecycle notifications.
	/// </summary>
	public class ModelAccessor : Elrevia.Together.OpenAPI3.Model.Elements.IModelAccessor, Elrevia.Together.OpenAPI3.Model.Elements.IMetaInfoProvider, INotificationListener
	{
		private ModelImpl model;
		private ModelRegistry registry;

		public ModelAccessor()
		{
			registry = new ModelRegistry2();

			// subscribe the model accessor for notifications
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Plugin, this);
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.Model Instance 
		{ 
			get {
				return model;
			}
		}
		
		public IMetaInfoProvider MetaInfoProvider 
		{ 
			get {
				return this;
			}
		}

		public MetaInfo getMetaInfo(string metaclass) 
		{
			return registry.getMetaInfo(metaclass);
		}
		


		/******  Notification handling  ******/
		
		/// <summary>
		/// Receive and dispatch notification events
		/// </summary>
		public void Notify(NotificationEventArgs Args) 
		{
			switch (Args.Category) {
				case EVENT_CATEGORY.EVTCTG_Support:
					SUPPORT_EVENTS SupportEvent = (SUPPORT_EVENTS)Args.Message;
					switch (SupportEvent) {
						case SUPPORT_EVENTS.STARTUP_COMPLETE:
							// start model event handling only after startup
							NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
							break;
					}
					break;
				case EVENT_CATEGORY.EVTCTG_ExtensionProvider:
					EXTENSION_PROVIDER_EVENTS ExtProviderEvent = (EXTENSION_PROVIDER_EVENTS)Args.Message;
					switch (ExtProviderEvent) {
						case EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded:
							// The model is created before the extension providers are loaded, so
							// the new model already holds the registry when they load.
							createModel();
							registry.loadModelExtensionProviders();

							break;
					}
					break;
				case EVENT_CATEGORY.EVTCTG_Plugin:
					PLUGIN_EVENTS PluginEvent = (PLUGIN_EVENTS)Args.Message;

					switch (PluginEvent) {
						case PLUGIN_EVENTS.PLUGIN_PluginsLoaded:
							registry.pluginsLoadingFinished();
							// The registry takes model extensions while the plug-ins load only:
							// providers loaded later neither go into it nor make a new model.
							NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this.Id);

							break;
					}
					break;
				case EVENT_CATEGORY.EVTCTG_Model:
					switch((MODEL_EVENTS)Args.Message) {
						case MODEL_EVENTS.RequestTotalUpdate :
							model.TotalUpdate();
							break;
						
						case MODEL_EVENTS.InitializePersistence:
							// A fresh model is created for each created event, replacing the one
							// made at extension-provider load.
							createModel();

							model.attachDeltaProviders();

							// install performer mining device
							ModelTracer.SetPerformerMiner(new PerformerMiningDeviceImpl());
							break;
						
						case MODEL_EVENTS.DisposePersistence:
							model.ClearAllProvidersAfterClear();
							// The listener stays subscribed to model events, so the next
							// InitializePersistence is handled.
							// A new empty model is put in place after unloading, so Instance never
							// returns an unloaded model.
							createModel();
							break;
					}
					break;
			}
		}

		private void createModel()
		{
			model = new ModelImpl();
			model.setModelRegistry(registry);
		}
		
		public string Id {
			get {
				return this.ToString();
			}
		}

	}
}
