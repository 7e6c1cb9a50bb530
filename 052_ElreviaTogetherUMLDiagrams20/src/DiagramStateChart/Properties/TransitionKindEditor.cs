/*
 * Combo box editor for a transition's kind with three fixed choices: external, internal and local.
 * Text resources are looked up through the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Custom combo box editor for Kind property of a transition element.
    /// </summary>
    class TransitionKindEditor : ComboBoxEditor {
        public TransitionKindEditor()
            : base("$property.statechart20.transition_kind_editor", true) {
        }

        /// <summary>
        /// Each row holds a kind value and its resource key, and the keys must be written exactly
        /// as the resource entries are.
        /// </summary>
        protected override string[,] GetData() {
            return new string[,] {
              { "external", "transtition.kind.external" },
              { "internal", "transtition.kind.internal"},
              { "local", "transtition.kind.local" },
                           };
        }

        protected override IResProvider GetResourceProvider() {
            return ResManager.CallerResourceProvider();
        }
    }
}
