/*
 * Offers a command, for any subject lacking a "$libraryImport" value, that opens AddNewDiagramDlg
 * on the subject's entity and runs the creation action the user picks there. On OK the chosen
 * action runs as one undoable step, and its "$result" is then copied into the caller's context.
 */
using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  public class AddNewDiagramAction : BaseDiagramAction
  {
    public AddNewDiagramAction(AbstractAction.ActionInitializer initializer) : base(initializer)
    {
    }

    public override bool CanApply(IActionContext context)
    {
      bool b = false;
      Element objSubject = context.Subject;
      // A null subject cannot take the command; otherwise only subjects with no "$libraryImport"
      // value can.
      if (objSubject != null)
        b = objSubject.getPropertyValue("$libraryImport") == null;
      return b;
    }

    public override void PostApply(IActionContext context)
    {
      Entity objSubject = this.GetRealSubject(context);
      if (objSubject != null)
      {
        // Only the diagram context menu asks for the new element to be placed at the last click
        // point.
        bool needSetLocation = this.NeedSetLocation(context);
        using (AddNewDiagramDlg objCreateDiagramUI = new AddNewDiagramDlg(context.Diagram, needSetLocation, objSubject))
        {
          IAction act = null;
          IActionContext actionContext = null;
          System.Windows.Forms.DialogResult result = objCreateDiagramUI.ShowDialog();
          if (result == System.Windows.Forms.DialogResult.OK)
          {
            act = objCreateDiagramUI.Action;
            actionContext = objCreateDiagramUI.ActionContext;
          }
          // Cancel, or OK without a chosen action, leaves both null and nothing runs.
          if ((act != null) && (actionContext != null))
          {
            ActionsUtil.ExecuteUndoableAction(act, actionContext);
            // Read after execution so the caller sees the result the chosen action stored.
            ActionsAccess.ContextCreator.AddContextParameter(context, "$result", actionContext.GetParameter("$result"));
          }
        }
      }
    }

    protected virtual bool NeedSetLocation(IActionContext context)
    {
      return context.UseArea == ActionUseArea.InDiagramContextMenu;
    }
  }
}
