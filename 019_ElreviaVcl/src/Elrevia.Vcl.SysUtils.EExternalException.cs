/*
 * Exception type derived from EExternal that adds no state; its constructors pass empty, message,
 * or message-plus-inner-exception arguments unchanged to the base.
 */
using System.Runtime.CompilerServices;

using System;
using Elrevia.Delphi;

using Elrevia.Vcl;
using Variant = Elrevia.Vcl.Variant;
using TObject = System.Object;

namespace Elrevia.Vcl.SysUtils
{
	[TUnitName("Elrevia.Vcl.SysUtils")]
	public partial class EExternalException : EExternal
	{
		static EExternalException()
		{
			// Forces the Units.SysUtils static constructor to run before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
		}
		
		public EExternalException() : base()
		{
		}
		
		public EExternalException(string message) : base(message)
		{
		}
		
		public EExternalException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
