using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Extensibility;

using Elrevia.Studio.Together.Impl.Project;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// Registers the model support action when the plugin is preloaded (a plug-in of
  /// Config/Plugins.config, src/Plugin.cs).
  /// </summary>
  public class IdeModule : TogetherPlugin
  {
    // Called before load. Extensions which are supposed to load lazily should be registered during 
    // execution of this method.
    public override void OnPreload()
    {       
      // Register global action extensions
      IExtensionProvider provider = new IdeActionExtentionProvider("Module.IdeCore");
      // Loading happens in OnPreload so the action extensions are registered before the plugin
      // loads.
      ExtensionManagerAccess.Manager.Load(provider); 
    }

    public override void OnLoad()
    {
    }
  }

  #region IdeActionExtentionProvider

  internal class IdeActionExtentionProvider : ActionExtensionProvider
  {
    public IdeActionExtentionProvider(string group) 
      : base(group)
    {
      // Registration of the IDE global group
      AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$ide_global_group2", 101));

      AddAction(ModelSupportActionWrapper);
    }

    /// <summary>
    /// Builds a new action on every read; the constructor reads it once.
    /// </summary>
    private IAction ModelSupportActionWrapper
    {
      get
      {
        ActionUIDescriptor descriptor;
        // Places the action at position 10 inside the global group created above.
        descriptor = new ActionUIDescriptor("$ide_global_group2", 10);
        descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_model_support_dialog", ResProvider);
        descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tvs_support", ResProvider);

        AbstractAction.ActionInitializer initializer;
        initializer = new AbstractAction.ActionInitializer("$model_support_dialog", descriptor);
        // Shown in the main menu and the project view, and only for project subjects.
        initializer.UseAreas.Add(ActionUseArea.InMainMenu);
#if TOGETHER_PROJECT_VIEW_AREA // 023's ActionUseArea has no project view area: the project manager's context menu takes the action by id
        initializer.UseAreas.Add(ActionUseArea.ProjectView);
#endif
        initializer.Subjects.Add("Project");
        return new ModelSupportDialogAction(initializer);
      }
    }
  }
  #endregion
}
