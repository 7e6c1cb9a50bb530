/*
 * Gives EMethodNotFoundError a nested class-reference object, du, that creates the exception on
 * demand. Its overridden factory overloads take no arguments, a message, or a message and an inner
 * exception. The static constructor keeps one shared du in adp and then runs
 * EMethodNotFoundError's static constructor if it has not run yet. Each du records the exception's
 * type handle and links to EMethodPropertyError.dr.adm as its parent.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when a method is not found with a matching name.
    /// </summary>
    /// <remarks>
    /// The EMethodNotFoundError exception is thrown when trying to locate a
    /// method with a matching name.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EMethodNotFoundError : EMethodPropertyError
    {
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class du : EMethodPropertyError.dr
        {
            
            
            public du()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EMethodNotFoundError).TypeHandle;
                // Reading dr.adm triggers dr's static constructor in EMethodPropertyError.cs if it
                // has not run yet, and that constructor assigns adm. The parent is therefore the
                // EMethodPropertyError reference, matching this exception's base class.
                this.FClassParent = EMethodPropertyError.dr.adm;
            }
            static du()
            {
                EMethodNotFoundError.du.adp = new Elrevia.Vcl.EMethodNotFoundError.du();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EMethodNotFoundError).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EMethodNotFoundError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EMethodNotFoundError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EMethodNotFoundError(message, innerException);
                return result;
            }
        }
    }
}
