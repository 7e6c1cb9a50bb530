/*
 * Defines the class reference for the invalid-variant-type error as a direct child of the variant
 * error reference. The static constructor makes the one shared reference, whose constructor has
 * already linked the parent's Instance, and then forces the exception's own initializer. The three
 * Create overrides map one to one onto the exception's constructors.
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

    public partial class EVariantInvalidVarTypeError : EVariantError
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantInvalidVarTypeError : EVariantError.MetaEVariantError
        {
            public static MetaEVariantInvalidVarTypeError Instance;

            public MetaEVariantInvalidVarTypeError()
            {
                this.FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantInvalidVarTypeError()
            {
                Instance = new MetaEVariantInvalidVarTypeError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidVarTypeError).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the base factory, so a caller holding this reference as MetaEVariantError
            /// still gets an EVariantInvalidVarTypeError here.
            /// </summary>
            public override object Create()
            {
                return new EVariantInvalidVarTypeError();
            }
            
            public override object Create(string message)
            {
                return new EVariantInvalidVarTypeError(message);
            }
            
            public override object Create(string message, Exception innerException)
            {
                return new EVariantInvalidVarTypeError(message, innerException);
            }
        }
    }
}
