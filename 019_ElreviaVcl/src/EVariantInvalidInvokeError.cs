/*
 * Provides the class reference for EVariantInvalidInvokeError, one level under
 * EVariantInvalidOpError and two under EVariantError. The overriding factories create the invoke
 * error whichever base ClassType type the caller holds it as. The static constructor stores the
 * instance in afx before forcing the exception's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidInvokeError : EVariantInvalidOpError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantInvalidOpError.ClassType
        {
            
            public ClassType()
            {
                // Constructors run base first: EVariantError.ClassType sets its handle, then
                // EVariantInvalidOpError.ClassType sets its own handle plus a parent of afu, and
                // only these two lines leave the final values.
                FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
                FClassParent = EVariantInvalidOpError.ClassType.afv;
            }
            static ClassType()
            {
                afx = new EVariantInvalidInvokeError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidInvokeError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantInvalidInvokeError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantInvalidInvokeError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantInvalidInvokeError(message, innerException);
                return result;
            }
        }
    }
}
