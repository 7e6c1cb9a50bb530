/*
 * Gives EVariantArrayCreateError a class reference that records its type handle and links to the
 * EVariantArrayError class reference as its parent. It also overrides the factory methods, so a
 * caller holding only a base reference still creates this exact exception type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Creation of variant array failed
	/// </summary>
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantArrayCreateError : EVariantArrayError
	{
		[CLSCompliant(false)]
		[ComVisibleAttribute(false)]
		public partial class ArrayCreateErrorClass : EVariantArrayError.ArrayErrorClass
		{
            /// <summary>
            /// The base constructor runs first and writes EVariantArrayError values, which these
            /// assignments then overwrite.
            /// </summary>
            public ArrayCreateErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantArrayCreateError).TypeHandle;
                FClassParent = EVariantArrayError.ArrayErrorClass.afc;
			}

            /// <summary>
            /// Keeps the new instance in afe and makes sure the exception class's static
            /// constructor has run.
            /// </summary>
            static ArrayCreateErrorClass() { afe = new ArrayCreateErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayCreateError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantArrayCreateError();
                return __result;
            }

            /// <summary>
            /// The result is returned as Object, so callers cast it before use.
            /// </summary>
            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantArrayCreateError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantArrayCreateError( @message,  @innerException );
                return __result;
            }

        }
	}
}
