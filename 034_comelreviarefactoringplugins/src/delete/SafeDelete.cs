/*
 * Offers the safe-delete refactoring as a menu action built from the current file and selection.
 * getAction builds DeleteParameters from the invocation context. It falls back to a dummy action
 * when there is no context, no element or a bad object, and adds a read-only message when the
 * target cannot be modified. The real action keeps the parameters and starts a new DeleteWorker
 * through the enclosing refactoring when it is performed.
 */
using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.delete
{
    public class SafeDelete : RefactoringBase
    {
        private String GetActionItemName()
        {
            return I18n.getInstance().loadString("safeDelete.menuitem.text");
        }

        public override IAction getAction(RefactoringInvocationContext context)
        {
            if (context == null) return getDummyAction(GetActionItemName());
            DeleteParameters parms;
            try
            {
                // The parameters are built right away, so a bad selection is detected when the
                // menu is built rather than when the action runs.
                parms = new DeleteParameters(context.getFile(), context.getSelectionStart(), context.getSelectionEnd());
                if (parms.getElementsToDelete() == null)
                    return getDummyAction(GetActionItemName());
                return new DeleteAction(this, GetActionItemName(), parms);
            }
            catch (DeleteParameters.BadObjectException badObj)
            {
                return getDummyAction(GetActionItemName());
            }
            catch (DeleteParameters.ReadOnlyObjectException readOnly)
            {
                // A read-only target gets a dummy action that also carries a message, unlike the
                // other fallbacks.
                return getDummyAction(GetActionItemName(), I18n.getInstance().loadString("comonErrors.readonly"));
            }
        }

        [JavaFlags(4)]
        public override String getWrongSelectionMessage()
        {
            return I18n.getInstance().loadString("safeDelete.selectionShould");
        }

        public override String getId()
        {
            return "SafeDelete";
        }

        [JavaFlags(32)]
        [Inner]
        public class DeleteAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SafeDelete __enclosing;

            private void InitBlock(SafeDelete enclosing)
            {
                __enclosing = enclosing;
            }

            [JavaFlags(16)]
            public readonly DeleteParameters info;
            [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
            public override void actionPerformed()
            {
                // Each time the action is performed, a fresh worker is created, so no search state
                // carries over between runs.
                __enclosing.run(new DeleteWorker(info));
            }

            public DeleteAction(SafeDelete enclosing, String text, DeleteParameters info)
                : base(text)
            {
                InitBlock(enclosing);
                this.info = info;
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
