using System;
using Elrevia.Together.OpenAPI3.Extensibility;
using com.elrevia.refactoring.gate;
using Elrevia.Together.Refactoring.Manager.Actions;
using Elrevia.Together.OpenAPI3.ModuleManager;

namespace Elrevia.Together.Refactoring.Manager
{
  class RefactoringModule : TogetherPlugin
  {
    /// <summary>
    /// Receives the engine's trace output and discards it.
    /// </summary>
    class TracerImpl : com.elrevia.refactoring.diagnostic.Diagnostic.Tracer
    {
      #region Tracer Members

      public void trace(String text)
      {
      }

      #endregion
    }

    public RefactoringModule()
    {
    }

    /// <summary>
    /// Registers the refactoring actions at install time; OnPreload registers them again on every
    /// load.
    /// </summary>
    public override void OnInstall()
    {
      ExtensionManagerAccess.Manager.Load(new Elrevia.Together.Refactoring.Manager.Actions.RefactoringActionsProvider("Module.Refactoring"));
    }

    public override void OnLoad()
    {
    }



    /// <summary>
    /// Gateways and factories are set before the actions provider loads, so the actions find
    /// logger, I18n and gates ready.
    /// </summary>
    public override void OnPreload()
    {
      Elrevia.Together.Refactoring.Manager.Diagnostic.LoggerImpl.Init();
      com.elrevia.refactoring.diagnostic.Diagnostic.setTracer(new TracerImpl());
      I18nImpl.Init();
      SciGateImpl.init();
      RefactoringDialogFactoryImpl.init();
      com.elrevia.refactoring.service.ui.UiFactoryAccess.setFactory(new UiFactoryImpl());
      PlatformGateAccess.setGate(new PlatformGateImpl());
      // The refactoring plug-ins (034) register themselves with the platform's registrator,
      // whose list the actions provider reads.
      new com.elrevia.refactoring.plugins.Registrator();
      // The refactorings' dialogs (051) register with it for the parameters they edit, whose
      // dialog the dialog factory makes.
      new Elrevia.Together.Refactoring.Plugins.UI.Registrator();
      ExtensionManagerAccess.Manager.Load(new Elrevia.Together.Refactoring.Manager.Actions.RefactoringActionsProvider("Module.Refactoring"));
    }
  }
}
