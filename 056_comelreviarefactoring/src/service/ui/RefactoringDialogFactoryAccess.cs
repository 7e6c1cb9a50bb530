/*
 * Process-wide holder for the refactoring dialog factory. The host installs a factory with
 * setFactory, and any code reads it with getFactory. Nothing more is kept here.
 */
using com.elrevia.refactoring.service.ui;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.ui
{
    public abstract class RefactoringDialogFactoryAccess
    {
        /// <summary>
        /// Static, so every caller shares it. getFactory returns null until setFactory has run, and
        /// a later setFactory call replaces the factory for everyone.
        /// </summary>
        private static RefactoringDialogFactory dialogFactory;

        public static RefactoringDialogFactory getFactory()
        {
            return RefactoringDialogFactoryAccess.dialogFactory;
        }

        public static void setFactory(RefactoringDialogFactory factory)
        {
            RefactoringDialogFactoryAccess.dialogFactory = factory;
        }

        public RefactoringDialogFactoryAccess()
        {
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString((object)this);
        }
    }
}
