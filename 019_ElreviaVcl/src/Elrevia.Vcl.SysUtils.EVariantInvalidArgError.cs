/*
 * Exception type derived from EVariantError that adds no state; each constructor passes its
 * arguments unchanged to the base constructor of the same shape.
 */
using System.Runtime.CompilerServices;

using System;
using Elrevia.Delphi;

using Elrevia.Vcl;
using Variant = Elrevia.Vcl.Variant;
using TObject = System.Object;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Variants")]
	public class EVariantInvalidArgError : EVariantError
	{
		static EVariantInvalidArgError()
		{
			// Runs the Units.Variants class constructor before this type's first use.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Variants).TypeHandle);
		}
		
		public EVariantInvalidArgError() : base()
		{
		}
		
		public EVariantInvalidArgError(string message) : base(message)
		{
		}
		
		public EVariantInvalidArgError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
