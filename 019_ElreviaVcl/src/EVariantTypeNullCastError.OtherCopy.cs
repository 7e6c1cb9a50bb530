/*
 * Gives EVariantTypeNullCastError a class reference under TypeCastErrorClass, a sibling of the
 * overflow reference. It stores the handle, takes aes as parent, and keeps its instance in aez.
 * Each CreateInstance override builds EVariantTypeNullCastError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// EVariantTypeNullCastError An attempt was made to typecast a Variant with the value of Null to a generic type.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantTypeNullCastError : EVariantTypeCastError
	{
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class TypeNullCastErrorClass : EVariantTypeCastError.TypeCastErrorClass
		{
            /// <summary>
            /// Walking FClassParent from an object built here visits aes, then aet, since the
            /// type-cast reference's parent is aet.
            /// </summary>
            public TypeNullCastErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
                FClassParent = EVariantTypeCastError.TypeCastErrorClass.aes;
			}

            static TypeNullCastErrorClass() { aez = new TypeNullCastErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeNullCastError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantTypeNullCastError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantTypeNullCastError( @message );
                return __result;
            }

            /// <summary>
            /// All three overloads return Object, so a caller must cast the result to an exception
            /// type before throwing it.
            /// </summary>
            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantTypeNullCastError( @message,  @innerException );
                return __result;
            }

        }
	}
}
