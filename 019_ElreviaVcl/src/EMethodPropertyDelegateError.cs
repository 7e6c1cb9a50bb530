/*
 * Gives EMethodPropertyDelegateError a nested class-reference object, dt, that can create the
 * exception without its type being named. The static constructor stores one dt in ado and then
 * runs EMethodPropertyDelegateError's static constructor if that has not run yet. Each dt keeps
 * the exception's type handle and links to EMethodPropertyError.dr.adm as its parent. The three
 * overridden factory overloads return a fresh exception built with no arguments, a message, or a
 * message plus an inner exception.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when trying to create a delegate for a method property.
    /// </summary>
    /// <remarks>
    /// The EMethodPropertyDelegateError exception is thrown when an error
    /// occurs trying to create a delegate for a method property.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EMethodPropertyDelegateError : EMethodPropertyError
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dt : EMethodPropertyError.dr
        {
            
            
            public dt()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EMethodPropertyDelegateError).TypeHandle;
                // This shares the same parent as EMethodNotFoundError and
                // EMethodPropertyAccessError, so all three references hang under the
                // EMethodPropertyError reference. Reading adm starts dr's static constructor first
                // if needed.
                this.FClassParent = EMethodPropertyError.dr.adm;
            }
            static dt()
            {
                EMethodPropertyDelegateError.dt.ado = new Elrevia.Vcl.EMethodPropertyDelegateError.dt();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EMethodPropertyDelegateError).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyDelegateError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyDelegateError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyDelegateError(message, innerException);
                return result;
            }
        }
    }
}
