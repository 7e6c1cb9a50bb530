/*
 * Gives EVariantInvalidVarTypeError a class reference directly under VariantErrorClass. The
 * constructor records the handle and the parent in aet, and the static constructor fills aey. The
 * CreateInstance overrides create EVariantInvalidVarTypeError with no arguments, a message, or a
 * message plus inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantInvalidVarTypeError : EVariantError
	{
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class InvalidVarTypeErrorClass : EVariantError.VariantErrorClass
		{
        /// <summary>
        /// Both assignments replace what the VariantErrorClass constructor wrote just before.
        /// </summary>
        public InvalidVarTypeErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            static InvalidVarTypeErrorClass() { aey = new InvalidVarTypeErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidVarTypeError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantInvalidVarTypeError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantInvalidVarTypeError( @message );
                return __result;
            }

            /// <summary>
            /// Hands both arguments to the exception constructor as given.
            /// </summary>
            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantInvalidVarTypeError( @message,  @innerException );
                return __result;
            }

        }
	}
}
