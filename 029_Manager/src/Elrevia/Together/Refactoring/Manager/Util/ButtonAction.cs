/*
 * Binds toolbar buttons to delegates: each button's Tag holds a ButtonAction, and a single
 * ButtonClick handler on the toolbar runs the action of the clicked button. An action runs only
 * when its Can delegate returns true. It then calls Do and afterwards Update. Delegates left null
 * are replaced by defaults: a no-op for Do and Update, and always-true for Can.
 */
using System;
using System.Windows.Forms;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.Refactoring.Manager.Actions;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using Elrevia.Together.Refactoring.Platform.UI;

namespace Elrevia.Together.Refactoring.Manager.Util
{
  internal class ButtonAction
  {
    public ButtonAction(ButtonAction.DoDelegate Do):this(Do, null, null)
    {}

    public ButtonAction(ButtonAction.DoDelegate Do, ButtonAction.CanDoDelegate Can):this(Do, Can, null)
    {}

    public ButtonAction(ButtonAction.DoDelegate Do, ButtonAction.CanDoDelegate Can, ButtonAction.UpdateDelegate Update)
    {
      this.Update = (Update == null) ? (new ButtonAction.UpdateDelegate(this.defaultUpdate)) : Update;
      this.Can = (Can == null) ? (new ButtonAction.CanDoDelegate(defaultCan)) : Can;
      this.Do = (Do == null) ? (new ButtonAction.DoDelegate(this.defaultUpdate)) : Do;
    }

    /// <summary>
    /// Subscribes to the toolbar event, so calling this twice on one toolbar would run each click's
    /// action twice.
    /// </summary>
    public static void addClickHandler(ToolBar toolbar)
    {
      toolbar.ButtonClick += new ToolBarButtonClickEventHandler(clicked);
    }

    public delegate void UpdateDelegate();
    private UpdateDelegate Update;
    public delegate bool CanDoDelegate();
    private CanDoDelegate Can;
    public delegate void DoDelegate();
    private DoDelegate Do;
    private void defaultUpdate()
    {}
    private bool defaultCan()
    {
      return true;
    }

    private static void clicked(Object sender, ToolBarButtonClickEventArgs e)
    {
      // Buttons whose Tag is not a ButtonAction are ignored.
      ButtonAction action = e.Button.Tag as ButtonAction;
      if (action != null)
        action.perform();
    }

    /// <summary>
    /// Update runs only when Do completes without throwing. A RefactoringException is shown as an
    /// error box only when it asks to be reported, and any other exception is logged and not
    /// rethrown.
    /// </summary>
    private void perform()
    {
      if ( Can.Invoke() )  // try to do
      {
        try
        {
          this.Do();
          this.Update();
        }
        catch (RefactoringException exc)
        {
          if (exc.doesNeedReport())
          {
            UiUtils.messageBox(
              exc.getLocalizedMessage(),
              ActionUtils.getErrorTitle(),
              com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR
            );
          }
        }
        catch (System.Exception exc)
        {
          com.elrevia.refactoring.api.Logger.getLogger().severe(new JavaThrowable(exc));
        }
      }
    }
  }
}
