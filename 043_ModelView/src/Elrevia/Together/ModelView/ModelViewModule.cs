namespace Elrevia.Together.ModelView
{
  using Elrevia.Together.OpenAPI3.Extensibility;

  using Elrevia.Together.ModelView.Actions;
  using Elrevia.Together.OpenAPI3.ModuleManager;
  using Elrevia.Together.ModelView;

  public class ModelViewModule : TogetherPlugin
  {
    public ModelViewModule()
    {
    }

    /// <summary>
    /// Registers the model view action extensions during preload.
    /// </summary>
    public override void OnPreload()
    {
      ExtensionManagerAccess.Manager.Load(new ModelViewActionsExtensionProvider("Module.ModuleView"));
    }

    /// <summary>
    /// Sets the model view's factories, of which the model view service makes its view.
    /// </summary>
    public override void OnLoad()
    {
      ModelViewStarter.Startup();
    }
  }
}
