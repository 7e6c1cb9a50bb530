/*
 * Provides the class reference for the null type-cast variant error, a sibling of the overflow
 * reference under the type-cast reference. Its overridden Create methods mean a factory call
 * through a MetaEVariantTypeCastError or MetaEVariantError variable holding this reference returns
 * an EVariantTypeNullCastError built from the same arguments.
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

    public partial class EVariantTypeNullCastError : EVariantTypeCastError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantTypeNullCastError : EVariantTypeCastError.MetaEVariantTypeCastError
        {
            public static MetaEVariantTypeNullCastError Instance;

            public MetaEVariantTypeNullCastError()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
                // Points at the type-cast reference's shared Instance, so the parent chain from
                // here runs null-cast, type-cast, then variant error.
                this.FClassParent = EVariantTypeCastError.MetaEVariantTypeCastError.Instance;
            }
            
            static MetaEVariantTypeNullCastError()
            {
                Instance = new MetaEVariantTypeNullCastError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeNullCastError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantTypeNullCastError();
            }
            
            public override object Create(string message)
            {
                return new EVariantTypeNullCastError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantTypeNullCastError(message, innerException);
            }
        }
    }
}
