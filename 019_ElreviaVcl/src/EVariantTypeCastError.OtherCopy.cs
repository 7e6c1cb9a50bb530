/*
 * Provides TypeCastErrorClass, the class reference for EVariantTypeCastError, which links to aet
 * as its parent. Its instance in aes is in turn the parent for the overflow and null-cast
 * references, so the reference chain mirrors the exception hierarchy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// EVariantTypeCastError The variant is of the wrong type for the generic type
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantTypeCastError : EVariantError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class TypeCastErrorClass : EVariantError.VariantErrorClass
		{
        /// <summary>
        /// This constructor also runs for subclass references, before their constructors overwrite
        /// these same two fields.
        /// </summary>
        public TypeCastErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            /// <summary>
            /// Fills aes, which the overflow and null-cast constructors read as their parent.
            /// </summary>
            static TypeCastErrorClass() { aes = new TypeCastErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantTypeCastError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantTypeCastError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantTypeCastError( @message,  @innerException );
                return __result;
            }

        }
	}
}
