/*
 * Gives EVariantInvalidNullOpError a class reference beside the invoke error's, both derived from
 * EVariantInvalidOpError.ClassType. Its overrides make each of the three factories, reached
 * through any base ClassType type, produce the null-operation error. The static constructor saves
 * the instance in afw and then runs EVariantInvalidNullOpError's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidNullOpError : EVariantInvalidOpError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantInvalidOpError.ClassType
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
                // Overwrites the afu parent set by the EVariantInvalidOpError.ClassType
                // constructor with afv, the instance for that direct parent, so the link names the
                // nearest base.
                FClassParent = EVariantInvalidOpError.ClassType.afv;
            }
            static ClassType()
            {
                afw = new EVariantInvalidNullOpError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidNullOpError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantInvalidNullOpError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantInvalidNullOpError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantInvalidNullOpError(message, innerException);
                return result;
            }
        }
    }
}
