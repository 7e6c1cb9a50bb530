/*
 * Gives the EEnumerationError exception a nested class-reference object, dn, through which code
 * can create the exception without naming its type. The static constructor stores one shared dn in
 * adj and then makes sure EEnumerationError's own static constructor has run. Each dn records the
 * exception's type handle and takes EPropertyError.dk.adg as its parent. Its three overridden
 * factory overloads each return a new EEnumerationError, built with no arguments, with a message,
 * or with a message and an inner exception.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when trying to work with a non-existing enumeration
    /// value.
    /// </summary>
    /// <remarks>
    /// The EEnumerationError exception is thrown when an enumeration value is
    /// used that doesn't exist in the specified type. 
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EEnumerationError : EPropertyError
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dn : EPropertyError.dk
        {
            
            
            public dn()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EEnumerationError).TypeHandle;
                // FClassParent points at the EPropertyError reference, which matches the base
                // class that EEnumerationError derives from.
                this.FClassParent = EPropertyError.dk.adg;
            }
            static dn()
            {
                EEnumerationError.dn.adj = new Elrevia.Vcl.EEnumerationError.dn();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EEnumerationError).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EEnumerationError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EEnumerationError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EEnumerationError(message, innerException);
                return result;
            }
        }
    }
}
