/*
 * Chooser for the target of an interaction's "SD20_Interaction_LinkToSpecification" link. The
 * visible and selectable sets are both the getLinkDestinations result for "StateMachine" and that
 * link metaclass. They are built once statically and shared by all instances. The roots offered
 * are the visible children of the element that the edited element points to through
 * "SD20_Interaction_LinkToContext".
 */
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Custom editor for choosing specification of a statemachine.
    /// </summary>
    internal class StateMachineSpecificationEditor : ChooseLinkDestinationEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        static StateMachineSpecificationEditor() {
            visibleRegClasses = new Hashset();
            selectableRegClasses = new Hashset();

            string[] elements = getLinkDestinations("StateMachine", "SD20_Interaction_LinkToSpecification");

            visibleRegClasses.AddRange(elements);
            selectableRegClasses.AddRange(elements);
        }

        internal StateMachineSpecificationEditor(Element element)
            : base("$property.statechart20.statemachine_specification_editor", element, 
            "property.editor.statemachine_specification.title", 
            "Help.Topic.StateMachineSpecificationDialog", "SD20_Interaction_LinkToSpecification") {
        }

        override protected ICollection getRoots() {
            Hashset res = new Hashset();
            
            // Roots are listed only when there is exactly one context link. With none or with
            // several, the result is empty.
            Entity[] dmLinksToScenarios = PerformerUtils.FindChildLinks(EditedElement, "SD20_Interaction_LinkToContext");
            if (1 == dmLinksToScenarios.Length) {
                Entity statechart = dmLinksToScenarios[0].Destination as Entity;
                EntityEnumeration children = statechart.childEntities();
                while (children.hasMoreElements()) {
                    Entity child = children.next();
                    // Only children that pass IsElementVisible are added as roots.
                    if (IsElementVisible(child)) {
                        res.Add(child);
                    }
                }
            }

            return res;
        }

        override protected Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        override protected Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }
    }
}
