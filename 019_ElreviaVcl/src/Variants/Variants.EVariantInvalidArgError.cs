/*
 * Provides the class reference for the invalid-argument variant error, one level below the general
 * variant error reference. Its overridden Create methods replace the base factory. A
 * MetaEVariantError-typed call on this reference therefore produces an EVariantInvalidArgError
 * with the given message and inner exception.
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

    public partial class EVariantInvalidArgError : EVariantError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantInvalidArgError : EVariantError.MetaEVariantError
        {
            /// <summary>
            /// Separate from the inherited Instance, which this declaration hides.
            /// </summary>
            public static MetaEVariantInvalidArgError Instance;

            public MetaEVariantInvalidArgError()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
                // Links to the shared base reference, so one step along FClassParent from here
                // reaches the EVariantError reference.
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantInvalidArgError()
            {
                Instance = new MetaEVariantInvalidArgError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidArgError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantInvalidArgError();
            }
            
            public override object Create(string message)
            {
                return new EVariantInvalidArgError(message);
            }
            
            public override object Create(string message, Exception innerException)
            {
                return new EVariantInvalidArgError(message, innerException);
            }
        }
    }
}
