/*
 * Supplies the class reference for EVariantInvalidOpError, a middle level: it derives from
 * EVariantError.ClassType and is itself the base for the invoke and null-operation references,
 * which link to its instance in afv. Its factories override EVariantError's and are overridden
 * again in those two. The static constructor sets afv, then forces EVariantInvalidOpError's type
 * initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidOpError : EVariantError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantError.ClassType
        {
            
            public ClassType()
            {
                // Runs after EVariantError.ClassType's constructor and replaces its handle with
                // this type's.
                FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
                FClassParent = EVariantError.ClassType.afu;
            }
            static ClassType()
            {
                afv = new EVariantInvalidOpError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidOpError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantInvalidOpError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantInvalidOpError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantInvalidOpError(message, innerException);
                return result;
            }
        }
    }
}
