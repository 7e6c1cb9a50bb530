/*
 * Supplies ArrayErrorClass, the class reference for EVariantArrayError. Its instance in afc serves
 * as FClassParent for the array-specific class references.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantArrayError : EVariantError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class ArrayErrorClass : EVariantError.VariantErrorClass
		{
        /// <summary>
        /// The VariantErrorClass constructor first sets the EVariantError handle. This one replaces
        /// it and sets the parent to the instance in aet, giving the chain ArrayErrorClass to
        /// VariantErrorClass.
        /// </summary>
        public ArrayErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantArrayError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            static ArrayErrorClass() { afc = new ArrayErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantArrayError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantArrayError( @message );
                return __result;
            }

            /// <summary>
            /// Each overload passes its arguments unchanged to the matching EVariantArrayError
            /// constructor.
            /// </summary>
            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantArrayError( @message,  @innerException );
                return __result;
            }

        }
	}
}
