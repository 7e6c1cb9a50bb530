/*
 * Adds a class reference for EVariantInvalidVarTypeError directly under EVariantError's. Its three
 * overriding factories mean that a caller holding an EVariantError.ClassType that refers to this
 * instance builds the var-type error. The static constructor keeps the instance in afz before
 * running the exception's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidVarTypeError : EVariantError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantError.ClassType
        {
            
            public ClassType()
            {
                // Overrides the EVariantError handle that the base constructor stored a moment
                // before.
                FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
                // Links upward to afu, the EVariantError instance, matching the declared base
                // class.
                FClassParent = EVariantError.ClassType.afu;
            }
            static ClassType()
            {
                afz = new EVariantInvalidVarTypeError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidVarTypeError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantInvalidVarTypeError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantInvalidVarTypeError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantInvalidVarTypeError(message, innerException);
                return result;
            }
        }
    }
}
