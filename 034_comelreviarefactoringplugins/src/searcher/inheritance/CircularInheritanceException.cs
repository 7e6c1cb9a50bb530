/*
 * Signals an inheritance cycle found by the control stack; it is a RefactoringException, so the
 * searchers' RefactoringException declarations cover it.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class CircularInheritanceException : RefactoringException
    {
        /// <summary>
        /// Without a message, the text is loaded from the localized default-message key.
        /// </summary>
        public CircularInheritanceException()
            : base(I18n.getInstance().loadString("CircularInheritance.exception.default.message"), true)
        {
        }

        public CircularInheritanceException(string message)
            : base(message, true)
        {
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
