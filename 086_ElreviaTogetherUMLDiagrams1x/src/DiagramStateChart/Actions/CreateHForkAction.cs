/*
 * Subclasses CreateForkAction, differing only by passing true as its second constructor argument,
 * where CreateVForkAction passes false.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Actions {
    class CreateHForkAction : CreateForkAction {
        public CreateHForkAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer) 
            : base(initializer, true) { }

    }
}
