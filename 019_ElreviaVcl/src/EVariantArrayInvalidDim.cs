/*
 * Defines ArrayInvalidDimClass, the class reference for EVariantArrayInvalidDim. It stores that
 * type's handle, names the EVariantArrayError reference as parent, and its CreateInstance
 * overrides build EVariantArrayInvalidDim objects, returned typed as Object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public partial class EVariantArrayInvalidDim : EVariantArrayError
	{

		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public partial class ArrayInvalidDimClass : EVariantArrayError.ArrayErrorClass
		{
            public ArrayInvalidDimClass()
			{
                FInstanceTypeHandle = typeof(EVariantArrayInvalidDim).TypeHandle;
                FClassParent = EVariantArrayError.ArrayErrorClass.afc;
			}

            /// <summary>
            /// Runs once, before the class is first used. It fills aff and then triggers static
            /// initialisation of EVariantArrayInvalidDim.
            /// </summary>
            static ArrayInvalidDimClass() { aff = new ArrayInvalidDimClass(); RuntimeHelpers.RunClassConstructor(typeof(EVariantArrayInvalidDim).TypeHandle); }

            /// <summary>
            /// A call through a base-typed reference dispatches here, so a caller gets the
            /// dimension error without naming its type.
            /// </summary>
            public override Object CreateInstance()
            {
                Object __result = new EVariantArrayInvalidDim();
                return __result;
            }

            public override Object CreateInstance(string @message)
            {
                Object __result = new EVariantArrayInvalidDim( @message );
                return __result;
            }

            public override Object CreateInstance(string @message, Exception @innerException)
            {
                Object __result = new EVariantArrayInvalidDim( @message,  @innerException );
                return __result;
            }

        }
	}
}
