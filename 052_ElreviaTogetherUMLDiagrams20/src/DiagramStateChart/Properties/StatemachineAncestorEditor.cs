/*
 * Chooser for the targets of a state machine's "Generalization20" links. The selectable set is the
 * getLinkDestinations result for "StateMachine" and that link. The visible set holds the same
 * classes plus Project, "rc:design:Namespace20" and "Category_Diagram". Those containers can
 * appear in the chooser but cannot be picked. Roots come from the base editor.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Custom editor for choosing ancestor of a statemachine.
    /// </summary>
    internal class StatemachineAncestorEditor : ChooseLinkDestinationsEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        static StatemachineAncestorEditor() {
            visibleRegClasses = new Hashset();
            selectableRegClasses = new Hashset();

            string[] elements = getLinkDestinations("StateMachine", "Generalization20");

            selectableRegClasses.AddRange(elements);
            visibleRegClasses.AddRange(elements);

            // These are added only to the visible set, not to the selectable one.
            visibleRegClasses.AddRange(new string[] {
                "Project", 
                "rc:design:Namespace20", 
                    "Category_Diagram"
                        });
        }

        public StatemachineAncestorEditor(Element element)
            : base("$property.statechart20.statemachine_ancestor_editor", element, 
                   "property.editor.statemachine.title", 
                   "Help.Topic.StatemachineChooserDialog", "Generalization20") {
        }

        override protected Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        override protected Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }
    }
}
