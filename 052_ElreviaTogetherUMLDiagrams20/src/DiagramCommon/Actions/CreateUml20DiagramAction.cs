using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  /// <summary>
  /// A UML 2.0 diagram's create action (in no file; written from its callers, the 2.0 modules'
  /// action providers): 044's diagram create action for the "uml20" profile, offered in design
  /// projects, as 086's are for "uml15" (086's own takes the base's default profile, "uml15").
  /// </summary>
  public class CreateUml20DiagramAction : BaseCreateDiagramAction {
    public CreateUml20DiagramAction(AbstractAction.ActionInitializer initializer, string regClass)
      : base(initializer, regClass, "uml20") {
    }

    public override bool IsApplicable(IActionContext context) {
      return base.IsApplicable(context) && ProjectUtils.IsDesignProject(GetParent(context));
    }
  }
}
