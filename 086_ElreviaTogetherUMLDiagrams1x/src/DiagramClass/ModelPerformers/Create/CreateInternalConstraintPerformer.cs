using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create {
    /// <summary>
    /// Creates a constraint inside its owner (an operation, a use case, an activity): the constraint
    /// is a member of the owner and is named as its members are. The owner's
    /// InternalConstraintParentReferenceUpdater keeps it off the diagram. Written from its callers.
    /// </summary>
    public class CreateInternalConstraintPerformer : DMCreateNodePerformer {
        protected override string generateNewElementName(IDSElement dsElement, string metaclass, Entity template) {
            return DSUtils.GenerateNameForMember(dsElement, metaclass);
        }
    }
}
