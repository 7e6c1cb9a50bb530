/*
 * Places the variant-array error reference under the general variant error reference. Its
 * constructor runs after the base constructor, so the type handle it sets replaces
 * EVariantError's, and it names the base's shared Instance as parent. It is in turn the parent for
 * the array-create, invalid-dimension, is-an-array and not-an-array references here.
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


    using Elrevia.Vcl.SysUtils;
    public partial class EVariantArrayError : EVariantError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantArrayError : EVariantError.MetaEVariantError
        {
            public static MetaEVariantArrayError Instance;

            public MetaEVariantArrayError()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayError).TypeHandle;
                // Reading this field runs MetaEVariantError's static constructor if it has not run
                // yet, so the parent exists before it is linked.
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantArrayError()
            {
                Instance = new MetaEVariantArrayError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantArrayError();
            }
            
            public override object Create(string message)
            {
                return new EVariantArrayError(message);
            }
            
            public override object Create(string message, Exception innerException)
            {
                return new EVariantArrayError(message, innerException);
            }
        }
    }
}
