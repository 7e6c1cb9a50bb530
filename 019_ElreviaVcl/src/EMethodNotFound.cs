/*
 * Declares an exception type deriving from EFilerError with no extra members; its constructors
 * pass the message and inner exception unchanged to the base.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Classes")]
    public class EMethodNotFound : EFilerError
    {
        /// <summary>
        /// Ensures the Classes unit's type initializer runs before this exception type is first
        /// used.
        /// </summary>
        static EMethodNotFound()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        public EMethodNotFound() : base()
        {
        }

        public EMethodNotFound(string message) : base(message)
        {
        }

        public EMethodNotFound(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
