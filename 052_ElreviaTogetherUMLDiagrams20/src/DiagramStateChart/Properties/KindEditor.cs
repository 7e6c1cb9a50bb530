/*
 * Combo box editor for a pseudostate's kind that offers eight fixed choices, from entryPoint to
 * join. Its text resources come from the resource provider of the caller.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Custom combo box editor for Kind property of pseudostates.
    /// </summary>
    class KindEditor : ComboBoxEditor {
        public KindEditor()
            : base("$property.statechart20.kind_editor", true) {
        }

        /// <summary>
        /// Each row holds a kind name and a matching resource key with the "kind_" prefix.
        /// </summary>
        protected override string[,] GetData() {
            return new string[,] {
              { "entryPoint", "kind_entryPoint" },
              { "exitPoint", "kind_exitPoint"},
              { "initial", "kind_initial" },
              { "terminate", "kind_terminate" },
              { "shallowHistory", "kind_shallowHistory" },
              { "deepHistory", "kind_deepHistory" },
              { "fork", "kind_fork" },
              { "join", "kind_join" }
                      };
        }

        /// <summary>
        /// Resource keys are looked up through the provider of the calling assembly.
        /// </summary>
        protected override IResProvider GetResourceProvider() {
            return ResManager.CallerResourceProvider();
        }
    }
}
