/*
 * Registers a class reference for EVariantIsEmptyError one level under VariantErrorClass, carrying
 * the type handle and the parent in aet. Its overrides make CreateInstance produce
 * EVariantIsEmptyError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantIsEmptyError : EVariantError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class IsEmptyErrorClass : EVariantError.VariantErrorClass
		{
        /// <summary>
        /// Runs after VariantErrorClass's constructor, replacing its handle and adding the parent
        /// link that constructor does not set.
        /// </summary>
        public IsEmptyErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantIsEmptyError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            /// <summary>
            /// The instance stored in afa is created before the exception type is initialised.
            /// </summary>
            static IsEmptyErrorClass() { afa = new IsEmptyErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantIsEmptyError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantIsEmptyError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantIsEmptyError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantIsEmptyError( @message,  @innerException );
                return __result;
            }

        }
	}
}
