/*
 * Provides the class reference for EVariantTypeCastError under EVariantError's.
 * EVariantTypeNullCastError's reference builds on this one and links to its instance in aga. The
 * factories override EVariantError's with versions that create the type-cast error. The static
 * constructor assigns aga, then forces EVariantTypeCastError's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantTypeCastError : EVariantError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantError.ClassType
        {
            
            public ClassType()
            {
                // The base constructor first sets EVariantError's handle, and this line gives the
                // final one.
                FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
                // Parent link to afu; the null-cast constructor later replaces it in its own
                // instances.
                FClassParent = EVariantError.ClassType.afu;
            }
            static ClassType()
            {
                aga = new EVariantTypeCastError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantTypeCastError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantTypeCastError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantTypeCastError(message, innerException);
                return result;
            }
        }
    }
}
