/*
 * Defines the class reference for the variant type-cast error under the variant error reference.
 * It is also the base and parent for the overflow and null-cast references here, which inherit its
 * Create overloads and override them to build their own exceptions. Walking from either of those
 * reaches this reference and then the variant error reference.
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

    public partial class EVariantTypeCastError : EVariantError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantTypeCastError : EVariantError.MetaEVariantError
        {
            public static MetaEVariantTypeCastError Instance;

            public MetaEVariantTypeCastError()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
                // Resolves the base's shared reference and runs MetaEVariantError's static
                // constructor first if it has not yet run.
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantTypeCastError()
            {
                Instance = new MetaEVariantTypeCastError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantTypeCastError();
            }
            
            public override object Create(string message)
            {
                return new EVariantTypeCastError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantTypeCastError(message, innerException);
            }
        }
    }
}
