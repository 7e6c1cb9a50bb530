/*
 * Pairs EVariantTypeCastOverflowError with a class reference two levels below VariantErrorClass.
 * It records the handle and links to the type-cast reference in aes. It overrides CreateInstance,
 * so creation through any ancestor reference returns this overflow exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Arrising from an attempt to convert (typecast) a Variant to a generic type.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantTypeCastOverflowError : EVariantTypeCastError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class TypeCastOverflowErrorClass : EVariantTypeCastError.TypeCastErrorClass
		{
        /// <summary>
        /// Trace for new TypeCastOverflowErrorClass(): VariantErrorClass sets the EVariantError
        /// handle, and TypeCastErrorClass sets EVariantTypeCastError with parent aet. These lines
        /// then leave the overflow handle with parent aes.
        /// </summary>
        public TypeCastOverflowErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantTypeCastOverflowError).TypeHandle;
                FClassParent = EVariantTypeCastError.TypeCastErrorClass.aes;
			}

            /// <summary>
            /// Fills aer before running the exception type's static constructor.
            /// </summary>
            static TypeCastOverflowErrorClass() { aer = new TypeCastOverflowErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastOverflowError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantTypeCastOverflowError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantTypeCastOverflowError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantTypeCastOverflowError( @message,  @innerException );
                return __result;
            }

        }
	}
}
