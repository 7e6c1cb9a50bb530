using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    /// <summary>
    /// Performer that handles property editing for element "Guard" that is used by transition property set performer.
    /// </summary>
    class TransitionGuardPropertyPerformer : PropertyPerformer {
        public TransitionGuardPropertyPerformer()
            : base("@guard") {
        }

        /// <summary>
        /// The guard text is stored as the "$body" of the first "Constraint" child of the
        /// transition. With no such child the result is null, not an empty string.
        /// </summary>
        protected override string GetValue(Element element, string propName) {
            string res = null;

            // Find the entity that should keep value of this property
            Entity src = ModelSearchHelper.GetEntity(element);
            Entity destClass = ModelSearchHelper.FindFirstChildEntityByMetaclass(src, "Constraint");

            if (null != destClass) {
                res = destClass.getPropertyValue("$body");
            }

            return res;
        }

        /// <summary>
        /// On the first edit the constraint is created and named "guard". Later edits reuse the
        /// first existing "Constraint" child, so no duplicate constraint is made.
        /// </summary>
        protected override Property SetValue(Element element, string propName, string propValue, Element template) {
            // Find the entity that should keep value of this property
            Entity src = ModelSearchHelper.GetEntity(element);
            Entity constraint = ModelSearchHelper.FindFirstChildEntityByMetaclass(src, "Constraint");

            if (null == constraint) {
                constraint = src.createChildEntity("Constraint", null);
                constraint.setPropertyValue("$name", "guard");
            }

            return constraint.setPropertyValue("$body", propValue);
        }
    }
}
