/*
 * Provides a class reference for the empty-variant error that sits directly under the variant
 * error reference. The instance constructor replaces the base's type handle with
 * EVariantIsEmptyError's and names the base's shared Instance as parent. The static constructor
 * publishes the one shared reference before it forces the exception's own initializer.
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

    public partial class EVariantIsEmptyError : EVariantError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantIsEmptyError : EVariantError.MetaEVariantError
        {
            /// <summary>
            /// Shadows the inherited Instance; reading Instance through MetaEVariantError instead
            /// returns the base reference.
            /// </summary>
            public static MetaEVariantIsEmptyError Instance;

            public MetaEVariantIsEmptyError()
            {
                this.FInstanceTypeHandle = typeof(EVariantIsEmptyError).TypeHandle;
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantIsEmptyError()
            {
                Instance = new MetaEVariantIsEmptyError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantIsEmptyError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantIsEmptyError();
            }
            
            public override object Create(string message)
            {
                return new EVariantIsEmptyError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantIsEmptyError(message, innerException);
            }
        }
    }
}
