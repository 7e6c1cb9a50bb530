/*
 * Supplies a tool that runs the registered goto-definition action as an undoable action on mouse
 * down. Each createTool call returns a new tool. The tool looks the action up by name on every
 * click and does nothing if the registry lacks it, or if the action is not applicable or cannot
 * apply in a diagram context-menu context.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.OpenAPI3.Actions;
using System.Windows.Forms;

namespace Elrevia.Together.DiagramClass.Diagram.Tool {
  public class SCShapeDoubleClickToolFactory : IToolFactory {
    public SCShapeDoubleClickToolFactory() {
    }

    public ITool createTool() {
      return new SCShapeDoubleClickTool();
    }
  }

  internal class SCShapeDoubleClickTool : BaseTool {
    internal SCShapeDoubleClickTool () {
    }

    override public void MouseDown (MouseEventArgs evt) {
      IAction goto_definition = ActionsAccess.ActionRegistry.GetAction ("$goto_definition_default");
      if (goto_definition != null) {
        IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu);
        if (goto_definition.IsApplicable(context) && goto_definition.CanApply(context))
          ActionsUtil.ExecuteUndoableAction(goto_definition, context);
      }
    }
  }
}
