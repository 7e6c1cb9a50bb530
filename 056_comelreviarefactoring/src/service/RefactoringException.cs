/*
 * Exception raised by refactoring steps. It carries a flag that tells a handler whether the
 * failure should be reported; doesNeedReport returns that flag.
 */
using com.elrevia.refactoring.service;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.elrevia.refactoring.service
{
    public class RefactoringException : java.lang.Exception
    {
        private bool _report;

        /// <summary>
        /// The one-argument form sets the report flag to true, so only a caller that passes false
        /// explicitly suppresses reporting.
        /// </summary>
        public RefactoringException(string message)
            : this(message, true)
        {
        }

        public RefactoringException(string message, bool report)
            : base(message)
        {
            _report = report;
        }

        public virtual bool doesNeedReport()
        {
            return _report;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }
    }
}
