using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Studio.Together.Menu
{
  /// <summary>
  /// This class registers all refactorings in the IDE
  /// </summary>
  public class TVSRefactoringItem : IRefactoringItem
  {
    private string caption;
    private string kind;
    private IAction action;

    /// <summary>
    /// Constructor for one refactoring item
    /// </summary>
    /// <param name="actionID">ID of the refactoring action</param>
    public TVSRefactoringItem(string actionID)
    {
      // The action ID is used as the refactoring Kind, and the action is resolved lazily from it.
      kind = actionID;
    }

    /// <summary>
    /// Registers all refactoring items in the IDE
    /// </summary>
    public static void initialize()
    {
      IRefactoringRegistrar registrar = ElreviaIDE.GetService(typeof(IRefactoringRegistrar)) as IRefactoringRegistrar;
      if (registrar != null)
      {
        // Change Parameters and Extract Method are registered only for C#; the other refactorings
        // are registered for both personalities.
        RegisterRefactoring(registrar, "$refactoring.tools.Move", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ExtractInterface", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ExtractSuperclass", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.PullUp", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.PushDown", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.SafeDelete", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.InlineVariable", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.IntroduceAttribute", OTAIDEPersonalities.sDelphiPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.IntroduceVariable", OTAIDEPersonalities.sDelphiPersonality);

        RegisterRefactoring(registrar, "$refactoring.tools.Move", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ExtractInterface", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ExtractSuperclass", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.PullUp", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.PushDown", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.SafeDelete", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ChangeParameters", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.ExtractMethod", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.InlineVariable", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.IntroduceAttribute", OTAIDEPersonalities.sCSharpPersonality);
        RegisterRefactoring(registrar, "$refactoring.tools.IntroduceVariable", OTAIDEPersonalities.sCSharpPersonality);
        // Called once after all registrations so the IDE rebuilds its list only one time.
        registrar.OnRefactoringListChanged();
      }
    }

    /// <summary>
    /// Registers one refactoring item
    /// </summary>
    private static void RegisterRefactoring(IRefactoringRegistrar registrar, string actionID, string personality)
    {
      registrar.RegisterRefactoring(new TVSRefactoringItem(actionID), personality);
    }

    /// <summary>
    /// Get the refactoring kind
    /// </summary>
    public string Kind
    {
      get
      {
        return kind;
      }
    }

    /// <summary>
    /// Get the caption for the refactoring
    /// </summary>
    public string Caption
    {
      get
      {
        if (caption == null)
        {
          // Cached after the first read; later changes to the action's title are not picked up.
          caption = Action.GetUIDescriptor(Context).GetUIResourceText(ActionUIResource.MenuCaption);
        }
        return caption;
      }
    }

    private IAction Action
    {
      get
      {
        if (action == null)
        {
          // Stays null if the registry has no such action, so Caption, Enabled and Invoke will
          // then throw.
          action = ActionsAccess.ActionRegistry.GetAction(kind);
        }
        return action;
      }
    }

    private IActionContext Context
    {
      get
      {
        // A fresh context on every access, so Enabled compares both checks against one context it
        // captured itself.
        return ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
      }
    }

    /// <summary>
    /// The modeling refactorings have no help topic of their own.
    /// </summary>
    public int HelpContextId
    {
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// Get the shorcut to the refactoring
    /// </summary>
    public string Shortcut
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Get the enabled flag for the refactoring item
    /// </summary>
    public bool Enabled
    {
      get
      {
        IActionContext context = Context;
        // Short-circuits, so CanApply is never asked about an inapplicable action.
        return Action.IsApplicable(context) && Action.CanApply(context);
      }
    }

    /// <summary>
    /// Called when the item is invoked in the IDE
    /// </summary>
    public void Invoke()
    {
      if (DelphiUtils.CheckForModelSupportForRefactorings())
        Action.PostApply(Context);
    }

    /// <summary>
    /// Called when the IDE wants to update this item
    /// </summary>
    public void Update()
    {
    }

  }
}
