/*
 * Roots the variant-error class references. VariantErrorClass sets only the EVariantError handle
 * and does not assign FClassParent. It declares the CreateInstance overloads virtual, so each
 * derived reference can substitute its own exception type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantError : System.Exception
	{

		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class VariantErrorClass : ClassReference
		{
        public VariantErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
			}

            /// <summary>
            /// Fills aet, which the direct subclass references read as their parent.
            /// </summary>
            static VariantErrorClass() { aet = new VariantErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantError).TypeHandle); }

            /// <summary>
            /// A call through this type on a subclass reference runs the subclass override and
            /// returns that subclass's exception.
            /// </summary>
            public virtual Object CreateInstance()
            {
                Object __result = new EVariantError();
                return __result;
            }

            public virtual Object CreateInstance(string @message)
            {
                Object __result = new EVariantError( @message );
                return __result;
            }

            public virtual Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantError( @message,  @innerException );
                return __result;
            }
        }
	}

}
