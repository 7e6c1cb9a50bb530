/*
 * Adds the class reference for the overflowing type-cast error as the third level of its chain:
 * overflow, then type-cast, then variant error. Construction runs the MetaEVariantError,
 * MetaEVariantTypeCastError and then this constructor in that order, each overwriting the type
 * handle, so only this constructor's handle and parent remain. The Create overrides build the
 * overflow exception.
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

    public partial class EVariantTypeCastOverflowError : EVariantTypeCastError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantTypeCastOverflowError : EVariantTypeCastError.MetaEVariantTypeCastError
        {
            /// <summary>
            /// Hides the type-cast reference's Instance, which in turn hides the variant error one,
            /// so each level has its own.
            /// </summary>
            public static MetaEVariantTypeCastOverflowError Instance;

            public MetaEVariantTypeCastOverflowError()
            {
                this.FInstanceTypeHandle = typeof(EVariantTypeCastOverflowError).TypeHandle;
                this.FClassParent = EVariantTypeCastError.MetaEVariantTypeCastError.Instance;
            }
            
            static MetaEVariantTypeCastOverflowError()
            {
                Instance = new MetaEVariantTypeCastOverflowError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastOverflowError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantTypeCastOverflowError();
            }
            
            public override object Create(string message)
            {
                return new EVariantTypeCastOverflowError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantTypeCastOverflowError(message, innerException);
            }
        }
    }
}
