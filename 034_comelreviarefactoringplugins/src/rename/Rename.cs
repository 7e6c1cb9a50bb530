/*
 * Picks a rename worker for the single element selected in the invocation context and wraps it in
 * a menu action. The element's kind chooses among namespace, class-like, variable, operation and
 * member workers. Any other case yields a dummy action with the default menu text. Performing the
 * action passes the worker to this refactoring's run method.
 */
namespace com.elrevia.refactoring.plugins.rename {
    using System;
    using com.elrevia.refactoring.@base;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.plugins.@base;
    using com.elrevia.refactoring.service;
    using com.elrevia.refactoring.api;
    using com.elrevia.tg.sci;
    public class Rename : RefactoringBase {
        /// <summary>
        /// Kind values compared with element.getKind() in getAction; a kind not listed here gets no
        /// worker.
        /// </summary>
        private const int KIND_NAMESPACE = 21;
        private const int KIND_ENUM = 1;
        private const int KIND_CS_ENUM = 27;
        private const int KIND_CLASS = 3;
        private const int KIND_STRUCT = 4;
        private const int KIND_INTERFACE = 2;
        private const int KIND_DELEGATE = 5;
        private const int KIND_VARIABLE = 28;
        private const int KIND_PARAMETER = 23;
        private const int KIND_OPERATION = 20;
        private const int KIND_FIELD = 19;
        private const int KIND_METHOD = 6;
        private const int KIND_PROPERTY = 15;
        public override IAction getAction(RefactoringInvocationContext context) {
            SciObject[] objects = RefactoringUtils
                .getSciObjectsFromContext(context);
            // An empty selection gives a dummy action with the default text.
            if (objects.Length == 0)
                return getDummyAction(getDefaultMenuText());
            RenameWorkerBase worker = null;
            bool enabled = false;
            SciObject selected;
            SciElement element;
            int kind; RenameWorkerBase actionWorker; String text;
            // Only a single selection is handled; with two or more objects, worker stays null and
            // a dummy action is returned.
            if (objects.Length == 1) {
                selected = objects[0];
                if (selected is SciElement ||
                    selected is SciNamespaceDeclaration) {
                    // A namespace declaration is renamed through the namespace it declares.
                    element = !(selected is SciNamespaceDeclaration) ?
                        (SciElement)objects[0] :
                        ((SciNamespaceDeclaration)selected).getNamespace();
                    // A deleted element still gets a worker, but the action is built with enabled
                    // set to false.
                    enabled = !element.isDeleted();
                    // Read-only elements are refused with the read-only message, except local
                    // variables and catch parameters, which still get a worker.
                    if (!SciTools.isLocalVariable(element) &&
                        !SciTools.isCatchParameter(element) &&
                        element.isReadOnly())
                        return getDummyAction(getDefaultMenuText(),
                            I18n.getInstance().loadString("comonErrors.readonly"));
                    kind = element.getKind();
                    switch (kind) {
                        case KIND_NAMESPACE:
                            worker = new RenameNamespaceWorker(
                                new RenameParameters(element));
                            break;
                        case KIND_ENUM:
                        case KIND_CS_ENUM:
                        case KIND_CLASS:
                        case KIND_STRUCT:
                        case KIND_INTERFACE:
                        case KIND_DELEGATE:
                            // Class-like kinds get their worker from RenameClassWorker.Create
                            // rather than from a constructor.
                            worker = RenameClassWorker.Create(
                                new RenameParameters(element));
                            break;
                        case KIND_VARIABLE:
                        case KIND_PARAMETER:
                            worker = new RenameVariableWorker(
                                new RenameParameters(element));
                            break;
                        case KIND_OPERATION:
                            worker = new RenameOperationWorker(
                                new RenameOperationParameters(
                                    (SciOperation)element));
                            break;
                        case KIND_FIELD:
                        case KIND_METHOD:
                        case KIND_PROPERTY:
                            worker = new RenameMemberWorker(
                                new RenameMemberParameters(
                                    (SciMember)element));
                            break;
                    }
                }
            }
            if (worker == null)
                return getDummyAction(getDefaultMenuText());
            else {
                actionWorker = worker;
                // The menu text comes from the chosen worker, not from the default text.
                text = worker.getMenuitemText();
                return new RenameAction(this, text, enabled, actionWorker);
            }
        }
        /// <summary>
        /// Menu action bound to one worker; performing it calls owner.run with that worker.
        /// </summary>
        public class RenameAction : AbstractRefactoring.ActionBase {
            private Rename owner; public readonly RenameWorkerBase worker;
            public override void actionPerformed() {
                owner.run(worker);
            }
            public RenameAction(Rename owner, String text, bool enabled, RenameWorkerBase worker) :
                base(text, enabled) {
                this.owner = owner;
                this.worker = worker;
            }
        }
        private String getDefaultMenuText() {
            return I18n.getInstance().loadString("Rename.menuitem.text");
        }
        public override String getWrongSelectionMessage() {
            return I18n.getInstance().loadString("Rename.selectionShould");
        }
        public override String getId() {
            return "Rename";
        }
        public Rename() {}
    }
}
