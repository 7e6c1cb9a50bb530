/*
 * Sets up the class reference for the invalid-operation variant error directly under the general
 * variant error reference. Its overridden Create methods build its own exception. It is also the
 * base class and parent for the invalid-invoke and null-operation references here, which replace
 * its type handle in their own constructors.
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

    public partial class EVariantInvalidOpError : EVariantError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantInvalidOpError : EVariantError.MetaEVariantError
        {
            public static MetaEVariantInvalidOpError Instance;

            public MetaEVariantInvalidOpError()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantInvalidOpError()
            {
                Instance = new MetaEVariantInvalidOpError();
                // Forces EVariantInvalidOpError's type initializer after Instance is stored, so
                // that initializer runs with the reference already available.
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidOpError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantInvalidOpError();
            }
            
            public override object Create(string message)
            {
                return new EVariantInvalidOpError(message);
            }
            
            public override object Create(string message, Exception innerException)
            {
                return new EVariantInvalidOpError(message, innerException);
            }
        }
    }
}
