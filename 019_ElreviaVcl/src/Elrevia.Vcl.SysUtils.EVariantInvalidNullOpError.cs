/*
 * Exception subtype of EVariantInvalidOpError with no extra members, so a catch of
 * EVariantInvalidOpError or EVariantError also takes it; constructors forward arguments unchanged.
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
	public class EVariantInvalidNullOpError : EVariantInvalidOpError
	{
		static EVariantInvalidNullOpError()
		{
			// Triggers the Units.Variants class constructor ahead of the first use of this
			// exception.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Variants).TypeHandle);
		}
		
		public EVariantInvalidNullOpError() : base()
		{
		}
		
		public EVariantInvalidNullOpError(string message) : base(message)
		{
		}
		
		public EVariantInvalidNullOpError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
