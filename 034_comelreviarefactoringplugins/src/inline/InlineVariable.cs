/*
 * Offers an "inline variable" refactoring for a single selected variable. getAction checks that
 * exactly one object is selected, that it is a variable of an accepted kind, and that its file is
 * writable. If so, it returns an InlineAction. When the action is performed, it packs the
 * variable, the selection offsets and the file into InlineVariableParameters and runs an
 * InlineVariableWorker through the owning refactoring.
 */
using System.ComponentModel;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.elrevia.refactoring.@base;


namespace com.elrevia.refactoring.plugins.inline
{
    public class InlineVariable : RefactoringBase
    {
        public override IAction getAction(RefactoringInvocationContext context)
        {
            InlineVariable self = this;
            SciObject[] objects = RefactoringUtils.getSciObjectsFromContext(context);
            // Every condition must hold to get a working action; otherwise a dummy action with the
            // same menu text is returned.
            if ((objects.Length == 1) && objects[0] is SciVariable && self.isInlinable((SciElement) objects[0]) && !objects[0].getContainingFile().isReadOnly())
            {
                return new InlineAction(this, self.getMenuText(), objects, context);
            }
            else return getDummyAction(self.getMenuText());
        }

        private bool isInlinable(SciElement sciElem)
        {
            // Kind 28 is accepted for any language, while kinds 23 and 19 are accepted only when
            // the element's language is exactly "delphi".
            switch (sciElem.getKind())
            {
                case 28:
                {
                    return true;
                }
                case 23:
                case 19:
                {
                    return com.ms.vjsharp.lang.StringImpl.equals((sciElem).getLanguage(), "delphi");
                }
            }
            return false;
        }

        private string getMenuText()
        {
            return I18n.getInstance().loadString("InlineVariable.menuitem.text");
        }

        [JavaFlags(4)]
        public override string getWrongSelectionMessage()
        {
            return I18n.getInstance().loadString("InlineVariable.selectionShould");
        }

        public override string getId()
        {
            return "InlineVariable";
        }

        [JavaFlags(32)]
        [InnerAttribute]
        public class InlineAction : AbstractRefactoring.ActionBase
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private InlineVariable owner;

            [JavaFlags(16)]
            public readonly RefactoringInvocationContext context;
            [JavaFlags(16)]
            public readonly SciObject[] objects;

            [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
            public override void actionPerformed()
            {
                // Only the first selected object is used, which getAction guaranteed is the sole
                // object and a SciVariable. The selection bounds and file are read from the
                // context at the moment the action runs.
                this.owner.run(new InlineVariableWorker(new InlineVariableParameters((SciVariable)this.objects[0], this.context.getSelectionStart(), this.context.getSelectionEnd(), this.context.getFile())));
            }

            public InlineAction(InlineVariable owner, string text, SciObject[] objects, RefactoringInvocationContext context)
                : base(text)
            {
                this.owner = owner;
                {
                    if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
                this.objects = objects;
                this.context = context;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override object MemberwiseClone()
            {
                InlineAction jlo = (InlineAction)base.MemberwiseClone();
                return (object)jlo;
            }

        }

    }

}
