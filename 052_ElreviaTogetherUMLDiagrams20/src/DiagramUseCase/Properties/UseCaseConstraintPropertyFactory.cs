/*
 * Builds the pre- or postcondition property the same way as the language factory: it looks up the
 * element's entity, takes its first Behavior child if present, and otherwise attaches the
 * ConditionConstraintProperty to the entity itself.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties {
    /**
     * Factory for the constraint that belongs to behaviour, if there is one,
     * otherwise to use case.
     */
    internal class UseCaseConstraintPropertyFactory : ConditionConstraintPropertyFactory {
        /// <summary>
        /// Unlike the language factory, no property name or editor is passed in; PropertyName used
        /// below comes from the base class.
        /// </summary>
        public UseCaseConstraintPropertyFactory(
            string id,
            string displayName, string description,
            IResProvider resProvider,
            string constraintName)
            : base(id, displayName, description, resProvider, constraintName) {
        }

        public override IProperty CreateProperty(Element element) {
            Entity useCase = ModelSearchHelper.GetEntity(element);
            Entity behavior = ModelSearchHelper.FindFirstChildEntityByMetaclass(useCase, "Behavior");
            return new ConditionConstraintProperty(this, (behavior != null) ? behavior : useCase , this.PropertyName, this.ConstraintName);
        }
    }
}
