/*
 * Supplies the base class reference for the variant error family: EVariantInvalidOpError,
 * EVariantInvalidArgError, EVariantInvalidVarTypeError and EVariantTypeCastError all build their
 * ClassType on this one and point their parent link at afu. It stores EVariantError's type handle
 * and offers three virtual factories matching the exception constructors. The static constructor
 * fills afu once, then forces EVariantError's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantError : Exception
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
            }
            static ClassType()
            {
                afu = new EVariantError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantError).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new EVariantError();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantError(message);
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantError(message, innerException);
                return result;
            }
        }
    }
}
