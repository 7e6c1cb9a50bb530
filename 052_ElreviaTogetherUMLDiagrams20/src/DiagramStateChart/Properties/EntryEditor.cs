/*
 * Chooser for the entry of an entry point reference. The visible and selectable registration
 * classes are the same set: the results of getLinkDestinations for "rc:cpreference:entryPoint" and
 * the "entry" link. They are built once in the static constructor and shared by every instance.
 * The roots offered come from the state machine that the edited element's parent links to through
 * "submachine".
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using System.Collections;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties {
    /// <summary>
    /// Custom editor for choosing entry of entry point.
    /// </summary>
    internal class EntryEditor : ChooseLinkDestinationsEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        /// <summary>
        /// Both sets get the same elements, so anything shown can also be picked.
        /// </summary>
        static EntryEditor() {
            visibleRegClasses = new Hashset();
            selectableRegClasses = new Hashset();

            string[] elements = getLinkDestinations("rc:cpreference:entryPoint", "entry");

            selectableRegClasses.AddRange(elements);
            visibleRegClasses.AddRange(elements);
        }

        public EntryEditor(Element element)
            :base("$property.statechart20.entry_editor", element, "property.editor.entry.title",
             "Help.Topic.EntryChooserDialog", "entry") {
        }

        override protected Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        override protected Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }

        /// <summary>
        /// Returns an empty set when the parent has no "submachine" link or the link's destination
        /// is not an Entity. Otherwise it returns the children of that state machine that pass
        /// IsElementVisible.
        /// </summary>
        override protected ICollection getRoots() {
            Hashset res = new Hashset();

            Entity region = EditedElement.getParent();
            Entity submachineLink = PerformerUtils.FindChildLink(region, "submachine");
            if (null != submachineLink) {
                Entity submachineStatemachine = submachineLink.Destination as Entity;
                if (null != submachineStatemachine) {
                    EntityEnumeration children = submachineStatemachine.childEntities();
                    while (children.hasMoreElements()) {
                        Entity child = children.next();
                        if (IsElementVisible(child)) {
                            res.Add(child);
                        }
                    }                    
                }
            }

            return res;
        }

    }
}
