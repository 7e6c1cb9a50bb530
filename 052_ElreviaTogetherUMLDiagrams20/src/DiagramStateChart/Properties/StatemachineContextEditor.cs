/*
 * Single-element chooser for a state machine's context. The selectable set is
 * Types20.COMMON_CLASSIFIER. The visible set holds the same classifiers plus Project,
 * "rc:design:Namespace20" and "Category_Diagram", which can be shown but not chosen. Both sets are
 * built once statically and shared by all instances.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Property editor for choosing a type of statemachine context.
    /// </summary>
    internal class StatemachineContextEditor : ChooseSingleElementEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        static StatemachineContextEditor() {
            visibleRegClasses = new Hashset();
            visibleRegClasses.AddRange(new string[] { "Project", "rc:design:Namespace20", "Category_Diagram" });
            // The classifiers are added to both sets, so each one that is visible can also be
            // picked.
            visibleRegClasses.AddRange(Types20.COMMON_CLASSIFIER);

            selectableRegClasses = new Hashset();
            selectableRegClasses.AddRange(Types20.COMMON_CLASSIFIER);
        }

        public StatemachineContextEditor(Element element)
            : base("$property.statechart20.statemachine_context_editor", element, 
                  "property.editor.statemachine_context.title", 
                  "Help.Topic.StatemachineContextChooserDialog") {
        }

        override protected Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        override protected Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }
    }
}
