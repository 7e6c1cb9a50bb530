/*
 * Provides EInvalidArgument, an ArithmeticException, with a class-reference object. ClassType
 * derives straight from ClassReference, so it sets no parent link, and its three factories are
 * virtual rather than overrides. The static constructor keeps the single instance in afl, then
 * triggers EInvalidArgument's type initializer. Each factory returns a fresh exception as object,
 * built through the matching constructor.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    #region Exceptions
    [TUnitName("Elrevia.Vcl.Math")]
    public partial class EInvalidArgument : ArithmeticException
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(EInvalidArgument).TypeHandle;
            }
            static ClassType()
            {
                afl = new EInvalidArgument.ClassType();
                // Runs after afl is assigned, so the outer initializer sees afl filled.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidArgument).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new EInvalidArgument();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object result = new EInvalidArgument(message);
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EInvalidArgument(message, innerException);
                return result;
            }
        }
    }
    #endregion
}
