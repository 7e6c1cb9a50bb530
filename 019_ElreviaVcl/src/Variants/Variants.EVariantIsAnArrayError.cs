/*
 * Gives the is-an-array variant error a class reference chained under the variant-array error
 * reference. Walking FClassParent from it passes that reference and then the general variant error
 * reference. Its Create overrides return the is-an-array exception, so code built around the array
 * error factory can raise this more specific case.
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

    public partial class EVariantIsAnArrayError : EVariantArrayError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantIsAnArrayError : EVariantArrayError.MetaEVariantArrayError
        {
            public static MetaEVariantIsAnArrayError Instance;

            public MetaEVariantIsAnArrayError()
            {
                // Replaces the handle that the base constructor stored moments earlier, since C#
                // runs the base constructor before this body.
                this.FInstanceTypeHandle = typeof(EVariantIsAnArrayError).TypeHandle;
                this.FClassParent = EVariantArrayError.MetaEVariantArrayError.Instance;
            }
            
            static MetaEVariantIsAnArrayError()
            {
                Instance = new MetaEVariantIsAnArrayError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantIsAnArrayError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantIsAnArrayError();
            }
            
            public override object Create(string message)
            {
                return new EVariantIsAnArrayError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantIsAnArrayError(message, innerException);
            }
        }
    }
}
