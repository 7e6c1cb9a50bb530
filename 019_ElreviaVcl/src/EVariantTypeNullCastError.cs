/*
 * Builds the class reference for EVariantTypeNullCastError, the deepest in this chain:
 * EVariantError.ClassType, then EVariantTypeCastError.ClassType, then this one. The static
 * constructor stores the instance in agb and forces the exception's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantTypeNullCastError : EVariantTypeCastError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantTypeCastError.ClassType
        {
            
            public ClassType()
            {
                // By now two base constructors have set the handle, first for EVariantError and
                // then for EVariantTypeCastError, and this is the value left.
                FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
                // Replaces the afu link set by the type-cast constructor with aga, the type-cast
                // instance.
                FClassParent = EVariantTypeCastError.ClassType.aga;
            }
            static ClassType()
            {
                agb = new EVariantTypeNullCastError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeNullCastError).TypeHandle);
            }
            /// <summary>
            /// Each overload creates the null-cast error, overriding the type-cast factories of the
            /// same name.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantTypeNullCastError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantTypeNullCastError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantTypeNullCastError(message, innerException);
                return result;
            }
        }
    }
}
