/*
 * Subclasses CreateForkAction, differing only by passing false as its second constructor argument,
 * where CreateHForkAction passes true.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Actions {
    class CreateVForkAction : CreateForkAction {
        public CreateVForkAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer) 
            : base(initializer, false) { }

    }
}
