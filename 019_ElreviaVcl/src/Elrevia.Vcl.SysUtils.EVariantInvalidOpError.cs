/*
 * Exception type derived from EVariantError and the base of the invalid-invoke and invalid-null-op
 * errors; it adds nothing, and its constructors forward arguments unchanged.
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
	public class EVariantInvalidOpError : EVariantError
	{
		static EVariantInvalidOpError()
		{
			// Makes sure the Units.Variants static constructor has run first.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Variants).TypeHandle);
		}
		
		public EVariantInvalidOpError() : base()
		{
		}
		
		public EVariantInvalidOpError(string message) : base(message)
		{
		}
		
		public EVariantInvalidOpError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
