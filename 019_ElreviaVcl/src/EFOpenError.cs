/*
 * Declares an exception type deriving from EFileStreamError that adds no state; all three
 * constructors forward their arguments unchanged to the matching base constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public class EFOpenError : EFileStreamError
    {
        /// <summary>
        /// Runs the Classes unit's type initializer ahead of any first use of this type.
        /// </summary>
        static EFOpenError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        public EFOpenError() : base()
        {
        }

        public EFOpenError(string message) : base(message)
        {
        }

        public EFOpenError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
