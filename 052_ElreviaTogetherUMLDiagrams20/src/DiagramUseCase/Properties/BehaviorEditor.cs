/*
 * Configures a single-element chooser for a use case's behaviour: elements whose registration
 * class is in the visible set are shown, and only activities and SD20_Interaction elements may be
 * picked.
 */
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties {
    class BehaviorEditor : ChooseSingleElementEditor {
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;

        /// <summary>
        /// Both sets are built once per process and shared by every editor instance; every
        /// selectable class is also in the visible set.
        /// </summary>
        static BehaviorEditor() {
            visibleRegClasses = new Hashset();
            selectableRegClasses = new Hashset();

            visibleRegClasses.AddRange(new string[] {
                "Project",
                "rc:design:Namespace20",
                "Activity20",
                "SD20_Interaction",
                "Category_Diagram"
            });

            selectableRegClasses.AddRange(new string[] { "Activity20", "SD20_Interaction" });  
        }

        /// <summary>
        /// Passes the editor id, the edited element, the dialog title key and a help topic key to
        /// the base chooser.
        /// </summary>
        public BehaviorEditor(Element element) : base("$property.editor.usecase20.behavior_editor", 
                                            element, 
                                            "property.editor.behaviordlg.title", 
                                            "Help.Topic.BehaviorDialog") {
        }

        protected override Hashset getVisibleRegClasses() {
            return visibleRegClasses;
        }

        protected override Hashset getSelectableRegClasses() {
            return selectableRegClasses;
        }
    }
}
