using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  /// <summary>
  /// A UML 2.0 diagram's create action (in no file; written from its callers, the 2.0 modules'
  /// action providers): 086's diagram create action, offered in design projects of the "uml20"
  /// profile, as the 1.x ones are in those of "uml15".
  /// </summary>
  public class CreateUml20DiagramAction : CreateUmlDiagramAction {
    public CreateUml20DiagramAction(AbstractAction.ActionInitializer initializer, string regClass)
      : base(initializer, regClass, "uml20", true) {
    }
  }
}
