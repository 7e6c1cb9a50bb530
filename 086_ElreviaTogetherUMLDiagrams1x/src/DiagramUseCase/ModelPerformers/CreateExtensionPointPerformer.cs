/*
 * Creates extension point nodes, naming each one through DSUtils.GenerateNameForMember for its
 * design element and metaclass, overriding the inherited name generation.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {
    class CreateExtensionPointPerformer : DMCreateNodePerformer {
        protected override string generateNewElementName(IDSElement dsElement, string metaclass, Entity template) {
            return DSUtils.GenerateNameForMember(dsElement, metaclass);
        }
    }
}
