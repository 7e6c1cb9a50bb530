/*
 * Gives EMethodPropertyAccessError a nested class-reference object, ds, so callers can create the
 * exception through a reference instead of through its type name. Its static constructor keeps a
 * shared ds in adn and then runs EMethodPropertyAccessError's static constructor if that has not
 * run yet. Each ds holds the exception's type handle and names EMethodPropertyError.dr.adm as its
 * parent. Three factory overrides return a new exception built with no arguments, with a message,
 * or with a message and an inner exception.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Exception thrown when trying to re-assign a method property.
    /// </summary>
    /// <remarks>
    /// The EMethodPropertyAccessError is thrown when trying to re-assign a
    /// method property.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.TypInfo")]
    public partial class EMethodPropertyAccessError : EMethodPropertyError
    {
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ds : EMethodPropertyError.dr
        {
            
            
            public ds()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.EMethodPropertyAccessError).TypeHandle;
                // The parent is the shared EMethodPropertyError reference, which is the same base
                // as the class declaration above. Reading adm first runs dr's static constructor
                // if needed.
                this.FClassParent = EMethodPropertyError.dr.adm;
            }
            static ds()
            {
                EMethodPropertyAccessError.ds.adn = new Elrevia.Vcl.EMethodPropertyAccessError.ds();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EMethodPropertyAccessError).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyAccessError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyAccessError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result;
                result = new Elrevia.Vcl.EMethodPropertyAccessError(message, innerException);
                return result;
            }
        }
    }
}
