/*
 * Declares the class reference for the invalid-invoke variant error, placed under the
 * invalid-operation reference rather than directly under the general variant error. Its chain runs
 * from invalid-invoke to invalid-operation to variant error. Each overridden Create builds the
 * invalid-invoke exception from the arguments passed.
 */
namespace Elrevia.Vcl.Variants
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;

    public partial class EVariantInvalidInvokeError : EVariantInvalidOpError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantInvalidInvokeError : EVariantInvalidOpError.MetaEVariantInvalidOpError
        {
            public static MetaEVariantInvalidInvokeError Instance;

            public MetaEVariantInvalidInvokeError()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
                // Reading the parent's Instance runs MetaEVariantInvalidOpError's static
                // constructor if needed, and that links the invalid-operation reference to the
                // variant error reference.
                this.FClassParent = EVariantInvalidOpError.MetaEVariantInvalidOpError.Instance;
            }
            
            static MetaEVariantInvalidInvokeError()
            {
                Instance = new MetaEVariantInvalidInvokeError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidInvokeError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantInvalidInvokeError();
            }
            
            public override object Create(string message)
            {
                return new EVariantInvalidInvokeError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantInvalidInvokeError(message, innerException);
            }
        }
    }
}
