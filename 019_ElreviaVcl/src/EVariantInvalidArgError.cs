/*
 * Adds the class reference for EVariantInvalidArgError under EVariantError's. Its ClassType
 * overrides the three factories, so code holding it as an EVariantError.ClassType creates the
 * argument error instead. The static constructor keeps the instance in afy and then runs
 * EVariantInvalidArgError's type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidArgError : EVariantError
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : EVariantError.ClassType
        {
            
            public ClassType()
            {
                // Replaces the handle that the EVariantError.ClassType constructor, which runs
                // first, has just set.
                FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
                // Points at EVariantError's instance in afu, matching the declared base class.
                FClassParent = EVariantError.ClassType.afu;
            }
            static ClassType()
            {
                afy = new EVariantInvalidArgError.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidArgError).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307()
            {
                object result = new EVariantInvalidArgError();
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message)
            {
                object result = new EVariantInvalidArgError(message);
                return result;
            }
            public override object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EVariantInvalidArgError(message, innerException);
                return result;
            }
        }
    }
}
