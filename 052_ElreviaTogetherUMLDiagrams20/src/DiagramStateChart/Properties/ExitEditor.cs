/*
 * Supplies the choices for an exit-point chooser. One static pair of element-kind sets, which
 * kinds may be shown and which may be picked, is built once and shared by every instance. A
 * per-edit set of root elements is taken from the state machine that the edited element's parent
 * links to. The overrides below hand these sets to the ChooseLinkDestinationsEditor base.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties{//class ExitEditor
    using System;
    using System.Collections;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
    using Elrevia.Together.UMLDiagrams1x.Common.Utils;

    internal class ExitEditor : ChooseLinkDestinationsEditor {
        #region Static data
        private static Hashset visibleRegClasses;
        private static Hashset selectableRegClasses;
        /// <summary>
        /// Both sets are filled from the same destination array, so every kind that can be shown
        /// can also be selected. The static constructor runs once, before the type is first used.
        /// </summary>
        static ExitEditor() {
            visibleRegClasses = new Hashset();
            selectableRegClasses = new Hashset();
            String[] exitPoints = getLinkDestinations("rc:cpreference:exitPoint", "exit");
            selectableRegClasses.AddRange(exitPoints);
            visibleRegClasses.AddRange(exitPoints);
        }//static constructor 

        #endregion

        #region Construction
        public ExitEditor(Element element) : base("$property.statechart20.exit_editor", element, "property.editor.exit.title", "Help.Topic.ExitChooserDialog", "exit") {
        }//constructor
        #endregion

        #region ChooseLinkDestinationsEditor overrides
        protected override Hashset getVisibleRegClasses() {
            return ExitEditor.visibleRegClasses;
        }
        protected override Hashset getSelectableRegClasses() {
            return ExitEditor.selectableRegClasses;
        }
        /// <summary>
        /// Returns an empty set unless the edited element's parent has a child link named
        /// submachine whose destination is an Entity. Otherwise it keeps only the direct children
        /// of that destination that IsElementVisible accepts. Deeper descendants are not walked
        /// here.
        /// </summary>
        protected override ICollection getRoots() {
            Hashset roots = new Hashset();
            Element element = (Element)this.EditedElement;
            Entity parent = element.getParent();
            Entity submachineLink = PerformerUtils.FindChildLink(parent, "submachine");
            if (submachineLink != null) {
                Entity composite = ((Link)submachineLink).Destination as Entity;
                if (composite != null) {
                    Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration children = ((Container)composite).childEntities(); 
                    while (children.hasMoreElements()) {
                        Entity child = children.next();
                        if (IsElementVisible((Element)child)) {
                            roots.Add(child);
                        }//if
                    }//while
                }//if
            }//if
            return roots;
        }
        #endregion
    }//class ExitEditor
}//namespace
