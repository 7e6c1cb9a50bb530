/*
 * Builds the class reference for EVariantInvalidNullOpError, a sibling of the invoke-error
 * reference under InvalidOpErrorClass. It records the type handle, links to aeu as parent, and
 * makes CreateInstance return EVariantInvalidNullOpError objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantInvalidNullOpError : EVariantInvalidOpError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class InvalidNullOpErrorClass : EVariantInvalidOpError.InvalidOpErrorClass
		{
            /// <summary>
            /// Walking FClassParent from here reaches aeu, and from aeu the root reference in aet.
            /// </summary>
            public InvalidNullOpErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
                FClassParent = EVariantInvalidOpError.InvalidOpErrorClass.aeu;
			}

            static InvalidNullOpErrorClass() { aev = new InvalidNullOpErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidNullOpError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantInvalidNullOpError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantInvalidNullOpError( @message );
                return __result;
            }

            /// <summary>
            /// The inner exception is passed through untouched, so an underlying exception can be
            /// chained.
            /// </summary>
            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantInvalidNullOpError( @message,  @innerException );
                return __result;
            }

        }
	}
}
