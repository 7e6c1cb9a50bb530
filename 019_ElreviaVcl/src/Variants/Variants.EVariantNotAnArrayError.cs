/*
 * Creates the class reference for the not-an-array variant error, a sibling of the is-an-array
 * reference under the variant-array error reference. For example, a MetaEVariantArrayError
 * variable holding MetaEVariantNotAnArrayError.Instance that is asked to Create("x", inner) calls
 * the override here and returns an EVariantNotAnArrayError built from that message and inner
 * exception.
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

    public partial class EVariantNotAnArrayError : EVariantArrayError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantNotAnArrayError : EVariantArrayError.MetaEVariantArrayError
        {
            public static MetaEVariantNotAnArrayError Instance;

            public MetaEVariantNotAnArrayError()
            {
                this.FInstanceTypeHandle = typeof(EVariantNotAnArrayError).TypeHandle;
                // Uses the base's shared reference rather than a new object, so the sibling
                // references here all name the same parent.
                this.FClassParent = EVariantArrayError.MetaEVariantArrayError.Instance;
            }
            
            static MetaEVariantNotAnArrayError()
            {
                Instance = new MetaEVariantNotAnArrayError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantNotAnArrayError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantNotAnArrayError();
            }
            
            public override object Create(string message)
            {
                return new EVariantNotAnArrayError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantNotAnArrayError(message, innerException);
            }
        }
    }
}
