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
    /// Registers the model view action extensions during preload; OnLoad has nothing more to do.
    /// </summary>
    public override void OnPreload()
    {
      ExtensionManagerAccess.Manager.Load(new ModelViewActionsExtensionProvider("Module.ModuleView"));
    }

    public override void OnLoad()
    {
    }
  }
}
