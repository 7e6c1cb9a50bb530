using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Base of the file stream errors; catching this type also catches EFCreateError and
    /// EFOpenError, which derive from it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class EFileStreamError : EStreamError
    {
        static EFileStreamError()
        {
            // Forces the Elrevia.Vcl.Units.Classes static constructor to run first, so that unit
            // is initialised before any instance exists.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        public EFileStreamError() : base()
        {
        }

        public EFileStreamError(string message) : base(message)
        {
        }

        public EFileStreamError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
