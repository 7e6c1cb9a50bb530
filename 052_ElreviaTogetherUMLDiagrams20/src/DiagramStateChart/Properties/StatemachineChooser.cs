/*
 * Single-element chooser in which only "StateMachine" can be picked. Project,
 * "rc:design:Namespace20" and "Category_Diagram" are visible but not selectable. Both sets are
 * built once in the static constructor and shared by every instance, and the base editor supplies
 * the roots.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Property editor for choosing a statemachine.
    /// </summary>
    internal class StatemachineChooser : ChooseSingleElementEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        static StatemachineChooser() {
            visibleRegClasses = new Hashset();
            visibleRegClasses.AddRange(new string[] {
                "Project", 
                "rc:design:Namespace20",
                    "StateMachine",
                         "Category_Diagram"
                             });

            // Only state machines are selectable, so a container shown in the tree cannot be
            // chosen.
            selectableRegClasses = new Hashset();
            selectableRegClasses.AddRange(new string[] { "StateMachine" });
        }

        public StatemachineChooser(Element element)
            : base("$property.statechart20.statemachine_chooser", element, 
            "property.editor.statemachine.title", 
            "Help.Topic.StatemachineChooserDialog") {
        }

        override protected Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        override protected Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }
    }
}
