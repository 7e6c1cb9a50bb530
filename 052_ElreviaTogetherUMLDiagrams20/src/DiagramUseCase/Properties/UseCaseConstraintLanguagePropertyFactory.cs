/*
 * Resolves which entity the constraint-language property edits: GetEntity maps the inspected
 * element to its entity, and FindFirstChildEntityByMetaclass looks for a child of metaclass
 * Behavior. The property is built on that child or, when there is none, on the entity itself.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties {
    /**
     * Factory for the language of constraint that belongs to behaviour, if there is one,
     * otherwise to use case.
     */
    internal class UseCaseConstraintLanguagePropertyFactory : ConditionConstraintLanguagePropertyFactory {
        public UseCaseConstraintLanguagePropertyFactory(
            string id, string propertyName, string editor, string category,
            string displayName, string description,
            IResProvider resProvider,
            string constraintName)
            : base(id, propertyName, editor, category, displayName, description, resProvider, constraintName) {
        }

        public override IProperty CreateProperty(Element element) {
            Entity useCase = ModelSearchHelper.GetEntity(element);
            Entity behavior = ModelSearchHelper.FindFirstChildEntityByMetaclass(useCase, "Behavior");
            // Example: a use case with two Behavior children uses only the first one found; the
            // property name and constraint name, such as precondition, pass through unchanged.
            return new ConditionConstraintLanguageProperty(this, (behavior != null) ? behavior : useCase, this.PropertyName, this.ConstraintName);
        }
    }
}
