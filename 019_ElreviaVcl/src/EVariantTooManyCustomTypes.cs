/*
 * Defines the class reference for EVariantTooManyCustomTypes under VariantErrorClass. It records
 * the handle and the parent in aet and keeps its instance in afg. It overrides the three
 * factories, so creation through a base reference yields EVariantTooManyCustomTypes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantTooManyCustomTypes : EVariantError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class TooManyCustomTypesClass : EVariantError.VariantErrorClass
		{
            /// <summary>
            /// The base constructor first writes EVariantError's handle, and the assignment here
            /// replaces it.
            /// </summary>
            public TooManyCustomTypesClass()
			{
                FInstanceTypeHandle = typeof(EVariantTooManyCustomTypes).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            static TooManyCustomTypesClass() { afg = new TooManyCustomTypesClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantTooManyCustomTypes).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantTooManyCustomTypes();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantTooManyCustomTypes( @message );
                return __result;
            }

            /// <summary>
            /// This overrides rather than hides the base method, so a call through a
            /// VariantErrorClass-typed reference still lands here.
            /// </summary>
            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantTooManyCustomTypes( @message,  @innerException );
                return __result;
            }

        }
	}
}
