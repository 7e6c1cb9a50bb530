/*
 * Listens to the notification dispatcher and keeps the model view's tree in step with it. The
 * constructor subscribes to the config, support and plugin categories. The model category is only
 * added once a project is added and removed again when the project is removed. Project and model
 * events rebuild the tree, with model total updates wrapped in a batch process. Plugin load fills
 * the toolbar, project removal empties the view, and config events reload the tree's options.
 */
namespace Elrevia.Together.ModelView
{
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
  using Elrevia.Together.OpenAPI3.Notify;

  internal class NotificationManager : INotificationListener
  {
    private ModelViewService mvService;


    public NotificationManager(ModelViewService mvService)
    {
      this.mvService = mvService;
      // The model category is left out here and only subscribed after a project is added.
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Config, this);
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Plugin, this);
    }

    #region INotificationListener Members


    /// <summary>
    /// Dispatches on the category, then casts the message to that category's enum. Messages not
    /// listed are ignored.
    /// </summary>
    public void Notify(NotificationEventArgs Args)
    {
      switch (Args.Category)
      {
        case EVENT_CATEGORY.EVTCTG_Config:
          switch ((CONFIG_EVENTS)Args.Message)
          {
            case CONFIG_EVENTS.CONFIG_AllPropertiesChanged:
              // A null argument tells ReloadOptions to reload all options.
              HandleProperties(null);
              break;
            case CONFIG_EVENTS.CONFIG_PropertiesChanged:
              // If Info is not a ConfigEventInfo, the cast yields null, and this is handled the
              // same as all properties changing.
              ConfigEventInfo configInfo = Args.Info as ConfigEventInfo;
              HandleProperties(configInfo);
              break;
          }
          break;

        case EVENT_CATEGORY.EVTCTG_Model:
          MODEL_EVENTS modelEvents = (MODEL_EVENTS)Args.Message;
          switch (modelEvents)
          {
            case MODEL_EVENTS.RequestTotalUpdate:
              HandleModelChanged();
              break;
          }
          break;

        case EVENT_CATEGORY.EVTCTG_Support:
          switch ((SUPPORT_EVENTS)Args.Message)
          {
            case SUPPORT_EVENTS.AfterProjectAdded:
              // This needs to be done so that if model is loaded and then a project
              // then the model needs to be reloaded.
              NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
              mvService.ModelTree.Rebuild();
              break;
            case SUPPORT_EVENTS.AfterRemoved:
              // Unsubscribes by Id, the listener's ToString value, then empties the view.
              NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, Id);
              mvService.ModelView.Clean();
              break;
          }
          break;

        case EVENT_CATEGORY.EVTCTG_Plugin:
          switch ((PLUGIN_EVENTS)Args.Message)
          {
            case PLUGIN_EVENTS.PLUGIN_PluginsLoaded:
              // The toolbar is filled from the action registry here, once the plugins have loaded.
              mvService.ModelView.InitActions();
              break;
          }
          break;
      }
    }

    #endregion

    #region INotificationListener Members

    public string Id
    {
      get
      {
        return ToString();
      }
    }

    #endregion

    /// <summary>
    /// Reloads the ModelTree when a new model is created.
    /// </summary>
    private void HandleModelChanged()
    {
      // The rebuild runs as a batch process through the model's transaction helper, and
      // ActionEngine is the batch body.
      ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(
        new ModelBatch(ActionEngine)
        , null);
    }

    /// <summary>
    /// Ignores its arguments and always returns null. Its only effect is the rebuild.
    /// </summary>
    private object ActionEngine(params object[] args)
    {
      mvService.ModelTree.Rebuild();
      return null;
    }

    private void HandleProperties(ConfigEventInfo configInfo)
    {
      // Null means every option. Otherwise only the changed names are passed on.
      if (configInfo == null)
      {
        mvService.ModelTree.ReloadOptions(null);
      }
      else
      {
        mvService.ModelTree.ReloadOptions(configInfo.Names);
      }
    }
  }
}
