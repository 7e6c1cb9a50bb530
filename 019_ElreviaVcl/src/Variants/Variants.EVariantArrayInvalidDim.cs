/*
 * Defines the class reference for the invalid-dimension variant array error, chained under the
 * variant-array error reference. Building one first runs the base constructor, which sets
 * EVariantArrayError's handle and the EVariantError parent. This constructor then replaces both
 * with EVariantArrayInvalidDim's handle and the variant-array reference. Each Create override
 * builds the invalid-dimension exception from the same arguments.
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

    public partial class EVariantArrayInvalidDim : EVariantArrayError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantArrayInvalidDim : EVariantArrayError.MetaEVariantArrayError
        {
            public static MetaEVariantArrayInvalidDim Instance;

            public MetaEVariantArrayInvalidDim()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayInvalidDim).TypeHandle;
                this.FClassParent = EVariantArrayError.MetaEVariantArrayError.Instance;
            }
            
            static MetaEVariantArrayInvalidDim()
            {
                // The shared reference exists before the exception type's initializer is forced,
                // so that initializer can read it.
                Instance = new MetaEVariantArrayInvalidDim();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayInvalidDim).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantArrayInvalidDim();
            }
            
            public override object Create(string message)
            {
                return new EVariantArrayInvalidDim(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantArrayInvalidDim(message, innerException);
            }
        }
    }
}
