/*
 * Link-creation action that reuses the base link creation for the "rc:design:AssociationLink"
 * type. Before delegating either of its two checks, its two participant checks or the creation
 * itself to the base class, it puts an "@link" element property set to "aggregation" into the
 * action context.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Diagram.Basics.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions{
 /**
 * Creates the association with constant aggregation.
 */
 internal class CreateAggregatesLinkAction : BaseCreateLinkAction {
  /** Default constructor. */
  public CreateAggregatesLinkAction(AbstractAction.ActionInitializer context)
   : base(context, "rc:design:AssociationLink"){}

  /// <summary>
  /// Each override adds the property before delegating, so the base class finds it in the context
  /// whichever entry point the caller uses.
  /// </summary>
  public override bool CanApply(IActionContext context){
   AddElementPropertyToContext(context, "@link", "aggregation");
   return base.CanApply(context);
  }

  public override bool Apply(IActionContext context){
   AddElementPropertyToContext(context, "@link", "aggregation");
   return base.Apply(context);
  }

  public override bool CanAcceptSource(
   IActionContext context,
   Element participant
  ){
   AddElementPropertyToContext(context, "@link", "aggregation");
   return base.CanAcceptSource(context, participant);
  }

  public override bool CanAcceptDestination(
   IActionContext context,
   Element participant
  ){
   AddElementPropertyToContext(context, "@link", "aggregation");
   return base.CanAcceptDestination(context, participant);
  }
 }
}
