/*
 * Exception type derived from EVariantInvalidOpError, so handlers catching that class or
 * EVariantError also catch it; its constructors only forward their arguments to the base.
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
	public class EVariantInvalidInvokeError : EVariantInvalidOpError
	{
		static EVariantInvalidInvokeError()
		{
			// Ensures the Units.Variants static constructor has run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Variants).TypeHandle);
		}
		
		public EVariantInvalidInvokeError() : base()
		{
		}
		
		public EVariantInvalidInvokeError(string message) : base(message)
		{
		}
		
		public EVariantInvalidInvokeError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
