/*
 * Provides InvalidInvokeErrorClass, which sits one level below InvalidOpErrorClass. Its parent is
 * the instance in aeu rather than the root in aet, matching EVariantInvalidInvokeError's descent
 * from EVariantInvalidOpError. Its factories construct EVariantInvalidInvokeError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantInvalidInvokeError : EVariantInvalidOpError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class InvalidInvokeErrorClass : EVariantInvalidOpError.InvalidOpErrorClass
		{
        /// <summary>
        /// Construction passes through the VariantErrorClass and InvalidOpErrorClass constructors
        /// first. The handle therefore goes EVariantError, then EVariantInvalidOpError, then
        /// EVariantInvalidInvokeError.
        /// </summary>
        public InvalidInvokeErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
                FClassParent = EVariantInvalidOpError.InvalidOpErrorClass.aeu;
			}

            /// <summary>
            /// Fills aew and ensures EVariantInvalidInvokeError's static constructor has run.
            /// </summary>
            static InvalidInvokeErrorClass() { aew = new InvalidInvokeErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidInvokeError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantInvalidInvokeError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantInvalidInvokeError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantInvalidInvokeError( @message,  @innerException );
                return __result;
            }

        }
	}
}
