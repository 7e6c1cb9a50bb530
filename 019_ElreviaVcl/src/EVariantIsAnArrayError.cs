/*
 * Attaches IsAnArrayErrorClass to EVariantIsAnArrayError so the exception has a class reference.
 * It carries the type handle and links upward to afc, the array-error reference. It overrides the
 * factories so that base-typed callers create this type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// EVariantIsAnArrayError The operation is not allowed for variant arrays
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantIsAnArrayError : EVariantArrayError
	{
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class IsAnArrayErrorClass : EVariantArrayError.ArrayErrorClass
		{
            /// <summary>
            /// Counting the base constructors, the handle is set three times: EVariantError, then
            /// EVariantArrayError, then this type. Only the last value survives.
            /// </summary>
            public IsAnArrayErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantIsAnArrayError).TypeHandle;
                FClassParent = EVariantArrayError.ArrayErrorClass.afc;
			}

            /// <summary>
            /// Fills afd and ensures the exception's static constructor has executed.
            /// </summary>
            static IsAnArrayErrorClass() { afd = new IsAnArrayErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantIsAnArrayError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantIsAnArrayError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantIsAnArrayError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantIsAnArrayError( @message,  @innerException );
                return __result;
            }

        }
	}
}
