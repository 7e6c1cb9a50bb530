/*
 * Provides NotAnArrayErrorClass, the class reference for EVariantNotAnArrayError. It stores the
 * handle and names afc as its parent, in step with the exception's EVariantArrayError base. It
 * overrides CreateInstance so any base-typed caller gets this exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// EVariantNotAnArrayError Variant is not an array.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantNotAnArrayError : EVariantArrayError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class NotAnArrayErrorClass : EVariantArrayError.ArrayErrorClass
		{
            /// <summary>
            /// The parent is ArrayErrorClass's instance, not the root aet, so walking FClassParent
            /// passes through the array level first.
            /// </summary>
            public NotAnArrayErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantNotAnArrayError).TypeHandle;
                FClassParent = EVariantArrayError.ArrayErrorClass.afc;
			}

            /// <summary>
            /// Fills afb, then triggers EVariantNotAnArrayError's static constructor.
            /// </summary>
            static NotAnArrayErrorClass() { afb = new NotAnArrayErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantNotAnArrayError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantNotAnArrayError();
                return __result;
            }

            /// <summary>
            /// The message goes unchanged to the exception constructor.
            /// </summary>
            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantNotAnArrayError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantNotAnArrayError( @message,  @innerException );
                return __result;
            }
        }
	}

}
