/*
 * Offers the extract-method refactoring as a menu action. getAction checks only that a context
 * with a file exists, falling back to a dummy action otherwise. It keeps the whole context in the
 * action. The action reads the file and selection from that context only when it is performed,
 * builds ExtractMethodParameters from them, and runs a new ExtractMethodWorker through the
 * enclosing refactoring.
 */
using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.extractMethod
{
    public class ExtractMethod : RefactoringBase
    {
        private String GetActionItemName()
        {
            return I18n.getInstance().loadString("ExtractMethod.menuitem.text");
        }

        public override IAction getAction(RefactoringInvocationContext context)
        {
            // Unlike safe delete, the selection is not checked here; any context with a file gets
            // a real action.
            if (context == null || context.getFile() == null)
                return getDummyAction(GetActionItemName());
            return new ExtractMethodAction(this, GetActionItemName(), context);
        }

        [JavaFlags(4)]
        public override String getWrongSelectionMessage()
        {
            return I18n.getInstance().loadString("ExtractMethod.selectionShould");
        }

        public override String getId()
        {
            return "ExtractMethod";
        }

        [JavaFlags(32)]
        [Inner]
        public class ExtractMethodAction : com.elrevia.refactoring.@base.AbstractRefactoring.ActionBase
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ExtractMethod __enclosing;

            private void InitBlock(ExtractMethod enclosing)
            {
                __enclosing = enclosing;
            }

            [JavaFlags(16)]
            public readonly RefactoringInvocationContext param;
            [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
            public override void actionPerformed()
            {
                // The selection offsets are read from the stored context at this point, so a new
                // parameters object and worker are built on every run.
                __enclosing.run(new ExtractMethodWorker(new ExtractMethodParameters(param.getFile(), param.getSelectionStart(), param.getSelectionEnd())));
            }

            public ExtractMethodAction(ExtractMethod enclosing, String text, RefactoringInvocationContext param)
                : base(text)
            {
                InitBlock(enclosing);
                this.param = param;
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
