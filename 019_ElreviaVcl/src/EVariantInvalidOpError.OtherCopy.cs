/*
 * Defines InvalidOpErrorClass, the class reference for EVariantInvalidOpError. Besides creating
 * that exception, its instance in aeu is the parent for the null-operation and invoke references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantInvalidOpError : EVariantError
	{
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class InvalidOpErrorClass : EVariantError.VariantErrorClass
		{
        /// <summary>
        /// Overwrites the EVariantError handle left by the base constructor and sets the parent to
        /// aet.
        /// </summary>
        public InvalidOpErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            /// <summary>
            /// Fills aeu, the value that InvalidInvokeErrorClass and InvalidNullOpErrorClass copy
            /// into FClassParent.
            /// </summary>
            static InvalidOpErrorClass() { aeu = new InvalidOpErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidOpError).TypeHandle); }

            /// <summary>
            /// Returns Object rather than the exception type because VariantErrorClass fixes the
            /// signature being overridden.
            /// </summary>
            public override Object CreateInstance()
            {
                Object __result = new EVariantInvalidOpError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantInvalidOpError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantInvalidOpError( @message,  @innerException );
                return __result;
            }

        }
	}
}
