/*
 * Adds the class reference for the array-creation variant error as a child of the variant-array
 * error reference. The constructor puts this type's handle over the one the base constructor
 * stored and records the base's shared Instance as the parent. Because Create is overridden,
 * Create("msg") called through a MetaEVariantArrayError variable that holds this reference yields
 * an EVariantArrayCreateError.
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

    public partial class EVariantArrayCreateError : EVariantArrayError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantArrayCreateError : EVariantArrayError.MetaEVariantArrayError
        {
            /// <summary>
            /// Hides the inherited Instance, so MetaEVariantArrayError.Instance and this field hold
            /// separate objects.
            /// </summary>
            public static MetaEVariantArrayCreateError Instance;

            public MetaEVariantArrayCreateError()
            {
                this.FInstanceTypeHandle = typeof(EVariantArrayCreateError).TypeHandle;
                this.FClassParent = EVariantArrayError.MetaEVariantArrayError.Instance;
            }
            
            static MetaEVariantArrayCreateError()
            {
                Instance = new MetaEVariantArrayCreateError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayCreateError).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantArrayCreateError();
            }
            
            public override object Create(string message)
            {
                return new EVariantArrayCreateError(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantArrayCreateError(message, innerException);
            }
        }
    }
}
