/*
 * Attaches a class reference to EVariantInvalidArgError that identifies the type by handle and
 * takes the VariantErrorClass instance in aet as parent. It overrides the three factory methods,
 * so polymorphic creation yields EVariantInvalidArgError.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantInvalidArgError : EVariantError
	{
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class InvalidArgErrorClass : EVariantError.VariantErrorClass
		{
            /// <summary>
            /// The base constructor runs before these lines, so the values written here are the
            /// ones that remain.
            /// </summary>
            public InvalidArgErrorClass()
			{
                FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
                FClassParent = EVariantError.VariantErrorClass.aet;
			}

            /// <summary>
            /// Creates the instance stored in aex, then runs the exception type's static
            /// constructor if it has not already run.
            /// </summary>
            static InvalidArgErrorClass() { aex = new InvalidArgErrorClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidArgError).TypeHandle); }

            public override Object CreateInstance()
            {
                Object __result = new EVariantInvalidArgError();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantInvalidArgError( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantInvalidArgError( @message,  @innerException );
                return __result;
            }

        }
	}
}
