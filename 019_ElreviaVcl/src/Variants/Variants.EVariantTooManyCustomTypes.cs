/*
 * Supplies the class reference for EVariantTooManyCustomTypes, attached directly under the variant
 * error reference. The constructor overwrites the base's handle and parent. The static constructor
 * publishes one shared Instance and then forces the exception's initializer. Each Create override
 * builds this exception from the arguments given.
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

    public partial class EVariantTooManyCustomTypes : EVariantError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEVariantTooManyCustomTypes : EVariantError.MetaEVariantError
        {
            public static MetaEVariantTooManyCustomTypes Instance;

            public MetaEVariantTooManyCustomTypes()
            {
                this.FInstanceTypeHandle = typeof(EVariantTooManyCustomTypes).TypeHandle;
                this.FClassParent = EVariantError.MetaEVariantError.Instance;
            }
            
            static MetaEVariantTooManyCustomTypes()
            {
                Instance = new MetaEVariantTooManyCustomTypes();
                // Runs only after Instance is assigned, so the exception's static setup finds the
                // reference already set.
                RuntimeHelpers.RunClassConstructor(typeof(EVariantTooManyCustomTypes).TypeHandle);
            }
            
            public override object Create()
            {
                return new EVariantTooManyCustomTypes();
            }
            
            public override object Create(string message)
            {
                return new EVariantTooManyCustomTypes(message);
            }
            
            public override object Create(string message, System.Exception innerException)
            {
                return new EVariantTooManyCustomTypes(message, innerException);
            }
        }
    }
}
