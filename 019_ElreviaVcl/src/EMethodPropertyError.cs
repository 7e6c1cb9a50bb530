/*
 * Gives EMethodPropertyError a nested class-reference object, dr, that creates the exception
 * through overridden factory overloads. The overloads take no arguments, a message, or a message
 * and an inner exception. The static constructor keeps one shared dr in adm and then runs
 * EMethodPropertyError's static constructor if it has not yet run. Each dr records the exception's
 * type handle and takes EPropertyError.dk.adg as its parent.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when attempting method property access but an error is
    /// encountered.
    /// </summary>
    /// <remarks>
    /// The EMethodPropertyError exception is thrown when attempting to access
    /// a method property encounters an error. Derivitives include
    /// EMethodPropertyAccessError and EMethodPropertyDelegateError.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EMethodPropertyError : EPropertyError
    {
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class dr : EPropertyError.dk
        {
            
            
            public dr()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EMethodPropertyError).TypeHandle;
                this.FClassParent = EPropertyError.dk.adg;
            }
            static dr()
            {
                // adm is read as FClassParent by the references for EMethodNotFoundError,
                // EMethodPropertyAccessError and EMethodPropertyDelegateError. Their first read
                // runs this constructor, so adm is assigned before they store it.
                EMethodPropertyError.dr.adm = new Elrevia.Vcl.EMethodPropertyError.dr();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EMethodPropertyError).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyError(message, innerException);
                return result;
            }
        }
    }
}
