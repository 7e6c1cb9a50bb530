/*
 * Declares an exception type deriving from EFileStreamError that adds no members; each constructor
 * passes its message and inner exception straight to the base.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public class EFCreateError : EFileStreamError
    {
        /// <summary>
        /// Ensures the Classes unit's type initializer has run before this exception type is first
        /// used.
        /// </summary>
        static EFCreateError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        public EFCreateError() : base()
        {
        }

        public EFCreateError(string message) : base(message)
        {
        }

        public EFCreateError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
