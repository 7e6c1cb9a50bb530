/*
 * Supplies the class reference for the null-operation variant error, a sibling of the
 * invalid-invoke reference under the invalid-operation reference. The constructor overwrites the
 * handle and parent that the base constructor set. The overridden Create methods make an
 * invalid-operation or variant error factory call on this object produce
 * EVariantInvalidNullOpError.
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

    public partial class EVariantInvalidNullOpError : EVariantInvalidOpError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantInvalidNullOpError : EVariantInvalidOpError.MetaEVariantInvalidOpError
        {
            /// <summary>
            /// Hides the inherited field of the same name, so each level of the chain keeps its own
            /// shared reference.
            /// </summary>
            public static MetaEVariantInvalidNullOpError Instance;

            public MetaEVariantInvalidNullOpError()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
                this.FClassParent = EVariantInvalidOpError.MetaEVariantInvalidOpError.Instance;
            }
            
            static MetaEVariantInvalidNullOpError()
            {
                Instance = new MetaEVariantInvalidNullOpError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidNullOpError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantInvalidNullOpError();
            }
            
            public override object Create(string message)
            {
                return new EVariantInvalidNullOpError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantInvalidNullOpError(message, innerException);
            }
        }
    }
}
